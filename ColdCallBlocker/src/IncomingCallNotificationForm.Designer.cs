namespace ColdCallBlocker
{
    partial class IncomingCallNotificationForm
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
            this.lblName = new System.Windows.Forms.Label();
            this.lblColdCall = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblTelephoneNumber
            // 
            this.lblTelephoneNumber.Font = new System.Drawing.Font( "Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold );
            this.lblTelephoneNumber.Location = new System.Drawing.Point( 8, 8 );
            this.lblTelephoneNumber.Name = "lblTelephoneNumber";
            this.lblTelephoneNumber.Size = new System.Drawing.Size( 224, 20 );
            this.lblTelephoneNumber.TabIndex = 0;
            this.lblTelephoneNumber.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTelephoneNumber.Click += new System.EventHandler( this.IncomingCallNotificationForm_Click );
            // 
            // lblName
            // 
            this.lblName.Location = new System.Drawing.Point( 8, 32 );
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size( 224, 18 );
            this.lblName.TabIndex = 1;
            this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblName.Click += new System.EventHandler( this.IncomingCallNotificationForm_Click );
            // 
            // lblColdCall
            // 
            this.lblColdCall.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold );
            this.lblColdCall.ForeColor = System.Drawing.Color.Red;
            this.lblColdCall.Location = new System.Drawing.Point( 8, 54 );
            this.lblColdCall.Name = "lblColdCall";
            this.lblColdCall.Size = new System.Drawing.Size( 224, 18 );
            this.lblColdCall.TabIndex = 2;
            this.lblColdCall.Text = "COLD CALL";
            this.lblColdCall.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblColdCall.Visible = false;
            // 
            // IncomingCallNotificationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Info;
            this.ClientSize = new System.Drawing.Size( 240, 80 );
            this.Controls.Add( this.lblTelephoneNumber );
            this.Controls.Add( this.lblName );
            this.Controls.Add( this.lblColdCall );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "IncomingCallNotificationForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.TopMost = true;
            this.Click += new System.EventHandler( this.IncomingCallNotificationForm_Click );
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.IncomingCallNotificationForm_FormClosing );
            this.ResumeLayout( false );

        }

        #endregion

        private System.Windows.Forms.Label lblTelephoneNumber;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblColdCall;
    }
}
