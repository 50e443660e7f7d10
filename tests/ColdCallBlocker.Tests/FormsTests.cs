using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CaldaTec.AutoUpdate;
using ColdCallBlockerClientLib;
using ColdCallBlockerCommonLib;
using Microsoft.Win32;
using Xunit;
using Settings = ColdCallBlocker.Properties.Settings;

namespace ColdCallBlocker.Tests
{
    /// <summary>
    /// The program's forms as MainForm joins them, on the test thread as the UI thread (Xvfb), with
    /// the registry seeded, the stand-in modem on ModemPortName and the stand-in service.
    /// </summary>
    public class FormsTests : IDisposable
    {
        private readonly StandInModem Modem = new StandInModem();
        private readonly NetworkService.NetworkService Service = new NetworkService.NetworkService(18081, "", "", 60);
        private readonly MainForm Main;
        /// <summary>
        /// Number of distinct calls seen so far; Ring compares it before and after a ring to know
        /// the call has been handled.
        /// </summary>
        private int NewCalls;

        public FormsTests()
        {
            NetworkTests.ClientServiceUrlSet();
            Service.Start();
            // A new folder for each test, so the database and saved settings that MainForm reads
            // and writes start empty and never mix between tests.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Path.GetTempPath(), "ccb-forms-" + Guid.NewGuid().ToString("N")));
            // Reset drops values that earlier tests left in the shared Settings object before the
            // values this class needs are set.
            Settings.Default.Reset();
            Settings.Default.ModemPortName = Modem.Port;
            Settings.Default.ModemCallerIDEnableCommand = "AT#CID=1";
            // Account values are stored encrypted; the first test checks that the monitor sees
            // them decrypted.
            Settings.Default.AccountUserName = GalneVio.Utils.Encryption.DataEncrypt("user@example.com");
            Settings.Default.AccountPassword = GalneVio.Utils.Encryption.DataEncrypt("secret");
            // The update check waits for a day, so no test reaches the update service.
            Settings.Default.AutoUpdaterSettings = new AutoUpdaterSettings { NextPoll = DateTime.Now.AddDays(1) };
            Main = new MainForm();
            // Counted once a new call's row is logged and MainForm's own handler has run before this one.
            Guid? lastCallID = null;
            // IncomingCall is raised several times per ring (MonitorTests sees three events), so
            // the call ID is compared to count each ring once.
            Main.ColdCallBlockerMonitor.IncomingCall += (sender, e) =>
            {
                if (Main.ColdCallBlockerMonitor.LastTelephoneCall.TelephoneCallID == lastCallID) return;
                lastCallID = Main.ColdCallBlockerMonitor.LastTelephoneCall.TelephoneCallID;
                NewCalls++;
            };
            Main.Show();
        }

        public void Dispose()
        {
            // The private auto updater is stopped before anything else is closed.
            Field<AutoUpdater>(Main, "ctlAutoUpdater").Stop();
            Main.ColdCallBlockerMonitor.Close();
            Main.ColdCallBlockerMonitor.DatabaseConnection.Close();
            // OpenForms is copied to an array because disposing a form removes it from that
            // collection while the loop runs; this also disposes dialogs and child forms a test
            // left open.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray()) form.Dispose();
            Service.Stop();
            Modem.Dispose();
            // Clearing the variable keeps this test's temporary folder from reaching later tests.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", null);
        }

        /// <summary>
        /// Reads a public or non-public instance field by name from the object's runtime type,
        /// which is how tests reach designer controls and child forms; an unknown name makes
        /// GetField return null and the call throw NullReferenceException.
        /// </summary>
        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }

        private static bool WaitFor(Func<bool> condition)
        {
            // DoEvents runs before each check so that, with the test thread as the UI thread, form
            // handlers and timers keep running while the test waits.
            return StandInModem.WaitFor(() => { Application.DoEvents(); return condition(); });
        }

        /// <summary>Answers the next modal dialog of type TForm from a timer that the modal loop runs.</summary>
        private static void DialogAnswer<TForm>(Action<TForm> answer) where TForm : Form
        {
            // A WinForms timer is used because its ticks are delivered by whichever message loop
            // is running, including the modal loop of ShowDialog that blocks the test's own code.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (sender, e) =>
            {
                // Only a form that is both modal and visible counts, so a non-modal form of the
                // same type is skipped; until one appears the tick does nothing and the timer
                // polls again 200 ms later.
                TForm dialog = Application.OpenForms.OfType<TForm>().FirstOrDefault(form => form.Modal && form.Visible);
                if (dialog == null) return;
                // Stopped before answering, so each call answers exactly one dialog.
                timer.Stop();
                answer(dialog);
            };
            timer.Start();
        }

        private void Ring(string number)
        {
            // Taken before the ring so the wait sees this ring's call, not an earlier one.
            int calls = NewCalls;
            Modem.Ring(number, "");
            Assert.True(WaitFor(() => NewCalls > calls), "no call from " + number);
        }

        [Fact]
        public void MainFormOpensWithDatabaseMonitorAndRegistrySettings()
        {
            ColdCallBlockerMonitor monitor = Main.ColdCallBlockerMonitor;
            Assert.Equal(System.Data.ConnectionState.Open, monitor.DatabaseConnection.State);
            Assert.True(monitor.SerialPort.IsOpen);
            Assert.Equal(44, monitor.CountryCode);
            Assert.Equal("United Kingdom", monitor.CountryName);
            Assert.Equal("user@example.com", monitor.UserColdCallBlocker.UserAccount.EmailAddress);
            Assert.Equal("secret", monitor.UserColdCallBlocker.UserAccount.PasswordUnencrypted);
            // Polled because modem commands and the network answer arrive while the message loop
            // runs, after the constructor has returned.
            Assert.True(WaitFor(() => Modem.Commands.Contains("AT#CID=1")));
            // This is the status text the monitor gives for a SubscriptionExpired result, so the
            // service's answer has been received.
            Assert.True(WaitFor(() => Field<Label>(Main, "lblFilterStatus").Text == "Caller Display Mode Only (No Cold-Call Detection License)"));
            // A Stop caption shows that monitoring is running.
            Assert.Equal("Stop", Field<Button>(Main, "btnStartStop").Text);
        }

        [Fact]
        public void SaveAsContactMatchesLaterCalls()
        {
            Ring("01632960123");
            Assert.Equal("01632 960123", Field<Label>(Main, "lblLastTelephoneNumber").Text);

            // Armed before ContactCreate, which shows ContactsForm modally; Cancel makes it return
            // null.
            DialogAnswer<ContactsForm>(dialog => Field<Button>(dialog, "btnCancel").PerformClick());
            Assert.Null(Field<ContactsForm>(Main, "frmContacts").ContactCreate("01632 960123", ""));

            // The dialog opened by btnSaveAsContact is filled in with the last call's formatted
            // number.
            DialogAnswer<ContactsForm>(dialog =>
            {
                Assert.Equal("01632 960123", Field<TextBox>(dialog, "txtTelephoneNumber").Text);
                Field<TextBox>(dialog, "txtName").Text = "Aunt May";
                Field<Button>(dialog, "btnOK").PerformClick();
            });
            Field<Button>(Main, "btnSaveAsContact").PerformClick();
            Assert.Equal("Aunt May", Main.ColdCallBlockerMonitor.LastTelephoneCall.Contact.Name);
            // Once the call has a named contact, the button is disabled.
            Assert.False(Field<Button>(Main, "btnSaveAsContact").Enabled);

            // The same number rings again and is now matched to the saved contact.
            Ring("01632960123");
            Assert.Equal("Aunt May", Field<Label>(Main, "lblLastName").Text);
            Assert.Equal("Aunt May", Main.ColdCallBlockerMonitor.LastTelephoneCall.CallerName);

            Field<Button>(Main, "btnContacts").PerformClick();
            ListView contacts = Field<ListView>(Field<ContactsForm>(Main, "frmContacts"), "lvwContacts");
            Assert.Equal("Aunt May", contacts.Items[0].Text);
        }

        [Fact]
        public void CallLogListsNewestFirstAndSortsOnHeaderClick()
        {
            // As text 08001234567 sorts first; as a number 0900000000 is the smaller.
            Ring("0900000000");
            Ring("08001234567");
            // Rows come newest first, so the second ring is at the top.
            Field<Button>(Main, "btnIncomingCallLog").PerformClick();
            IncomingCallLogForm log = Field<IncomingCallLogForm>(Main, "frmIncomingCallLog");
            ListView list = Field<ListView>(log, "lvwIncomingCallLog");
            Assert.Equal(new[] { "08001234567", "0900000000" }, list.Items.Cast<ListViewItem>().Select(item => item.SubItems[1].Text).ToArray());

            // The column-click handler is private, so it is invoked directly with column 1, the
            // number column.
            MethodInfo columnClick = typeof(IncomingCallLogForm).GetMethod("lvwIncomingCallLog_ColumnClick", BindingFlags.NonPublic | BindingFlags.Instance);
            columnClick.Invoke(log, new object[] { list, new ColumnClickEventArgs(1) });
            // 0900000000 comes first, so the column is compared as numbers; the second click
            // reverses the order.
            Assert.Equal("0900000000", list.Items[0].SubItems[1].Text);
            columnClick.Invoke(log, new object[] { list, new ColumnClickEventArgs(1) });
            Assert.Equal("08001234567", list.Items[0].SubItems[1].Text);

            // A call that arrives while the log form is open is added to its list.
            Ring("01000000000");
            Assert.Equal(3, list.Items.Count);
        }

        [Fact]
        public void NotificationFollowsItsSettings()
        {
            IncomingCallNotificationForm notification = Field<IncomingCallNotificationForm>(Main, "frmIncomingCallNotification");
            Ring("0123456789");
            Assert.True(notification.Visible);
            Rectangle workingArea = Screen.PrimaryScreen.WorkingArea;
            // The form's bottom-right corner sits on the bottom-right corner of the primary
            // screen's working area.
            Assert.Equal(new Point(workingArea.Right, workingArea.Bottom), new Point(notification.Bounds.Right, notification.Bounds.Bottom));
            notification.Hide();
            // The setting is read on each call, so turning it off takes effect without rebuilding
            // MainForm.
            Settings.Default.NotificationFormDisplay = false;
            Ring("0123456780");
            Assert.False(notification.Visible);
        }

        /// <summary>
        /// Runs in a new application domain, whose settings are first read from their defaults in the
        /// new user folder that the constructor set, as on a user's first start.
        /// </summary>
        [Fact]
        public void SettingsKeepTheirDefaultsAcrossSaveAndReload()
        {
            AppDomain domain = AppDomain.CreateDomain("settings", null, AppDomain.CurrentDomain.SetupInformation);
            domain.DoCallBack(SettingsSaveAndReload);
            // Each domain has its own Settings.Default, so the values come back through SetData
            // and GetData; both must equal the defaults.
            Assert.Equal("ATA +++ATH", domain.GetData("before"));
            Assert.Equal("ATA +++ATH", domain.GetData("after"));
            AppDomain.Unload(domain);
        }

        /// <summary>
        /// DoCallBack passes this delegate to the other domain, and a static method needs no
        /// instance of the test class there.
        /// </summary>
        private static void SettingsSaveAndReload()
        {
            AppDomain domain = AppDomain.CurrentDomain;
            domain.SetData("before", Settings.Default.ModemAnswerCommand + " " + Settings.Default.ModemOnHookCommand);
            // Save writes the settings file and Reload reads it back, so the second reading comes
            // from disk.
            Settings.Default.Save();
            Settings.Default.Reload();
            domain.SetData("after", Settings.Default.ModemAnswerCommand + " " + Settings.Default.ModemOnHookCommand);
        }

        [Fact]
        public void ModemLogShowsSentLines()
        {
            Main.ModemLogShow();
            ListView log = Field<ListView>(Field<ModemLogForm>(Main, "frmModemLog"), "lvwModemLog");
            // Stop then Start restarts monitoring, so the modem reset is sent again while the log
            // form is open.
            Field<Button>(Main, "btnStartStop").PerformClick();
            Field<Button>(Main, "btnStartStop").PerformClick();
            Assert.True(WaitFor(() => log.Items.Cast<ListViewItem>().Any(item => item.SubItems[1].Text == "Sent" && item.SubItems[2].Text == "ATZ")));
            // Showing the log form also records in the settings that it is displayed.
            Assert.True(Settings.Default.ModemLogFormDisplay);
        }

        [Fact]
        public void ColdCallDialogReportsOrStaysOpen()
        {
            Ring("08001234567");
            // The answer fills in a product name and presses OK while the service is running; the
            // report succeeds and the dialog returns OK.
            DialogAnswer<ColdCallDialog>(dialog =>
            {
                Field<TextBox>(dialog, "txtProductName").Text = "Windows";
                Field<Button>(dialog, "btnOK").PerformClick();
            });
            using (ColdCallDialog dialog = new ColdCallDialog(Main.ColdCallBlockerMonitor))
            {
                Assert.Equal(DialogResult.OK, dialog.ShowDialog());
            }
            // A successful report marks the last call as reported.
            Assert.True(Main.ColdCallBlockerMonitor.LastTelephoneCall.ReportedAsColdCaller);

            // With the service stopped, OK must leave the dialog open with an error in lblResult;
            // if it closed instead, result is "closed" and the assertion fails.
            Service.Stop();
            string result = null;
            DialogAnswer<ColdCallDialog>(dialog =>
            {
                Field<Button>(dialog, "btnOK").PerformClick();
                result = dialog.Visible ? Field<Label>(dialog, "lblResult").Text : "closed";
                Field<Button>(dialog, "btnCancel").PerformClick();
            });
            // Enabled by hand because PerformClick raises no click on a disabled button.
            Field<Button>(Main, "btnReportAsColdCall").Enabled = true;
            Field<Button>(Main, "btnReportAsColdCall").PerformClick();
            Assert.Equal("Unable to connect to the ColdCallBlocker Network.", result);
        }

        [Fact]
        public void OptionsOkWritesSettingsAndCancelWritesNothing()
        {
            // An installed modem with no serial port attached is not offered.
            string softModem = @"SYSTEM\CurrentControlSet\Control\Class\{4D36E96D-E325-11CE-BFC1-08002BE10318}\0001";
            using (RegistryKey modem = Registry.LocalMachine.CreateSubKey(softModem)) modem.SetValue("FriendlyName", "Soft Modem");
            OptionsForm options;
            // The key is removed in finally, even if opening the form throws, so the machine-wide
            // registry is left as it was.
            try
            {
                Field<Button>(Main, "btnOptions").PerformClick();
                options = Field<OptionsForm>(Main, "frmOptions");
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(softModem);
            }
            Assert.DoesNotContain(Field<BindingSource>(options, "modemBindingSource").Cast<Modem>(), modem => modem.Name == "Soft Modem");
            Field<TextBox>(options, "txtPassword").Text = "changed";
            Field<ComboBox>(options, "cboColdCallIdentifyOtherPeople").Text = "2";
            Field<CheckBox>(options, "chkStartAutomatically").Checked = true;
            Field<CheckBox>(options, "chkNotificationDisplay").Checked = false;
            Field<ComboBox>(options, "cboAutoAnswerColdCalls").Text = "-1";
            // Cancel after the same edits that OK makes below leaves the stored password and the
            // notification setting untouched.
            Field<Button>(options, "btnCancel").PerformClick();
            Assert.Equal("secret", GalneVio.Utils.Encryption.DataDecrypt(Settings.Default.AccountPassword));
            Assert.True(Settings.Default.NotificationFormDisplay);

            Field<Button>(Main, "btnOptions").PerformClick();
            options = Field<OptionsForm>(Main, "frmOptions");
            Field<TextBox>(options, "txtCOMPort").Text = Modem.Port;
            Field<TextBox>(options, "txtPassword").Text = "changed";
            Field<ComboBox>(options, "cboColdCallIdentifyOtherPeople").Text = "2";
            Field<CheckBox>(options, "chkStartAutomatically").Checked = true;
            Field<CheckBox>(options, "chkNotificationDisplay").Checked = false;
            Field<ComboBox>(options, "cboAutoAnswerColdCalls").Text = "-1";
            Field<Button>(options, "btnOK").PerformClick();

            // The stored password is encrypted text that decrypts to the new value.
            Assert.NotEqual("changed", Settings.Default.AccountPassword);
            Assert.Equal("changed", GalneVio.Utils.Encryption.DataDecrypt(Settings.Default.AccountPassword));
            Assert.Equal(Modem.Port, Settings.Default.ModemPortName);
            Assert.False(Settings.Default.NotificationFormDisplay);
            Assert.Equal(5, Settings.Default.ColdCallIdentifyModemToneDuration);
            // OK also pushes the new values into the running monitor, not only into Settings.
            Assert.Equal(2, Main.ColdCallBlockerMonitor.ColdCallIdentifyOther);
            Assert.Equal("changed", Main.ColdCallBlockerMonitor.UserColdCallBlocker.UserAccount.PasswordUnencrypted);
            Assert.True(Main.ColdCallBlockerMonitor.SerialPort.IsOpen);
            using (RegistryKey run = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run"))
            {
                // Start automatically writes a Run value for the current user whose command ends
                // with /autorun; unchecking it removes the value.
                Assert.EndsWith(" /autorun", (string)run.GetValue("ColdCallBlocker"));
            }

            Field<Button>(Main, "btnOptions").PerformClick();
            options = Field<OptionsForm>(Main, "frmOptions");
            Field<TextBox>(options, "txtCOMPort").Text = Modem.Port;
            Field<CheckBox>(options, "chkStartAutomatically").Checked = false;
            Field<Button>(options, "btnOK").PerformClick();
            using (RegistryKey run = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run"))
            {
                Assert.Null(run.GetValue("ColdCallBlocker"));
            }
        }
    }
}
