/*
 * Carries one progress message to event handlers; the message is fixed at construction.
 */
using System;

namespace GalraNo.Faxing.FaxInterface
{
	public class ProgressEventArg : EventArgs
	{
		private string m_message;

		public ProgressEventArg(string message)
		{
			m_message = message;
		}

		public string Message
		{
			get { return m_message; }
		}
	}
}
