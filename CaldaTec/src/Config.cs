using System;
using System.Linq;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;

namespace CaldaTec
{
  public static class Config
  {
    public static string FilePath
    {
      get
      {
        Configuration userConfiguration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal);
        return userConfiguration.FilePath;
      }
    }

    /// <summary>
    /// Upgrades the settings from a previous version when no user config
    /// file exists yet, and removes settings folders of older versions.
    /// </summary>
    public static bool Upgrade(ApplicationSettingsBase settings)
    {
      Configuration userConfiguration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal);
      // An existing user config means nothing needs upgrading or cleaning up.
      if (userConfiguration.HasFile)
      {
        return true;
      }
      else
      {
        // This must run before the deletion below, since it reads the previous version's settings
        // from those folders.
        settings.Upgrade();

        //If we are in preview, we may need to delete
        //several versions of previews before this version.
        Version currentVersion = Assembly.GetCallingAssembly().GetName().Version;
        // Revision is ignored, so 2.5.17 gives 2005017. Minor and Build must stay below 1000 to
        // keep the order.
        int currentVersionRelative = currentVersion.Major * 1000000 + currentVersion.Minor * 1000 + currentVersion.Build;
        Regex re = new Regex("^(\\d+)\\.(\\d+)\\.(\\d+)\\.(\\d+)$", RegexOptions.Compiled);

        string path = Path.GetDirectoryName(userConfiguration.FilePath);
        //This path should now be c:\user\username\appdata\local\Cyvora\Cyvora.exe_Url_random\version.number\
        //We need to go up one level and down all of the other producct versions

        string parentPath = path + Path.DirectorySeparatorChar + "..";
        if (Directory.Exists(parentPath))
        {
          foreach (string childPath in Directory.GetDirectories(parentPath))
          {
            string versionFolder = Path.GetFileName(childPath);
            Match m = re.Match(versionFolder);
            if (m.Success)
            {
              int thisFolderRelative = int.Parse(m.Groups[1].Value) * 1000000 + int.Parse(m.Groups[2].Value) * 1000 + int.Parse(m.Groups[3].Value);
              // Only strictly older folders are deleted. The current version, newer ones and
              // folders differing only in revision are kept.
              if (thisFolderRelative < currentVersionRelative)
              {
                Directory.Delete(childPath, true);
              }
            }
          }
        }

        return true;
      }
    }  
  }
}
