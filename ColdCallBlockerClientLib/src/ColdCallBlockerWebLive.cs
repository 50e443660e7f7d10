namespace ColdCallBlockerClientLib.ColdCallBlockerWebLive
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1378")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://secure.service.example/")]
    public partial class ColdCallBlockerClientResult {
        private ClientRequestResultCode clientRequestResultCodeField;
        private System.DateTime subscriptionExpiryDateField;
        private int subscriptionDaysRemainingField;
        private int subscriptionClientQuantityField;
        private string[] namesField;
        private int coldCallReportCountField;
        private bool flaggedBySelfField;

        public ClientRequestResultCode ClientRequestResultCode {
            get {
                return this.clientRequestResultCodeField;
            }
            set {
                this.clientRequestResultCodeField = value;
            }
        }

        public System.DateTime SubscriptionExpiryDate {
            get {
                return this.subscriptionExpiryDateField;
            }
            set {
                this.subscriptionExpiryDateField = value;
            }
        }

        public int SubscriptionDaysRemaining {
            get {
                return this.subscriptionDaysRemainingField;
            }
            set {
                this.subscriptionDaysRemainingField = value;
            }
        }

        public int SubscriptionClientQuantity {
            get {
                return this.subscriptionClientQuantityField;
            }
            set {
                this.subscriptionClientQuantityField = value;
            }
        }

        public string[] Names {
            get {
                return this.namesField;
            }
            set {
                this.namesField = value;
            }
        }

        public int ColdCallReportCount {
            get {
                return this.coldCallReportCountField;
            }
            set {
                this.coldCallReportCountField = value;
            }
        }

        public bool FlaggedBySelf {
            get {
                return this.flaggedBySelfField;
            }
            set {
                this.flaggedBySelfField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1378")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://secure.service.example/")]
    public enum ClientRequestResultCode {
        Success,
        SubscriptionExpired,
        AuthenticationFailure,
        AuthenticationFailed,
        MachineLicenseFailure,
        LicenseInUse,
        WebServerConnectionFailure,
        ConnectionFailed,
        SystemException,
        UnknownError,
        DataError,
        AccountError,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1378")]
    public delegate void CallerGetCompletedEventHandler(object sender, CallerGetCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1378")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class CallerGetCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        internal CallerGetCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public ColdCallBlockerClientResult Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ColdCallBlockerClientResult)(this.results[0]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1378")]
    public delegate void ColdCallSetCompletedEventHandler(object sender, ColdCallSetCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1378")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ColdCallSetCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        internal ColdCallSetCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public ColdCallBlockerClientResult Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ColdCallBlockerClientResult)(this.results[0]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1378")]
    public delegate void SubscriptionGetCompletedEventHandler(object sender, SubscriptionGetCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1378")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SubscriptionGetCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        internal SubscriptionGetCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public ColdCallBlockerClientResult Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ColdCallBlockerClientResult)(this.results[0]));
            }
        }
    }
}

namespace ColdCallBlockerClientLib
{
    public delegate void IncomingCallDelegate(object sender, System.EventArgs e);

    public delegate void ModemLogDelegate(object sender, ModemLogEventArgs e);

    public enum ModemLogDirection
    {
        Transmit,
        Receive
    }
}
