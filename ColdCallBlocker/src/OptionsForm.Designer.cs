namespace ColdCallBlocker
{
    partial class OptionsForm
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
                components.Dispose();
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsForm));
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.OptionsTabControl = new System.Windows.Forms.TabControl();
            this.tabModem = new System.Windows.Forms.TabPage();
            this.txtCOMPort = new System.Windows.Forms.TextBox();
            this.lblCOMPort = new System.Windows.Forms.Label();
            this.txtCountry = new System.Windows.Forms.TextBox();
            this.cboModem = new System.Windows.Forms.ComboBox();
            this.modemBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.grpModemCommands = new System.Windows.Forms.GroupBox();
            this.txtModemCommandHangUp = new System.Windows.Forms.TextBox();
            this.txtModemCommandAnswerCall = new System.Windows.Forms.TextBox();
            this.lblModemHangUp = new System.Windows.Forms.Label();
            this.lblModemEnableCallerIDCommand = new System.Windows.Forms.Label();
            this.cboModemCommandEnableCallerID = new System.Windows.Forms.ComboBox();
            this.lblAnswerCall = new System.Windows.Forms.Label();
            this.lblModem = new System.Windows.Forms.Label();
            this.btnShowModemLog = new System.Windows.Forms.Button();
            this.lblModemCountryGCICode = new System.Windows.Forms.Label();
            this.cboModemBaudRate = new System.Windows.Forms.ComboBox();
            this.lblModemBaudRate = new System.Windows.Forms.Label();
            this.tabAccount = new System.Windows.Forms.TabPage();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtExpiryDate = new System.Windows.Forms.TextBox();
            this.lblExpiryDate = new System.Windows.Forms.Label();
            this.txtLicenseQuantity = new System.Windows.Forms.TextBox();
            this.lblLicenseQuantity = new System.Windows.Forms.Label();
            this.btnTestConnection = new System.Windows.Forms.Button();
            this.txtEmailAddress = new System.Windows.Forms.TextBox();
            this.lblEmailAddress = new System.Windows.Forms.Label();
            this.tabNotification = new System.Windows.Forms.TabPage();
            this.chkStartAutomatically = new System.Windows.Forms.CheckBox();
            this.chkUseSearchEngine = new System.Windows.Forms.CheckBox();
            this.cboSearchEngine = new System.Windows.Forms.ComboBox();
            this.searchEngineBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.lblSearchEngine = new System.Windows.Forms.Label();
            this.chkNotificationDisplay = new System.Windows.Forms.CheckBox();
            this.cboShowNotificationMonitor = new System.Windows.Forms.ComboBox();
            this.screenBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.lblDisplayNotification = new System.Windows.Forms.Label();
            this.tabColdCallDetection = new System.Windows.Forms.TabPage();
            this.lblSeconds = new System.Windows.Forms.Label();
            this.cboAutoAnswerColdCalls = new System.Windows.Forms.ComboBox();
            this.grpIdentifyColdCall = new System.Windows.Forms.GroupBox();
            this.lblColdCallIdentifyMe = new System.Windows.Forms.Label();
            this.lblColdCallIdentifyOtherPeople = new System.Windows.Forms.Label();
            this.cboColdCallIdentifyOtherPeople = new System.Windows.Forms.ComboBox();
            this.lblWhiteList = new System.Windows.Forms.Label();
            this.chkAutoAnswerColdCalls = new System.Windows.Forms.CheckBox();
            this.countryBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.contactBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.OptionsTabControl.SuspendLayout();
            this.tabModem.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.modemBindingSource)).BeginInit();
            this.grpModemCommands.SuspendLayout();
            this.tabAccount.SuspendLayout();
            this.tabNotification.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.searchEngineBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.screenBindingSource)).BeginInit();
            this.tabColdCallDetection.SuspendLayout();
            this.grpIdentifyColdCall.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.countryBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contactBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point( 298, 185 );
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size( 75, 23 );
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler( this.btnOK_Click );
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point( 379, 185 );
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size( 75, 23 );
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler( this.btnCancel_Click );
            // 
            // OptionsTabControl
            // 
            this.OptionsTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.OptionsTabControl.Controls.Add( this.tabModem );
            this.OptionsTabControl.Controls.Add( this.tabAccount );
            this.OptionsTabControl.Controls.Add( this.tabNotification );
            this.OptionsTabControl.Controls.Add( this.tabColdCallDetection );
            this.OptionsTabControl.Location = new System.Drawing.Point( 12, 12 );
            this.OptionsTabControl.Name = "OptionsTabControl";
            this.OptionsTabControl.SelectedIndex = 0;
            this.OptionsTabControl.Size = new System.Drawing.Size( 442, 167 );
            this.OptionsTabControl.TabIndex = 0;
            // 
            // tabModem
            // 
            this.tabModem.Controls.Add( this.txtCOMPort );
            this.tabModem.Controls.Add( this.lblCOMPort );
            this.tabModem.Controls.Add( this.txtCountry );
            this.tabModem.Controls.Add( this.cboModem );
            this.tabModem.Controls.Add( this.grpModemCommands );
            this.tabModem.Controls.Add( this.lblModem );
            this.tabModem.Controls.Add( this.btnShowModemLog );
            this.tabModem.Controls.Add( this.lblModemCountryGCICode );
            this.tabModem.Controls.Add( this.cboModemBaudRate );
            this.tabModem.Controls.Add( this.lblModemBaudRate );
            this.tabModem.Location = new System.Drawing.Point( 4, 22 );
            this.tabModem.Name = "tabModem";
            this.tabModem.Padding = new System.Windows.Forms.Padding( 3 );
            this.tabModem.Size = new System.Drawing.Size( 434, 141 );
            this.tabModem.TabIndex = 0;
            this.tabModem.Text = "Modem";
            this.tabModem.UseVisualStyleBackColor = true;
            // 
            // txtCOMPort
            // 
            this.txtCOMPort.Location = new System.Drawing.Point( 65, 35 );
            this.txtCOMPort.Name = "txtCOMPort";
            this.txtCOMPort.ReadOnly = true;
            this.txtCOMPort.Size = new System.Drawing.Size( 132, 20 );
            this.txtCOMPort.TabIndex = 3;
            this.txtCOMPort.TabStop = false;
            // 
            // lblCOMPort
            // 
            this.lblCOMPort.AutoSize = true;
            this.lblCOMPort.Location = new System.Drawing.Point( 6, 38 );
            this.lblCOMPort.Name = "lblCOMPort";
            this.lblCOMPort.Size = new System.Drawing.Size( 53, 13 );
            this.lblCOMPort.TabIndex = 2;
            this.lblCOMPort.Text = "COM &Port";
            // 
            // txtCountry
            // 
            this.txtCountry.Location = new System.Drawing.Point( 65, 86 );
            this.txtCountry.Name = "txtCountry";
            this.txtCountry.ReadOnly = true;
            this.txtCountry.Size = new System.Drawing.Size( 132, 20 );
            this.txtCountry.TabIndex = 7;
            this.txtCountry.TabStop = false;
            // 
            // cboModem
            // 
            this.cboModem.DataSource = this.modemBindingSource;
            this.cboModem.DisplayMember = "Name";
            this.cboModem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboModem.FormattingEnabled = true;
            this.cboModem.Location = new System.Drawing.Point( 65, 8 );
            this.cboModem.Name = "cboModem";
            this.cboModem.Size = new System.Drawing.Size( 363, 21 );
            this.cboModem.TabIndex = 1;
            this.cboModem.ValueMember = "COMPort";
            this.cboModem.SelectedIndexChanged += new System.EventHandler( this.cboModem_SelectedIndexChanged );
            // 
            // modemBindingSource
            // 
            this.modemBindingSource.DataSource = typeof( ColdCallBlockerClientLib.Modem );
            // 
            // grpModemCommands
            // 
            this.grpModemCommands.Controls.Add( this.txtModemCommandHangUp );
            this.grpModemCommands.Controls.Add( this.txtModemCommandAnswerCall );
            this.grpModemCommands.Controls.Add( this.lblModemHangUp );
            this.grpModemCommands.Controls.Add( this.lblModemEnableCallerIDCommand );
            this.grpModemCommands.Controls.Add( this.cboModemCommandEnableCallerID );
            this.grpModemCommands.Controls.Add( this.lblAnswerCall );
            this.grpModemCommands.Location = new System.Drawing.Point( 204, 32 );
            this.grpModemCommands.Name = "grpModemCommands";
            this.grpModemCommands.Size = new System.Drawing.Size( 224, 102 );
            this.grpModemCommands.TabIndex = 8;
            this.grpModemCommands.TabStop = false;
            this.grpModemCommands.Text = "Modem Commands";
            // 
            // txtModemCommandHangUp
            // 
            this.txtModemCommandHangUp.Location = new System.Drawing.Point( 95, 70 );
            this.txtModemCommandHangUp.Name = "txtModemCommandHangUp";
            this.txtModemCommandHangUp.Size = new System.Drawing.Size( 121, 20 );
            this.txtModemCommandHangUp.TabIndex = 5;
            // 
            // txtModemCommandAnswerCall
            // 
            this.txtModemCommandAnswerCall.Location = new System.Drawing.Point( 95, 44 );
            this.txtModemCommandAnswerCall.Name = "txtModemCommandAnswerCall";
            this.txtModemCommandAnswerCall.Size = new System.Drawing.Size( 121, 20 );
            this.txtModemCommandAnswerCall.TabIndex = 3;
            // 
            // lblModemHangUp
            // 
            this.lblModemHangUp.AutoSize = true;
            this.lblModemHangUp.Location = new System.Drawing.Point( 6, 73 );
            this.lblModemHangUp.Name = "lblModemHangUp";
            this.lblModemHangUp.Size = new System.Drawing.Size( 50, 13 );
            this.lblModemHangUp.TabIndex = 4;
            this.lblModemHangUp.Text = "&Hang Up";
            // 
            // lblModemEnableCallerIDCommand
            // 
            this.lblModemEnableCallerIDCommand.AutoSize = true;
            this.lblModemEnableCallerIDCommand.Location = new System.Drawing.Point( 6, 20 );
            this.lblModemEnableCallerIDCommand.Name = "lblModemEnableCallerIDCommand";
            this.lblModemEnableCallerIDCommand.Size = new System.Drawing.Size( 83, 13 );
            this.lblModemEnableCallerIDCommand.TabIndex = 0;
            this.lblModemEnableCallerIDCommand.Text = "&Enable Caller ID";
            // 
            // cboModemCommandEnableCallerID
            // 
            this.cboModemCommandEnableCallerID.FormattingEnabled = true;
            this.cboModemCommandEnableCallerID.Items.AddRange( new object[] {
            "AT+VCID=1"} );
            this.cboModemCommandEnableCallerID.Location = new System.Drawing.Point( 95, 17 );
            this.cboModemCommandEnableCallerID.Name = "cboModemCommandEnableCallerID";
            this.cboModemCommandEnableCallerID.Size = new System.Drawing.Size( 121, 21 );
            this.cboModemCommandEnableCallerID.TabIndex = 1;
            // 
            // lblAnswerCall
            // 
            this.lblAnswerCall.AutoSize = true;
            this.lblAnswerCall.Location = new System.Drawing.Point( 6, 47 );
            this.lblAnswerCall.Name = "lblAnswerCall";
            this.lblAnswerCall.Size = new System.Drawing.Size( 62, 13 );
            this.lblAnswerCall.TabIndex = 2;
            this.lblAnswerCall.Text = "&Answer Call";
            // 
            // lblModem
            // 
            this.lblModem.AutoSize = true;
            this.lblModem.Location = new System.Drawing.Point( 6, 11 );
            this.lblModem.Name = "lblModem";
            this.lblModem.Size = new System.Drawing.Size( 42, 13 );
            this.lblModem.TabIndex = 0;
            this.lblModem.Text = "&Modem";
            // 
            // btnShowModemLog
            // 
            this.btnShowModemLog.Location = new System.Drawing.Point( 65, 111 );
            this.btnShowModemLog.Name = "btnShowModemLog";
            this.btnShowModemLog.Size = new System.Drawing.Size( 132, 23 );
            this.btnShowModemLog.TabIndex = 6;
            this.btnShowModemLog.Text = "Show Modem &Log";
            this.btnShowModemLog.UseVisualStyleBackColor = true;
            this.btnShowModemLog.Click += new System.EventHandler( this.btnShowModemLog_Click );
            // 
            // lblModemCountryGCICode
            // 
            this.lblModemCountryGCICode.AutoSize = true;
            this.lblModemCountryGCICode.Location = new System.Drawing.Point( 6, 89 );
            this.lblModemCountryGCICode.Name = "lblModemCountryGCICode";
            this.lblModemCountryGCICode.Size = new System.Drawing.Size( 43, 13 );
            this.lblModemCountryGCICode.TabIndex = 6;
            this.lblModemCountryGCICode.Text = "&Country";
            // 
            // cboModemBaudRate
            // 
            this.cboModemBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboModemBaudRate.FormattingEnabled = true;
            this.cboModemBaudRate.Items.AddRange( new object[] {
            "1200",
            "2400",
            "4800",
            "9600",
            "19200",
            "57600",
            "115200"} );
            this.cboModemBaudRate.Location = new System.Drawing.Point( 65, 60 );
            this.cboModemBaudRate.Name = "cboModemBaudRate";
            this.cboModemBaudRate.Size = new System.Drawing.Size( 132, 21 );
            this.cboModemBaudRate.TabIndex = 5;
            // 
            // lblModemBaudRate
            // 
            this.lblModemBaudRate.AutoSize = true;
            this.lblModemBaudRate.Location = new System.Drawing.Point( 6, 63 );
            this.lblModemBaudRate.Name = "lblModemBaudRate";
            this.lblModemBaudRate.Size = new System.Drawing.Size( 58, 13 );
            this.lblModemBaudRate.TabIndex = 4;
            this.lblModemBaudRate.Text = "&Baud Rate";
            // 
            // tabAccount
            // 
            this.tabAccount.Controls.Add( this.txtPassword );
            this.tabAccount.Controls.Add( this.lblPassword );
            this.tabAccount.Controls.Add( this.txtExpiryDate );
            this.tabAccount.Controls.Add( this.lblExpiryDate );
            this.tabAccount.Controls.Add( this.txtLicenseQuantity );
            this.tabAccount.Controls.Add( this.lblLicenseQuantity );
            this.tabAccount.Controls.Add( this.btnTestConnection );
            this.tabAccount.Controls.Add( this.txtEmailAddress );
            this.tabAccount.Controls.Add( this.lblEmailAddress );
            this.tabAccount.Location = new System.Drawing.Point( 4, 22 );
            this.tabAccount.Name = "tabAccount";
            this.tabAccount.Padding = new System.Windows.Forms.Padding( 3 );
            this.tabAccount.Size = new System.Drawing.Size( 434, 141 );
            this.tabAccount.TabIndex = 4;
            this.tabAccount.Text = "Account";
            this.tabAccount.UseVisualStyleBackColor = true;
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point( 98, 39 );
            this.txtPassword.MaxLength = 20;
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size( 116, 20 );
            this.txtPassword.TabIndex = 3;
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point( 6, 42 );
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size( 53, 13 );
            this.lblPassword.TabIndex = 2;
            this.lblPassword.Text = "&Password";
            // 
            // txtExpiryDate
            // 
            this.txtExpiryDate.Location = new System.Drawing.Point( 301, 80 );
            this.txtExpiryDate.Name = "txtExpiryDate";
            this.txtExpiryDate.ReadOnly = true;
            this.txtExpiryDate.Size = new System.Drawing.Size( 116, 20 );
            this.txtExpiryDate.TabIndex = 8;
            this.txtExpiryDate.TabStop = false;
            // 
            // lblExpiryDate
            // 
            this.lblExpiryDate.AutoSize = true;
            this.lblExpiryDate.Location = new System.Drawing.Point( 234, 83 );
            this.lblExpiryDate.Name = "lblExpiryDate";
            this.lblExpiryDate.Size = new System.Drawing.Size( 61, 13 );
            this.lblExpiryDate.TabIndex = 7;
            this.lblExpiryDate.Text = "Expiry Date";
            // 
            // txtLicenseQuantity
            // 
            this.txtLicenseQuantity.Location = new System.Drawing.Point( 98, 80 );
            this.txtLicenseQuantity.Name = "txtLicenseQuantity";
            this.txtLicenseQuantity.ReadOnly = true;
            this.txtLicenseQuantity.Size = new System.Drawing.Size( 116, 20 );
            this.txtLicenseQuantity.TabIndex = 6;
            this.txtLicenseQuantity.TabStop = false;
            // 
            // lblLicenseQuantity
            // 
            this.lblLicenseQuantity.AutoSize = true;
            this.lblLicenseQuantity.Location = new System.Drawing.Point( 6, 83 );
            this.lblLicenseQuantity.Name = "lblLicenseQuantity";
            this.lblLicenseQuantity.Size = new System.Drawing.Size( 86, 13 );
            this.lblLicenseQuantity.TabIndex = 5;
            this.lblLicenseQuantity.Text = "License Quantity";
            // 
            // btnTestConnection
            // 
            this.btnTestConnection.Location = new System.Drawing.Point( 220, 37 );
            this.btnTestConnection.Name = "btnTestConnection";
            this.btnTestConnection.Size = new System.Drawing.Size( 112, 23 );
            this.btnTestConnection.TabIndex = 4;
            this.btnTestConnection.Text = "&Test Connection";
            this.btnTestConnection.UseVisualStyleBackColor = true;
            this.btnTestConnection.Click += new System.EventHandler( this.btnTestConnection_Click );
            // 
            // txtEmailAddress
            // 
            this.txtEmailAddress.Location = new System.Drawing.Point( 98, 13 );
            this.txtEmailAddress.MaxLength = 40;
            this.txtEmailAddress.Name = "txtEmailAddress";
            this.txtEmailAddress.Size = new System.Drawing.Size( 234, 20 );
            this.txtEmailAddress.TabIndex = 1;
            // 
            // lblEmailAddress
            // 
            this.lblEmailAddress.AutoSize = true;
            this.lblEmailAddress.Location = new System.Drawing.Point( 6, 16 );
            this.lblEmailAddress.Name = "lblEmailAddress";
            this.lblEmailAddress.Size = new System.Drawing.Size( 73, 13 );
            this.lblEmailAddress.TabIndex = 0;
            this.lblEmailAddress.Text = "&Email Address";
            // 
            // tabNotification
            // 
            this.tabNotification.Controls.Add( this.chkStartAutomatically );
            this.tabNotification.Controls.Add( this.chkUseSearchEngine );
            this.tabNotification.Controls.Add( this.cboSearchEngine );
            this.tabNotification.Controls.Add( this.lblSearchEngine );
            this.tabNotification.Controls.Add( this.chkNotificationDisplay );
            this.tabNotification.Controls.Add( this.cboShowNotificationMonitor );
            this.tabNotification.Controls.Add( this.lblDisplayNotification );
            this.tabNotification.Location = new System.Drawing.Point( 4, 22 );
            this.tabNotification.Name = "tabNotification";
            this.tabNotification.Padding = new System.Windows.Forms.Padding( 3 );
            this.tabNotification.Size = new System.Drawing.Size( 434, 141 );
            this.tabNotification.TabIndex = 2;
            this.tabNotification.Text = "Notifications";
            this.tabNotification.UseVisualStyleBackColor = true;
            // 
            // chkStartAutomatically
            // 
            this.chkStartAutomatically.AutoSize = true;
            this.chkStartAutomatically.Location = new System.Drawing.Point( 13, 12 );
            this.chkStartAutomatically.Name = "chkStartAutomatically";
            this.chkStartAutomatically.Size = new System.Drawing.Size( 293, 17 );
            this.chkStartAutomatically.TabIndex = 0;
            this.chkStartAutomatically.Text = "&Start ColdCallBlocker automatically when Windows starts";
            this.chkStartAutomatically.UseVisualStyleBackColor = true;
            // 
            // chkUseSearchEngine
            // 
            this.chkUseSearchEngine.AutoSize = true;
            this.chkUseSearchEngine.Location = new System.Drawing.Point( 13, 91 );
            this.chkUseSearchEngine.Name = "chkUseSearchEngine";
            this.chkUseSearchEngine.Size = new System.Drawing.Size( 265, 17 );
            this.chkUseSearchEngine.TabIndex = 4;
            this.chkUseSearchEngine.Text = "&Use Search Engine To Identify Unknown Numbers";
            this.chkUseSearchEngine.UseVisualStyleBackColor = true;
            // 
            // cboSearchEngine
            // 
            this.cboSearchEngine.DataSource = this.searchEngineBindingSource;
            this.cboSearchEngine.DisplayMember = "Name";
            this.cboSearchEngine.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSearchEngine.FormattingEnabled = true;
            this.cboSearchEngine.Location = new System.Drawing.Point( 142, 110 );
            this.cboSearchEngine.Name = "cboSearchEngine";
            this.cboSearchEngine.Size = new System.Drawing.Size( 121, 21 );
            this.cboSearchEngine.TabIndex = 6;
            this.cboSearchEngine.ValueMember = "Name";
            // 
            // searchEngineBindingSource
            // 
            this.searchEngineBindingSource.DataSource = typeof( ColdCallBlockerClientLib.SearchEngine );
            // 
            // lblSearchEngine
            // 
            this.lblSearchEngine.AutoSize = true;
            this.lblSearchEngine.Location = new System.Drawing.Point( 29, 113 );
            this.lblSearchEngine.Name = "lblSearchEngine";
            this.lblSearchEngine.Size = new System.Drawing.Size( 77, 13 );
            this.lblSearchEngine.TabIndex = 5;
            this.lblSearchEngine.Text = "Search &Engine";
            // 
            // chkNotificationDisplay
            // 
            this.chkNotificationDisplay.AutoSize = true;
            this.chkNotificationDisplay.Location = new System.Drawing.Point( 13, 41 );
            this.chkNotificationDisplay.Name = "chkNotificationDisplay";
            this.chkNotificationDisplay.Size = new System.Drawing.Size( 224, 17 );
            this.chkNotificationDisplay.TabIndex = 1;
            this.chkNotificationDisplay.Text = "&Display Incoming Call Notification Window";
            this.chkNotificationDisplay.UseVisualStyleBackColor = true;
            // 
            // cboShowNotificationMonitor
            // 
            this.cboShowNotificationMonitor.DataSource = this.screenBindingSource;
            this.cboShowNotificationMonitor.DisplayMember = "Name";
            this.cboShowNotificationMonitor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboShowNotificationMonitor.FormattingEnabled = true;
            this.cboShowNotificationMonitor.Location = new System.Drawing.Point( 142, 60 );
            this.cboShowNotificationMonitor.Name = "cboShowNotificationMonitor";
            this.cboShowNotificationMonitor.Size = new System.Drawing.Size( 121, 21 );
            this.cboShowNotificationMonitor.TabIndex = 3;
            this.cboShowNotificationMonitor.ValueMember = "ScreenDeviceID";
            // 
            // screenBindingSource
            // 
            this.screenBindingSource.DataSource = typeof( ColdCallBlockerClientLib.ScreenDevice );
            // 
            // lblDisplayNotification
            // 
            this.lblDisplayNotification.AutoSize = true;
            this.lblDisplayNotification.Location = new System.Drawing.Point( 29, 63 );
            this.lblDisplayNotification.Name = "lblDisplayNotification";
            this.lblDisplayNotification.Size = new System.Drawing.Size( 106, 13 );
            this.lblDisplayNotification.TabIndex = 2;
            this.lblDisplayNotification.Text = "Display &notification in";
            // 
            // tabColdCallDetection
            // 
            this.tabColdCallDetection.Controls.Add( this.lblSeconds );
            this.tabColdCallDetection.Controls.Add( this.cboAutoAnswerColdCalls );
            this.tabColdCallDetection.Controls.Add( this.grpIdentifyColdCall );
            this.tabColdCallDetection.Controls.Add( this.lblWhiteList );
            this.tabColdCallDetection.Controls.Add( this.chkAutoAnswerColdCalls );
            this.tabColdCallDetection.Location = new System.Drawing.Point( 4, 22 );
            this.tabColdCallDetection.Name = "tabColdCallDetection";
            this.tabColdCallDetection.Padding = new System.Windows.Forms.Padding( 3 );
            this.tabColdCallDetection.Size = new System.Drawing.Size( 434, 141 );
            this.tabColdCallDetection.TabIndex = 3;
            this.tabColdCallDetection.Text = "Cold Call Detection";
            this.tabColdCallDetection.UseVisualStyleBackColor = true;
            // 
            // lblSeconds
            // 
            this.lblSeconds.AutoSize = true;
            this.lblSeconds.Location = new System.Drawing.Point( 303, 87 );
            this.lblSeconds.Name = "lblSeconds";
            this.lblSeconds.Size = new System.Drawing.Size( 50, 13 );
            this.lblSeconds.TabIndex = 4;
            this.lblSeconds.Text = "seconds.";
            // 
            // cboAutoAnswerColdCalls
            // 
            this.cboAutoAnswerColdCalls.FormattingEnabled = true;
            this.cboAutoAnswerColdCalls.Items.AddRange( new object[] {
            "5",
            "10",
            "20",
            "30",
            "45",
            "60"} );
            this.cboAutoAnswerColdCalls.Location = new System.Drawing.Point( 252, 84 );
            this.cboAutoAnswerColdCalls.Name = "cboAutoAnswerColdCalls";
            this.cboAutoAnswerColdCalls.Size = new System.Drawing.Size( 49, 21 );
            this.cboAutoAnswerColdCalls.TabIndex = 3;
            // 
            // grpIdentifyColdCall
            // 
            this.grpIdentifyColdCall.Controls.Add( this.lblColdCallIdentifyMe );
            this.grpIdentifyColdCall.Controls.Add( this.lblColdCallIdentifyOtherPeople );
            this.grpIdentifyColdCall.Controls.Add( this.cboColdCallIdentifyOtherPeople );
            this.grpIdentifyColdCall.Location = new System.Drawing.Point( 6, 6 );
            this.grpIdentifyColdCall.Name = "grpIdentifyColdCall";
            this.grpIdentifyColdCall.Size = new System.Drawing.Size( 422, 74 );
            this.grpIdentifyColdCall.TabIndex = 0;
            this.grpIdentifyColdCall.TabStop = false;
            this.grpIdentifyColdCall.Text = "Identify an incoming telephone call as a cold call if:";
            // 
            // lblColdCallIdentifyMe
            // 
            this.lblColdCallIdentifyMe.Location = new System.Drawing.Point( 31, 21 );
            this.lblColdCallIdentifyMe.Name = "lblColdCallIdentifyMe";
            this.lblColdCallIdentifyMe.Size = new System.Drawing.Size( 385, 18 );
            this.lblColdCallIdentifyMe.TabIndex = 0;
            this.lblColdCallIdentifyMe.Text = "I have previously reported a cold-call from the incoming number, or";
            // 
            // lblColdCallIdentifyOtherPeople
            // 
            this.lblColdCallIdentifyOtherPeople.Location = new System.Drawing.Point( 78, 43 );
            this.lblColdCallIdentifyOtherPeople.Name = "lblColdCallIdentifyOtherPeople";
            this.lblColdCallIdentifyOtherPeople.Size = new System.Drawing.Size( 338, 18 );
            this.lblColdCallIdentifyOtherPeople.TabIndex = 2;
            this.lblColdCallIdentifyOtherPeople.Text = "other people have previously reported the number as a cold-caller.";
            // 
            // cboColdCallIdentifyOtherPeople
            // 
            this.cboColdCallIdentifyOtherPeople.FormattingEnabled = true;
            this.cboColdCallIdentifyOtherPeople.Items.AddRange( new object[] {
            "1",
            "2",
            "5",
            "10",
            "50"} );
            this.cboColdCallIdentifyOtherPeople.Location = new System.Drawing.Point( 34, 40 );
            this.cboColdCallIdentifyOtherPeople.Name = "cboColdCallIdentifyOtherPeople";
            this.cboColdCallIdentifyOtherPeople.Size = new System.Drawing.Size( 38, 21 );
            this.cboColdCallIdentifyOtherPeople.TabIndex = 1;
            // 
            // lblWhiteList
            // 
            this.lblWhiteList.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblWhiteList.Location = new System.Drawing.Point( 13, 107 );
            this.lblWhiteList.Name = "lblWhiteList";
            this.lblWhiteList.Size = new System.Drawing.Size( 415, 31 );
            this.lblWhiteList.TabIndex = 2;
            this.lblWhiteList.Text = "To \"white-list\" certain cold-callers that you actually do want to hear from, just" +
                " add them as a known contact.";
            // 
            // chkAutoAnswerColdCalls
            // 
            this.chkAutoAnswerColdCalls.AutoSize = true;
            this.chkAutoAnswerColdCalls.Location = new System.Drawing.Point( 16, 86 );
            this.chkAutoAnswerColdCalls.Name = "chkAutoAnswerColdCalls";
            this.chkAutoAnswerColdCalls.Size = new System.Drawing.Size( 239, 17 );
            this.chkAutoAnswerColdCalls.TabIndex = 1;
            this.chkAutoAnswerColdCalls.Text = "&Auto-answer cold-calls with a modem tone for";
            this.chkAutoAnswerColdCalls.UseVisualStyleBackColor = true;
            // 
            // countryBindingSource
            // 
            this.countryBindingSource.DataSource = typeof( ColdCallBlockerCommonLib.Country );
            // 
            // contactBindingSource
            // 
            this.contactBindingSource.DataSource = typeof( ColdCallBlockerCommonLib.Contact );
            // 
            // OptionsForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size( 466, 220 );
            this.Controls.Add( this.OptionsTabControl );
            this.Controls.Add( this.btnCancel );
            this.Controls.Add( this.btnOK );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject( "$this.Icon" )));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Options";
            this.OptionsTabControl.ResumeLayout( false );
            this.tabModem.ResumeLayout( false );
            this.tabModem.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.modemBindingSource)).EndInit();
            this.grpModemCommands.ResumeLayout( false );
            this.grpModemCommands.PerformLayout();
            this.tabAccount.ResumeLayout( false );
            this.tabAccount.PerformLayout();
            this.tabNotification.ResumeLayout( false );
            this.tabNotification.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.searchEngineBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.screenBindingSource)).EndInit();
            this.tabColdCallDetection.ResumeLayout( false );
            this.tabColdCallDetection.PerformLayout();
            this.grpIdentifyColdCall.ResumeLayout( false );
            ((System.ComponentModel.ISupportInitialize)(this.countryBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contactBindingSource)).EndInit();
            this.ResumeLayout( false );

        }

        #endregion

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TabControl OptionsTabControl;
        private System.Windows.Forms.TabPage tabModem;
        private System.Windows.Forms.Label lblModem;
        private System.Windows.Forms.ComboBox cboModem;
        private System.Windows.Forms.ComboBox cboModemBaudRate;
        private System.Windows.Forms.Label lblModemBaudRate;
        private System.Windows.Forms.TabPage tabNotification;
        private System.Windows.Forms.ComboBox cboShowNotificationMonitor;
        private System.Windows.Forms.Label lblDisplayNotification;
        private System.Windows.Forms.CheckBox chkNotificationDisplay;
        private System.Windows.Forms.TabPage tabColdCallDetection;
        private System.Windows.Forms.CheckBox chkAutoAnswerColdCalls;
        private System.Windows.Forms.Label lblWhiteList;
        private System.Windows.Forms.BindingSource contactBindingSource;
        private System.Windows.Forms.Label lblModemCountryGCICode;
        private System.Windows.Forms.ComboBox cboModemCommandEnableCallerID;
        private System.Windows.Forms.Label lblModemEnableCallerIDCommand;
        private System.Windows.Forms.BindingSource countryBindingSource;
        private System.Windows.Forms.GroupBox grpIdentifyColdCall;
        private System.Windows.Forms.Label lblColdCallIdentifyOtherPeople;
        private System.Windows.Forms.ComboBox cboColdCallIdentifyOtherPeople;
        private System.Windows.Forms.Button btnShowModemLog;
        private System.Windows.Forms.TabPage tabAccount;
        private System.Windows.Forms.TextBox txtEmailAddress;
        private System.Windows.Forms.Label lblEmailAddress;
        private System.Windows.Forms.CheckBox chkUseSearchEngine;
        private System.Windows.Forms.ComboBox cboSearchEngine;
        private System.Windows.Forms.Label lblSearchEngine;
        private System.Windows.Forms.BindingSource searchEngineBindingSource;
        private System.Windows.Forms.BindingSource screenBindingSource;
        private System.Windows.Forms.TextBox txtExpiryDate;
        private System.Windows.Forms.Label lblExpiryDate;
        private System.Windows.Forms.TextBox txtLicenseQuantity;
        private System.Windows.Forms.Label lblLicenseQuantity;
        private System.Windows.Forms.Button btnTestConnection;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.Label lblColdCallIdentifyMe;
        private System.Windows.Forms.Label lblModemHangUp;
        private System.Windows.Forms.Label lblAnswerCall;
        private System.Windows.Forms.GroupBox grpModemCommands;
        private System.Windows.Forms.Label lblSeconds;
        private System.Windows.Forms.ComboBox cboAutoAnswerColdCalls;
        private System.Windows.Forms.TextBox txtModemCommandHangUp;
        private System.Windows.Forms.TextBox txtModemCommandAnswerCall;
        private System.Windows.Forms.CheckBox chkStartAutomatically;
        private System.Windows.Forms.TextBox txtCountry;
        private System.Windows.Forms.TextBox txtCOMPort;
        private System.Windows.Forms.Label lblCOMPort;
        private System.Windows.Forms.BindingSource modemBindingSource;
    }
}
