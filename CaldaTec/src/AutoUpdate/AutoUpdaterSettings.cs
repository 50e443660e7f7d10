/*
 * Serializable record of next poll time and any pending update.
 */
using System;

namespace CaldaTec.AutoUpdate
{
  [Serializable]
  public class AutoUpdaterSettings
  {
    public DateTime NextPoll;
    public string NewVersion = "";
    public string UpdateUrl = "";
  }	
}
