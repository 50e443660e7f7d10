/*
 * Builds a four-tab options dialog that fills its controls from current settings when it is
 * constructed and writes them back only when OK is pressed. The constructor calls one Load method
 * per tab, reading from Properties.Settings, the registry, the attached screens and serial ports,
 * and the monitor passed in. btnOK_Click calls the matching Save methods, persists the settings,
 * copies the account back into the owner's monitor, disables the monitor and asks the owner to
 * reapply its properties. Test Connection briefly puts the typed credentials into the shared
 * monitor's account, runs a subscription query, restores the old credentials and reports the
 * result. The dialog expects its Owner to be a MainForm.
 */
using System;
using System.Data;
using System.IO.Ports;
using System.Windows.Forms;
using Microsoft.Win32;
using ColdCallBlockerClientLib;
using ColdCallBlockerClientLib.ColdCallBlockerWebLive;
using GalneVio.Utils;

namespace ColdCallBlocker
{
    public partial class OptionsForm : Form
    {
        /// <summary>
        /// Screen device ID used on load as the notification combo's SelectedValue, so it
        /// preselects the screen whose trimmed ScreenDeviceID equals it.
        /// </summary>
        string NotificationScreenDeviceName = "";

        /// <summary>
        /// Shared with the caller. Its serial port and search engine list fill the Modem and
        /// Notifications tabs, and Test Connection changes its account for the length of one
        /// request.
        /// </summary>
        private ColdCallBlockerMonitor ColdCallBlockerMonitor;

        /// <summary>
        /// InitializeComponent must create the controls and binding sources before the Load methods
        /// fill them. The monitor field must be set before TabModemLoad reads its SerialPort.
        /// </summary>
        public OptionsForm( string notificationScreenDeviceName , ColdCallBlockerMonitor coldCallBlockerMonitor )
        {
            InitializeComponent();

            // Puts the product name before the designer caption, so a product named X gives the
            // title "X Options".
            Text = Application.ProductName + " " + Text;

            this.NotificationScreenDeviceName = notificationScreenDeviceName ;

            ColdCallBlockerMonitor = coldCallBlockerMonitor;

            //Tab Control Properties
            TabModemLoad( );
            TabAccountLoad( );
            TabNotificationsLoad( );
            TabColdCallDetectionLoad( );
        }

        #region Events

            #region Tab Modem

            private void TabModemLoad( )
            {
                // The class key is opened read-only under HKLM. If it is absent, only the serial
                // ports below are listed.
                RegistryKey modemKey = Registry.LocalMachine.OpenSubKey( "SYSTEM\\CurrentControlSet\\Control\\Class\\{4D36E96D-E325-11CE-BFC1-08002BE10318}" );

                //Add ports on real modems
                if ( modemKey != null )
                {
                    string[] modemSubKeys = modemKey.GetSubKeyNames( );

                    foreach ( string modemSubKey in modemSubKeys )
                    {
                        // Only four-character subkey names, such as 0000, are read as device
                        // entries. Every other subkey under the class key is skipped.
                        if ( modemSubKey.Length == 4 )
                        {
                            RegistryKey modemDetailsKey = Registry.LocalMachine.OpenSubKey( "SYSTEM\\CurrentControlSet\\Control\\Class\\{4D36E96D-E325-11CE-BFC1-08002BE10318}\\" + modemSubKey );

                            Modem modem = new Modem( );

                            // Convert.ToString turns a missing registry value (null) into an empty
                            // string, which the port check below then filters out.
                            modem.COMPort = Convert.ToString( modemDetailsKey.GetValue( "AttachedTo" ) );
                            modem.Name = Convert.ToString( modemDetailsKey.GetValue( "FriendlyName" ) );
                            modemDetailsKey.Close( );

                            // A modem with no port attached (not a serial one) cannot be watched.
                            if ( modem.COMPort != "" ) modemBindingSource.Add( modem );
                        }
                    }

                    modemKey.Close( );
                }

                //Add serial ports (direct connections)
                foreach ( string portName in SerialPort.GetPortNames( ) )
                {
                    // Every port the system reports is also added. A port named in a modem's
                    // AttachedTo value therefore appears twice: once under the modem's friendly
                    // name and once as "Direct Connection on" plus the port.
                    Modem modem = new Modem( );

                    modem.COMPort = portName;
                    modem.Name = "Direct Connection on " + portName;

                    modemBindingSource.Add( modem );
                }

                // Shows the monitor's current port even when no list entry matches it, so saving
                // keeps that port.
                txtCOMPort.Text = ColdCallBlockerMonitor.SerialPort.PortName ;

                // The first entry whose COMPort matches is selected. Registry modems are added
                // before the direct ports, so a shared port picks the modem's friendly name.
                // Setting SelectedItem also raises cboModem_SelectedIndexChanged, which writes the
                // same port text.
                foreach ( Modem modem in modemBindingSource )
                {
                    if ( modem.COMPort == ColdCallBlockerMonitor.SerialPort.PortName )
                    {
                        cboModem.SelectedItem = modem;

                        txtCOMPort.Text = modem.COMPort;

                        break;
                    }
                }

                // The items are strings, so the rate is matched as text. A rate of 9600 selects
                // "9600", while a rate not in the list, such as 38400, selects nothing.
                cboModemBaudRate.SelectedItem = ColdCallBlockerMonitor.SerialPort.BaudRate.ToString( );

                // The country comes from the current user's regional sCountry value. It is shown
                // read-only and is not saved.
                RegistryKey internationalKey = Registry.CurrentUser.OpenSubKey( "Control Panel\\International" ) ;

                txtCountry.Text = internationalKey.GetValue( "sCountry" ).ToString() ;

                internationalKey.Close( );

                //Modem Commands
                cboModemCommandEnableCallerID.Text = Properties.Settings.Default.ModemCallerIDEnableCommand;
                txtModemCommandAnswerCall .Text = Properties.Settings.Default.ModemAnswerCommand ;
                txtModemCommandHangUp.Text = Properties.Settings.Default.ModemOnHookCommand ;
            }

            /// <summary>
            /// Writes only to the in-memory settings. Properties.Settings.Default.Save in
            /// btnOK_Click persists them. The port is taken from the text box, so it is the last
            /// selected entry's COMPort or the monitor's original port.
            /// </summary>
            private void TabModemSave( )
            {
                Properties.Settings.Default.ModemPortName = txtCOMPort.Text ;
                // Parses the selected text, so "19200" gives 19200.
                Properties.Settings.Default.ModemBaudRate = int.Parse( cboModemBaudRate.SelectedItem.ToString() );
                Properties.Settings.Default.ModemCallerIDEnableCommand = cboModemCommandEnableCallerID.Text;
            }

            #endregion


            #region Tab Account

            /// <summary>
            /// The settings hold the account values in encrypted form. Encryption.DataDecrypt turns
            /// them back into the text shown in the boxes.
            /// </summary>
            private void TabAccountLoad( )
            {
                // Account
                txtEmailAddress.Text = Encryption.DataDecrypt(Properties.Settings.Default.AccountUserName);
                txtPassword.Text = Encryption.DataDecrypt(Properties.Settings.Default.AccountPassword);
            }

            /// <summary>
            /// Reverses the load step: the typed values are encrypted before they are stored, so
            /// the settings keep only the encrypted form.
            /// </summary>
            private void TabAccountSave( )
            {
                // Account
                Properties.Settings.Default.AccountUserName = Encryption.DataEncrypt(txtEmailAddress.Text);
                Properties.Settings.Default.AccountPassword = Encryption.DataEncrypt(txtPassword.Text);
            }

            #endregion


            #region Tab Notifications

            private void TabNotificationsLoad( )
            {
                //Notifications
                // Start Automatically When Windows Starts
                RegistryKey runKey = Registry.CurrentUser.OpenSubKey( "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run" , true );

                // The box is ticked when a Run entry named after the product exists, whatever its
                // command line says.
                chkStartAutomatically.Checked = ( runKey.GetValue( this .ProductName ) != null );

                runKey.Close( );

                chkNotificationDisplay.Checked = Properties.Settings.Default.NotificationFormDisplay;
                
                //Notification Screen
                foreach ( Screen screen in Screen.AllScreens )
                {
                    ScreenDevice screenDevice = new ScreenDevice( );

                    string screenDeviceName = screen.DeviceName;

                    if ( screenDeviceName.IndexOf('\0') > -1 )
                    {
                        //Remove null characters from end of device name - reported by some users as cause of exception
                        screenDeviceName = screenDeviceName.Substring( 0, screenDeviceName.IndexOf('\0') );
                    }
                    
                    // The trimmed name is the value matched against NotificationScreenDeviceName
                    // and later saved as NotificationFormScreen.
                    screenDevice.ScreenDeviceID = screenDeviceName ;

                    // The label uses the untrimmed name and takes the text after the seven letters
                    // of "DISPLAY". For example, "\\.\DISPLAY2" gives "Display 2".
                    int displayNumberPos = screen.DeviceName.IndexOf("DISPLAY");

                    screenDevice.Name = "Display " + screen.DeviceName.Substring( displayNumberPos + 7 );

                    screenBindingSource.Add( screenDevice );
                }

                // This must follow the loop, because the value can only match a screen already in
                // the binding source.
                cboShowNotificationMonitor.SelectedValue = NotificationScreenDeviceName;

                // The engine combo displays and values by Name, so the setting stores and restores
                // an engine's name.
                foreach ( SearchEngine searchEngine in ColdCallBlockerMonitor.SearchEngineList )
                {
                    searchEngineBindingSource.Add ( searchEngine );
                }

                chkUseSearchEngine.Checked = Properties.Settings.Default.SearchEngineDisplay;
                // Selects by name after the list is filled, for the same reason as the screen
                // selection.
                cboSearchEngine.SelectedValue = Properties.Settings.Default.SearchEngineToUse;
            }

            /// <summary>
            /// The Run entry is written to the registry at once, while the other values wait for
            /// Settings.Save. Save methods run only from OK, so Cancel never changes it.
            /// </summary>
            private void TabNotificationsSave( )
            {
                //Notifications

                // Start Automatically When Windows Starts
                RegistryKey runKey = Registry.CurrentUser.OpenSubKey( "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run" , true );

                if ( chkStartAutomatically.Checked )
                {
                    // Stores the executable path followed by " /autorun" under the product name.
                    runKey.SetValue( this.ProductName , Application.ExecutablePath + " /autorun" );
                }
                else
                {
                    // Passing false means a missing entry is ignored rather than raising an
                    // exception.
                    runKey.DeleteValue( this.ProductName , false );
                }

                runKey.Close( );

                Properties.Settings.Default.NotificationFormDisplay = chkNotificationDisplay.Checked ;

                if ( cboShowNotificationMonitor.SelectedItem != null )
                {
                    // When no screen is selected, the previously stored screen stays unchanged.
                    Properties.Settings.Default.NotificationFormScreen = ( ( ScreenDevice ) cboShowNotificationMonitor.SelectedItem).ScreenDeviceID ;
                }

                Properties.Settings.Default.SearchEngineDisplay = chkUseSearchEngine.Checked;
                // An engine no longer in the list leaves nothing selected and the stored one unchanged.
                if ( cboSearchEngine.SelectedValue != null )
                {
                    Properties.Settings.Default.SearchEngineToUse = cboSearchEngine.SelectedValue.ToString();
                }
            }

            #endregion


            #region Tab Cold Call Detection

            /// <summary>
            /// The numbers are set as text in editable combos, so a stored value outside the preset
            /// lists, such as 3, still shows.
            /// </summary>
            private void TabColdCallDetectionLoad( )
            {
                cboColdCallIdentifyOtherPeople.Text = Properties.Settings.Default.ColdCallIdentifyOtherPeople.ToString();

                chkAutoAnswerColdCalls.Checked = Properties.Settings.Default.ColdCallIdentifyModemTone;

                cboAutoAnswerColdCalls.Text = Properties.Settings.Default.ColdCallIdentifyModemToneDuration.ToString() ;
            }

            private void TabColdCallDetectionSave( )
            {
                Int32 optionValueInt ;

                // TryParse yields 0 on failure, so blank or non-numeric text such as "abc" stores
                // 0 as the threshold.
                Int32.TryParse( cboColdCallIdentifyOtherPeople.Text , out optionValueInt );
                
                Properties.Settings.Default.ColdCallIdentifyOtherPeople = optionValueInt ;

                Properties.Settings.Default.ColdCallIdentifyModemTone = chkAutoAnswerColdCalls.Checked ;

                Int32.TryParse( cboAutoAnswerColdCalls.Text , out optionValueInt );

                // Only negative durations, such as "-10", become 5. Unparseable text gives 0,
                // which passes this check and is stored as 0.
                if  ( optionValueInt <  0 )
                {
                    optionValueInt = 5;
                }

                Properties.Settings.Default.ColdCallIdentifyModemToneDuration = optionValueInt ;
            }

            #endregion

            #region Main Form

            /// <summary>
            /// Order matters: save every tab, persist, load the just-encrypted account back into
            /// the owner's monitor in decrypted form, disable the monitor, hide, let the owner
            /// reapply, then close. The casts require Owner to be a MainForm.
            /// </summary>
            private void btnOK_Click( object sender , EventArgs e )
            {
                //Save Options
                TabModemSave( );
                TabAccountSave( );
                TabNotificationsSave( );
                TabColdCallDetectionSave( );

                Properties.Settings.Default.Save( );

                ( ( MainForm ) this.Owner ).ColdCallBlockerMonitor.UserColdCallBlocker.UserAccount.EmailAddress = Encryption.DataDecrypt(Properties.Settings.Default.AccountUserName);
                ( ( MainForm ) this.Owner ).ColdCallBlockerMonitor.UserColdCallBlocker.UserAccount.Password = Encryption.DataDecrypt(Properties.Settings.Default.AccountPassword);

                ( ( MainForm ) this.Owner ).ColdCallBlockerMonitor.Enabled = false ;

                // Hiding first takes the dialog off screen while the owner reapplies the monitor
                // settings.
                this.Hide( );

                ( ( MainForm ) this.Owner ).ColdCallBlockerMonitorPropertiesSet( );

                Close( );
            }

            /// <summary>
            /// No Save method runs, so every edit in the controls is discarded.
            /// </summary>
            private void btnCancel_Click( object sender , EventArgs e )
            {
                Close( );
            }

            #endregion

            #region Modem Events

            /// <summary>
            /// Only the port text follows the selection. The port is all that TabModemSave stores
            /// from this combo.
            /// </summary>
            private void cboModem_SelectedIndexChanged( object sender , EventArgs e )
            {
                if( cboModem.SelectedItem != null )
                {
                    txtCOMPort.Text = ( ( Modem ) cboModem.SelectedItem ).COMPort;
                }
            }

            /// <summary>
            /// Delegates to the owner, so this also needs a MainForm owner.
            /// </summary>
            private void btnShowModemLog_Click( object sender , EventArgs e )
            {
                ( ( MainForm ) this.Owner ).ModemLogShow( );
            }

            #endregion

            #region Account Events

            private void btnTestConnection_Click(object sender, EventArgs e)
            {
                // Cleared first so that a failed test leaves both boxes empty.
                txtLicenseQuantity.Text = "" ;
                txtExpiryDate.Text = "" ;

                //Save Original Details
                string originalEmailAddress = ColdCallBlockerMonitor.UserColdCallBlocker.UserAccount.EmailAddress ;
                // Uses the unencrypted password property for both the backup and the test value,
                // so the request uses exactly the typed text.
                string originalPassword = ColdCallBlockerMonitor.UserColdCallBlocker.UserAccount.PasswordUnencrypted ;

                //Use Test Details
                ColdCallBlockerMonitor.UserColdCallBlocker.UserAccount.EmailAddress = txtEmailAddress.Text;
                ColdCallBlockerMonitor.UserColdCallBlocker.UserAccount.PasswordUnencrypted = txtPassword.Text;

                ColdCallBlockerClientResult ccbcr = ColdCallBlockerMonitor.SubscriptionGetSync();

                //Restore Original Details
                ColdCallBlockerMonitor.UserColdCallBlocker.UserAccount.EmailAddress = originalEmailAddress;
                // Restored before the result is handled, so the monitor keeps its saved account
                // whatever the outcome. The quantity and expiry read below are what the request
                // left on UserColdCallBlocker.
                ColdCallBlockerMonitor.UserColdCallBlocker.UserAccount.PasswordUnencrypted = originalPassword;

                //Process Result
                if ( ccbcr.ClientRequestResultCode == ClientRequestResultCode.Success ||
                     ccbcr.ClientRequestResultCode == ClientRequestResultCode.SubscriptionExpired )
                {
                    // An expired subscription still counts as a working connection, so its
                    // quantity and expiry are shown.
                    txtLicenseQuantity.Text = ColdCallBlockerMonitor.UserColdCallBlocker.SubscriptionClientQuantity.ToString();

                    // DateTime.MinValue is treated as having no expiry date, which leaves the box
                    // blank.
                    if ( ColdCallBlockerMonitor.UserColdCallBlocker.SubscriptionExpiryDate != DateTime.MinValue )
                    {
                        txtExpiryDate.Text = ColdCallBlockerMonitor.UserColdCallBlocker.SubscriptionExpiryDate.ToShortDateString();
                    }

                    MessageBox.Show("Successfully connected to the ColdCallBlocker Network.", "Verification Successful", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    switch ( ccbcr.ClientRequestResultCode )
                    {
                        case ClientRequestResultCode.WebServerConnectionFailure:
                            MessageBox.Show("Unable to connect to the ColdCallBlocker Network.", "Verification Failed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            break;

                        case ClientRequestResultCode.UnknownError:
                            MessageBox.Show("Unknown error - Please contact ColdCallBlocker support.", "Verification Failed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            break;

                        case ClientRequestResultCode.DataError:
                            MessageBox.Show("Data error - Please contact ColdCallBlocker support.", "Verification Failed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            break;

                        case ClientRequestResultCode.AuthenticationFailure:
                            MessageBox.Show("Unknown email address or incorrect password entered.", "Verification Failed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            break;

                        case ClientRequestResultCode.LicenseInUse:
                            MessageBox.Show("The user name and password specified has been used on another computer.  Please visit vendor-site.example to either purchase additional licenses or reset your existing license back to this computer.", "Verification Failed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            break;

                        case ClientRequestResultCode.AccountError:
                            MessageBox.Show("There is a problem with your account - Please contact ColdCallBlocker support.", "Verification Failed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            break;

                        // Any other result code shows no message and leaves both boxes empty.
                        default:
                            break;
                    }
                }

            }

            #endregion

        #endregion

    }
}
