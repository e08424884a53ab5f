/*
 * Carries one read-only status message to the handlers of a service status event.
 */
using System;

namespace QuaneRen.MP2003.ProcessingCashDesk.Services
{
	public class ServiceStatusEventArgs : EventArgs
	{
		string message;

		public ServiceStatusEventArgs( string message )
		{
			this.message = message;
		}

		public string Message
		{
			get
			{
				return message;
			}
		}


	}
}
