/*
 * Holds a reply timeout and helpers for reaching a remote print server over TCP remoting. Server
 * builds a proxy whose address comes from the print template's service name and port.
 * SleepComplete waits on an asynchronous call and throws MPDomainException when it outlasts the
 * timeout.
 */
using System;
using QuaneRen.MP2003.CashDesk.Globals;
using QuaneRen.MP2003.CashDesk.Globals.Exceptions;
using QuaneRen.Globals;
using QuaneRen.Globals.PrintService;
using System.Data;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.OnlineServices
{
	/// <summary>
	/// Print Service.
	/// </summary>
	public class PrintOnlineService
	{
		PrintServiceTemplate document;

		int replyTimeout; // (in milliseconds)

		private delegate void PrintSrv(PrintServiceTemplate document);

		public PrintOnlineService( int replyTimeout )
		{
			this.replyTimeout = replyTimeout;
		}

		private QuaneRen.Globals.PrintService.IPrintService Server
		{
			get 
			{
				try 
				{
					string url = String.Format( "tcp://{0}:{1}/PrintServer", document.PrintServiceName, document.PrintServicePort );
					return (QuaneRen.Globals.PrintService.IPrintService)Activator.GetObject( typeof( QuaneRen.Globals.PrintService.IPrintService ), url );
				}  
				catch( Exception e )
				{
					Log.Write( e, this );
					throw new MPDomainException( CashDeskSysStrings.GetString( 1105 ), e );
				}
			}
		}

		/// <summary>
		/// Polls every 10 ms and throws if the call is still pending once replyTimeout milliseconds
		/// have passed.
		/// </summary>
		private void SleepComplete( IAsyncResult asyncResult )
		{
			DateTime timeOut = DateTime.Now + new TimeSpan( 0, 0, 0, 0, replyTimeout );
			while( !asyncResult.IsCompleted && DateTime.Now < timeOut )
				System.Threading.Thread.Sleep( 10 );
			if( !asyncResult.IsCompleted )
				throw new MPDomainException( CashDeskSysStrings.GetString( 1106 ) );
		}
	}
}
