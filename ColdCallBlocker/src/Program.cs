/*
 * Exits at once if the lock cannot be set; otherwise it builds the main form and quits, releasing
 * the lock, unless the form's monitor has an open database connection and Config.Upgrade succeeds.
 */
using System;
using System.Data;
using System.Windows.Forms;
using GalneVio.Process;
using CaldaTec;
using ColdCallBlocker.Properties;

namespace ColdCallBlocker
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			SingleInstanceLock Lock = new SingleInstanceLock();
			if (!Lock.Set())
			{
				Application.Exit();
				return;
			}

			MainForm Main = new MainForm();
			// Reading Handle makes the form's window handle exist even if the form is never shown.
			IntPtr Handle = Main.Handle;

			if (Main.ColdCallBlockerMonitor.DatabaseConnection == null)
			{
				Lock.Release();
				Application.Exit();
				return;
			}
			if (Main.ColdCallBlockerMonitor.DatabaseConnection.State != System.Data.ConnectionState.Open)
			{
				Lock.Release();
				Application.Exit();
				return;
			}

			if (
				Config.Upgrade(
					Settings.Default
				)
			)
			{
				Main.NotifyIconVisible = true;

				if (Settings.Default.MonitorFormDisplay)
				{
					Main.Show();
				}

				// With no form passed, closing the main form does not end this loop; only
				// Application.Exit does, after which settings are saved.
				Application.Run();

				Settings.Default.Save();
				Lock.Release();
			}
			else
			{
				Lock.Release();
				Application.Exit();
			}
		}
	}
}
