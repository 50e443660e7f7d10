using System.Threading;

namespace GalneVio.Process
{
	/// <summary>
	/// Summary description for singleInstanceLock.
	/// </summary>
	public class SingleInstanceLock
	{
		private Mutex mutex;
		public bool Set()
		{
			string name = System.Diagnostics.Process.GetCurrentProcess().ProcessName;

			mutex = new Mutex(false, @"Global\" + name);
			return mutex.WaitOne(0, false);
		}
		public void Release()
		{
			mutex.ReleaseMutex();
		}
	}
}
