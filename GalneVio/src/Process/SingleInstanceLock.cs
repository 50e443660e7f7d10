using System.IO;
using System.Threading;

namespace GalneVio.Process
{
	/// <summary>
	/// Summary description for singleInstanceLock.
	/// </summary>
	public class SingleInstanceLock
	{
		private Mutex mutex;
		private FileStream lockFile;
		public bool Set()
		{
			string name = System.Diagnostics.Process.GetCurrentProcess().ProcessName;

			// Under Mono a named mutex is private to its process, so a lock on a file holds across processes.
			if (System.Type.GetType("Mono.Runtime") != null)
			{
				lockFile = new FileStream(Path.Combine(Path.GetTempPath(), name + ".lock"), FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
				try
				{
					lockFile.Lock(0, 1);
					return true;
				}
				catch (IOException)
				{
					lockFile.Close();
					lockFile = null;
					return false;
				}
			}
			mutex = new Mutex(false, @"Global\" + name);
			return mutex.WaitOne(0, false);
		}
		public void Release()
		{
			if (lockFile != null)
			{
				lockFile.Unlock(0, 1);
				lockFile.Close();
				lockFile = null;
				return;
			}
			mutex.ReleaseMutex();
		}
	}
}
