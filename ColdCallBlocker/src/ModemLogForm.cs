using System;
using System.Windows.Forms;
using ColdCallBlockerClientLib;

namespace ColdCallBlocker
{
    public partial class ModemLogForm : Form
    {
        private ColdCallBlockerMonitor ColdCallBlockerMonitor;

        public ModemLogForm( ColdCallBlockerMonitor coldCallBlockerMonitor )
        {
            InitializeComponent();

            Text = Application.ProductName + " " + Text;
            ColdCallBlockerMonitor = coldCallBlockerMonitor;
            ColdCallBlockerMonitor.ModemLog += new ModemLogDelegate( coldCallBlockerMonitor_ModemLog );
        }

        #region Events

        /// <summary>
        /// The monitor raises ModemLog on the thread that talks to the modem, so the line is
        /// marshalled to this form's thread; MainForm creates the handle for that.
        /// </summary>
        private void coldCallBlockerMonitor_ModemLog( object sender, ModemLogEventArgs e )
        {
            Invoke( new MethodInvoker( delegate { ModemLogAdd( e ); } ) );
        }

        private void ModemLogAdd( ModemLogEventArgs e )
        {
            ListViewItem item = new ListViewItem( DateTime.Now.ToString( "HH:mm:ss" ) );
            item.SubItems.Add( e.Direction == ModemLogDirection.Transmit ? "Sent" : "Received" );
            item.SubItems.Add( e.Data );
            lvwModemLog.Items.Add( item );
            item.EnsureVisible();
        }

        /// <summary>
        /// Closing only hides the log, and it is then no longer shown at the next start.
        /// </summary>
        private void ModemLogForm_FormClosing( object sender, FormClosingEventArgs e )
        {
            if ( e.CloseReason == CloseReason.UserClosing )
            {
                e.Cancel = true;
                Hide();
                Properties.Settings.Default.ModemLogFormDisplay = false;
            }
        }

        private void ModemLogForm_Move( object sender, EventArgs e )
        {
            if ( WindowState == FormWindowState.Normal )
            {
                Properties.Settings.Default.ModemLogFormLocation = Location;
            }
        }

        #endregion
    }
}
