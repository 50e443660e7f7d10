/*
 * Lets the user report the monitor's last incoming call as a cold call, adding a product name and
 * a message, and shows the network's answer on the dialog itself. The constructor reads
 * LastTelephoneCall for display and the Report handler reads it again when sending, so both need
 * the monitor to hold a last call.
 */
using System;
using System.Windows.Forms;
using ColdCallBlockerClientLib;
using ColdCallBlockerClientLib.ColdCallBlockerWebLive;

namespace ColdCallBlocker
{
    public partial class ColdCallDialog : Form
    {
        private ColdCallBlockerMonitor ColdCallBlockerMonitor;

        public ColdCallDialog( ColdCallBlockerMonitor coldCallBlockerMonitor )
        {
            InitializeComponent();

            Text = Application.ProductName + " " + Text;
            ColdCallBlockerMonitor = coldCallBlockerMonitor;
            lblTelephoneNumberValue.Text = ColdCallBlockerMonitor.LastTelephoneCall.Contact.TelephoneNumber;
            lblNameValue.Text = ColdCallBlockerMonitor.LastTelephoneCall.CallerName;
        }

        #region Events

        /// <summary>
        /// Reports the last call to the network; the dialog closes with OK only when the report
        /// is accepted, and otherwise says why and stays open.
        /// </summary>
        private void btnOK_Click( object sender , EventArgs e )
        {
            ColdCallBlockerClientResult result;
            try
            {
                // Only WebException is caught here; any other exception from ColdCallSet passes up
                // to the caller.
                result = ColdCallBlockerMonitor.ColdCallSet( ColdCallBlockerMonitor.LastTelephoneCall.CallerID,
                    ColdCallBlockerMonitor.LastTelephoneCall.CallerName, txtProductName.Text, txtMessage.Text );
            }
            catch ( System.Net.WebException )
            {
                lblResult.Text = "Unable to connect to the ColdCallBlocker Network.";
                return;
            }

            switch ( result.ClientRequestResultCode )
            {
                case ClientRequestResultCode.Success:
                    // Setting DialogResult closes the modal dialog with OK; the designer's Cancel
                    // button returns Cancel instead.
                    DialogResult = DialogResult.OK;
                    break;

                case ClientRequestResultCode.AuthenticationFailure:
                    lblResult.Text = "Unknown email address or incorrect password entered.";
                    break;

                default:
                    // Any other result code is shown by its enum name, so the user can see which
                    // case occurred.
                    lblResult.Text = "The cold call could not be reported (" + result.ClientRequestResultCode + ").";
                    break;
            }
        }

        #endregion
    }
}
