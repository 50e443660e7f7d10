/*
 * Gives each test its own modem by running modem.sh under bash against a unique temporary port
 * path. It lets tests ring that modem, read back the commands the monitor sent, and poll for
 * conditions with a timeout.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace ColdCallBlocker.Tests
{
    /// <summary>Runs stubs/modem/modem.sh on a temporary port and rings it with ring.sh.</summary>
    public class StandInModem : IDisposable
    {
        /// <summary>
        /// Found once per process by walking up from the base directory.
        /// </summary>
        public static readonly string Stubs = StubsFind();
        /// <summary>
        /// Unique per instance, so modems from different tests never share a port; the log file
        /// sits beside it.
        /// </summary>
        public readonly string Port = Path.Combine(Path.GetTempPath(), "ccb-modem-" + Guid.NewGuid().ToString("N"));
        public string LogFile { get { return Port + ".log"; } }
        private readonly Process Process;

        private static string StubsFind()
        {
            // Each step trims a trailing slash and moves to the parent folder, until one contains
            // stubs/modem.
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(folder, "stubs", "modem"))) folder = Path.GetDirectoryName(folder.TrimEnd('/'));
            return Path.Combine(folder, "stubs");
        }

        public StandInModem()
        {
            Process = Process.Start(new ProcessStartInfo("bash", Stubs + "/modem/modem.sh " + Port + " " + LogFile) { UseShellExecute = false });
            // Waits up to 100 × 50 ms = 5 s for the script to create the port, and carries on even
            // if it never appears.
            for (int i = 0; i < 100 && !File.Exists(Port); i++) Thread.Sleep(50);
        }

        public void Ring(string number, string name)
        {
            // The name is wrapped in double quotes so an empty name, or one with spaces, stays a
            // single argument. The call blocks until ring.sh ends.
            Process.Start(new ProcessStartInfo("bash", Stubs + "/modem/ring.sh " + Port + " " + number + " \"" + name + "\"") { UseShellExecute = false }).WaitForExit();
        }

        public string[] Commands
        {
            get { return File.Exists(LogFile) ? File.ReadAllLines(LogFile) : new string[0]; }
        }

        /// <summary>
        /// Checks first, then sleeps 50 ms between checks, and returns false once more than the
        /// timeout (10 s by default) has passed. A condition that turns true at 120 ms returns on
        /// the fourth check, at about 150 ms.
        /// </summary>
        public static bool WaitFor(Func<bool> condition, int milliseconds = 10000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > milliseconds) return false;
                Thread.Sleep(50);
            }
            return true;
        }

        public void Dispose()
        {
            // Kills the script if it is still running, then waits up to 5 s for it to end.
            if (!Process.HasExited) Process.Kill();
            Process.WaitForExit(5000);
        }
    }
}
