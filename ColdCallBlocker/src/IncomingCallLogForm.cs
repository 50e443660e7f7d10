using System;
using System.Windows.Forms;
using CaldaTec.Forms.ListView;
using ColdCallBlockerCommonLib;

namespace ColdCallBlocker
{
    public partial class IncomingCallLogForm : Form
    {
        public GalneVio.Database.Connection DatabaseConnection;

        public IncomingCallLogForm()
        {
            InitializeComponent();

            Text = Application.ProductName + " " + Text;
        }

        /// <summary>
        /// Reloads the logged calls, newest first, each time the log is shown.
        /// </summary>
        public new void Show()
        {
            CallLogLoad();
            base.Show();
        }

        private void CallLogLoad()
        {
            lvwIncomingCallLog.ListViewItemSorter = null;
            lvwIncomingCallLog.Items.Clear();

            TelephoneCall dalTelephoneCall = new TelephoneCall();
            dalTelephoneCall.Data.DatabaseConnection = DatabaseConnection;
            dalTelephoneCall.Data.SortOrder.Add("CallDateTime", "D");
            foreach (TelephoneCall telephoneCall in dalTelephoneCall.DALCollection<TelephoneCall>())
            {
                ListViewItem item = new ListViewItem(telephoneCall.CallDateTime.ToString("yyyy-MM-dd HH:mm:ss"));
                item.SubItems.Add(telephoneCall.CallerID);
                item.SubItems.Add(telephoneCall.CallerName);
                item.SubItems.Add(telephoneCall.ColdCall ? "Yes" : "");
                lvwIncomingCallLog.Items.Add(item);
            }
        }

        #region Events

        /// <summary>
        /// Sorts by the clicked column, numerically for the number column; a second click on the
        /// same column reverses the order.
        /// </summary>
        private void lvwIncomingCallLog_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            ListViewItemComparer comparer = lvwIncomingCallLog.ListViewItemSorter as ListViewItemComparer;
            bool descending = comparer != null && comparer.Column == e.Column && !comparer.Descending;

            comparer = new ListViewItemComparer(e.Column);
            comparer.Numeric = (e.Column == colNumber.Index);
            comparer.Descending = descending;
            lvwIncomingCallLog.ListViewItemSorter = comparer;
            lvwIncomingCallLog.Sort();
        }

        /// <summary>
        /// MainForm keeps one instance and shows it again, so a user close only hides it.
        /// </summary>
        private void IncomingCallLogForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }

        #endregion
    }
}
