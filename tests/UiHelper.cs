using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using GalraNo.Faxing.FaxInterface;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GalraNo.Faxing.FaxSvcManager.Tests
{
	/// <summary>
	/// Drives the program's forms: reaches their private members, pumps the message loop and
	/// answers the modal message boxes they open.
	/// </summary>
	public static class UiHelper
	{
		public static T Get<T>(object target, string name)
		{
			return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
		}

		public static void Set(object target, string name, object value)
		{
			target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
		}

		public static object Call(object target, string name, params object[] args)
		{
			MethodInfo method = target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
			try
			{
				return method.Invoke(target, args);
			}
			catch (TargetInvocationException ex)
			{
				throw ex.InnerException;
			}
		}

		/// <summary>
		/// Runs the action while a timer offers every visible open form to handle, which returns
		/// true for the forms it dealt with (such as the modal dialogs the action opens).
		/// </summary>
		public static void OnModal(Func<Form, bool> handle, Action action)
		{
			List<Form> handled = new List<Form>();
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				foreach (Form form in new List<Form>(EnumerateForms()))
				{
					if (form.Visible && !handled.Contains(form) && handle(form)) handled.Add(form);
				}
			};
			timer.Start();
			try
			{
				action();
			}
			finally
			{
				timer.Stop();
				timer.Dispose();
			}
		}

		/// <summary>
		/// Runs the action, answering every message box it opens with the button whose text is
		/// answer (the first button when null); returns the texts of those boxes.
		/// </summary>
		public static List<string> AnswerMessageBoxes(string answer, Action action)
		{
			List<string> texts = new List<string>();
			OnModal(delegate (Form form)
			{
				if (form.GetType().Name != "MessageBoxForm") return false;
				texts.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form));
				foreach (Control control in form.Controls)
				{
					if (control is Button && (answer == null || control.Text.Replace("&", "") == answer))
					{
						((Button)control).PerformClick();
						break;
					}
				}
				return true;
			}, action);
			return texts;
		}

		private static IEnumerable<Form> EnumerateForms()
		{
			foreach (Form form in Application.OpenForms) yield return form;
		}

		/// <summary>
		/// Opens the main window as the splash does; its Load runs.
		/// </summary>
		public static frmFaxSvcManager ShowMain()
		{
			frmFaxSvcManager main = new frmFaxSvcManager();
			main.Show();
			Pump(200);
			return main;
		}

		public static T Control<T>(Form form, string name) where T : Control
		{
			return (T)form.Controls.Find(name, true)[0];
		}

		/// <summary>
		/// Pumps the message loop until done holds, failing after 30 s.
		/// </summary>
		public static void PumpUntil(Func<bool> done)
		{
			DateTime end = DateTime.Now.AddSeconds(30);
			while (!done())
			{
				Assert.True(DateTime.Now < end, "timed out");
				Pump(50);
			}
		}

		public static void Pump(int milliseconds)
		{
			DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
			while (DateTime.Now < end)
			{
				Application.DoEvents();
				Thread.Sleep(20);
			}
		}

		/// <summary>
		/// A fresh application data folder and default settings files for one test.
		/// </summary>
		public static string FreshAppData()
		{
			foreach (string file in Directory.GetFiles(AppParams.AppDir, "*Params.xml")) File.Delete(file);
			string folder = Path.Combine(Path.GetTempPath(), "faxmgr-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			WorkingFolders.Initialize(true);
			WorkingFolders.AppDataFolder = folder;
			WorkingFolders.ResetFaxQueues(0);
			WorkingFolders.SaveFile();
			FaxStatusDB.Filename = null;
			InboundFaxDB.Filename = null;
			Registry.CurrentUser.DeleteSubKeyTree(@"Software\GalraNo\EMR\Faxing\GUI", false);
			return WorkingFolders.AppDataFolder;
		}
	}
}
