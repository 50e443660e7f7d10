/*
 * Exercises the shared helper library without forms or a modem. Its subjects are an SMTP message
 * sent to a scripted local server, address validation, and a socket daemon and client on a free
 * loopback port. It also checks the single-instance lock across two processes, and smaller helpers
 * for time zones, date formats, colours, encryption, paging and list sorting. Each test builds
 * what it needs.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;
using CaldaTec.Forms.ListView;
using GalneVio;
using GalneVio.Process;
using GalneVio.Socket.Server;
using Microsoft.CSharp;
using Xunit;

namespace ColdCallBlocker.Tests
{
    public class GalneVioTests
    {
        [Fact]
        public void EmailMessageSendsToSmtpServer()
        {
            // The server plays both sends in turn: it accepts two connections, answers each
            // command with a fixed reply and records every line it reads.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 25);
            listener.Start();
            List<string> received = new List<string>(), commands = new List<string>();
            Thread server = new Thread(() =>
            {
                for (int connection = 0; connection < 2; connection++)
                using (TcpClient client = listener.AcceptTcpClient())
                using (StreamReader reader = new StreamReader(client.GetStream()))
                using (StreamWriter writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\r\n" })
                {
                    writer.WriteLine("220 localhost");
                    string line;
                    bool data = false, refused = false;
                    while ((line = reader.ReadLine()) != null)
                    {
                        received.Add(line);
                        // In DATA mode the lines are message text; a lone dot ends the text and
                        // gets the queued reply.
                        if (data)
                        {
                            data = line != ".";
                            if (!data) writer.WriteLine("250 Queued");
                            continue;
                        }
                        commands.Add(line);
                        // Once a nobody recipient is seen, every later command on that connection
                        // except QUIT gets 550, and DATA does not enter data mode.
                        refused |= line.StartsWith("RCPT TO: nobody");
                        data = line == "DATA" && !refused;
                        writer.WriteLine(data ? "354 Go ahead" : line == "QUIT" ? "221 Bye" : line == "" ? "500 Empty command" : refused ? "550 No such user" : "250 OK");
                        if (line == "QUIT") break;
                    }
                }
            }) { IsBackground = true };
            server.Start();

            GalneVio.Email.Message message = new GalneVio.Email.Message();
            message.MailServer = "127.0.0.1";
            message.From = "from@example.com";
            // The To value carries a CRLF and a header line; the expected RCPT command shows the
            // line break removed, and no separate Bcc line reaches the server.
            message.To = "to@example.com\r\nBcc: x@example.com";
            message.Subject = "Hello";
            // A body line holding only a dot must go out as two dots, as SMTP requires, or the
            // server would take it as the end of the message.
            message.Body.Append("Body text\r\n.\r\nmore");
            message.Send();

            Assert.Equal(new[] { "HELO localhost", "MAIL FROM: from@example.com", "RCPT TO: to@example.comBcc: x@example.com", "DATA", "QUIT" }, commands);
            Assert.Contains("Subject: Hello", received);
            Assert.Contains("Body text", received);
            Assert.Contains("..", received);
            Assert.Contains("more", received);
            Assert.DoesNotContain("Bcc: x@example.com", received);

            message.To = "nobody@example.com";
            // The server's 550 for this recipient makes Send throw ApplicationException.
            Assert.Throws<ApplicationException>(() => message.Send());
            listener.Stop();
        }

        [Fact]
        public void EmailAddressValidate()
        {
            Assert.True(GalneVio.Email.Address.Validate("first.last@mail.example.com"));
            // A bracketed IP literal is accepted as a domain, while a single-label domain such as
            // b is not.
            Assert.True(GalneVio.Email.Address.Validate("a@[10.0.0.1]"));
            Assert.False(GalneVio.Email.Address.Validate(""));
            Assert.False(GalneVio.Email.Address.Validate("no-at-sign.example.com"));
            Assert.False(GalneVio.Email.Address.Validate("a@b"));
        }

        private class EchoDaemon : Daemon
        {
            /// <summary>
            /// Called for each accepted socket; returns the connection that handles that client.
            /// </summary>
            protected override ClientConnection ClientConnect(Daemon server, ref System.Net.Sockets.Socket acceptedSocket)
            {
                return new EchoConnection(server, ref acceptedSocket);
            }
        }

        private class EchoConnection : ClientConnection
        {
            /// <summary>
            /// Each connection gets a new test database for its base class.
            /// </summary>
            public EchoConnection(Daemon server, ref System.Net.Sockets.Socket socket) : base(server, ref socket, TestDatabase.Create()) { }

            public override void CommandReceived(string command)
            {
                // The reply is ECHO followed by the command in upper case, so hello comes back as
                // ECHO HELLO.
                TransmitToClient("ECHO " + command.ToUpper());
            }
        }

        private class LineClient : GalneVio.Socket.Client { }

        [Fact]
        public void SocketDaemonAnswersClient()
        {
            // Port 0 lets the system pick a free port, which is released at once so the daemon can
            // take it.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            EchoDaemon daemon = new EchoDaemon { ListenAddress = "127.0.0.1", ListenPort = port };
            Thread thread = new Thread(() => daemon.Run(null)) { IsBackground = true };
            thread.Start();

            LineClient client = new LineClient { Server = "127.0.0.1", Port = port };
            bool connected = false;
            // The daemon starts listening on its own thread, so connecting is tried up to 50
            // times, 100 ms apart.
            for (int i = 0; i < 50 && !connected; i++)
            {
                connected = client.Connect();
                if (!connected) Thread.Sleep(100);
            }
            Assert.True(connected);
            client.Transmit("hello");
            Assert.Equal("ECHO HELLO", client.Receive());
            client.Disconnect();
            daemon.Stop();
            // Stop must let Run return within five seconds, and afterwards nothing accepts
            // connections on the port.
            Assert.True(thread.Join(5000));

            Assert.False(new LineClient { Server = "127.0.0.1", Port = port }.Connect());
        }

        /// <summary>
        /// Under Mono the lock holds across processes, not application domains, so the second start is a
        /// program built here under the test host's process name, whose exit code is its Set's answer.
        /// </summary>
        [Fact]
        public void SingleInstanceLockRefusesSecondProcessUntilReleased()
        {
            string directory = Path.Combine(Path.GetTempPath(), "ccb-lock-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(directory);
            string library = typeof(SingleInstanceLock).Assembly.Location;
            // The library is copied beside the built program so the program can load it when it
            // runs.
            File.Copy(library, Path.Combine(directory, Path.GetFileName(library)));
            string exe = Path.Combine(directory, Process.GetCurrentProcess().ProcessName + ".exe");
            CompilerParameters parameters = new CompilerParameters(new[] { library }, exe) { GenerateExecutable = true };
            Assert.False(new CSharpCodeProvider().CompileAssemblyFromSource(parameters,
                "class SecondStart { static int Main() { return new GalneVio.Process.SingleInstanceLock().Set() ? 0 : 1; } }").Errors.HasErrors);
            Func<int> secondStart = () =>
            {
                using (Process process = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false }))
                {
                    process.WaitForExit();
                    return process.ExitCode;
                }
            };

            SingleInstanceLock instanceLock = new SingleInstanceLock();
            Assert.True(instanceLock.Set());
            // While this process holds the lock, the second process is refused; after Release it
            // gets the lock.
            Assert.Equal(1, secondStart());
            instanceLock.Release();
            Assert.Equal(0, secondStart());
        }

        [Fact]
        public void TimeZoneResource()
        {
            DataTable table = GalneVio.Resource.TimeZone.DataSource.Tables["TimeZone"];
            Assert.True(table.Rows.Count > 1);
            foreach (DataRow row in table.Rows)
            {
                // Each row's Adjustment must equal the lookup by its ID; an unknown ID throws a
                // plain Exception, the exact type that Assert.Throws checks.
                Assert.Equal(Convert.ToInt32(row["Adjustment"]), GalneVio.Resource.TimeZone.Adjustment(Convert.ToInt32(row["ID"])));
            }
            Assert.Equal(-5, GalneVio.Resource.TimeZone.Adjustment(4));
            Assert.Throws<Exception>(() => GalneVio.Resource.TimeZone.Adjustment(999));
        }

        [Fact]
        public void ApplicationDateTimeFormats()
        {
            GalneVio.Application application = new GalneVio.Application();
            DateTime when = new DateTime(2026, 3, 5, 14, 7, 0);
            // Expected strings use the same patterns in the current culture: DL is the long date,
            // DLTS adds 24-hour time, DTL and TL use 12-hour time with GMT appended, and an
            // unknown code gives an empty string.
            string date = when.ToString("ddd, MMM dd, yyyy");
            Assert.Equal(date, application.DateTime(when, "DL"));
            Assert.Equal(date + " 14:07", application.DateTime(when, "DLTS"));
            Assert.Equal(when.ToString("ddd, MMM dd, yyyy hh:mmtt") + " GMT", application.DateTime((DateTime?)when, "DTL"));
            Assert.Equal(when.ToString("hh:mmtt") + " GMT", application.DateTime(when, "TL"));
            Assert.Equal("", application.DateTime(when, "XX"));
        }

        [Fact]
        public void ColorToHexString()
        {
            // Each channel becomes two upper-case hex digits in red, green, blue order: 10, 255
            // and 16 give 0A, FF and 10.
            Assert.Equal("0AFF10", GalneVio.Utils.Color.ToHexString(System.Drawing.Color.FromArgb(10, 255, 16)));
        }

        [Fact]
        public void EncryptionRoundTripAndEdges()
        {
            string secret = GalneVio.Utils.Encryption.DataEncrypt("pässword");
            Assert.NotEqual("pässword", secret);
            Assert.Equal("pässword", GalneVio.Utils.Encryption.DataDecrypt(secret));
            // Empty text encrypts to empty text, null decrypts to null, and a null password throws
            // ArgumentNullException.
            Assert.Equal("", GalneVio.Utils.Encryption.DataEncrypt(""));
            Assert.Null(GalneVio.Utils.Encryption.DataDecrypt(null));
            Assert.Throws<ArgumentNullException>(() => GalneVio.Utils.Encryption.DataEncrypt("x", null));
            string other = GalneVio.Utils.Encryption.DataEncrypt("some text", "right");
            // ISO 10126 padding is random, so a wrong password is refused by the padding check only mostly.
            string wrong = null;
            // wrong stays null when decryption throws; either way it must differ from the plain
            // text.
            try { wrong = GalneVio.Utils.Encryption.DataDecrypt(other, "wrong"); } catch (CryptographicException) { }
            Assert.NotEqual("some text", wrong);
        }

        [Fact]
        public void PaginationRowCountRules()
        {
            Pagination pagination = new Pagination { PageSize = 20, PageNumber = 5 };
            // At 20 rows per page, 41 rows need 3 pages; page 5 is pulled back to 3, whose offset
            // is (3 - 1) × 20 = 40.
            pagination.RowCount = 41;
            Assert.Equal(3, pagination.PageCount);
            Assert.Equal(3, pagination.PageNumber);
            Assert.Equal(40, pagination.PageOffset);
            pagination.RowCount = 0;
            // No rows still leaves one page.
            Assert.Equal(1, pagination.PageCount);
            // With a page size of 0, setting RowCount leaves the given PageCount of 7 alone.
            Pagination unpaged = new Pagination { PageSize = 0, PageCount = 7 };
            unpaged.RowCount = 100;
            Assert.Equal(7, unpaged.PageCount);
        }

        [Fact]
        public void ListViewItemComparerTextNumericDescending()
        {
            ListViewItem a = new ListViewItem(new[] { "b", "10" });
            ListViewItem b = new ListViewItem(new[] { "a", "9" });
            ListViewItemComparer comparer = new ListViewItemComparer(0);
            // Column 0 compares the text b with a, giving a positive result. In column 1, as text
            // 10 sorts before 9 (negative), and as numbers 10 is larger (positive). Descending
            // then flips the sign.
            Assert.True(comparer.Compare(a, b) > 0);
            comparer.Column = 1;
            Assert.True(comparer.Compare(a, b) < 0);
            comparer.Numeric = true;
            Assert.True(comparer.Compare(a, b) > 0);
            comparer.Descending = true;
            Assert.True(comparer.Compare(a, b) < 0);
        }
    }
}
