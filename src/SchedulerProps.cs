/*
 * Exposes the fax server's application and server settings as one editable object, each property
 * reading or writing a static member of AppParams or ServerParams. Instances keep no state, so
 * every instance and all other readers of those statics see the same values. Properties with only
 * a getter, such as the version, folder, HTTP port, service type and machine base port, cannot be
 * changed through this object. The Category and Description attributes group and explain the
 * properties for tools that read them, such as a PropertyGrid.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using GalraNo.Faxing.FaxInterface;

namespace GalraNo.Faxing.FaxSvcManager
{
	[DefaultProperty("SchedulerProps")]	
	public class SchedulerProps
	{
		/// <summary>
		/// Nothing to set up, because all values live in the shared parameter classes; a new
		/// instance shows whatever they hold when each property is read.
		/// </summary>
		public SchedulerProps()
		{

		}
		
		/// <summary>
		/// Read-only because there is no setter, so an editor cannot change the version; the value
		/// comes straight from AppParams.
		/// </summary>
		[Category("General")]		
		[Description("The release version of the server software.")]		
		public string AppVersion
		{
			get{return AppParams.AppVer;}
		}								

		[Category("General")]		
		[Description("The directory from which the server runs from.")]		
		public string AppFolder
		{
			get{return AppParams.AppDir;}
		}								

		/// <summary>
		/// The HTTP port and the service type below are read-only here; changing them needs a path
		/// other than this object.
		/// </summary>
		[Category("Parameters")]		
		[Description("The HTTP port at which the server runs.")]		
		public int ServerPort
		{
			get{return ServerParams.HttpPort;}
		}								

		[Category("Parameters")]		
		[Description("The type of faxing service.")]		
		public ServerType FaxService
		{
			get{return ServerParams.FaxService;}
		}

		/// <summary>
		/// Held in seconds, going by its description; for example 30 means a status poll every
		/// thirty seconds. The value is passed to ServerParams as given, so zero or negative
		/// numbers are not rejected here.
		/// </summary>
		[Category("Parameters")]		
		[Description("The polling interval to update the fax status.  (Seconds)")]		
		public int FaxStatusUpdatingInterval
		{
			get{return ServerParams.StatusUpdateCycle;}
			set{ ServerParams.StatusUpdateCycle = value; }
		}		
		
		[Category("Parameters")]		
		[Description("The maximum retries in the case of failures.")]		
		public int MaximumRetries
		{
			get{return ServerParams.RetryTimesOnFailure;}
			set{ ServerParams.RetryTimesOnFailure = value; }
		}				

		/// <summary>
		/// Seconds, per its description, waited before a failed fax is retried; MaximumRetries
		/// above sets how many such retries are made.
		/// </summary>
		[Category("Parameters")]		
		[Description("Wait how long before retry. (Seconds)")]		
		public int RetryDelay
		{
			get{return ServerParams.RetryDelay;}
			set{ ServerParams.RetryDelay = value; }
		}				

		[Category("Parameters")]		
		[Description("When the fax service detects a new fax in the queue, this is the amount of time "
					+"the fax service will wait before it starts processing it.")]		
		public int SchedulingDelay
		{
			get{return ServerParams.SchedulingDelay;}
			set{ ServerParams.SchedulingDelay = value; }
		}						

		/// <summary>
		/// MachinePoolSize is stored as given, while the paired base port below has no setter, so
		/// only the number of machines can be tuned here.
		/// </summary>
		[Category("Parameters")]		
		[Description("The maximum faxing processes used for sending faxes.")]		
		public int MaximumFaxingMachines
		{
			get{return ServerParams.MachinePoolSize;}
			set{ ServerParams.MachinePoolSize = value; }
		}								

		[Category("Parameters")]		
		[Description("The base port at which faxing processes run.")]		
		public int FaxingMachineBasePort
		{
			get{return ServerParams.MachineBasePort;}
		}										

		[Category("Parameters")]		
		[Description("The fax number that appears in the 'From' area on fax cover sheet")]		
		public string FaxFromPhoneNumber
		{
			get{return ServerParams.FaxFromPhoneNumber;}
			set{ServerParams.FaxFromPhoneNumber=value;}
		}			
		
		[Category("Parameters")]		
		[Description("The telephone number that appears in the 'From' area on fax cover sheet")]		
		public string FromTelephoneNumber
		{
			get{return ServerParams.FromTelephoneNumber;}
			set{ServerParams.FromTelephoneNumber=value;}
		}		

		[Category("Parameters")]		
		[Description("If true the FaxService will use custom cover pages created as word documents")]		
		public bool UseGalraNoCoverPage
		{
			get{return ServerParams.UseGalraNoCoverPage;}
			set{ServerParams.UseGalraNoCoverPage=value;}
		}
		
		[Category("Parameters")]		
		[Description("If the setting is True, the server will process the area code rules and dial one instructions set up in EMR/Optik and then apply any fax service dialing rule. Otherwise, only the fax service dialing rules will be used.")]		
		public bool ProcessEMRAreaCodeRules
		{
			get{return ServerParams.ProcessEMRAreaCodeRules;}
			set{ServerParams.ProcessEMRAreaCodeRules=value;}
		}

		[Category("Parameters")]		
		[Description("Enable inbound faxing")]		
		public bool InboundFaxingEnabled
		{
			get{return ServerParams.InboundFaxingEnabled;}
			set{ServerParams.InboundFaxingEnabled=value;}
		}							

		[Category("Logging")]		
		[Description("How much details to log into file.")]		
		public LogLevel LoggingLevel
		{
			get{return ServerParams.LogLevel;}
			set{ ServerParams.LogLevel = value;}
		}					

		[Category("Logging")]		
		[Description("The maximum size of the log file.")]		
		public int LogFileSize
		{
			get{return ServerParams.LogFileSize;}
			set{ ServerParams.LogFileSize = value;}
		}					


		/// <summary>
		/// The SMTP server, port, admin address and failure-only flag together control the
		/// notification emails, going by their descriptions.
		/// </summary>
		[Category("Admin")]		
		[Description("The SMTP server for sending emails.")]		
		public string SmtpServer
		{
			get{return ServerParams.SmtpServer;}
			set{ ServerParams.SmtpServer = value;}
		}					

		[Category("Admin")]		
		[Description("The SMTP server port for sending emails (usually 25).")]		
		public int SmtpPort
		{
			get{return ServerParams.SmtpPort;}
			set{ ServerParams.SmtpPort = value;}
		}					

		[Category("Admin")]		
		[Description("The email address for notifying server failures.")]		
		public string AdminEmail
		{
			get{return ServerParams.AdminEmail;}
			set{ ServerParams.AdminEmail = value;}
		}								

		[Category("Admin")]		
		[Description("If the setting is True, the server sends email notifications only if failure happens. Otherwise, it sends email notifications in any case.")]		
		public bool NotifyFailureOnly
		{
			get{return ServerParams.NotifyFailureOnly;}
			set{ServerParams.NotifyFailureOnly=value;}
		}
		/// <summary>
		/// A TimeSpan read as the time of day for maintenance; for example 02:30:00 would mean half
		/// past two.
		/// </summary>
		[ Category("Admin")]		
		[Description("Run archiving and purging at this time.")]		
		public System.TimeSpan DataMaintenanceRunTime
		{
			get{return ServerParams.DataMaintenanceRunTime;}
			set{ ServerParams.DataMaintenanceRunTime = value;}
		}							

		[Category("Admin")]		
		[Description("Archive fax files after specified number of days.")]		
		public int AgedData
		{
			get{return ServerParams.AgedData;}
			set{ ServerParams.AgedData = value;}
		}			
		/// <summary>
		/// The two purge settings take a day count where 0 turns purging off, as the descriptions
		/// state; nothing here blocks negative values.
		/// </summary>
		[Category("Admin")]		
		[Description("Purge log files after specified number of days. (To disable set to 0)")]		
		public int PurgeLogFilesDays
		{
			get{return ServerParams.PurgeLogFilesDays;}
			set{ ServerParams.PurgeLogFilesDays = value;}
		}							
		[Category("Admin")]		
		[Description("Purge fax files after specified number of days. (To disable set to 0)")]		
		public int PurgeFaxFilesDays
		{
			get{return ServerParams.PurgeFaxFilesDays;}
			set{ ServerParams.PurgeFaxFilesDays = value;}
		}							

		/// <summary>
		/// The 30 to 300 second range from the description is not checked in this setter; any
		/// value, including 0 to disable, is passed to ServerParams.DBHealthCheckInterval.
		/// </summary>
		[Category("Admin")]		
		[Description("Interval to check DB connection and reconnect if necessary. (Expressed in seconds, Valid range is 30 to 300 or set to 0 to disable)")]		
		public int DBHealthCheck
		{
			get{return ServerParams.DBHealthCheckInterval;}
			set{ ServerParams.DBHealthCheckInterval = value;}
		}							

	}
}
