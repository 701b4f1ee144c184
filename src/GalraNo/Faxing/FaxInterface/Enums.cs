namespace GalraNo.Faxing.FaxInterface
{
	/// <summary>
	/// The fax service that sends the faxes: the MyFax web service, a RightFax server, or local
	/// fax modems driven by the FaxMan library.
	/// </summary>
	public enum ServerType
	{
		Protus,
		RightFax,
		LocalModem
	}

	/// <summary>
	/// Each level shows everything the one before it shows, and more.
	/// </summary>
	public enum LogLevel
	{
		ErrorsOnly,
		KeyEvents,
		Everything,
		Debug
	}

	/// <summary>
	/// Outbound status codes as stored in FaxStatusDB; stored names are parsed ignoring case.
	/// </summary>
	public enum FaxStatus
	{
		Scheduled,
		Pending,
		Sent,
		Error,
		Cancelled,
		Terminated,
		SystemCancelled
	}

	public enum InboundFaxStatus
	{
		Received,
		Pending,
		Processed,
		Failed
	}
}
