/*
 * Runs the monitor's network calls against a NetworkService started in the same process on port
 * 18081. Each test gets its own service, database and monitor, because xUnit builds a new instance
 * for each test and disposes it afterwards. The static constructor points the client library's web
 * service URL setting at that port once, before any monitor calls the service. Ring tests drive
 * the monitor through StandInModem and wait on its command log. The auto-update tests run
 * AutoUpdater inside separate application domains and read the results back through domain data.
 */
using System;
using System.Linq;
using System.Reflection;
using CaldaTec.AutoUpdate;
using ColdCallBlockerClientLib;
using ColdCallBlockerClientLib.ColdCallBlockerWebLive;
using ColdCallBlockerCommonLib;
using GalneVio.Authentication;
using Xunit;

namespace ColdCallBlocker.Tests
{
    public class NetworkTests : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor, so the service exists when the
        /// constructor starts it, and Dispose stops it after each test.
        /// </summary>
        private readonly NetworkService.NetworkService Service = new NetworkService.NetworkService(18081, "", "", 60);
        private readonly ColdCallBlockerMonitor Monitor = new ColdCallBlockerMonitor();

        /// <summary>
        /// Points the ClientLib's service URL setting at the stand-in. Mono's settings provider does
        /// not read the test assembly's .config in the test host, so the test sets the value itself.
        /// </summary>
        internal static void ClientServiceUrlSet()
        {
            // The Settings class is looked up by name through reflection rather than referenced as
            // a type; its static Default property gives the shared instance whose values the
            // client reads.
            Type settings = typeof(ColdCallBlockerMonitor).Assembly.GetType("ColdCallBlockerClientLib.Properties.Settings");
            System.Configuration.ApplicationSettingsBase defaultSettings = (System.Configuration.ApplicationSettingsBase)settings.GetProperty("Default").GetValue(null);
            // Writing through the ApplicationSettingsBase indexer changes the value in memory for
            // this process only; the key must match the setting name exactly, or the indexer
            // throws.
            defaultSettings["ColdCallBlockerClientLib_ColdCallBlockerWebLive_ColdCallBlockerClientWS"] = "http://127.0.0.1:18081/ws/ColdCallBlockerClientWS.asmx";
        }

        /// <summary>
        /// A static constructor runs once, before the first instance is built, so every test sees
        /// the redirected URL.
        /// </summary>
        static NetworkTests()
        {
            ClientServiceUrlSet();
        }

        /// <summary>
        /// Order matters: the service is listening before any test calls it, the monitor gets a
        /// fresh database of its own, and credentials are on the account before the first request.
        /// </summary>
        public NetworkTests()
        {
            Service.Start();
            Monitor.DatabaseConnection = TestDatabase.Create();
            Monitor.CountryCode = 44;
            SignIn("user@example.com", "secret");
        }

        public void Dispose()
        {
            // Stopping the service frees port 18081 for the next test's instance.
            Service.Stop();
            Monitor.Close();
        }

        /// <summary>
        /// Only sets the credentials on the monitor's account object and sends nothing. The next
        /// service call uses them, which is how tests switch accounts or cause an authentication
        /// failure with an empty password.
        /// </summary>
        private void SignIn(string emailAddress, string password)
        {
            Monitor.UserColdCallBlocker.UserAccount.EmailAddress = emailAddress;
            Monitor.UserColdCallBlocker.UserAccount.PasswordUnencrypted = password;
        }

        [Fact]
        public void SubscriptionGetSyncAnswersPaidUnpaidOrFailure()
        {
            // With no paid record for the account, the service answers SubscriptionExpired, the
            // filter status drops to caller display only, and the expiry date stays at
            // DateTime.MinValue.
            Assert.Equal(ClientRequestResultCode.SubscriptionExpired, Monitor.SubscriptionGetSync().ClientRequestResultCode);
            Assert.Equal("Caller Display Mode Only (No Cold-Call Detection License)", Monitor.ColdCallFilterStatus);
            Assert.Equal(DateTime.MinValue, Monitor.UserColdCallBlocker.SubscriptionExpiryDate);

            // Marking the account paid for 30 days with a quantity of 3 should come back as 30
            // days remaining, the enabled status text, and that expiry date and client quantity on
            // the monitor's user.
            Service.AccountPaidSet("user@example.com", DateTime.Today.AddDays(30), 3);
            Monitor.ColdCallIdentifyModemToneDuration = 5;
            ColdCallBlockerClientResult result = Monitor.SubscriptionGetSync();
            Assert.Equal(ClientRequestResultCode.Success, result.ClientRequestResultCode);
            Assert.Equal(30, result.SubscriptionDaysRemaining);
            Assert.Equal("Enabled (Cold Calls Automatically Intercepted)", Monitor.ColdCallFilterStatus);
            Assert.Equal(DateTime.Today.AddDays(30), Monitor.UserColdCallBlocker.SubscriptionExpiryDate);
            Assert.Equal(3, Monitor.UserColdCallBlocker.SubscriptionClientQuantity);

            // The same address with an empty password gives AuthenticationFailure and the matching
            // status text.
            SignIn("user@example.com", "");
            Assert.Equal(ClientRequestResultCode.AuthenticationFailure, Monitor.SubscriptionGetSync().ClientRequestResultCode);
            Assert.Equal("Authentication Failure (Invalid User Name / Password)", Monitor.ColdCallFilterStatus);

            // With the service stopped the request cannot connect, and the result reports
            // WebServerConnectionFailure instead of an exception reaching the test.
            Service.Stop();
            Assert.Equal(ClientRequestResultCode.WebServerConnectionFailure, Monitor.SubscriptionGetSync().ClientRequestResultCode);
        }

        [Fact]
        public void SubscriptionGetAsyncRaisesStatusChanged()
        {
            using (StandInModem modem = new StandInModem())
            {
                string status = null;
                // The handler copies the status on whichever thread raises StatusChanged. The test
                // then polls that copy for up to WaitFor's ten-second default.
                Monitor.StatusChanged += (sender, e) => status = Monitor.ColdCallFilterStatus;
                Monitor.SerialPort.PortName = modem.Port;
                Monitor.Enabled = true;
                Monitor.SubscriptionGetAsync();
                Assert.True(StandInModem.WaitFor(() => status == "Caller Display Mode Only (No Cold-Call Detection License)"));
            }
        }

        [Fact]
        public void ServiceAnswerWaitsForTheCallEventBeforeIt()
        {
            int calls = 0;
            bool changed = false;
            // Each run of the handler samples NewTelephoneCall, sleeps 500 ms and samples it
            // again, so any difference means the flag moved while the event was still being
            // handled.
            Monitor.IncomingCall += (sender, e) =>
            {
                bool newTelephoneCall = Monitor.NewTelephoneCall;
                System.Threading.Thread.Sleep(500);
                changed |= newTelephoneCall != Monitor.NewTelephoneCall;
                calls++;
            };
            using (StandInModem modem = new StandInModem())
            {
                Monitor.SerialPort.PortName = modem.Port;
                Monitor.Enabled = true;
                modem.Ring("01632960123", "");
                // One ring is expected to raise IncomingCall three times. changed staying false
                // shows that none of those runs saw the flag change under it.
                Assert.True(StandInModem.WaitFor(() => calls == 3));
                Assert.False(changed);
            }
        }

        [Fact]
        public void ColdCallSetMarksLastCallReported()
        {
            // A successful report also flags the monitor's last call as reported; with empty
            // credentials, the same call gives AuthenticationFailure.
            Assert.Equal(ClientRequestResultCode.Success, Monitor.ColdCallSet("0800", "Sales Ltd", "Windows", "Called twice").ClientRequestResultCode);
            Assert.True(Monitor.LastTelephoneCall.ReportedAsColdCaller);
            SignIn("", "");
            Assert.Equal(ClientRequestResultCode.AuthenticationFailure, Monitor.ColdCallSet("0800", "", "", "").ClientRequestResultCode);
        }

        /// <summary>
        /// Shared setup for the two ring tests. A second account reports the number twice, the test
        /// account signs back in and is paid for a year if asked, and the number then rings once
        /// when unpaid or five times when paid. Returns the modem's command log.
        /// </summary>
        private string[] ColdCallRing(bool paid)
        {
            SignIn("neighbour@example.com", "pw");
            Monitor.ColdCallSet("01632960999", "Double Glazing Co", "Windows", "");
            Monitor.ColdCallSet("01632960999", "Double Glazing Co", "Windows", "");
            SignIn("user@example.com", "secret");
            if (paid) Service.AccountPaidSet("user@example.com", DateTime.Today.AddYears(1), 1);
            // The detection settings, including the answer and hang-up commands that the paid
            // assertions look for, are set before the monitor is enabled.
            Monitor.ColdCallIdentifyOther = 2;
            Monitor.ColdCallIdentifyModemTone = true;
            Monitor.ColdCallIdentifyModemToneDuration = 1;
            Monitor.ModemAnswerCommand = "ATA";
            Monitor.ModemOnHookCommand = "ATH";
            using (StandInModem modem = new StandInModem())
            {
                Monitor.SerialPort.PortName = modem.Port;
                Monitor.Enabled = true;
                // A paid account is rung five times: the service's answer racing the call's own log row shows on some rings only.
                for (int ring = 1; ring <= (paid ? 5 : 1); ring++)
                {
                    // Cleared on each ring, so the wait below passes only once this ring's lookup
                    // result has arrived.
                    Monitor.LastCallerGetResult = null;
                    modem.Ring("01632960999", "");
                    Assert.True(StandInModem.WaitFor(() => Monitor.LastCallerGetResult != null));
                    // For a paid account each ring should end with ATH, so waiting until the ATH
                    // count equals the ring number keeps rings from overlapping. An unpaid account
                    // gets no such command to wait for, so a fixed 1.5 s pause is used instead.
                    if (paid) Assert.True(StandInModem.WaitFor(() => modem.Commands.Count(command => command == "ATH") == ring));
                    else System.Threading.Thread.Sleep(1500);
                }
                // The log is read before the monitor is disabled, so anything sent on disabling is
                // not part of the result.
                string[] commands = modem.Commands;
                Monitor.Enabled = false;
                return commands;
            }
        }

        [Fact]
        public void ReportedNumberIsAnsweredForPaidAccount()
        {
            string[] commands = ColdCallRing(true);
            Assert.Equal("Double Glazing Co", Monitor.LastTelephoneCall.CallerName);
            Assert.True(Monitor.LastTelephoneCall.ColdCall);
            // ATZ first, then one ATA and ATH pair for each of the five rings.
            Assert.Equal(new[] { "ATZ", "ATA", "ATH", "ATA", "ATH", "ATA", "ATH", "ATA", "ATH", "ATA", "ATH" }, commands);
            // The call log is read straight from the database: all five rows for the number must
            // carry the reported caller name and the cold-call flag.
            TelephoneCall dalTelephoneCall = new TelephoneCall();
            dalTelephoneCall.Data.DatabaseConnection = Monitor.DatabaseConnection;
            dalTelephoneCall.Data.Criteria.Add("CallerID", "01632960999");
            TelephoneCall[] rows = dalTelephoneCall.DALCollection<TelephoneCall>().ToArray();
            Assert.Equal(5, rows.Length);
            Assert.All(rows, row => Assert.Equal("Double Glazing Co", row.CallerName));
            Assert.All(rows, row => Assert.True(row.ColdCall));
        }

        [Fact]
        public void ReportedNumberStaysPlainCallForUnpaidAccount()
        {
            string[] commands = ColdCallRing(false);
            // Without a paid subscription the lookup answers SubscriptionExpired, so the call is
            // neither named nor marked cold, and only ATZ appears in the log.
            Assert.Equal(ClientRequestResultCode.SubscriptionExpired, Monitor.LastCallerGetResult.ClientRequestResultCode);
            Assert.False(Monitor.LastTelephoneCall.ColdCall);
            Assert.Equal("", Monitor.LastTelephoneCall.CallerName);
            Assert.Equal(new[] { "ATZ" }, commands);
        }

        /// <summary>
        /// AutoUpdater sends the entry assembly's version, and the test host has no entry assembly,
        /// so the check runs in an application domain whose entry assembly is the update stand-in
        /// (version 1.0.0.0), started there as its own program announcing newestVersion.
        /// </summary>
        private static AppDomain UpdateCheck(int port, string newestVersion)
        {
            // Each domain is named after its port and copies the current setup information, so
            // assemblies resolve inside it as they do here.
            AppDomain domain = AppDomain.CreateDomain("update" + port, null, AppDomain.CurrentDomain.SetupInformation);
            string exe = typeof(NetworkService.NetworkService).Assembly.Location;
            // Running the service executable as the domain's program is what gives the domain an
            // entry assembly. ExecuteAssembly blocks until that program ends, so it runs on a
            // background thread, which does not keep the test process alive.
            new System.Threading.Thread(() => domain.ExecuteAssembly(exe, new[] { port.ToString(), newestVersion, "http://127.0.0.1/ColdCallBlocker.msi", "3600" })) { IsBackground = true }.Start();
            // Domain data is the only input UpdateCheckRun gets, since DoCallBack runs a static
            // method with no arguments inside the domain.
            domain.SetData("url", "http://127.0.0.1:" + port + "/ws/AutoUpdateWS.asmx");
            // DoCallBack runs synchronously in the new domain, so the results are already in
            // domain data when this returns.
            domain.DoCallBack(UpdateCheckRun);
            return domain;
        }

        /// <summary>
        /// The updater is set up as the main form's designer code sets it up, and this thread pumps
        /// messages while it waits. The announced installer is on another server than the service,
        /// and the msiexec.exe stand-in on the PATH logs whether Update started it.
        /// </summary>
        private static void UpdateCheckRun()
        {
            AppDomain domain = AppDomain.CurrentDomain;
            AutoUpdater updater = new AutoUpdater { UpdateWebServiceUrl = (string)domain.GetData("url") };
            ((System.ComponentModel.ISupportInitialize)updater).EndInit();
            // The creating thread's id is kept so each event handler can record whether it ran on
            // that thread. onCreator starts true, and a single run on any other thread makes it
            // false for good.
            int creator = System.Threading.Thread.CurrentThread.ManagedThreadId;
            bool detected = false, checkedOnce = false, onCreator = true;
            updater.OnUpdateDetected += (sender, e) => { detected = true; onCreator &= System.Threading.Thread.CurrentThread.ManagedThreadId == creator; };
            updater.OnStateChanged += (sender, e) => { checkedOnce = true; onCreator &= System.Threading.Thread.CurrentThread.ManagedThreadId == creator; };
            // The service program was started on another thread just before this callback, and
            // this pause gives it half a second before Start sends the first check.
            System.Threading.Thread.Sleep(500);
            updater.Start(null, new UserAccount { EmailAddress = "user@example.com", PasswordUnencrypted = "secret" });
            // DoEvents is pumped inside the wait so handlers delivered through this thread's
            // message loop can run. The wait ends at the first state change or after ten seconds.
            StandInModem.WaitFor(() => { System.Windows.Forms.Application.DoEvents(); return checkedOnce; });
            updater.Stop();

            // A fresh folder holds the msiexec.exe copied from the stubs folder, made executable
            // with chmod and placed first on PATH with a colon separator. Any msiexec that Update
            // launches finds this copy, which leaves msiexec.log beside it.
            string bin = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "ccb-msiexec-" + Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(bin);
            System.IO.File.Copy(StandInModem.Stubs + "/windows/msiexec.exe", bin + "/msiexec.exe");
            System.Diagnostics.Process.Start("chmod", "+x " + bin + "/msiexec.exe").WaitForExit();
            Environment.SetEnvironmentVariable("PATH", bin + ":" + Environment.GetEnvironmentVariable("PATH"));
            updater.Update();
            // Update gets one second before the log file is checked.
            System.Threading.Thread.Sleep(1000);
            // The results go back through domain data, which the test reads after UpdateCheck
            // returns.
            domain.SetData("installed", System.IO.File.Exists(bin + "/msiexec.log"));
            domain.SetData("onCreator", onCreator);
            domain.SetData("detected", detected);
            domain.SetData("settings", updater.AutoUpdaterSettings);
        }

        [Fact]
        public void AutoUpdaterDetectsNewerVersionOnly()
        {
            AppDomain domain = UpdateCheck(18082, "99.0.0.0");
            AutoUpdaterSettings settings = (AutoUpdaterSettings)domain.GetData("settings");
            Assert.True((bool)domain.GetData("detected"));
            Assert.Equal("99.0.0.0", settings.NewVersion);
            Assert.Equal("http://127.0.0.1/ColdCallBlocker.msi", settings.UpdateUrl);
            Assert.True((bool)domain.GetData("onCreator"));
            Assert.False((bool)domain.GetData("installed"));

            // A second port keeps this domain's service apart from the first one. An equal version
            // is not detected, NewVersion is empty, and the next poll is more than 59 minutes
            // away.
            domain = UpdateCheck(18083, "1.0.0.0");
            settings = (AutoUpdaterSettings)domain.GetData("settings");
            Assert.False((bool)domain.GetData("detected"));
            Assert.Equal("", settings.NewVersion);
            Assert.True(settings.NextPoll > DateTime.Now.AddMinutes(59));
        }
    }
}
