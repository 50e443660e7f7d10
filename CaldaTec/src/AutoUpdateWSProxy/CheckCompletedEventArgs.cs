using System;
namespace CaldaTec.AutoUpdateWSProxy {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.312")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class CheckCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal CheckCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public AutoUpdateCheckResponse Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((AutoUpdateCheckResponse)(this.results[0]));
            }
        }
    }
}
