namespace ColdCallBlocker
{
    partial class ModemLogForm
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
            this.lvwModemLog = new System.Windows.Forms.ListView();
            this.colTime = new System.Windows.Forms.ColumnHeader();
            this.colDirection = new System.Windows.Forms.ColumnHeader();
            this.colData = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // lvwModemLog
            // 
            this.lvwModemLog.Columns.AddRange( new System.Windows.Forms.ColumnHeader[] {
            this.colTime,
            this.colDirection,
            this.colData} );
            this.lvwModemLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvwModemLog.FullRowSelect = true;
            this.lvwModemLog.Name = "lvwModemLog";
            this.lvwModemLog.TabIndex = 0;
            this.lvwModemLog.UseCompatibleStateImageBehavior = false;
            this.lvwModemLog.View = System.Windows.Forms.View.Details;
            // 
            // colTime
            // 
            this.colTime.Text = "Time";
            this.colTime.Width = 70;
            // 
            // colDirection
            // 
            this.colDirection.Text = "Direction";
            this.colDirection.Width = 70;
            // 
            // colData
            // 
            this.colData.Text = "Data";
            this.colData.Width = 300;
            // 
            // ModemLogForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 464, 220 );
            this.Controls.Add( this.lvwModemLog );
            this.Name = "ModemLogForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Modem Log";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.ModemLogForm_FormClosing );
            this.Move += new System.EventHandler( this.ModemLogForm_Move );
            this.ResumeLayout( false );

        }

        #endregion

        private System.Windows.Forms.ListView lvwModemLog;
        private System.Windows.Forms.ColumnHeader colTime;
        private System.Windows.Forms.ColumnHeader colDirection;
        private System.Windows.Forms.ColumnHeader colData;
    }
}
