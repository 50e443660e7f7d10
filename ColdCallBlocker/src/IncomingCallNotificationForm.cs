using System;
using System.Drawing;
using System.Windows.Forms;
using ColdCallBlockerClientLib;

namespace ColdCallBlocker
{
    public partial class IncomingCallNotificationForm : Form
    {
        private ColdCallBlockerMonitor ColdCallBlockerMonitor;

        public IncomingCallNotificationForm( ColdCallBlockerMonitor coldCallBlockerMonitor )
        {
            InitializeComponent();

            Text = Application.ProductName;
            ColdCallBlockerMonitor = coldCallBlockerMonitor;
        }

        /// <summary>
        /// The screen named by the NotificationFormScreen setting (device names compared without
        /// trailing NUL characters), else the primary screen.
        /// </summary>
        public Screen NotificationScreen
        {
            get
            {
                foreach ( Screen screen in Screen.AllScreens )
                {
                    if ( screen.DeviceName.Split( '\0' )[0] == Properties.Settings.Default.NotificationFormScreen )
                    {
                        return screen;
                    }
                }
                return Screen.PrimaryScreen;
            }
        }

        /// <summary>
        /// Called on every call: shows the last call only while NotificationFormDisplay is set,
        /// in the bottom right corner of the notification screen's working area.
        /// </summary>
        public new void Show()
        {
            if ( !Properties.Settings.Default.NotificationFormDisplay )
            {
                Hide();
                return;
            }

            lblTelephoneNumber.Text = ColdCallBlockerMonitor.LastTelephoneCall.Contact.TelephoneNumber;
            lblName.Text = ColdCallBlockerMonitor.LastTelephoneCall.CallerName;
            lblColdCall.Visible = ColdCallBlockerMonitor.LastTelephoneCall.ColdCall;
            BackColor = ColdCallBlockerMonitor.LastTelephoneCall.ColdCall ? Color.MistyRose : SystemColors.Info;

            Rectangle workingArea = NotificationScreen.WorkingArea;
            Location = new Point( workingArea.Right - Width, workingArea.Bottom - Height );

            base.Show();
        }

        #region Events

        private void IncomingCallNotificationForm_Click( object sender, EventArgs e )
        {
            Hide();
        }

        /// <summary>
        /// MainForm keeps one instance and shows it on each call, so a user close only hides it.
        /// </summary>
        private void IncomingCallNotificationForm_FormClosing( object sender, FormClosingEventArgs e )
        {
            if ( e.CloseReason == CloseReason.UserClosing )
            {
                e.Cancel = true;
                Hide();
            }
        }

        #endregion
    }
}
