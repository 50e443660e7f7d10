using System;
using System.Windows.Forms;
using ColdCallBlockerClientLib;
using ColdCallBlockerCommonLib;

namespace ColdCallBlocker
{
    public partial class ContactsForm : Form
    {
        private ColdCallBlockerMonitor ColdCallBlockerMonitor;

        public ContactsForm( ColdCallBlockerMonitor coldCallBlockerMonitor )
        {
            InitializeComponent();

            Text = Application.ProductName + " " + Text;
            ColdCallBlockerMonitor = coldCallBlockerMonitor;
        }

        private void ContactsLoad( )
        {
            lvwContacts.Items.Clear();

            Contact dalContact = new Contact();
            dalContact.Data.DatabaseConnection = ColdCallBlockerMonitor.DatabaseConnection;
            dalContact.Data.SortOrder.Add( "Name" );
            foreach ( Contact contact in dalContact.DALCollection<Contact>() )
            {
                ListViewItem item = new ListViewItem( contact.Name );
                item.SubItems.Add( contact.TelephoneNumber );
                lvwContacts.Items.Add( item );
            }
        }

        /// <summary>
        /// Asks for the name and number of the last caller, pre-filled, and saves them as a contact
        /// under the last call's caller ID, by which the monitor matches later calls. Returns null
        /// when the user cancels.
        /// </summary>
        public Contact ContactCreate( string telephoneNumber, string name )
        {
            Hide();
            txtName.Text = name;
            txtTelephoneNumber.Text = telephoneNumber;
            grpContact.Visible = true;
            DialogResult result = ShowDialog();
            grpContact.Visible = false;
            if ( result != DialogResult.OK ) return null;

            Contact contact = new Contact();
            contact.Data.DatabaseConnection = ColdCallBlockerMonitor.DatabaseConnection;
            contact.Name = txtName.Text;
            contact.TelephoneNumber = txtTelephoneNumber.Text;
            contact.CallerID = ColdCallBlockerMonitor.LastTelephoneCall.CallerID;
            if ( !contact.DALInsert() ) return null;
            return contact;
        }

        #region Events

        private void ContactsForm_VisibleChanged( object sender, EventArgs e )
        {
            if ( Visible ) ContactsLoad();
        }

        /// <summary>
        /// MainForm keeps one instance and shows it again, so a user close of the list only hides it.
        /// </summary>
        private void ContactsForm_FormClosing( object sender, FormClosingEventArgs e )
        {
            if ( !Modal && e.CloseReason == CloseReason.UserClosing )
            {
                e.Cancel = true;
                Hide();
            }
        }

        #endregion
    }
}
