using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Xml;

namespace GalraNo.Faxing.FaxInterface
{
	/// <summary>
	/// Reads and writes the public static read/write properties of a settings class as one XML
	/// element each, in the file NAME.xml of the program folder. Values missing from the file keep
	/// their defaults.
	/// </summary>
	internal static class SettingsFile
	{
		private static readonly List<Type> m_loaded = new List<Type>();

		/// <summary>
		/// Reads the settings file the first time, and again when reload is set.
		/// </summary>
		public static void Initialize(Type settings, bool reload)
		{
			if (reload || !m_loaded.Contains(settings))
			{
				Read(settings);
				if (!m_loaded.Contains(settings)) m_loaded.Add(settings);
			}
		}

		public static string PathOf(Type settings)
		{
			return Path.Combine(AppParams.AppDir, settings.Name + ".xml");
		}

		public static void Read(Type settings)
		{
			string path = PathOf(settings);
			if (!File.Exists(path))
			{
				return;
			}
			XmlDocument doc = new XmlDocument();
			doc.Load(path);
			foreach (XmlNode node in doc.DocumentElement.ChildNodes)
			{
				PropertyInfo property = settings.GetProperty(node.Name, BindingFlags.Public | BindingFlags.Static);
				if (property != null && property.GetSetMethod() != null)
				{
					property.SetValue(null, TypeDescriptor.GetConverter(property.PropertyType).ConvertFromInvariantString(node.InnerText), null);
				}
			}
		}

		public static void Write(Type settings)
		{
			XmlWriterSettings format = new XmlWriterSettings();
			format.Indent = true;
			using (XmlWriter writer = XmlWriter.Create(PathOf(settings), format))
			{
				writer.WriteStartElement(settings.Name);
				foreach (PropertyInfo property in settings.GetProperties(BindingFlags.Public | BindingFlags.Static))
				{
					if (property.GetSetMethod() != null)
					{
						writer.WriteElementString(property.Name, TypeDescriptor.GetConverter(property.PropertyType).ConvertToInvariantString(property.GetValue(null, null)));
					}
				}
				writer.WriteEndElement();
			}
		}
	}
}
