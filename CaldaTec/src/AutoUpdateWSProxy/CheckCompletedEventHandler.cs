namespace CaldaTec.AutoUpdateWSProxy {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.312")]
    public delegate void CheckCompletedEventHandler(object sender, CheckCompletedEventArgs e);
}
