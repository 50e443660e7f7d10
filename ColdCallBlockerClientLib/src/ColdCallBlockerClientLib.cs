using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Xml;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using GalneVio;
using GalneVio.Authentication;
using GalneVio.Database;
using GalneVio.DAL.MsSqlCe;
using ColdCallBlockerCommonLib;
using ColdCallBlockerClientLib.ColdCallBlockerWebLive;

namespace ColdCallBlockerClientLib
{
    public class SearchEngine
    {
        private string _name;
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        private string _url;
        public string Url
        {
            get { return _url; }
            set { _url = value; }
        }

        public SearchEngine(string name, string url)
        {
            Name = name;
            Url = url;
        }
    }

    public class ScreenDevice
    {
        private string _screenDeviceID;
        public string ScreenDeviceID
        {
            get { return _screenDeviceID; }
            set { _screenDeviceID = value; }
        }

        private string _name;
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
    }

    public class Modem
    {
        private string _comPort;
        public string COMPort
        {
            get { return _comPort; }
            set { _comPort = value; }
        }

        private string _name;
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
    }

    public class ColdCallBlockerMonitor
    {
        public event EventHandler StatusChanged;
        public event IncomingCallDelegate IncomingCall;
        public event ModemLogDelegate ModemLog;

        public GalneVio.Database.Connection DatabaseConnection;
        public SerialPort SerialPort;

        public List<SearchEngine> SearchEngineList;
        public UserColdCallBlocker UserColdCallBlocker;
        public TelephoneCall LastTelephoneCall;
        public ColdCallBlockerClientResult LastCallerGetResult;

        private ColdCallBlockerClientWS ColdCallBlockerClientWS;
        private Thread ModemAnswerThread;
        private Thread SerialPortPollThread;
        private string ModemReceiveBuffer = "";

        public string ColdCallFilterStatus = "Not Logged In";

        public int CountryCode = 0;
        public string CountryName = "";

        public bool ModemLogEnable = false;
        public string ModemCallerIDEnableCommand = "";
        public string ModemCallerIDResponse = "";
        public string ModemAnswerCommand = "";
        public string ModemOnHookCommand = "";

        public int ColdCallIdentifyOther;
        public bool ColdCallIdentifyModemTone;
        public int ColdCallIdentifyModemToneDuration;

        public string SearchEngineToUse = "";
        public bool SearchEngineDisplay;

        public bool NewTelephoneCall;
        private readonly object IncomingCallLock = new object();

        public ColdCallBlockerMonitor()
        {
            SerialPort = new SerialPort();
            SerialPort.DataReceived += new SerialDataReceivedEventHandler(SerialPort_DataReceived);
            UserColdCallBlocker = new UserColdCallBlocker();
            UserColdCallBlocker.UserAccount = new UserAccount();
            LastTelephoneCall = new TelephoneCall();
            LastTelephoneCall.Contact = new Contact();
            LastCallerGetResult = new ColdCallBlockerClientResult();
            ColdCallBlockerClientWS = new ColdCallBlockerClientWS();
            ColdCallBlockerClientWS.CallerGetCompleted += new CallerGetCompletedEventHandler(ClientWS_CallerGetCompleted);
            ColdCallBlockerClientWS.SubscriptionGetCompleted += new SubscriptionGetCompletedEventHandler(ClientWS_SubscriptionGetCompleted);

            SearchEngineList = new List<SearchEngine>();
            SearchEngineList.Add(new SearchEngine("Google", "http://google.com/search?q="));
            SearchEngineList.Add(new SearchEngine("Live", "http://search.live.com/results.aspx?q="));
            SearchEngineList.Add(new SearchEngine("Yahoo!", "http://search.yahoo.com/search?q="));
            SearchEngineList.Add(new SearchEngine("Ask", "http://ask.com/web?q="));
        }

        public bool DatabaseOpen(string productName)
        {
            string localSettingsFolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            string databaseFile = localSettingsFolder + "\\" + productName + "\\" + productName + ".dat";
            if (!File.Exists(databaseFile))
            {
                if (!Directory.Exists(localSettingsFolder + "\\" + productName))
                    Directory.CreateDirectory(localSettingsFolder + "\\" + productName);

                Stream stream = File.Create(databaseFile);
                BinaryWriter writer = new BinaryWriter(stream);
                writer.Write(Properties.Resources.ColdCallBlockerDatabase);
                writer.Flush();
                writer.Close();
                stream.Close();
            }

            string connectionString = "Data Source =\"" + databaseFile + "\"; Password =\"<database-password>\";";
            DatabaseConnection = new CyvoraDatabaseConnection(connectionString);
            return DatabaseConnection.Open();
        }

        public ColdCallBlockerClientRequest ClientRequestCreate()
        {
            ColdCallBlockerClientRequest coldCallBlockerClientRequest = new ColdCallBlockerClientRequest();
            coldCallBlockerClientRequest.EmailAddress = UserColdCallBlocker.UserAccount.EmailAddress;
            coldCallBlockerClientRequest.Password = UserColdCallBlocker.UserAccount.PasswordUnencrypted;
            coldCallBlockerClientRequest.ClientMachineName = Environment.MachineName;
            coldCallBlockerClientRequest.CountryCode = CountryCode;
            coldCallBlockerClientRequest.CountryName = CountryName;
            return coldCallBlockerClientRequest;
        }

        private void StatusChangedEventRaise()
        {
            if (StatusChanged != null) StatusChanged(this, new EventArgs());
        }

        private void IncomingCallEventRaise(bool newTelephoneCall)
        {
            // The modem's thread and the service's answer both raise this, so each raise keeps
            // NewTelephoneCall as it set it until its handlers have run.
            lock (IncomingCallLock)
            {
                NewTelephoneCall = newTelephoneCall;
                if (IncomingCall != null) IncomingCall(this, new EventArgs());
            }
        }

        private void ModemLogEventRaise(ModemLogDirection modemLogDirection, string data)
        {
            if (ModemLog != null) ModemLog(this, new ModemLogEventArgs(modemLogDirection, data));
        }

        public bool Enabled
        {
            get
            {
                return SerialPort.IsOpen;
            }
            set
            {
                if (value == true)
                {
                    SerialPort.Open();
                    ModemTransmit("ATZ"); // Reset Modem
                    Thread.Sleep(2000);
                    ModemTransmit(ModemCallerIDEnableCommand); // Enable Caller ID
                    // Mono never raises DataReceived, so a thread hands the waiting bytes to its handler.
                    if (Type.GetType("Mono.Runtime") != null) (SerialPortPollThread = new Thread(SerialPortPoll) { IsBackground = true }).Start();
                }
                else
                {
                    Close();
                }
                StatusChangedEventRaise();
            }
        }

        public void Close()
        {
            if (ModemAnswerThread != null)
            {
                ModemAnswerThread.Abort();
                ModemAnswerThread = null;
                Thread.Sleep(1000);
                ModemTransmit(ModemOnHookCommand);
            }
            SerialPort.Close();
        }

        private void ModemTransmit(string data)
        {
            ModemLogEventRaise(ModemLogDirection.Transmit, data);
            if (data.StartsWith("+++"))
            {
                Thread.Sleep(1500);
                SerialPort.Write("+++");
                Thread.Sleep(1500);
                data = data.Substring(3);
            }
            SerialPort.Write(data + "\r");
        }

        private void ModemAnswer()
        {
            try
            {
                ModemTransmit(ModemAnswerCommand);
                Thread.Sleep(ColdCallIdentifyModemToneDuration * 1000);
                ModemTransmit(ModemOnHookCommand);
            }
            catch
            {
            }
        }

        private void SerialPortPoll()
        {
            // A poll thread left from before the port was closed and opened again stops here.
            while (SerialPort.IsOpen && SerialPortPollThread == Thread.CurrentThread)
            {
                try
                {
                    lock (SerialPort)
                    {
                        if (SerialPort.BytesToRead > 0) SerialPort_DataReceived(SerialPort, null);
                    }
                }
                catch
                {
                }
                Thread.Sleep(100);
            }
        }

        private void SerialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // The port raises this on thread-pool threads, and a raise can come while an earlier
            // one is still reading, so one runs at a time.
            lock (SerialPort)
            while (true)
            {
                if (SerialPort.BytesToRead == 0)
                {
                    Thread.Sleep(500);
                    if (SerialPort.BytesToRead == 0) break;
                }

                ModemReceiveBuffer += SerialPort.ReadExisting().Replace("\r", "");

                while (ModemReceiveBuffer.Contains("\n"))
                {
                    int endOfLineIndex = ModemReceiveBuffer.IndexOf("\n");
                    string line = ModemReceiveBuffer.Substring(0, endOfLineIndex);
                    ModemLogEventRaise(ModemLogDirection.Receive, line);
                    string tagData = line;
                    if (line.Length > 4) tagData = line.Substring(0, 4);

                    switch (tagData)
                    {
                        case "RING": // Incoming call
                            IncomingCallEventRaise(false);
                            break;

                        case "NMBR": // Caller ID
                            LastTelephoneCall.CallerChecked = false;
                            LastTelephoneCall.ReportedAsColdCaller = false;
                            LastTelephoneCall.Data.DatabaseConnection = DatabaseConnection;
                            LastTelephoneCall.CallerID = line.Substring(7);
                            if (LastTelephoneCall.CallerID == "P") LastTelephoneCall.CallerID = "";
                            LastTelephoneCall.CallerName = "";
                            LastTelephoneCall.CallDateTime = DateTime.Now;
                            LastTelephoneCall.ColdCall = false;

                            ColdCallBlockerClientRequest coldCallBlockerClientRequest = null;
                            Contact dalContact = new Contact();
                            dalContact.Data.DatabaseConnection = DatabaseConnection;
                            dalContact.Data.Criteria.Add("CallerID", LastTelephoneCall.CallerID);
                            if (dalContact.DALRead())
                            {
                                LastTelephoneCall.Contact = (Contact)dalContact.Clone();
                                LastTelephoneCall.CallerName = dalContact.Name;
                            }
                            else
                            {
                                LastTelephoneCall.Contact = new Contact();
                                LastTelephoneCall.Contact.TelephoneNumber = LastTelephoneCall.CallerIDFormat(CountryCode);
                                if (LastTelephoneCall.CallerID == "")
                                {
                                    LastTelephoneCall.Contact.TelephoneNumber = "Number Withheld";
                                }
                                else if (UserColdCallBlocker.UserAccount.EmailAddress != "" && UserColdCallBlocker.UserAccount.PasswordUnencrypted != "")
                                {
                                    coldCallBlockerClientRequest = ClientRequestCreate();
                                    coldCallBlockerClientRequest.CallerID = LastTelephoneCall.CallerID;
                                }
                            }

                            LastTelephoneCall.TelephoneCallID = null;
                            CallLogUpdate();
                            // Sent once the call's row is in the log, so that the answer updates this row;
                            // the row's id goes with it, so an answer that comes after the next call is dropped.
                            if (coldCallBlockerClientRequest != null) ColdCallBlockerClientWS.CallerGetAsync(coldCallBlockerClientRequest, LastTelephoneCall.TelephoneCallID);
                            IncomingCallEventRaise(true);
                            break;

                        case "NAME": // Information: Name=
                            LastTelephoneCall.CallerName = line.Substring(7);
                            CallLogUpdate();
                            IncomingCallEventRaise(false);
                            break;
                    }

                    ModemReceiveBuffer = ModemReceiveBuffer.Substring(endOfLineIndex + 1);
                }
            }
        }

        public void SubscriptionGetAsync()
        {
            ColdCallBlockerClientRequest coldCallBlockerClientRequest = ClientRequestCreate();
            if (coldCallBlockerClientRequest.EmailAddress == null || coldCallBlockerClientRequest.EmailAddress == "") return;
            if (coldCallBlockerClientRequest.Password == null || coldCallBlockerClientRequest.Password == "") return;
            ColdCallBlockerClientWS.SubscriptionGetAsync(coldCallBlockerClientRequest);
        }

        private void ClientWS_CallerGetCompleted(object sender, CallerGetCompletedEventArgs e)
        {
            try
            {
                if (!Equals(e.UserState, LastTelephoneCall.TelephoneCallID)) return;
                LastCallerGetResult = e.Result;
                switch (LastCallerGetResult.ClientRequestResultCode)
                {
                    case ClientRequestResultCode.Success:
                        LastTelephoneCall.CallerChecked = true;
                        UserColdCallBlocker.SubscriptionDaysRemaining = LastCallerGetResult.SubscriptionDaysRemaining;
                        if (LastCallerGetResult.Names.GetLength(0) > 0)
                        {
                            LastTelephoneCall.CallerName = LastCallerGetResult.Names[0];
                            LastTelephoneCall.Contact.Name = LastCallerGetResult.Names[0];
                            if (LastCallerGetResult.ColdCallReportCount >= ColdCallIdentifyOther || LastCallerGetResult.FlaggedBySelf)
                            {
                                LastTelephoneCall.ColdCall = true;
                                if (ColdCallIdentifyModemTone && ColdCallIdentifyModemToneDuration > 0)
                                {
                                    ModemAnswerThread = new Thread(new ThreadStart(ModemAnswer));
                                    ModemAnswerThread.Start();
                                }
                            }
                            CallLogUpdate();
                        }
                        break;

                    case ClientRequestResultCode.MachineLicenseFailure:
                        break;
                }
                IncomingCallEventRaise(false);
            }
            catch
            {
            }
        }

        public void CallLogUpdate()
        {
            try
            {
                TelephoneCall dalTelephoneCall = new TelephoneCall();
                dalTelephoneCall.Data.DatabaseConnection = DatabaseConnection;
                dalTelephoneCall.CallerChecked = LastTelephoneCall.CallerChecked;
                dalTelephoneCall.CallerName = LastTelephoneCall.CallerName;
                dalTelephoneCall.ColdCall = LastTelephoneCall.ColdCall;
                dalTelephoneCall.ReportedAsColdCaller = LastTelephoneCall.ReportedAsColdCaller;
                if (LastTelephoneCall.TelephoneCallID == null)
                {
                    dalTelephoneCall.CallerID = LastTelephoneCall.CallerID;
                    dalTelephoneCall.CallDateTime = LastTelephoneCall.CallDateTime;
                    if (dalTelephoneCall.DALInsert() == true)
                    {
                        LastTelephoneCall.TelephoneCallID = dalTelephoneCall.TelephoneCallID;
                    }
                    else
                    {
                        MessageBox.Show("Unable to update call log.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
                else
                {
                    dalTelephoneCall.Data.Criteria.Add("TelephoneCallID", LastTelephoneCall.TelephoneCallID);
                    dalTelephoneCall.DALUpdate();
                }
            }
            catch
            {
            }
        }

        private void ClientWS_SubscriptionGetCompleted(object sender, SubscriptionGetCompletedEventArgs e)
        {
            try
            {
                ClientResultReceived(e.Result);
                StatusChangedEventRaise();
            }
            catch
            {
            }
        }

        public void ClientResultReceived(ColdCallBlockerClientResult coldCallBlockerClientResult)
        {
            ColdCallFilterStatus = "";

            switch (coldCallBlockerClientResult.ClientRequestResultCode)
            {
                case ClientRequestResultCode.AuthenticationFailure:
                    ColdCallFilterStatus = "Authentication Failure (Invalid User Name / Password)";
                    break;

                case ClientRequestResultCode.MachineLicenseFailure:
                    ColdCallFilterStatus = "License Failure";
                    break;

                case ClientRequestResultCode.SubscriptionExpired:
                    ColdCallFilterStatus = "Caller Display Mode Only (No Cold-Call Detection License)";
                    break;

                case ClientRequestResultCode.Success:
                    if (ColdCallIdentifyModemToneDuration > 0)
                    {
                        ColdCallFilterStatus = "Enabled (Cold Calls Automatically Intercepted)";
                    }
                    else
                    {
                        ColdCallFilterStatus = "Enabled (On-Screen Warning Only)";
                    }
                    break;
            }
            UserColdCallBlocker.SubscriptionExpiryDate = coldCallBlockerClientResult.SubscriptionExpiryDate;
            UserColdCallBlocker.SubscriptionDaysRemaining = coldCallBlockerClientResult.SubscriptionDaysRemaining;
            UserColdCallBlocker.SubscriptionClientQuantity = coldCallBlockerClientResult.SubscriptionClientQuantity;
        }

        public ColdCallBlockerClientResult SubscriptionGetSync()
        {
            ColdCallBlockerClientResult coldCallBlockerClientResult;
            try
            {
                ColdCallBlockerClientRequest coldCallBlockerClientRequest = ClientRequestCreate();
                coldCallBlockerClientResult = ColdCallBlockerClientWS.SubscriptionGet(coldCallBlockerClientRequest);
                ClientResultReceived(coldCallBlockerClientResult);
            }
            catch (System.Net.WebException)
            {
                coldCallBlockerClientResult = new ColdCallBlockerClientResult();
                coldCallBlockerClientResult.ClientRequestResultCode = ClientRequestResultCode.WebServerConnectionFailure;
            }
            catch (System.Exception)
            {
                coldCallBlockerClientResult = new ColdCallBlockerClientResult();
                coldCallBlockerClientResult.ClientRequestResultCode = ClientRequestResultCode.SystemException;
            }
            return coldCallBlockerClientResult;
        }

        public ColdCallBlockerClientResult ColdCallSet(string callerID, string callerName, string productName, string forumMessageBody)
        {
            ColdCallBlockerClientRequest coldCallBlockerClientRequest = ClientRequestCreate();
            coldCallBlockerClientRequest.CallerID = callerID;
            coldCallBlockerClientRequest.CallerName = callerName;
            coldCallBlockerClientRequest.ProductName = productName;
            coldCallBlockerClientRequest.ForumMessageBody = forumMessageBody;
            ColdCallBlockerClientResult coldCallBlockerClientResult = ColdCallBlockerClientWS.ColdCallSet(coldCallBlockerClientRequest);
            if (coldCallBlockerClientResult.ClientRequestResultCode == ClientRequestResultCode.Success)
            {
                LastTelephoneCall.ReportedAsColdCaller = true;
            }
            return coldCallBlockerClientResult;
        }
    }

    public class ModemLogEventArgs : System.EventArgs
    {
        public ModemLogDirection Direction;
        public string Data;

        public ModemLogEventArgs(ModemLogDirection direction, string data)
        {
            Direction = direction;
            Data = data;
        }
    }
}

namespace ColdCallBlockerClientLib.Properties
{
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "8.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {

        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost:81/ws/ColdCallBlockerClientWS.asmx")]
        public string ColdCallBlockerClientLib_ColdCallBlockerWebLive_ColdCallBlockerClientWS {
            get {
                return ((string)(this["ColdCallBlockerClientLib_ColdCallBlockerWebLive_ColdCallBlockerClientWS"]));
            }
        }
    }
}

namespace ColdCallBlockerClientLib.ColdCallBlockerWebLive
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1378")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://secure.service.example/")]
    public partial class ColdCallBlockerClientRequest {
        private string emailAddressField;
        private string passwordField;
        private string clientMachineNameField;
        private int countryCodeField;
        private string countryNameField;
        private string callerIDField;
        private string callerNameField;
        private string productNameField;
        private string forumMessageBodyField;

        public string EmailAddress {
            get {
                return this.emailAddressField;
            }
            set {
                this.emailAddressField = value;
            }
        }

        public string Password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }

        public string ClientMachineName {
            get {
                return this.clientMachineNameField;
            }
            set {
                this.clientMachineNameField = value;
            }
        }

        public int CountryCode {
            get {
                return this.countryCodeField;
            }
            set {
                this.countryCodeField = value;
            }
        }

        public string CountryName {
            get {
                return this.countryNameField;
            }
            set {
                this.countryNameField = value;
            }
        }

        public string CallerID {
            get {
                return this.callerIDField;
            }
            set {
                this.callerIDField = value;
            }
        }

        public string CallerName {
            get {
                return this.callerNameField;
            }
            set {
                this.callerNameField = value;
            }
        }

        public string ProductName {
            get {
                return this.productNameField;
            }
            set {
                this.productNameField = value;
            }
        }

        public string ForumMessageBody {
            get {
                return this.forumMessageBodyField;
            }
            set {
                this.forumMessageBodyField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1378")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ColdCallBlockerClientWSSoap", Namespace="https://secure.service.example/")]
    public partial class ColdCallBlockerClientWS : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback CallerGetOperationCompleted;
        
        private System.Threading.SendOrPostCallback ColdCallSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback SubscriptionGetOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public ColdCallBlockerClientWS() {
            this.Url = global::ColdCallBlockerClientLib.Properties.Settings.Default.ColdCallBlockerClientLib_ColdCallBlockerWebLive_ColdCallBlockerClientWS;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public event CallerGetCompletedEventHandler CallerGetCompleted;
        
        public event ColdCallSetCompletedEventHandler ColdCallSetCompleted;
        
        public event SubscriptionGetCompletedEventHandler SubscriptionGetCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://secure.service.example/CallerGet", RequestNamespace="https://secure.service.example/", ResponseNamespace="https://secure.service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ColdCallBlockerClientResult CallerGet(ColdCallBlockerClientRequest coldCallBlockerClientRequest) {
            object[] results = this.Invoke("CallerGet", new object[] {
                        coldCallBlockerClientRequest});
            return ((ColdCallBlockerClientResult)(results[0]));
        }
        
        public void CallerGetAsync(ColdCallBlockerClientRequest coldCallBlockerClientRequest) {
            this.CallerGetAsync(coldCallBlockerClientRequest, null);
        }
        
        public void CallerGetAsync(ColdCallBlockerClientRequest coldCallBlockerClientRequest, object userState) {
            if ((this.CallerGetOperationCompleted == null)) {
                this.CallerGetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCallerGetOperationCompleted);
            }
            this.InvokeAsync("CallerGet", new object[] {
                        coldCallBlockerClientRequest}, this.CallerGetOperationCompleted, userState);
        }
        
        private void OnCallerGetOperationCompleted(object arg) {
            if ((this.CallerGetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CallerGetCompleted(this, new CallerGetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://secure.service.example/ColdCallSet", RequestNamespace="https://secure.service.example/", ResponseNamespace="https://secure.service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ColdCallBlockerClientResult ColdCallSet(ColdCallBlockerClientRequest coldCallBlockerClientRequest) {
            object[] results = this.Invoke("ColdCallSet", new object[] {
                        coldCallBlockerClientRequest});
            return ((ColdCallBlockerClientResult)(results[0]));
        }
        
        public void ColdCallSetAsync(ColdCallBlockerClientRequest coldCallBlockerClientRequest) {
            this.ColdCallSetAsync(coldCallBlockerClientRequest, null);
        }
        
        public void ColdCallSetAsync(ColdCallBlockerClientRequest coldCallBlockerClientRequest, object userState) {
            if ((this.ColdCallSetOperationCompleted == null)) {
                this.ColdCallSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnColdCallSetOperationCompleted);
            }
            this.InvokeAsync("ColdCallSet", new object[] {
                        coldCallBlockerClientRequest}, this.ColdCallSetOperationCompleted, userState);
        }
        
        private void OnColdCallSetOperationCompleted(object arg) {
            if ((this.ColdCallSetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ColdCallSetCompleted(this, new ColdCallSetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://secure.service.example/SubscriptionGet", RequestNamespace="https://secure.service.example/", ResponseNamespace="https://secure.service.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ColdCallBlockerClientResult SubscriptionGet(ColdCallBlockerClientRequest coldCallBlockerClientRequest) {
            object[] results = this.Invoke("SubscriptionGet", new object[] {
                        coldCallBlockerClientRequest});
            return ((ColdCallBlockerClientResult)(results[0]));
        }
        
        public void SubscriptionGetAsync(ColdCallBlockerClientRequest coldCallBlockerClientRequest) {
            this.SubscriptionGetAsync(coldCallBlockerClientRequest, null);
        }
        
        public void SubscriptionGetAsync(ColdCallBlockerClientRequest coldCallBlockerClientRequest, object userState) {
            if ((this.SubscriptionGetOperationCompleted == null)) {
                this.SubscriptionGetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSubscriptionGetOperationCompleted);
            }
            this.InvokeAsync("SubscriptionGet", new object[] {
                        coldCallBlockerClientRequest}, this.SubscriptionGetOperationCompleted, userState);
        }
        
        private void OnSubscriptionGetOperationCompleted(object arg) {
            if ((this.SubscriptionGetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SubscriptionGetCompleted(this, new SubscriptionGetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}
