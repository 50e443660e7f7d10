namespace ColdCallBlocker
{
    partial class ColdCallDialog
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
            this.lblTelephoneNumber = new System.Windows.Forms.Label();
            this.lblTelephoneNumberValue = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.lblNameValue = new System.Windows.Forms.Label();
            this.lblProductName = new System.Windows.Forms.Label();
            this.txtProductName = new System.Windows.Forms.TextBox();
            this.lblMessage = new System.Windows.Forms.Label();
            this.txtMessage = new System.Windows.Forms.TextBox();
            this.lblResult = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblTelephoneNumber
            // 
            this.lblTelephoneNumber.AutoSize = true;
            this.lblTelephoneNumber.Location = new System.Drawing.Point( 12, 12 );
            this.lblTelephoneNumber.Name = "lblTelephoneNumber";
            this.lblTelephoneNumber.Size = new System.Drawing.Size( 98, 13 );
            this.lblTelephoneNumber.TabIndex = 0;
            this.lblTelephoneNumber.Text = "Telephone Number";
            // 
            // lblTelephoneNumberValue
            // 
            this.lblTelephoneNumberValue.Location = new System.Drawing.Point( 116, 12 );
            this.lblTelephoneNumberValue.Name = "lblTelephoneNumberValue";
            this.lblTelephoneNumberValue.Size = new System.Drawing.Size( 256, 13 );
            this.lblTelephoneNumberValue.TabIndex = 1;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point( 12, 34 );
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size( 35, 13 );
            this.lblName.TabIndex = 2;
            this.lblName.Text = "Name";
            // 
            // lblNameValue
            // 
            this.lblNameValue.Location = new System.Drawing.Point( 116, 34 );
            this.lblNameValue.Name = "lblNameValue";
            this.lblNameValue.Size = new System.Drawing.Size( 256, 13 );
            this.lblNameValue.TabIndex = 3;
            // 
            // lblProductName
            // 
            this.lblProductName.AutoSize = true;
            this.lblProductName.Location = new System.Drawing.Point( 12, 59 );
            this.lblProductName.Name = "lblProductName";
            this.lblProductName.Size = new System.Drawing.Size( 44, 13 );
            this.lblProductName.TabIndex = 4;
            this.lblProductName.Text = "&Product";
            // 
            // txtProductName
            // 
            this.txtProductName.Location = new System.Drawing.Point( 116, 56 );
            this.txtProductName.Name = "txtProductName";
            this.txtProductName.Size = new System.Drawing.Size( 256, 20 );
            this.txtProductName.TabIndex = 5;
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.Location = new System.Drawing.Point( 12, 85 );
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size( 50, 13 );
            this.lblMessage.TabIndex = 6;
            this.lblMessage.Text = "&Message";
            // 
            // txtMessage
            // 
            this.txtMessage.Location = new System.Drawing.Point( 116, 82 );
            this.txtMessage.Multiline = true;
            this.txtMessage.Name = "txtMessage";
            this.txtMessage.Size = new System.Drawing.Size( 256, 80 );
            this.txtMessage.TabIndex = 7;
            // 
            // lblResult
            // 
            this.lblResult.ForeColor = System.Drawing.Color.Red;
            this.lblResult.Location = new System.Drawing.Point( 12, 170 );
            this.lblResult.Name = "lblResult";
            this.lblResult.Size = new System.Drawing.Size( 360, 28 );
            this.lblResult.TabIndex = 8;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point( 216, 204 );
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size( 75, 23 );
            this.btnOK.TabIndex = 9;
            this.btnOK.Text = "&Report";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler( this.btnOK_Click );
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point( 297, 204 );
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size( 75, 23 );
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // ColdCallDialog
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size( 384, 239 );
            this.Controls.Add( this.lblTelephoneNumber );
            this.Controls.Add( this.lblTelephoneNumberValue );
            this.Controls.Add( this.lblName );
            this.Controls.Add( this.lblNameValue );
            this.Controls.Add( this.lblProductName );
            this.Controls.Add( this.txtProductName );
            this.Controls.Add( this.lblMessage );
            this.Controls.Add( this.txtMessage );
            this.Controls.Add( this.lblResult );
            this.Controls.Add( this.btnOK );
            this.Controls.Add( this.btnCancel );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ColdCallDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Report as Cold Call";
            this.ResumeLayout( false );
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblTelephoneNumber;
        private System.Windows.Forms.Label lblTelephoneNumberValue;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblNameValue;
        private System.Windows.Forms.Label lblProductName;
        private System.Windows.Forms.TextBox txtProductName;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.TextBox txtMessage;
        private System.Windows.Forms.Label lblResult;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
