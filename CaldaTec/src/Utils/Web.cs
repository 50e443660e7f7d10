using Microsoft.Win32;
using System.Diagnostics;

namespace CaldaTec.Utils
{
  public static class Web
  {
    /// <summary>
    /// This function will attemp to get the Default browser name from the registry, no validation
    /// </summary>
    /// <returns>String with the name of the default browser or string empty</returns>
    public static string DefaultBrowserGet()
    {
      string Browser = string.Empty;
      Microsoft.Win32.RegistryKey Key = null;

      try
      {
        // try to read the default browser from the registry
        Key = Registry.ClassesRoot.OpenSubKey(@"HTTP\shell\open\command", false);

        Browser = Key.GetValue(null).ToString().ToLower().Replace("\"", "");

        if (!Browser.EndsWith("exe"))
        {
          //get rid of any arguments after the executable
          Browser = Browser.Substring(0, Browser.LastIndexOf(".exe") + 4);
        }
      }
      finally
      {
        if (Key != null)
        {
          Key.Close();
        }
      }

      return Browser;
    }

    /// <summary>
    /// This function will simply launch a awebpage given, also works with file:// and other protocols not only http://
    /// </summary>
    /// <param name="url">URL to the webpage you want to display (http://www.example.com)</param>
    public static void BrowserLaunch(string url)
    {
      Process Browser = new Process();

      Browser.StartInfo.FileName = DefaultBrowserGet();
      Browser.StartInfo.Arguments = url == null ? null : "\"" + url.Replace("\"", "") + "\"";
      Browser.Start();
      Browser.Dispose();
    }
  }
}
