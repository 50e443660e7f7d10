/*
 * Hosts the main window and tray icon around a single monitor object that watches a modem for
 * incoming calls. The constructor opens the monitor's database, builds the notification, contacts
 * and modem-log forms that share that monitor, copies stored settings and regional registry values
 * into it, enables it, and then starts the auto-updater. Incoming calls reach IncomingCall through
 * Invoke on the form's thread. Status changes, incoming calls and the last-call buttons all end in
 * FieldsRefresh, which redraws labels, button states and the tray icon from the monitor's state. A
 * user close only hides the window; any other close saves settings and shuts the monitor and its
 * database connection.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;

using GalneVio.Utils;
using CaldaTec.AutoUpdate;
using CaldaTec.Utils;

namespace ColdCallBlocker
{
    public class MainForm : Form 
    {
        #region Constructors 

        public MainForm()
        {
            InitializeComponent();

            ColdCallBlockerMonitor = new ColdCallBlockerClientLib.ColdCallBlockerMonitor();
            // When the database does not open, setup stops here: every child form field stays
            // null, no monitor events are wired, and no settings are applied.
            if (!ColdCallBlockerMonitor.DatabaseOpen(this.ProductName)) return;

            Text = Application.ProductName;
            // This stored location takes effect because InitializeComponent sets StartPosition to
            // Manual; under another start position Windows would place the form itself.
            this.Location = ColdCallBlocker.Properties.Settings.Default.MonitorFormLocation;

            frmIncomingCallNotification = new IncomingCallNotificationForm(ColdCallBlockerMonitor);
            frmContacts = new ContactsForm(ColdCallBlockerMonitor);
            frmModemLog = new ModemLogForm(ColdCallBlockerMonitor);
            // Reading Handle makes WinForms create the log form's native window now, before the
            // form is ever shown; the hash value is thrown away.
            frmModemLog.Handle.GetHashCode();
            frmModemLog.Location = ColdCallBlocker.Properties.Settings.Default.ModemLogFormLocation;

            // This setting is set to true by ModemLogShow and written at close, so a log window
            // left open is shown again on the next start.
            if (ColdCallBlocker.Properties.Settings.Default.ModemLogFormDisplay) ModemLogShow();

            string AppVersionString = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            
            lblVersion.Text += " " + AppVersionString;
            MonitorNotifyIcon.Text = Application.ProductName + " vs. " +
                AppVersionString;

            // The handlers are attached before ColdCallBlockerMonitorPropertiesSet enables the
            // monitor, so any event raised once it is enabled is already handled.
            ColdCallBlockerMonitor.StatusChanged += new EventHandler(coldCallBlockerMonitor_StatusChanged);
            ColdCallBlockerMonitor.IncomingCall += new ColdCallBlockerClientLib.IncomingCallDelegate(coldCallBlockerMonitor_IncomingCall);
            ColdCallBlockerMonitorPropertiesSet();

            //If monitor COM Port is not set, the user can attempt to detect
            //the modem using the options window, otherwise monitoring
            //would not be possible.

            if (ColdCallBlocker.Properties.Settings.Default.ModemPortName == "")
            {
                // ColdCallBlockerMonitorPropertiesSet has already run by now with the empty port
                // name, leaving the port's name unchanged while still trying to enable the
                // monitor.
                MessageBox.Show("Thank you for installing ColdCallBlocker.  " +
                    "To get started, please select the Caller-ID-compatible " +
                    "modem that the ColdCallBlocker client should use.",
                    "Welcome to ColdCallBlocker!");
                // OptionsShow reads frmIncomingCallNotification, so this call is only possible
                // after that form is created above.
                OptionsShow();
            }

            this.Refresh();

            // Started last, after ColdCallBlockerMonitorPropertiesSet has filled in the user
            // account's email address and password from the decrypted settings.
            ctlAutoUpdater.Start(ColdCallBlocker.Properties.Settings.Default.AutoUpdaterSettings,
                ColdCallBlockerMonitor.UserColdCallBlocker.UserAccount);

        }

        #endregion

        #region Fields

        /// <summary>
        /// The one monitor instance, passed to the notification, contacts, modem-log, options and
        /// cold-call dialogs so they all work on the same state and database connection.
        /// </summary>
        public ColdCallBlockerClientLib.ColdCallBlockerMonitor ColdCallBlockerMonitor;
        /// <summary>
        /// About, call-log and options forms are created on first use; the other three are created
        /// in the constructor.
        /// </summary>
        private AboutForm frmAbout;
        private ContactsForm frmContacts;
        private IncomingCallLogForm frmIncomingCallLog;
        private IncomingCallNotificationForm frmIncomingCallNotification;
        private ModemLogForm frmModemLog;
        private OptionsForm frmOptions;

        #endregion

        #region Event Handlers

        private void btnStartStop_Click(object sender, EventArgs e)
        {
            StartStop();
        }

        private void btnIncomingCallLog_Click(object sender, EventArgs e)
        {
            IncomingCallLogShow();
        }

        private void btnOptions_Click(object sender, EventArgs e)
        {
            OptionsShow();
         }

        private void btnContacts_Click(object sender, EventArgs e)
        {
            ContactsShow();
        }

        /// <summary>
        /// The form only hides, and the tray icon stays.
        /// </summary>
        private void btnHide_Click(object sender, EventArgs e)
        {
            this.Hide();
        }

        private void mnuNotifyOpenMonitor_Click(object sender, EventArgs e)
        {
            this.Show();
        }

        private void mnuIncomingCallLog_Click(object sender, EventArgs e)
        {
            IncomingCallLogShow();
        }

        private void mnuContacts_Click(object sender, EventArgs e)
        {
            ContactsShow();
        }

        /// <summary>
        /// The "Enable Monitor" tray item toggles monitoring both ways. Its check mark is set in
        /// FieldsRefresh.
        /// </summary>
        private void mnuNotifyEnableMonitor_Click(object sender, EventArgs e)
        {
            StartStop();
        }

        private void mnuMonitorOptions_Click(object sender, EventArgs e)
        {
            OptionsShow();
        }

        private void mnuMonitorAbout_Click(object sender, EventArgs e)
        {
            AboutShow();
        }

        private void mnuMonitorExit_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void MonitorNotifyIcon_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.Show();
        }

        private void MonitorForm_Move(object sender, EventArgs e)
        {
            // Only the normal-state location is stored, so the off-screen coordinates Windows
            // gives a minimized window are never saved as the restore position.
            if (WindowState == FormWindowState.Normal)
            {
                ColdCallBlocker.Properties.Settings.Default.MonitorFormLocation = Location;
            }
        }

        private void MonitorForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Other reasons, such as Application.Exit from the tray Exit item or Windows shutting
            // down, are not cancelled and go on to MonitorForm_FormClosed.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                //the user is simply closing the monitor form and, as such, 
                //we hide the form.  On a forced
                //closing of the form, the full close happens (see below)
                e.Cancel = true;
                this.Hide();
            }
        }

        private void MonitorForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The tray icon is hidden first so it does not linger in the notification area after
            // the process ends.
            MonitorNotifyIcon.Visible = false;

            // The constructor stops before the other forms when the database does not open, and
            // then there is nothing more to save or close.
            if (frmIncomingCallNotification == null) return;

            frmIncomingCallNotification.Close();

            //we got here because of a forced close so save the current setting
            //of the display state of the monitor and modem log forms
            ColdCallBlocker.Properties.Settings.Default.MonitorFormDisplay = this.Visible;

            ColdCallBlocker.Properties.Settings.Default.ModemLogFormDisplay = frmModemLog.Visible;

            //for good measure, also save all settings
            ColdCallBlocker.Properties.Settings.Default.Save();
           
            // The monitor is closed before the database connection it uses.
            ColdCallBlockerMonitor.Close();
            ColdCallBlockerMonitor.DatabaseConnection.Close();
        }

        private void btnSaveAsContact_Click(object sender, EventArgs e)
        {
            ColdCallBlockerCommonLib.Contact contact =
                frmContacts.ContactCreate(lblLastTelephoneNumber.Text, lblLastName.Text);
            // ContactCreate returns null when the user cancels, and then neither the call nor the
            // buttons change.
            if (contact == null) return; //action canceled

            // The last call gets a clone, not the instance returned by the contacts form.
            ColdCallBlockerMonitor.LastTelephoneCall.Contact = (ColdCallBlockerCommonLib.Contact)contact.Clone();

            btnSaveAsContact.Enabled = false;
            btnReportAsColdCall.Enabled = false;

            // FieldsRefresh recomputes both button states from the last call, so its result takes
            // over from the two lines above.
            FieldsRefresh();
        }

        private void btnReportAsColdCall_Click(object sender, EventArgs e)
        {
            // The using block disposes the dialog after it closes; the fields are refreshed only
            // when it ends with OK.
            using(ColdCallDialog frm = new ColdCallDialog(ColdCallBlockerMonitor))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    FieldsRefresh();
                }
            }
        }

        private void ctlAutoUpdater_OnStateChanged(object sender, EventArgs e)
        {
            // Each state change copies the updater's settings into the settings object; they reach
            // disk when settings are saved, at close or when an update is detected.
            ColdCallBlocker.Properties.Settings.Default.AutoUpdaterSettings = ctlAutoUpdater.AutoUpdaterSettings;
        }

        private void ctlAutoUpdater_OnUpdateDetected(object sender, EventArgs e)
        {
            // Settings are saved before the prompt, so they are stored whatever the user answers.
            ColdCallBlocker.Properties.Settings.Default.Save();

            if (MessageBox.Show("A new version of " + this.ProductName + " is now available.  " +
                "Do you wish to install it now?", "ColdCallBlocker Needs Updating",
                MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                ctlAutoUpdater.Update();
            }
        }

        #endregion

        #region Event Support

        private void IncomingCallLogShow()
        {
            if (frmIncomingCallLog == null)
            {
                frmIncomingCallLog = new IncomingCallLogForm();
                // The call log reads through the monitor's own database connection, set once when
                // the form is first created.
                frmIncomingCallLog.DatabaseConnection = ColdCallBlockerMonitor.DatabaseConnection;
            }

            frmIncomingCallLog.Show();
        }

        /// <summary>
        /// Executed on each incoming call
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void IncomingCall(object sender, EventArgs e)
        {
            // Runs on the form's thread, reached through Invoke in
            // coldCallBlockerMonitor_IncomingCall.
            frmIncomingCallNotification.Show();

            FieldsRefresh();

            // number lookup feature
            if ((ColdCallBlockerMonitor.SearchEngineDisplay) &&
                (ColdCallBlockerMonitor.NewTelephoneCall) &&
                (ColdCallBlockerMonitor.LastTelephoneCall.Contact.TelephoneNumber != ""))
            {
                // Every engine whose name equals SearchEngineToUse opens a browser, so two engines
                // with the same name would open two pages.
                foreach (ColdCallBlockerClientLib.SearchEngine searchEngine in ColdCallBlockerMonitor.SearchEngineList)
                {
                    if (searchEngine.Name == ColdCallBlockerMonitor.SearchEngineToUse)
                    {
                        // The number is escaped before it is appended to the engine's Url; for
                        // example "+1 555 0100" becomes "%2B1%20555%200100".
                        string TelephoneNumber = Uri.EscapeDataString(ColdCallBlockerMonitor.LastTelephoneCall.Contact.TelephoneNumber);
                        Web.BrowserLaunch(searchEngine.Url + TelephoneNumber);
                    }
                }
            }

            // Only a call log that already exists and is visible is shown again; a hidden or
            // never-created one is left alone.
            if (frmIncomingCallLog != null && frmIncomingCallLog.Visible) frmIncomingCallLog.Show();
        }

        private void FieldsRefresh()
        {
            // Before the first call has an ID, the last-call labels and the two buttons keep their
            // previous values, which at start-up are empty labels and disabled buttons.
            if (ColdCallBlockerMonitor.LastTelephoneCall.TelephoneCallID != null)
            {
                lblLastTelephoneNumber.Text = ColdCallBlockerMonitor.LastTelephoneCall.Contact.TelephoneNumber;
                lblLastName.Text = ColdCallBlockerMonitor.LastTelephoneCall.Contact.Name;

                if (ColdCallBlockerMonitor.LastTelephoneCall.Contact.ContactID == null)
                {
                    //user has not created an associated contact so enable relevant buttons
                    btnSaveAsContact.Enabled = true;
                    // A caller with no contact can be reported only once; after
                    // ReportedAsColdCaller is set, the report button stays disabled.
                    btnReportAsColdCall.Enabled = !ColdCallBlockerMonitor.LastTelephoneCall.ReportedAsColdCaller;
                }
                else
                {
                    // user has an associated contact
                    btnSaveAsContact.Enabled = false;
                    btnReportAsColdCall.Enabled = false;
                }
            }

            // The tray check mark, button caption and icon follow whether the serial port is open,
            // not the monitor's Enabled value.
            mnuNotifyEnableMonitor.Checked = ColdCallBlockerMonitor.SerialPort.IsOpen;

            if (ColdCallBlockerMonitor.SerialPort.IsOpen)
            {
                btnStartStop.Text = "Stop";
                MonitorNotifyIcon.Icon = ColdCallBlocker.Properties.Resources.MonitorEnabled;
            }
            else
            {
                btnStartStop.Text = "Start";
                MonitorNotifyIcon.Icon = ColdCallBlocker.Properties.Resources.MonitorDisabled;
            }
        
            lblFilterStatus.Text = ColdCallBlockerMonitor.ColdCallFilterStatus;
        }

        internal void ColdCallBlockerMonitorPropertiesSet()
        {
            // The account name and password are kept encrypted in settings and decrypted here each
            // time the method runs.
            ColdCallBlockerMonitor.UserColdCallBlocker.UserAccount.EmailAddress =
                Encryption.DataDecrypt(ColdCallBlocker.Properties.Settings.Default.AccountUserName);
            ColdCallBlockerMonitor.UserColdCallBlocker.UserAccount.PasswordUnencrypted =
                Encryption.DataDecrypt(ColdCallBlocker.Properties.Settings.Default.AccountPassword);

            RegistryKey reg = Registry.CurrentUser.OpenSubKey(@"Control Panel\International");

            object countryValue = reg.GetValue("iCountry");
            string country = countryValue != null ? countryValue.ToString() : null;
            if (country != null)
            {
                int iCountry;
                // A value that does not parse leaves iCountry at 0, which is still assigned; "44"
                // gives 44, "abc" gives 0.
                int.TryParse(country, out iCountry);
                ColdCallBlockerMonitor.CountryCode = iCountry;
            }

            countryValue = reg.GetValue("sCountry");
            country = countryValue != null ? countryValue.ToString() : null;
            if (country != null)
            {
                // The sCountry text is passed on as stored, without any check.
                ColdCallBlockerMonitor.CountryName = country;
            }

            reg.Close();

            ColdCallBlockerMonitor.ColdCallIdentifyOther = ColdCallBlocker.Properties.Settings.Default.ColdCallIdentifyOtherPeople;
            ColdCallBlockerMonitor.ColdCallIdentifyModemTone = ColdCallBlocker.Properties.Settings.Default.ColdCallIdentifyModemTone;
            ColdCallBlockerMonitor.ColdCallIdentifyModemToneDuration =
                ColdCallBlocker.Properties.Settings.Default.ColdCallIdentifyModemToneDuration;
            ColdCallBlockerMonitor.ModemCallerIDEnableCommand = ColdCallBlocker.Properties.Settings.Default.ModemCallerIDEnableCommand;
            ColdCallBlockerMonitor.ModemCallerIDResponse = "NMBR = ";
            ColdCallBlockerMonitor.ModemAnswerCommand = ColdCallBlocker.Properties.Settings.Default.ModemAnswerCommand;
            ColdCallBlockerMonitor.ModemOnHookCommand = ColdCallBlocker.Properties.Settings.Default.ModemOnHookCommand;
            // An empty stored port name leaves the serial port's current name unchanged, as
            // happens on first run.
            if (ColdCallBlocker.Properties.Settings.Default.ModemPortName != "")
            {
                ColdCallBlockerMonitor.SerialPort.PortName = ColdCallBlocker.Properties.Settings.Default.ModemPortName;
            }
            ColdCallBlockerMonitor.SerialPort.BaudRate = 
                ColdCallBlocker.Properties.Settings.Default.ModemBaudRate;

            // number lookup feature
            ColdCallBlockerMonitor.SearchEngineDisplay = ColdCallBlocker.Properties.Settings.Default.SearchEngineDisplay;
            ColdCallBlockerMonitor.SearchEngineToUse = ColdCallBlocker.Properties.Settings.Default.SearchEngineToUse;

            try
            {
                // Enabling can throw when the modem cannot be reached; the catch shows a message
                // and returns, so SubscriptionGetAsync is not called in that case.
                ColdCallBlockerMonitor.Enabled = true; //open serial communication port
            }
            catch 
            {
                MessageBox.Show("Unable to connect to modem."); 
                return;
            }

            ColdCallBlockerMonitor.SubscriptionGetAsync();
        }

        private void ContactsShow()
        {
            // The contacts form is created once in the constructor and reused for every request.
            frmContacts.Show();
        }

        private void AboutShow()
        {
            if (frmAbout == null)
            {
                frmAbout = new AboutForm();
            }

            frmAbout.Show();

            return;
        }

        internal void ModemLogShow()
        {
            // Recording true here is what lets the constructor reopen the log on the next start.
            ColdCallBlocker.Properties.Settings.Default.ModemLogFormDisplay = true;
            frmModemLog.Show();
        }

        private void coldCallBlockerMonitor_StatusChanged(object sender, EventArgs e)
        {
            FieldsRefresh();
        }

        public bool NotifyIconVisible
        {
            // Write-only: callers can show or hide the tray icon but cannot read its state through
            // this property.
            set { MonitorNotifyIcon.Visible = value; }
        }

        private void OptionsShow()
        {
            // A closed options form is disposed, so it is rebuilt here rather than shown again.
            if ((frmOptions == null) || frmOptions.IsDisposed)
            {
                string notificationScreenDeviceName =
                    frmIncomingCallNotification.NotificationScreen.DeviceName;

                // A device name padded with '\0' characters keeps only the text before the first
                // one; a name with none is used whole.
                if (notificationScreenDeviceName.IndexOf('\0') > -1)
                {
                    notificationScreenDeviceName = notificationScreenDeviceName.Substring(0,
                        notificationScreenDeviceName.IndexOf('\0'));
                }

                frmOptions = new OptionsForm(notificationScreenDeviceName, ColdCallBlockerMonitor);
            }

 
            // An options form that is already open is only focused, never shown a second time.
            if (frmOptions.Visible)
            {
                frmOptions.Focus();
                return;
            }

            // Show(this) makes the main form its owner.
            frmOptions.Show(this);
        }
        #endregion

        #region Delegated Event Handlers

        /// <summary>
        /// Triggered on any incoming call
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void coldCallBlockerMonitor_IncomingCall(object sender, EventArgs e)
        {
            ColdCallBlockerClientLib.IncomingCallDelegate callEvent = new ColdCallBlockerClientLib.IncomingCallDelegate(IncomingCall);
            // Invoke is synchronous: the thread that raised the event waits until IncomingCall has
            // finished on the form's thread, including any browser launch.
            this.Invoke(callEvent, new object[] { sender, e });
        }

        #endregion

        #region Support

        private void StartStop()
        {
            // The old value is kept so that a failed start can be told apart from a normal stop.
            bool isOpen = ColdCallBlockerMonitor.Enabled;
            ColdCallBlockerMonitor.Enabled = !ColdCallBlockerMonitor.Enabled;

            // Only a start that leaves the monitor disabled warns; stopping never does. From off,
            // setting Enabled to true that still reads false shows the message.
            if ((isOpen == false) && (ColdCallBlockerMonitor.Enabled == false))
            {
                MessageBox.Show("Modem not responding.", this.Text + " Error", 
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        #endregion

        #region Dispose

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; 
        /// otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Holds the designer components, including the tray icon, its menu and the auto-updater;
        /// Dispose releases them through this container.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnHide;
        private System.Windows.Forms.ContextMenuStrip MonitorContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem mnuNotifyOpenMonitor;
        private System.Windows.Forms.ToolStripMenuItem mnuNotifyOptions;
        private System.Windows.Forms.ToolStripMenuItem mnuNotifyAbout;
        private System.Windows.Forms.ToolStripSeparator mnuMonitorSpacer;
        private System.Windows.Forms.ToolStripMenuItem mnuMonitorExit;
        private System.Windows.Forms.ToolStripMenuItem mnuNotifyIncomingCallLog;
        private System.Windows.Forms.Button btnIncomingCallLog;
        private System.Windows.Forms.Button btnOptions;
        private System.Windows.Forms.Button btnContacts;
        private System.Windows.Forms.ToolStripMenuItem mnuNotifyEnableMonitor;
        private System.Windows.Forms.GroupBox grpLastCall;
        private System.Windows.Forms.Button btnReportAsColdCall;
        private System.Windows.Forms.Button btnSaveAsContact;
        private System.Windows.Forms.Label lblLastName;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblLastTelephoneNumber;
        private System.Windows.Forms.Label lblTelephoneNumber;
        private System.Windows.Forms.Button btnStartStop;
        /// <summary>
        /// Its context menu and double-click handler are wired in InitializeComponent, where
        /// Visible is not set; NotifyIconVisible and MonitorForm_FormClosed change it.
        /// </summary>
        private System.Windows.Forms.NotifyIcon MonitorNotifyIcon;
        private System.Windows.Forms.ToolStripMenuItem mnuContacts;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.GroupBox grpColdCallFiltering;
        private System.Windows.Forms.Label lblFilterStatusLabel;
        private System.Windows.Forms.Label lblFilterStatus;
        /// <summary>
        /// InitializeComponent gives it settings from the form's resources and the update service
        /// URL from settings, and the constructor then passes the stored updater settings to Start.
        /// </summary>
        private CaldaTec.AutoUpdate.AutoUpdater ctlAutoUpdater;

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.btnHide = new System.Windows.Forms.Button();
            this.MonitorNotifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.MonitorContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuNotifyOpenMonitor = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNotifyIncomingCallLog = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuContacts = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNotifyEnableMonitor = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNotifyOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNotifyAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMonitorSpacer = new System.Windows.Forms.ToolStripSeparator();
            this.mnuMonitorExit = new System.Windows.Forms.ToolStripMenuItem();
            this.btnIncomingCallLog = new System.Windows.Forms.Button();
            this.btnOptions = new System.Windows.Forms.Button();
            this.btnContacts = new System.Windows.Forms.Button();
            this.grpLastCall = new System.Windows.Forms.GroupBox();
            this.lblLastName = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.lblLastTelephoneNumber = new System.Windows.Forms.Label();
            this.lblTelephoneNumber = new System.Windows.Forms.Label();
            this.btnReportAsColdCall = new System.Windows.Forms.Button();
            this.btnSaveAsContact = new System.Windows.Forms.Button();
            this.btnStartStop = new System.Windows.Forms.Button();
            this.lblVersion = new System.Windows.Forms.Label();
            this.grpColdCallFiltering = new System.Windows.Forms.GroupBox();
            this.lblFilterStatus = new System.Windows.Forms.Label();
            this.lblFilterStatusLabel = new System.Windows.Forms.Label();
            this.ctlAutoUpdater = new CaldaTec.AutoUpdate.AutoUpdater(this.components);
            this.MonitorContextMenuStrip.SuspendLayout();
            this.grpLastCall.SuspendLayout();
            this.grpColdCallFiltering.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ctlAutoUpdater)).BeginInit();
            this.SuspendLayout();
            // 
            // btnHide
            // 
            this.btnHide.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHide.Location = new System.Drawing.Point(409, 173);
            this.btnHide.Name = "btnHide";
            this.btnHide.Size = new System.Drawing.Size(75, 23);
            this.btnHide.TabIndex = 7;
            this.btnHide.Text = "Hide";
            this.btnHide.UseVisualStyleBackColor = true;
            this.btnHide.Click += new System.EventHandler(this.btnHide_Click);
            // 
            // MonitorNotifyIcon
            // 
            this.MonitorNotifyIcon.ContextMenuStrip = this.MonitorContextMenuStrip;
            this.MonitorNotifyIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.MonitorNotifyIcon_MouseDoubleClick);
            // 
            // MonitorContextMenuStrip
            // 
            this.MonitorContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuNotifyOpenMonitor,
            this.mnuNotifyIncomingCallLog,
            this.mnuContacts,
            this.mnuNotifyEnableMonitor,
            this.mnuNotifyOptions,
            this.mnuNotifyAbout,
            this.mnuMonitorSpacer,
            this.mnuMonitorExit});
            this.MonitorContextMenuStrip.Name = "MonitorContextMenuStrip";
            this.MonitorContextMenuStrip.Size = new System.Drawing.Size(172, 164);
            // 
            // mnuNotifyOpenMonitor
            // 
            this.mnuNotifyOpenMonitor.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuNotifyOpenMonitor.Name = "mnuNotifyOpenMonitor";
            this.mnuNotifyOpenMonitor.Size = new System.Drawing.Size(171, 22);
            this.mnuNotifyOpenMonitor.Text = "&Open Monitor";
            this.mnuNotifyOpenMonitor.Click += new System.EventHandler(this.mnuNotifyOpenMonitor_Click);
            // 
            // mnuNotifyIncomingCallLog
            // 
            this.mnuNotifyIncomingCallLog.Name = "mnuNotifyIncomingCallLog";
            this.mnuNotifyIncomingCallLog.Size = new System.Drawing.Size(171, 22);
            this.mnuNotifyIncomingCallLog.Text = "&Incoming Call Log";
            this.mnuNotifyIncomingCallLog.Click += new System.EventHandler(this.mnuIncomingCallLog_Click);
            // 
            // mnuContacts
            // 
            this.mnuContacts.Name = "mnuContacts";
            this.mnuContacts.Size = new System.Drawing.Size(171, 22);
            this.mnuContacts.Text = "&Contacts";
            this.mnuContacts.Click += new System.EventHandler(this.mnuContacts_Click);
            // 
            // mnuNotifyEnableMonitor
            // 
            this.mnuNotifyEnableMonitor.Name = "mnuNotifyEnableMonitor";
            this.mnuNotifyEnableMonitor.Size = new System.Drawing.Size(171, 22);
            this.mnuNotifyEnableMonitor.Text = "&Enable Monitor";
            this.mnuNotifyEnableMonitor.Click += new System.EventHandler(this.mnuNotifyEnableMonitor_Click);
            // 
            // mnuNotifyOptions
            // 
            this.mnuNotifyOptions.Name = "mnuNotifyOptions";
            this.mnuNotifyOptions.Size = new System.Drawing.Size(171, 22);
            this.mnuNotifyOptions.Text = "Op&tions";
            this.mnuNotifyOptions.Click += new System.EventHandler(this.mnuMonitorOptions_Click);
            // 
            // mnuNotifyAbout
            // 
            this.mnuNotifyAbout.Name = "mnuNotifyAbout";
            this.mnuNotifyAbout.Size = new System.Drawing.Size(171, 22);
            this.mnuNotifyAbout.Text = "&About";
            this.mnuNotifyAbout.Click += new System.EventHandler(this.mnuMonitorAbout_Click);
            // 
            // mnuMonitorSpacer
            // 
            this.mnuMonitorSpacer.Name = "mnuMonitorSpacer";
            this.mnuMonitorSpacer.Size = new System.Drawing.Size(168, 6);
            // 
            // mnuMonitorExit
            // 
            this.mnuMonitorExit.Name = "mnuMonitorExit";
            this.mnuMonitorExit.Size = new System.Drawing.Size(171, 22);
            this.mnuMonitorExit.Text = "E&xit";
            this.mnuMonitorExit.Click += new System.EventHandler(this.mnuMonitorExit_Click);
            // 
            // btnIncomingCallLog
            // 
            this.btnIncomingCallLog.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnIncomingCallLog.Location = new System.Drawing.Point(120, 173);
            this.btnIncomingCallLog.Name = "btnIncomingCallLog";
            this.btnIncomingCallLog.Size = new System.Drawing.Size(121, 23);
            this.btnIncomingCallLog.TabIndex = 4;
            this.btnIncomingCallLog.Text = "Incoming Call Log";
            this.btnIncomingCallLog.UseVisualStyleBackColor = true;
            this.btnIncomingCallLog.Click += new System.EventHandler(this.btnIncomingCallLog_Click);
            // 
            // btnOptions
            // 
            this.btnOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOptions.Location = new System.Drawing.Point(328, 173);
            this.btnOptions.Name = "btnOptions";
            this.btnOptions.Size = new System.Drawing.Size(75, 23);
            this.btnOptions.TabIndex = 6;
            this.btnOptions.Text = "Options";
            this.btnOptions.UseVisualStyleBackColor = true;
            this.btnOptions.Click += new System.EventHandler(this.btnOptions_Click);
            // 
            // btnContacts
            // 
            this.btnContacts.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnContacts.Location = new System.Drawing.Point(247, 173);
            this.btnContacts.Name = "btnContacts";
            this.btnContacts.Size = new System.Drawing.Size(75, 23);
            this.btnContacts.TabIndex = 5;
            this.btnContacts.Text = "Contacts";
            this.btnContacts.UseVisualStyleBackColor = true;
            this.btnContacts.Click += new System.EventHandler(this.btnContacts_Click);
            // 
            // grpLastCall
            // 
            this.grpLastCall.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpLastCall.Controls.Add(this.lblLastName);
            this.grpLastCall.Controls.Add(this.lblName);
            this.grpLastCall.Controls.Add(this.lblLastTelephoneNumber);
            this.grpLastCall.Controls.Add(this.lblTelephoneNumber);
            this.grpLastCall.Controls.Add(this.btnReportAsColdCall);
            this.grpLastCall.Controls.Add(this.btnSaveAsContact);
            this.grpLastCall.ForeColor = System.Drawing.Color.Red;
            this.grpLastCall.Location = new System.Drawing.Point(12, 12);
            this.grpLastCall.Name = "grpLastCall";
            this.grpLastCall.Size = new System.Drawing.Size(472, 85);
            this.grpLastCall.TabIndex = 0;
            this.grpLastCall.TabStop = false;
            this.grpLastCall.Text = "Last Incoming Call";
            // 
            // lblLastName
            // 
            this.lblLastName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLastName.BackColor = System.Drawing.Color.White;
            this.lblLastName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLastName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLastName.ForeColor = System.Drawing.Color.Black;
            this.lblLastName.Location = new System.Drawing.Point(110, 49);
            this.lblLastName.Name = "lblLastName";
            this.lblLastName.Size = new System.Drawing.Size(242, 23);
            this.lblLastName.TabIndex = 5;
            this.lblLastName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.ForeColor = System.Drawing.Color.Black;
            this.lblName.Location = new System.Drawing.Point(6, 53);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(35, 13);
            this.lblName.TabIndex = 4;
            this.lblName.Text = "Name";
            // 
            // lblLastTelephoneNumber
            // 
            this.lblLastTelephoneNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLastTelephoneNumber.BackColor = System.Drawing.Color.White;
            this.lblLastTelephoneNumber.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLastTelephoneNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLastTelephoneNumber.ForeColor = System.Drawing.Color.Black;
            this.lblLastTelephoneNumber.Location = new System.Drawing.Point(110, 20);
            this.lblLastTelephoneNumber.Name = "lblLastTelephoneNumber";
            this.lblLastTelephoneNumber.Size = new System.Drawing.Size(242, 23);
            this.lblLastTelephoneNumber.TabIndex = 2;
            this.lblLastTelephoneNumber.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTelephoneNumber
            // 
            this.lblTelephoneNumber.AutoSize = true;
            this.lblTelephoneNumber.ForeColor = System.Drawing.Color.Black;
            this.lblTelephoneNumber.Location = new System.Drawing.Point(6, 24);
            this.lblTelephoneNumber.Name = "lblTelephoneNumber";
            this.lblTelephoneNumber.Size = new System.Drawing.Size(98, 13);
            this.lblTelephoneNumber.TabIndex = 1;
            this.lblTelephoneNumber.Text = "Telephone Number";
            // 
            // btnReportAsColdCall
            // 
            this.btnReportAsColdCall.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReportAsColdCall.Enabled = false;
            this.btnReportAsColdCall.ForeColor = System.Drawing.Color.Black;
            this.btnReportAsColdCall.Location = new System.Drawing.Point(358, 49);
            this.btnReportAsColdCall.Name = "btnReportAsColdCall";
            this.btnReportAsColdCall.Size = new System.Drawing.Size(108, 23);
            this.btnReportAsColdCall.TabIndex = 6;
            this.btnReportAsColdCall.Text = "&Report as Cold Call";
            this.btnReportAsColdCall.UseVisualStyleBackColor = true;
            this.btnReportAsColdCall.Click += new System.EventHandler(this.btnReportAsColdCall_Click);
            // 
            // btnSaveAsContact
            // 
            this.btnSaveAsContact.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSaveAsContact.Enabled = false;
            this.btnSaveAsContact.ForeColor = System.Drawing.Color.Black;
            this.btnSaveAsContact.Location = new System.Drawing.Point(358, 20);
            this.btnSaveAsContact.Name = "btnSaveAsContact";
            this.btnSaveAsContact.Size = new System.Drawing.Size(108, 23);
            this.btnSaveAsContact.TabIndex = 3;
            this.btnSaveAsContact.Text = "&Save as Contact";
            this.btnSaveAsContact.UseVisualStyleBackColor = true;
            this.btnSaveAsContact.Click += new System.EventHandler(this.btnSaveAsContact_Click);
            // 
            // btnStartStop
            // 
            this.btnStartStop.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStartStop.Location = new System.Drawing.Point(12, 173);
            this.btnStartStop.Name = "btnStartStop";
            this.btnStartStop.Size = new System.Drawing.Size(102, 23);
            this.btnStartStop.TabIndex = 3;
            this.btnStartStop.Text = "Start";
            this.btnStartStop.UseVisualStyleBackColor = true;
            this.btnStartStop.Click += new System.EventHandler(this.btnStartStop_Click);
            // 
            // lblVersion
            // 
            this.lblVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblVersion.ForeColor = System.Drawing.Color.DarkGray;
            this.lblVersion.Location = new System.Drawing.Point(370, 156);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(118, 13);
            this.lblVersion.TabIndex = 2;
            this.lblVersion.Text = "Version";
            this.lblVersion.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // grpColdCallFiltering
            // 
            this.grpColdCallFiltering.Controls.Add(this.lblFilterStatus);
            this.grpColdCallFiltering.Controls.Add(this.lblFilterStatusLabel);
            this.grpColdCallFiltering.ForeColor = System.Drawing.Color.Red;
            this.grpColdCallFiltering.Location = new System.Drawing.Point(12, 103);
            this.grpColdCallFiltering.Name = "grpColdCallFiltering";
            this.grpColdCallFiltering.Size = new System.Drawing.Size(472, 50);
            this.grpColdCallFiltering.TabIndex = 1;
            this.grpColdCallFiltering.TabStop = false;
            this.grpColdCallFiltering.Text = "Cold-Call Filtering";
            // 
            // lblFilterStatus
            // 
            this.lblFilterStatus.BackColor = System.Drawing.Color.White;
            this.lblFilterStatus.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblFilterStatus.ForeColor = System.Drawing.Color.Black;
            this.lblFilterStatus.Location = new System.Drawing.Point(110, 20);
            this.lblFilterStatus.Name = "lblFilterStatus";
            this.lblFilterStatus.Size = new System.Drawing.Size(356, 18);
            this.lblFilterStatus.TabIndex = 1;
            this.lblFilterStatus.Text = "Disabled";
            this.lblFilterStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblFilterStatusLabel
            // 
            this.lblFilterStatusLabel.AutoSize = true;
            this.lblFilterStatusLabel.ForeColor = System.Drawing.Color.Black;
            this.lblFilterStatusLabel.Location = new System.Drawing.Point(6, 23);
            this.lblFilterStatusLabel.Name = "lblFilterStatusLabel";
            this.lblFilterStatusLabel.Size = new System.Drawing.Size(62, 13);
            this.lblFilterStatusLabel.TabIndex = 0;
            this.lblFilterStatusLabel.Text = "Filter Status";
            // 
            // ctlAutoUpdater
            // 
            this.ctlAutoUpdater.AutoUpdaterSettings = ((CaldaTec.AutoUpdate.AutoUpdaterSettings)(resources.GetObject("ctlAutoUpdater.AutoUpdaterSettings")));
            this.ctlAutoUpdater.UpdateWebServiceUrl = global::ColdCallBlocker.Properties.Settings.Default.UpdateWebServiceUrl;
            this.ctlAutoUpdater.OnStateChanged += new CaldaTec.AutoUpdate.AutoUpdater.StateChangedEventHandler(this.ctlAutoUpdater_OnStateChanged);
            this.ctlAutoUpdater.OnUpdateDetected += new CaldaTec.AutoUpdate.AutoUpdater.UpdateDetectedEventHandler(this.ctlAutoUpdater_OnUpdateDetected);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(496, 208);
            this.Controls.Add(this.grpColdCallFiltering);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.btnStartStop);
            this.Controls.Add(this.grpLastCall);
            this.Controls.Add(this.btnHide);
            this.Controls.Add(this.btnContacts);
            this.Controls.Add(this.btnIncomingCallLog);
            this.Controls.Add(this.btnOptions);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MonitorForm_FormClosed);
            this.Move += new System.EventHandler(this.MonitorForm_Move);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MonitorForm_FormClosing);
            this.MonitorContextMenuStrip.ResumeLayout(false);
            this.grpLastCall.ResumeLayout(false);
            this.grpLastCall.PerformLayout();
            this.grpColdCallFiltering.ResumeLayout(false);
            this.grpColdCallFiltering.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ctlAutoUpdater)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
