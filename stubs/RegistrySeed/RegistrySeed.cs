// Stand-in for what a Windows host always has in its registry and Mono's registry lacks: the
// regional settings (HKCU Control Panel\International: iCountry, sCountry), the Run key, one
// modem (HKLM ...\Class\{4D36E96D-E325-11CE-BFC1-08002BE10318}\0000: AttachedTo names the
// stand-in modem's port) and the default browser (HKCR HTTP\shell\open\command).
// Usage: RegistrySeed.exe MODEM-PORT BROWSER-PATH   (the browser's path in lower case, ending in .exe)
using Microsoft.Win32;

namespace RegistrySeed
{
    public static class RegistrySeed
    {
        public static void Main(string[] args)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Control Panel\International"))
            {
                key.SetValue("iCountry", "44");
                key.SetValue("sCountry", "United Kingdom");
            }
            Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run").Close();
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SYSTEM\CurrentControlSet\Control\Class\{4D36E96D-E325-11CE-BFC1-08002BE10318}\0000"))
            {
                key.SetValue("AttachedTo", args[0]);
                key.SetValue("FriendlyName", "Stand-in Caller-ID Modem");
            }
            using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(@"HTTP\shell\open\command"))
            {
                key.SetValue("", "\"" + args[1] + "\" \"%1\"");
            }
        }
    }
}
