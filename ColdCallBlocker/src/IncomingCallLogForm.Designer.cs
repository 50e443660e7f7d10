namespace ColdCallBlocker
{
    partial class IncomingCallLogForm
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
            this.lvwIncomingCallLog = new System.Windows.Forms.ListView();
            this.colDateTime = new System.Windows.Forms.ColumnHeader();
            this.colNumber = new System.Windows.Forms.ColumnHeader();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.colColdCall = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // lvwIncomingCallLog
            // 
            this.lvwIncomingCallLog.Columns.AddRange( new System.Windows.Forms.ColumnHeader[] {
            this.colDateTime,
            this.colNumber,
            this.colName,
            this.colColdCall} );
            this.lvwIncomingCallLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvwIncomingCallLog.FullRowSelect = true;
            this.lvwIncomingCallLog.Name = "lvwIncomingCallLog";
            this.lvwIncomingCallLog.TabIndex = 0;
            this.lvwIncomingCallLog.UseCompatibleStateImageBehavior = false;
            this.lvwIncomingCallLog.View = System.Windows.Forms.View.Details;
            this.lvwIncomingCallLog.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler( this.lvwIncomingCallLog_ColumnClick );
            // 
            // colDateTime
            // 
            this.colDateTime.Text = "Date and Time";
            this.colDateTime.Width = 130;
            // 
            // colNumber
            // 
            this.colNumber.Text = "Number";
            this.colNumber.Width = 110;
            // 
            // colName
            // 
            this.colName.Text = "Name";
            this.colName.Width = 160;
            // 
            // colColdCall
            // 
            this.colColdCall.Text = "Cold Call";
            this.colColdCall.Width = 60;
            // 
            // IncomingCallLogForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 484, 262 );
            this.Controls.Add( this.lvwIncomingCallLog );
            this.Name = "IncomingCallLogForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Incoming Call Log";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.IncomingCallLogForm_FormClosing );
            this.ResumeLayout( false );

        }

        #endregion

        private System.Windows.Forms.ListView lvwIncomingCallLog;
        private System.Windows.Forms.ColumnHeader colDateTime;
        private System.Windows.Forms.ColumnHeader colNumber;
        private System.Windows.Forms.ColumnHeader colName;
        private System.Windows.Forms.ColumnHeader colColdCall;
    }
}
