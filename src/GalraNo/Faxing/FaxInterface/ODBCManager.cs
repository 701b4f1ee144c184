/*
 * Lists this machine's system ODBC data sources by calling the ODBC driver manager's C API through
 * P/Invoke, and wraps each name in a read-only ODBCDSN. SystemDSNList opens an environment handle,
 * asks for ODBC 3 behavior, walks SQLDataSources from the first system entry onward and frees the
 * handle even if enumeration throws. GetSystemDSN builds the whole list again on each call and
 * picks a name from it, so nothing is cached between calls.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Text;

namespace GalraNo.Faxing.FaxInterface
{
	/// <summary>
	/// An ODBC data source.
	/// </summary>
	public class ODBCDSN
	{
		private string m_name;

		public ODBCDSN(string name)
		{
			m_name = name;
		}

		public string Name
		{
			get { return m_name; }
		}
	}

	/// <summary>
	/// Lists the system DSNs through the ODBC driver manager (odbc32.dll on Windows;
	/// Mono maps it to unixODBC's libodbc.so.2).
	/// </summary>
	public class ODBCManager
	{
		private const short SQL_HANDLE_ENV = 1;
		private const int SQL_ATTR_ODBC_VERSION = 200;
		private const int SQL_OV_ODBC3 = 3;
		private const short SQL_SUCCESS = 0;
		private const short SQL_SUCCESS_WITH_INFO = 1;
		private const ushort SQL_FETCH_NEXT = 1;
		private const ushort SQL_FETCH_FIRST_SYSTEM = 32;

		[DllImport("odbc32.dll")]
		private static extern short SQLAllocHandle(short handleType, IntPtr inputHandle, out IntPtr outputHandle);

		[DllImport("odbc32.dll")]
		private static extern short SQLSetEnvAttr(IntPtr environmentHandle, int attribute, IntPtr value, int stringLength);

		[DllImport("odbc32.dll", CharSet = CharSet.Ansi)]
		private static extern short SQLDataSources(IntPtr environmentHandle, ushort direction,
			StringBuilder serverName, short serverNameBufferLength, out short serverNameLength,
			StringBuilder description, short descriptionBufferLength, out short descriptionLength);

		[DllImport("odbc32.dll")]
		private static extern short SQLFreeHandle(short handleType, IntPtr handle);

		private ODBCManager()
		{
		}

		/// <summary>
		/// The system DSNs of this machine (an empty array when there are none).
		/// </summary>
		public static ODBCDSN[] SystemDSNList
		{
			get
			{
				ArrayList list = new ArrayList();
				IntPtr env;
				if (!Succeeded(SQLAllocHandle(SQL_HANDLE_ENV, IntPtr.Zero, out env)))
				{
					throw new ApplicationException("Cannot open the ODBC driver manager.");
				}
				try
				{
					SQLSetEnvAttr(env, SQL_ATTR_ODBC_VERSION, new IntPtr(SQL_OV_ODBC3), 0);
					// The capacities are passed as buffer lengths, so a longer name comes back
					// truncated with SQL_SUCCESS_WITH_INFO, which still counts as success.
					StringBuilder name = new StringBuilder(256);
					StringBuilder driver = new StringBuilder(1024);
					short nameLength;
					short driverLength;
					// The first call starts at the first system DSN and later calls continue that
					// list. The loop stops on any other return, such as no more data, so with no
					// system DSNs the array is empty.
					ushort direction = SQL_FETCH_FIRST_SYSTEM;
					while (Succeeded(SQLDataSources(env, direction, name, (short)name.Capacity, out nameLength,
						driver, (short)driver.Capacity, out driverLength)))
					{
						list.Add(new ODBCDSN(name.ToString()));
						direction = SQL_FETCH_NEXT;
					}
				}
				finally
				{
					SQLFreeHandle(SQL_HANDLE_ENV, env);
				}
				return (ODBCDSN[])list.ToArray(typeof(ODBCDSN));
			}
		}

		/// <summary>
		/// The system DSN of that name; throws ApplicationException when there is none.
		/// </summary>
		public static ODBCDSN GetSystemDSN(string name)
		{
			foreach (ODBCDSN dsn in SystemDSNList)
			{
				// Case-insensitive match: "faxdb" finds "FaxDB".
				if (String.Compare(dsn.Name, name, true) == 0)
				{
					return dsn;
				}
			}
			throw new ApplicationException(String.Format("There is no ODBC system data source named '{0}'.", name));
		}

		/// <summary>
		/// SQL_SUCCESS_WITH_INFO counts as success, so warnings such as truncation do not stop the
		/// listing.
		/// </summary>
		private static bool Succeeded(short result)
		{
			return result == SQL_SUCCESS || result == SQL_SUCCESS_WITH_INFO;
		}
	}
}
