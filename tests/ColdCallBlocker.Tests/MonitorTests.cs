using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ColdCallBlockerClientLib;
using ColdCallBlockerClientLib.ColdCallBlockerWebLive;
using ColdCallBlockerCommonLib;
using Xunit;

namespace ColdCallBlocker.Tests
{
    public class MonitorTests : IDisposable
    {
        private readonly StandInModem Modem = new StandInModem();
        private readonly ColdCallBlockerMonitor Monitor = new ColdCallBlockerMonitor();
        private readonly List<bool> Calls = new List<bool>();

        public MonitorTests()
        {
            Monitor.DatabaseConnection = TestDatabase.Create();
            Monitor.SerialPort.PortName = Modem.Port;
            Monitor.ModemCallerIDEnableCommand = "AT#CID=1";
            Monitor.CountryCode = 44;
            Monitor.IncomingCall += (sender, e) => { lock (Calls) Calls.Add(Monitor.NewTelephoneCall); };
        }

        public void Dispose()
        {
            Monitor.Close();
            Modem.Dispose();
        }

        private TelephoneCall CallRead()
        {
            // Reads the row back through the data layer by ID, so assertions see what was stored
            // rather than the monitor's in-memory call.
            TelephoneCall call = new TelephoneCall();
            call.Data.DatabaseConnection = Monitor.DatabaseConnection;
            call.Data.Criteria.Add("TelephoneCallID", Monitor.LastTelephoneCall.TelephoneCallID);
            Assert.True(call.DALRead());
            return call;
        }

        [Fact]
        public void EnableSendsModemCommandsAndDisableClosesPort()
        {
            int statusChanged = 0;
            Monitor.StatusChanged += (sender, e) => statusChanged++;
            Monitor.Enabled = true;
            Assert.True(Monitor.Enabled);
            // StatusChanged fires once for each change of Enabled.
            Assert.Equal(1, statusChanged);
            Assert.True(StandInModem.WaitFor(() => Modem.Commands.Length == 2));
            // Enabling resets the modem and then sends the caller ID command, in that order.
            Assert.Equal(new[] { "ATZ", "AT#CID=1" }, Modem.Commands);
            Monitor.Enabled = false;
            Assert.False(Monitor.SerialPort.IsOpen);
            Assert.Equal(2, statusChanged);
        }

        [Fact]
        public void CallFromUnknownNumberIsLoggedAndNamed()
        {
            List<string> log = new List<string>();
            Monitor.ModemLog += (sender, e) => { lock (log) log.Add(e.Direction + " " + e.Data); };
            Monitor.Enabled = true;
            Modem.Ring("01234567890", "ACME SALES");
            Assert.True(StandInModem.WaitFor(() => Calls.Count >= 3));

            // One ring raises three IncomingCall events and only the middle one has
            // NewTelephoneCall set, which is why the wait asks for at least three.
            Assert.Equal(new[] { false, true, false }, Calls.ToArray());
            Assert.Equal("01234 567890", Monitor.LastTelephoneCall.Contact.TelephoneNumber);
            // No contact matched, so the call's contact has no ID but carries the formatted
            // number.
            Assert.Null(Monitor.LastTelephoneCall.Contact.ContactID);
            TelephoneCall row = CallRead();
            // The row keeps the raw digits and the name the modem sent.
            Assert.Equal("01234567890", row.CallerID);
            Assert.Equal("ACME SALES", row.CallerName);
            Assert.True((DateTime.Now - row.CallDateTime).TotalMinutes < 1);

            Assert.Contains("Transmit ATZ", log);
            Assert.Contains("Receive OK", log);
            Assert.Contains("Receive NMBR = 01234567890", log);
        }

        [Fact]
        public void WithheldNumber()
        {
            Monitor.Enabled = true;
            Modem.Ring("P", "");
            Assert.True(StandInModem.WaitFor(() => Calls.Contains(true)));
            // For the caller number P, the contact shows this fixed text and the row stores an
            // empty caller ID.
            Assert.Equal("Number Withheld", Monitor.LastTelephoneCall.Contact.TelephoneNumber);
            Assert.Equal("", CallRead().CallerID);
        }

        [Fact]
        public void CallFromContactIsMatched()
        {
            Contact contact = new Contact { Name = "Mum", CallerID = "02079460000", TelephoneNumber = "020 7946 0000" };
            contact.Data.DatabaseConnection = Monitor.DatabaseConnection;
            Assert.True(contact.DALInsert());
            Monitor.Enabled = true;
            Modem.Ring("02079460000", "");
            Assert.True(StandInModem.WaitFor(() => Calls.Contains(true)));
            // The contact is matched on its stored CallerID, and its name is copied onto the call
            // and into the logged row.
            Assert.Equal(contact.ContactID, Monitor.LastTelephoneCall.Contact.ContactID);
            Assert.Equal("Mum", Monitor.LastTelephoneCall.CallerName);
            Assert.Equal("Mum", CallRead().CallerName);
        }

        [Fact]
        public void DatabaseOpenWritesTheDatabaseOnlyWhenMissing()
        {
            string folder = Path.Combine(Path.GetTempPath(), "ccb-data-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", folder);
            try
            {
                // The first open creates the database file under XDG_DATA_HOME, in a folder named
                // after the database.
                Assert.True(Monitor.DatabaseOpen("CCBTest"));
                Assert.True(File.Exists(Path.Combine(folder, "CCBTest", "CCBTest.dat")));
                Contact contact = new Contact { Name = "Kept" };
                contact.Data.DatabaseConnection = Monitor.DatabaseConnection;
                Assert.True(contact.DALInsert());
                Monitor.DatabaseConnection.Close();

                // The second open finds the contact written before, so the existing file is opened
                // rather than replaced.
                Assert.True(Monitor.DatabaseOpen("CCBTest"));
                Contact read = new Contact();
                read.Data.DatabaseConnection = Monitor.DatabaseConnection;
                read.Data.Criteria.Add("Name", "Kept");
                Assert.True(read.DALRead());
            }
            finally
            {
                // Cleared in finally so the temporary folder does not reach other tests.
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", null);
            }
        }

        [Fact]
        public void CallerIDFormatRules()
        {
            // For country 44, digits are grouped by prefix, so 0123456789 becomes 0123 456 789 and
            // 07123456789 becomes 07123 456789; a three-digit number, and any number under country
            // code 33, comes back unchanged.
            Assert.Equal("0123 456 789", new TelephoneCall { CallerID = "0123456789" }.CallerIDFormat(44));
            Assert.Equal("07123 456789", new TelephoneCall { CallerID = "07123456789" }.CallerIDFormat(44));
            Assert.Equal("01632 960123", new TelephoneCall { CallerID = "01632960123" }.CallerIDFormat(44));
            Assert.Equal("0121 496 0123", new TelephoneCall { CallerID = "01214960123" }.CallerIDFormat(44));
            Assert.Equal("0201 234 5678", new TelephoneCall { CallerID = "02012345678" }.CallerIDFormat(44));
            Assert.Equal("123", new TelephoneCall { CallerID = "123" }.CallerIDFormat(44));
            Assert.Equal("02012345678", new TelephoneCall { CallerID = "02012345678" }.CallerIDFormat(33));
        }

        [Theory]
        [InlineData(ClientRequestResultCode.AuthenticationFailure, 0, "Authentication Failure (Invalid User Name / Password)")]
        [InlineData(ClientRequestResultCode.MachineLicenseFailure, 0, "License Failure")]
        [InlineData(ClientRequestResultCode.SubscriptionExpired, 0, "Caller Display Mode Only (No Cold-Call Detection License)")]
        [InlineData(ClientRequestResultCode.Success, 0, "Enabled (On-Screen Warning Only)")]
        [InlineData(ClientRequestResultCode.DataError, 0, "")]
        public void ClientResultReceivedStatus(ClientRequestResultCode code, int toneDuration, string status)
        {
            // Every case uses tone duration 0, with which Success reports warning-only mode;
            // DataError leaves the status empty.
            Monitor.ColdCallIdentifyModemToneDuration = toneDuration;
            DateTime expiry = new DateTime(2027, 1, 1);
            Monitor.ClientResultReceived(new ColdCallBlockerClientResult { ClientRequestResultCode = code, SubscriptionExpiryDate = expiry, SubscriptionClientQuantity = 3 });
            Assert.Equal(status, Monitor.ColdCallFilterStatus);
            // The expiry date and client quantity are copied for every result code, failures
            // included.
            Assert.Equal(expiry, Monitor.UserColdCallBlocker.SubscriptionExpiryDate);
            Assert.Equal(3, Monitor.UserColdCallBlocker.SubscriptionClientQuantity);
        }
    }
}
