/*
 * Shows the product name and the running assembly's version in a small dialog. OK and a user close
 * both hide the form rather than dispose it, so the same instance can be shown again.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace ColdCallBlocker
{
    public partial class AboutForm : Form
    {
        public AboutForm()
        {
            InitializeComponent();

            Text = "About " + Application.ProductName;
            lblProductName.Text = Application.ProductName;
            // The version is read from the executing assembly's own metadata, not from a setting.
            lblVersion.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        #region Events

        private void btnOK_Click(object sender, EventArgs e)
        {
            Hide();
        }

        /// <summary>
        /// MainForm keeps one instance and shows it again, so a user close only hides it.
        /// </summary>
        private void AboutForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any other close reason, such as application exit or system shutdown, is let through,
            // so the form can still really close.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }

        #endregion
    }
}
