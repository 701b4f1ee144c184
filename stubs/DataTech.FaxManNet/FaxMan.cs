// A plain stand-in for DataTech.FaxManNet, the fax modem library. The real library drives fax
// modems (a device) and is not available here. This one has only the members the program calls.
// The modems "attached" are read from a plain text file that a run provides: the file named by
// the FAXMAN_MODEMS environment variable, else "modems.txt" beside this assembly. One modem a
// line, '#' starts a comment line:
//     port;init;class1;class2;class20;class21;send;receive
//     1;AT&F;true;false;false;false;true;true
// A missing file means no modems.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading;

namespace DataTech.FaxManNet
{
	public enum FaxResolution
	{
		Standard,
		Fine
	}

	public class FaxMan : IDisposable
	{
		public delegate void ModemDetectCompletedHandler(object sender);

		public event ModemDetectCompletedHandler ModemDetectCompleted;

		private readonly Modems modems;
		private bool disposed;

		public FaxMan()
		{
			modems = new Modems(this);
			modems.Load(ModemFile.Read());
		}

		public Modems Modems
		{
			get{return modems;}
		}

		internal void OnModemDetectCompleted()
		{
			ModemDetectCompletedHandler handler = ModemDetectCompleted;
			if (!disposed && handler != null)
				handler(this);
		}

		public void Dispose()
		{
			// Detection still running when the owner goes away completes without an event.
			disposed = true;
			ModemDetectCompleted = null;
		}
	}

	/// <summary>
	/// The attached modems. A DataGrid names a bound list by its type name, so a table style
	/// for this list has the MappingName "Modems".
	/// </summary>
	public class Modems : BindingList<Modem>
	{
		private readonly FaxMan owner;

		internal Modems(FaxMan owner)
		{
			this.owner = owner;
			AllowNew = false;
			AllowRemove = false;
		}

		internal void Load(List<Modem> found)
		{
			RaiseListChangedEvents = false;
			Clear();
			foreach (Modem m in found)
				Add(m);
			RaiseListChangedEvents = true;
			ResetBindings();
		}

		/// <summary>
		/// Reads the modem file again in the background, then refills the list and raises
		/// FaxMan.ModemDetectCompleted on the calling (UI) thread.
		/// </summary>
		public void AutoDetect()
		{
			SynchronizationContext context = SynchronizationContext.Current ?? new SynchronizationContext();
			Thread worker = new Thread(delegate()
			{
				List<Modem> found = ModemFile.Read();
				context.Post(delegate(object state)
				{
					Load(found);
					owner.OnModemDetectCompleted();
				}, null);
			});
			worker.IsBackground = true;
			worker.Start();
		}
	}

	public class Modem
	{
		public int Port { get; internal set; }
		public string Init { get; set; }
		public bool IsClass1 { get; set; }
		public bool IsClass2 { get; set; }
		public bool IsClass20 { get; set; }
		public bool IsClass21 { get; set; }
		public bool Send { get; set; }
		public bool Receive { get; set; }

		/// <summary>
		/// Writes this modem's settings back to the modem file, replacing the line of its port
		/// (or adding one).
		/// </summary>
		public void Update()
		{
			ModemFile.Write(this);
		}
	}

	/// <summary>
	/// The plain text file that says which modems are attached.
	/// </summary>
	internal static class ModemFile
	{
		private static readonly object fileLock = new object();

		private static string FilePath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("FAXMAN_MODEMS");
				if (!String.IsNullOrEmpty(path))
					return path;
				return Path.Combine(Path.GetDirectoryName(typeof(FaxMan).Assembly.Location), "modems.txt");
			}
		}

		public static List<Modem> Read()
		{
			List<Modem> modems = new List<Modem>();
			lock (fileLock)
			{
				if (!File.Exists(FilePath))
					return modems;
				foreach (string line in File.ReadAllLines(FilePath))
				{
					Modem m = Parse(line);
					if (m != null)
						modems.Add(m);
				}
			}
			return modems;
		}

		public static void Write(Modem modem)
		{
			lock (fileLock)
			{
				List<string> lines = new List<string>();
				if (File.Exists(FilePath))
					lines.AddRange(File.ReadAllLines(FilePath));
				int i = lines.FindIndex(delegate(string line)
				{
					Modem m = Parse(line);
					return m != null && m.Port == modem.Port;
				});
				if (i >= 0)
					lines[i] = Format(modem);
				else
					lines.Add(Format(modem));
				File.WriteAllLines(FilePath, lines.ToArray());
			}
		}

		// The port comes first and the six flags last; the init string is what lies between,
		// so it may itself contain ';'. Lines that do not fit are ignored.
		private static Modem Parse(string line)
		{
			string text = line.Trim();
			if (text.Length == 0 || text.StartsWith("#"))
				return null;
			string[] f = text.Split(';');
			int port;
			if (f.Length < 8 || !Int32.TryParse(f[0].Trim(), out port))
				return null;
			int n = f.Length;
			Modem m = new Modem();
			m.Port = port;
			m.Init = String.Join(";", f, 1, n - 7).Trim();
			m.IsClass1 = Flag(f[n - 6]);
			m.IsClass2 = Flag(f[n - 5]);
			m.IsClass20 = Flag(f[n - 4]);
			m.IsClass21 = Flag(f[n - 3]);
			m.Send = Flag(f[n - 2]);
			m.Receive = Flag(f[n - 1]);
			return m;
		}

		private static bool Flag(string value)
		{
			string v = value.Trim().ToLowerInvariant();
			return v == "true" || v == "1" || v == "yes";
		}

		private static string Format(Modem m)
		{
			return String.Join(";", new string[] { m.Port.ToString(), m.Init ?? "",
				F(m.IsClass1), F(m.IsClass2), F(m.IsClass20), F(m.IsClass21), F(m.Send), F(m.Receive) });
		}

		private static string F(bool b)
		{
			return b ? "true" : "false";
		}
	}
}
