// Stand-in for the vendor's servers: the network service ColdCallBlockerClientWS (CallerGet,
// ColdCallSet, SubscriptionGet) and the update service AutoUpdateWS (Check), as SOAP 1.1
// document/literal endpoints under /ws/ColdCallBlockerClientWS.asmx and /ws/AutoUpdateWS.asmx on
// 127.0.0.1. Every answer is worked out from the request and from the reports made to it.
// Sign-in is a plain stand-in: an account with a non-empty e-mail address and password is signed
// in. The subscription check answers unpaid: SubscriptionGet and CallerGet say SubscriptionExpired
// for every account except one that a test has marked paid with AccountPaidSet, which gets Success
// with the expiry date and licence quantity given there.
// Usage: NetworkService.exe PORT [NEWEST-VERSION MSI-URL] [NEXT-POLL-SECONDS]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace NetworkService
{
    /// <summary>
    /// Serves requests from one HttpListener: RequestReceived asks for the next request before
    /// handling the current one, so handlers can overlap, which is why Reports and PaidAccounts are
    /// locked. It takes the first element in the SOAP Body and passes it to Check when it is in the
    /// update namespace, otherwise to ClientCall. ClientCall reads fields from the
    /// coldCallBlockerClientRequest child, looks up the account in PaidAccounts, and answers with a
    /// Result element named after the method. For CallerGet, it counts the stored ColdCallSet
    /// reports with the same CallerID. An exception while parsing or answering becomes a SOAP Fault
    /// with status 500.
    /// </summary>
    public class NetworkService
    {
        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace ClientNamespace = "https://secure.service.example/";
        private static readonly XNamespace UpdateNamespace = "http://cyvora3.org/";

        private class Report
        {
            public string CallerID, CallerName, ProductName, Message, Account;
        }

        private readonly HttpListener Listener = new HttpListener();
        private readonly List<Report> Reports = new List<Report>();
        private readonly Dictionary<string, Tuple<DateTime, int>> PaidAccounts = new Dictionary<string, Tuple<DateTime, int>>();
        private readonly string NewestVersion;
        private readonly string UpdateUrl;
        private readonly int NextPollSeconds;

        public NetworkService(int port, string newestVersion, string updateUrl, int nextPollSeconds)
        {
            NewestVersion = newestVersion;
            UpdateUrl = updateUrl;
            NextPollSeconds = nextPollSeconds;
            Listener.Prefixes.Add("http://127.0.0.1:" + port + "/ws/");
        }

        public static void Main(string[] args)
        {
            NetworkService service = new NetworkService(int.Parse(args[0]),
                args.Length > 2 ? args[1] : "", args.Length > 2 ? args[2] : "",
                args.Length > 3 ? int.Parse(args[3]) : 86400);
            service.Start();
            Console.WriteLine("Listening on http://127.0.0.1:" + args[0] + "/ws/");
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
        }

        /// <summary>Marks an account paid. Only a test that hosts the stand-in calls this.</summary>
        public void AccountPaidSet(string emailAddress, DateTime expiryDate, int clientQuantity)
        {
            lock (PaidAccounts) PaidAccounts[emailAddress] = Tuple.Create(expiryDate, clientQuantity);
        }

        public void Start()
        {
            Listener.Start();
            Listener.BeginGetContext(RequestReceived, null);
        }

        public void Stop()
        {
            Listener.Close();
        }

        private void RequestReceived(IAsyncResult result)
        {
            HttpListenerContext context;
            try
            {
                context = Listener.EndGetContext(result);
                Listener.BeginGetContext(RequestReceived, null);
            }
            catch (Exception)
            {
                return;
            }
            XElement answer;
            try
            {
                XElement call = XDocument.Load(context.Request.InputStream).Root.Element(Soap + "Body").Elements().First();
                answer = call.Name.Namespace == UpdateNamespace ? Check(call) : ClientCall(call);
                context.Response.StatusCode = 200;
            }
            catch (Exception e)
            {
                answer = new XElement(Soap + "Fault", new XElement("faultcode", "soap:Server"), new XElement("faultstring", e.Message));
                context.Response.StatusCode = 500;
            }
            byte[] body = Encoding.UTF8.GetBytes(new XDocument(new XElement(Soap + "Envelope",
                new XAttribute(XNamespace.Xmlns + "soap", Soap), new XElement(Soap + "Body", answer))).ToString());
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        private XElement ClientCall(XElement call)
        {
            XElement request = call.Element(ClientNamespace + "coldCallBlockerClientRequest");
            Func<string, string> value = name => (string)request.Element(ClientNamespace + name) ?? "";
            string account = value("EmailAddress");
            string code;
            string[] names = new string[0];
            int reportCount = 0;
            bool flaggedBySelf = false;
            Tuple<DateTime, int> subscription;
            bool paid;
            lock (PaidAccounts) paid = PaidAccounts.TryGetValue(account, out subscription);
            if (!paid) subscription = Tuple.Create(DateTime.MinValue, 0);

            if (account == "" || value("Password") == "")
            {
                code = "AuthenticationFailure";
            }
            else if (call.Name.LocalName == "SubscriptionGet")
            {
                code = paid ? "Success" : "SubscriptionExpired";
            }
            else if (call.Name.LocalName == "ColdCallSet")
            {
                lock (Reports) Reports.Add(new Report { CallerID = value("CallerID"), CallerName = value("CallerName"),
                    ProductName = value("ProductName"), Message = value("ForumMessageBody"), Account = account });
                code = "Success";
            }
            else if (call.Name.LocalName == "CallerGet")
            {
                if (paid)
                {
                    List<Report> reports;
                    lock (Reports) reports = Reports.Where(r => r.CallerID == value("CallerID")).ToList();
                    names = reports.Select(r => r.CallerName).Where(callerName => callerName != "").Distinct().ToArray();
                    reportCount = reports.Count;
                    flaggedBySelf = reports.Any(r => r.Account == account);
                    code = "Success";
                }
                else
                {
                    code = "SubscriptionExpired";
                }
            }
            else
            {
                throw new InvalidOperationException("Unknown method " + call.Name.LocalName);
            }

            XNamespace n = ClientNamespace;
            return new XElement(n + (call.Name.LocalName + "Response"), new XElement(n + (call.Name.LocalName + "Result"),
                new XElement(n + "ClientRequestResultCode", code),
                new XElement(n + "SubscriptionExpiryDate", subscription.Item1),
                new XElement(n + "SubscriptionDaysRemaining", paid ? (subscription.Item1.Date - DateTime.Today).Days : 0),
                new XElement(n + "SubscriptionClientQuantity", subscription.Item2),
                new XElement(n + "Names", names.Select(name => new XElement(n + "string", name))),
                new XElement(n + "ColdCallReportCount", reportCount),
                new XElement(n + "FlaggedBySelf", flaggedBySelf ? "true" : "false")));
        }

        private XElement Check(XElement call)
        {
            Version installed;
            bool newer = NewestVersion != "" &&
                (!Version.TryParse((string)call.Element(UpdateNamespace + "installedVersion") ?? "", out installed) ||
                 new Version(NewestVersion) > installed);
            XNamespace n = UpdateNamespace;
            return new XElement(n + "CheckResponse", new XElement(n + "CheckResult",
                new XElement(n + "NewVersion", newer ? NewestVersion : ""),
                new XElement(n + "UpdateUrl", newer ? UpdateUrl : ""),
                new XElement(n + "NextPollSeconds", NextPollSeconds)));
        }
    }
}
