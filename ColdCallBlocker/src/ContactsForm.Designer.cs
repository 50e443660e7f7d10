namespace ColdCallBlocker
{
    partial class ContactsForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose( );
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lvwContacts = new System.Windows.Forms.ListView();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.colTelephoneNumber = new System.Windows.Forms.ColumnHeader();
            this.grpContact = new System.Windows.Forms.GroupBox();
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblTelephoneNumber = new System.Windows.Forms.Label();
            this.txtTelephoneNumber = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpContact.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvwContacts
            // 
            this.lvwContacts.Columns.AddRange( new System.Windows.Forms.ColumnHeader[] {
            this.colName,
            this.colTelephoneNumber} );
            this.lvwContacts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvwContacts.FullRowSelect = true;
            this.lvwContacts.Name = "lvwContacts";
            this.lvwContacts.TabIndex = 1;
            this.lvwContacts.UseCompatibleStateImageBehavior = false;
            this.lvwContacts.View = System.Windows.Forms.View.Details;
            // 
            // colName
            // 
            this.colName.Text = "Name";
            this.colName.Width = 180;
            // 
            // colTelephoneNumber
            // 
            this.colTelephoneNumber.Text = "Telephone Number";
            this.colTelephoneNumber.Width = 140;
            // 
            // grpContact
            // 
            this.grpContact.Controls.Add( this.lblName );
            this.grpContact.Controls.Add( this.txtName );
            this.grpContact.Controls.Add( this.lblTelephoneNumber );
            this.grpContact.Controls.Add( this.txtTelephoneNumber );
            this.grpContact.Controls.Add( this.btnOK );
            this.grpContact.Controls.Add( this.btnCancel );
            this.grpContact.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpContact.Name = "grpContact";
            this.grpContact.Size = new System.Drawing.Size( 344, 104 );
            this.grpContact.TabIndex = 0;
            this.grpContact.TabStop = false;
            this.grpContact.Text = "New Contact";
            this.grpContact.Visible = false;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point( 6, 22 );
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size( 35, 13 );
            this.lblName.TabIndex = 0;
            this.lblName.Text = "&Name";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point( 110, 19 );
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size( 220, 20 );
            this.txtName.TabIndex = 1;
            // 
            // lblTelephoneNumber
            // 
            this.lblTelephoneNumber.AutoSize = true;
            this.lblTelephoneNumber.Location = new System.Drawing.Point( 6, 48 );
            this.lblTelephoneNumber.Name = "lblTelephoneNumber";
            this.lblTelephoneNumber.Size = new System.Drawing.Size( 98, 13 );
            this.lblTelephoneNumber.TabIndex = 2;
            this.lblTelephoneNumber.Text = "&Telephone Number";
            // 
            // txtTelephoneNumber
            // 
            this.txtTelephoneNumber.Location = new System.Drawing.Point( 110, 45 );
            this.txtTelephoneNumber.Name = "txtTelephoneNumber";
            this.txtTelephoneNumber.Size = new System.Drawing.Size( 220, 20 );
            this.txtTelephoneNumber.TabIndex = 3;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point( 174, 73 );
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size( 75, 23 );
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "&Save";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point( 255, 73 );
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size( 75, 23 );
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // ContactsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 344, 262 );
            this.Controls.Add( this.lvwContacts );
            this.Controls.Add( this.grpContact );
            this.Name = "ContactsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Contacts";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.ContactsForm_FormClosing );
            this.VisibleChanged += new System.EventHandler( this.ContactsForm_VisibleChanged );
            this.grpContact.ResumeLayout( false );
            this.grpContact.PerformLayout();
            this.ResumeLayout( false );

        }

        #endregion

        private System.Windows.Forms.ListView lvwContacts;
        private System.Windows.Forms.ColumnHeader colName;
        private System.Windows.Forms.ColumnHeader colTelephoneNumber;
        private System.Windows.Forms.GroupBox grpContact;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lblTelephoneNumber;
        private System.Windows.Forms.TextBox txtTelephoneNumber;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
