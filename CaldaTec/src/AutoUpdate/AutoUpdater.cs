using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using System.Threading;
using System.ComponentModel;
using GalneVio.Authentication;

namespace CaldaTec.AutoUpdate
{
	public class AutoUpdater : Component, ISupportInitialize
	{
		public delegate void StateChangedEventHandler(object sender, EventArgs e);
		public event StateChangedEventHandler OnStateChanged;

		public delegate void UpdateDetectedEventHandler(object sender, EventArgs e);
		public event UpdateDetectedEventHandler OnUpdateDetected;

    private System.ComponentModel.Container components;
    private Control EventControl;

    private Thread PollerThread;
    private string _updateWebServiceUrl = "http://localhost/";
    private UserAccount UserAccount;
    private AutoUpdaterSettings _autoUpdaterSettings;
    private bool _forceUpdate;

    public AutoUpdater()
    {
      this.AutoUpdaterSettings = new AutoUpdaterSettings();
    }

    public AutoUpdater(System.ComponentModel.IContainer container)
    {
      this.AutoUpdaterSettings = new AutoUpdaterSettings();
      container.Add(this);
      InitializeComponent();
    }

    public void BeginInit()
    {
      // No initialization needs to be done prior environment
      // is fully constructed.
    }

		#region "Properties"

    /// <summary>
    /// Web Service Url at which the AutoUpdate service is hosted.
    /// 
    /// Multiple instances of AutoUpdater could be used to poll multiple servers.
    /// </summary>
    [
      DefaultValue("http://localhost/"),
      Description("The Url of the web service to check for updates.")
    ]
    public string UpdateWebServiceUrl
    {
      set { _updateWebServiceUrl = value; }
      get { return _updateWebServiceUrl; }
    }

    public AutoUpdaterSettings AutoUpdaterSettings
    {
      set
      {
        _autoUpdaterSettings = value;
      }
      get { return _autoUpdaterSettings; }
    }

    [
      Description("Don't permit application to run if a new version is available."),
      DefaultValue(false)
    ]
    public bool ForceUpdate
    {
      set { _forceUpdate = value; }
      get { return _forceUpdate; }
    }

		#endregion

		#region "Start, Stop"

    private void Initialise()
    {
      // Allow us to capture when the program stops running
      Application.ApplicationExit += new EventHandler(OnApplicationExit);
      EventControl = new Control();
      IntPtr handle = EventControl.Handle;
    }

    public void Start(AutoUpdaterSettings autoUpdaterSettings)
    {
      Start(autoUpdaterSettings, new GalneVio.Authentication.UserAccount());
    }

    public void Start(AutoUpdaterSettings autoUpdaterSettings, UserAccount userAccount)
    {
      if (UpdateWebServiceUrl == "")
      {
        throw (new ApplicationException("Unable to start Auto Updater.  No AutoUpdate Url specified."));
      }
      else
      {
        UserAccount = userAccount;
        if (autoUpdaterSettings == null)
        {
          this.AutoUpdaterSettings = new AutoUpdaterSettings();
        }
        else
        {
          this.AutoUpdaterSettings = autoUpdaterSettings;
        }
        // A poller from an earlier Start is stopped, and a background poller cannot keep the
        // program alive after it exits.
        Stop();
        PollerThread = new Thread(PollLoop) { IsBackground = true };
        PollerThread.Start();
      }
    }

    public void Stop()
    {
      if (PollerThread != null && PollerThread.IsAlive)
      {
        PollerThread.Abort();
        PollerThread = null;
      }
    }

    public void EndInit()
    {
      if (!DesignMode)
      {
        this.Initialise();
      }
    }

    private void OnApplicationExit(Object sender, EventArgs args)
    {
      Stop();
    }

		internal void OnStatusChangedEventRaise()
		{
			if (OnStateChanged != null) {
				// Raised through EventControl (see Initialise), so handlers run on the thread that
				// created the component, as a form's controls need.
				if (EventControl != null) EventControl.Invoke(OnStateChanged, this, new EventArgs());
				else OnStateChanged(this, new EventArgs());
			}
		}

    internal void OnUpdateDetectedEventRaise()
    {
      if (OnUpdateDetected != null)
      {
        if (EventControl != null) EventControl.Invoke(OnUpdateDetected, this, new EventArgs());
        else OnUpdateDetected(this, new EventArgs());
      }
    }

		#endregion

		#region "Processing"

    private void PollLoop()
    {
      AutoUpdateWSProxy.AutoUpdateWS aus = new AutoUpdateWSProxy.AutoUpdateWS();
      aus.Url = UpdateWebServiceUrl;

      while (true)
      {

        //Sleep until next poll time
        if (AutoUpdaterSettings.NextPoll > System.DateTime.Now)
        {
          Thread.Sleep(new TimeSpan(AutoUpdaterSettings.NextPoll.Ticks - System.DateTime.Now.Ticks));
        }
        
        //Get version we're running at to send up to site
        Assembly currentAssembly = Assembly.GetEntryAssembly();
        string currentVersion = currentAssembly.GetName().Version.ToString();

        int NextPollSeconds = 86400;
        
        //Send ping to web site to get back details
        AutoUpdateWSProxy.AutoUpdateCheckResponse results;
        try
        {
          results = aus.Check(UserAccount.EmailAddress, UserAccount.PasswordUnencrypted, "win32", currentVersion);
          NextPollSeconds = results.NextPollSeconds;
          if (results.NewVersion != "")
          {
            //New version waiting, set update mode and tell client
            AutoUpdaterSettings.NewVersion = results.NewVersion;
            AutoUpdaterSettings.UpdateUrl = results.UpdateUrl;
            OnUpdateDetectedEventRaise();
          }
        }
        catch
        {
         
        }

        AutoUpdaterSettings.NextPoll = System.DateTime.Now.AddSeconds(NextPollSeconds);
        
        OnStatusChangedEventRaise();
      }
    }

    #endregion

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
    }

		#region " UpdateNow "

    public void Update()
    {
      if (this.AutoUpdaterSettings.UpdateUrl == "")
      {
        return;
      }

      // Only an installer on the update service's own server (same scheme, host and port) is run.
      Uri updateUri;
      if (!Uri.TryCreate(this.AutoUpdaterSettings.UpdateUrl, UriKind.Absolute, out updateUri) ||
        Uri.Compare(updateUri, new Uri(UpdateWebServiceUrl), UriComponents.SchemeAndServer, UriFormat.Unescaped, StringComparison.OrdinalIgnoreCase) != 0)
      {
        return;
      }

      if (this.AutoUpdaterSettings.UpdateUrl.EndsWith(".msi"))
      {
        Process msi = new Process();
        msi.StartInfo.FileName = "msiexec.exe";
        msi.StartInfo.Arguments = "/i \"" + this.AutoUpdaterSettings.UpdateUrl.Replace("\"", "") + "\"";

        if (msi.Start() == true)
        {
          Application.Exit();
        }
      }
    }

		#endregion
  }

}
