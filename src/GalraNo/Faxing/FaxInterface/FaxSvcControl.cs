using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.ServiceProcess;
using System.Threading;
using Microsoft.Win32;

namespace GalraNo.Faxing.FaxInterface
{
	/// <summary>
	/// Starts, stops and queries the fax service "GalraNo Faxing Service". On Windows this goes
	/// through the service control manager (ServiceController). Under Mono, where ServiceController
	/// is not implemented, the service program GalraNo.Faxing.FaxService.exe (in the program
	/// folder) runs under mono-service, and its lock file, which holds the daemon's pid, tells the
	/// state: running while the file exists and its pid is a live process.
	/// </summary>
	public class FaxSvcControl
	{
		public const string ServiceName = "GalraNo Faxing Service";
		public const string ServiceExe = "GalraNo.Faxing.FaxService.exe";
		private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(20);

		private static bool IsMono
		{
			get { return Type.GetType("Mono.Runtime") != null; }
		}

		/// <summary>
		/// The mono-service lock file (no spaces: the mono-service script does not quote paths).
		/// </summary>
		public static string LockFile
		{
			get { return Path.Combine(Path.GetTempPath(), "GalraNo.Faxing.FaxService.lock"); }
		}

		public bool IsRunning
		{
			get { return IsMono ? MonoServicePid() != 0 : WinStatus() == ServiceControllerStatus.Running; }
		}

		public bool IsStopped
		{
			get { return IsMono ? MonoServicePid() == 0 : WinStatus() == ServiceControllerStatus.Stopped; }
		}

		public bool StartSvc()
		{
			try
			{
				if (!IsMono)
				{
					using (ServiceController sc = new ServiceController(ServiceName))
					{
						sc.Start();
						sc.WaitForStatus(ServiceControllerStatus.Running, Timeout);
					}
					return true;
				}
				if (IsRunning)
				{
					return true;
				}
				ServerParams.Initialize(false);
				ProcessStartInfo psi = new ProcessStartInfo("mono-service",
					string.Format("-l:{0} -d:{1} {2}", LockFile, AppParams.AppDir, Path.Combine(AppParams.AppDir, ServiceExe)));
				psi.UseShellExecute = false;
				using (Process launcher = Process.Start(psi))
				{
					launcher.WaitForExit();
				}
				// Running once the daemon has written its lock file and its status port answers.
				return WaitFor(delegate { return IsRunning && PortAnswers(ServerParams.HttpPort); });
			}
			catch (Exception ex)
			{
				FaxErrors.PublishException(ex, System.Reflection.MethodBase.GetCurrentMethod());
			}
			return false;
		}

		public bool StopSvc()
		{
			try
			{
				if (!IsMono)
				{
					using (ServiceController sc = new ServiceController(ServiceName))
					{
						sc.Stop();
						sc.WaitForStatus(ServiceControllerStatus.Stopped, Timeout);
					}
					return true;
				}
				int pid = MonoServicePid();
				if (pid == 0)
				{
					return true;
				}
				// SIGTERM makes mono-service call OnStop and then remove its lock file.
				using (Process kill = Process.Start(new ProcessStartInfo("kill", "-TERM " + pid) { UseShellExecute = false }))
				{
					kill.WaitForExit();
				}
				return WaitFor(delegate { return MonoServicePid() == 0; });
			}
			catch (Exception ex)
			{
				FaxErrors.PublishException(ex, System.Reflection.MethodBase.GetCurrentMethod());
			}
			return false;
		}

		public bool RestartSvc()
		{
			return (IsStopped || StopSvc()) && StartSvc();
		}

		/// <summary>
		/// The start type that Windows keeps for the service in the registry (under Mono, in Mono's
		/// registry files): the DWORD Start, 2 Automatic, 3 Manual, 4 Disabled. Manual when absent.
		/// </summary>
		public static ServiceStartMode GetSvcStartMode()
		{
			object start = Registry.GetValue(@"HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\Services\" + ServiceName, "Start", null);
			if (start is int && Enum.IsDefined(typeof(ServiceStartMode), (int)start))
			{
				return (ServiceStartMode)(int)start;
			}
			return ServiceStartMode.Manual;
		}

		public static bool IsStartTypeAutomatic
		{
			get { return GetSvcStartMode() == ServiceStartMode.Automatic; }
		}

		/// <summary>
		/// The service's state on Windows; null when the service is not installed.
		/// </summary>
		private static ServiceControllerStatus? WinStatus()
		{
			try
			{
				using (ServiceController sc = new ServiceController(ServiceName))
				{
					return sc.Status;
				}
			}
			catch (InvalidOperationException)
			{
				return null;
			}
		}

		/// <summary>
		/// Checks done every 250 ms until it holds (true) or Timeout has passed (false).
		/// </summary>
		private static bool WaitFor(Func<bool> done)
		{
			DateTime deadline = DateTime.Now + Timeout;
			while (DateTime.Now < deadline)
			{
				if (done())
				{
					return true;
				}
				Thread.Sleep(250);
			}
			return false;
		}

		/// <summary>
		/// The pid in the mono-service lock file when that process is alive, else 0.
		/// </summary>
		private static int MonoServicePid()
		{
			try
			{
				int pid;
				if (File.Exists(LockFile) && int.TryParse(File.ReadAllText(LockFile).Trim(), out pid))
				{
					using (Process process = Process.GetProcessById(pid))
					{
						return process.HasExited ? 0 : pid;
					}
				}
			}
			catch (ArgumentException)
			{
				// no such process
			}
			catch (IOException)
			{
				// the lock file went away while it was read
			}
			return 0;
		}

		private static bool PortAnswers(int port)
		{
			try
			{
				using (TcpClient client = new TcpClient())
				{
					client.Connect("localhost", port);
					return true;
				}
			}
			catch (SocketException)
			{
				return false;
			}
		}
	}
}
