using System;
using System.IO;
using System.Windows.Forms;

namespace NDDU
{
	internal sealed class Program
	{
		/// <summary>
		/// Held open and locked for the whole life of the program. Every program of the NDDU
		/// family locks the same file, so a second instance fails to.
		/// </summary>
		static FileStream instanceLock;

		[STAThread]
		private static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new MainForm(LockInstance()));
		}

		/// <summary>
		/// A named Mutex does not reach other processes under Mono; a lock on a file does.
		/// </summary>
		static bool LockInstance()
		{
			try
			{
				instanceLock = new FileStream(Path.Combine(Path.GetTempPath(), "NDDU.lock"), FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
				instanceLock.Lock(0, 1);
				return true;
			}
			catch (IOException)
			{
				return false;
			}
		}
	}
}
