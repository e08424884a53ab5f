/*
 * Gives the cash desk blocking, time-limited access to the remote AvansRec object on the data
 * server over TCP remoting. Each public call gets a new proxy through Server and starts the remote
 * method on a delegate with BeginInvoke. It then waits in SleepComplete for up to replyTimeout
 * milliseconds and collects the result or the remote exception with EndInvoke. Every failure,
 * including a timeout, is logged and rethrown as MPDomainException. AvansTable supplies an empty
 * table with the AvansRec column layout.
 */
using System;
using System.Data;

using QuaneRen.MP2003.CashDesk.Globals;
using QuaneRen.MP2003.CashDesk.Globals.Exceptions;
using QuaneRen.Globals;
using SyncConst = QuaneRen.MP2003.Globals.SyncConst;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.OnlineServices
{
	public class AvansRecOnlineService
	{
		string dataServerPath;
		/// <summary>
		/// Milliseconds that SleepComplete waits for a reply; CashDeskOnlineService passes the
		/// profile's seconds multiplied by 1000.
		/// </summary>
		int replyTimeout;

		private delegate DataTable GetAllReceiptsSrv( TimeSpan timePeriod );
		public DataTable GetAllReceipts( TimeSpan timePeriod )
		{
			try 
			{	
				GetAllReceiptsSrv srv = new GetAllReceiptsSrv( Server.GetAllReceipts );
				// The remote call runs on a thread-pool thread, so this thread can stop waiting
				// after replyTimeout; giving up the wait does not cancel the delegate, which keeps
				// running.
				IAsyncResult result = srv.BeginInvoke( timePeriod, null, null );
				// Throws on timeout, so EndInvoke is skipped and no result is returned.
				SleepComplete( result );
				// EndInvoke rethrows any exception raised by the remote call, and the catch below
				// wraps it.
				return srv.EndInvoke( result );
			}
			catch( Exception e )
			{
				// The original error is logged and rethrown with the same message, so an
				// MPDomainException from a timeout or from Server is wrapped a second time.
				Log.Write( e, this );
				throw new MPDomainException( e.Message, e );
			}
		}

		private delegate DataTable GetReceiptSrv( int recNum, int sessID, int systemID, int sareaID );
		public DataTable GetReceipt( int recNum, int sessID, int systemID, int sareaID )
		{
			try 
			{
				GetReceiptSrv srv = new GetReceiptSrv( Server.GetReceipt );
				IAsyncResult result = srv.BeginInvoke( recNum, sessID, systemID, sareaID, null, null );
				SleepComplete( result );
				return srv.EndInvoke( result );
			}
			catch( Exception e )
			{
				Log.Write( e, this );
				throw new MPDomainException( e.Message, e );
			}
		}

		private delegate void DeleteReceiptSrv( int recNum, int sessID, int systemID, int sareaID );
		public void DeleteReceipt( int recNum, int sessID, int systemID, int sareaID )
		{
			try 
			{
				DeleteReceiptSrv srv = new DeleteReceiptSrv( Server.DeleteReceipt );
				IAsyncResult result = srv.BeginInvoke( recNum, sessID, systemID, sareaID, null, null );
				SleepComplete( result );
				srv.EndInvoke( result );
			}
			catch( Exception e )
			{
				Log.Write( e, this );
				throw new MPDomainException( e.Message, e );
			}
		}

		private delegate void AddReceiptSrv( DataTable dirToAdd );
		public void AddReceipt( DataTable rowToAdd )
		{
			try 
			{
				AddReceiptSrv srv = new AddReceiptSrv( Server.AddReceipt );
				IAsyncResult result = srv.BeginInvoke( rowToAdd, null, null );
				SleepComplete( result );
				srv.EndInvoke( result );
			}
			catch( Exception e )
			{
				Log.Write( e, this );
				throw new MPDomainException( e.Message, e );
			}	
		}

		/// <summary>
		/// Builds a new, empty table on every read, so callers never share rows. It has ten
		/// columns: the eight AvansRec fields plus UpdateNumField and DelFlagField, both typed
		/// short.
		/// </summary>
		public DataTable AvansTable
		{
			get
			{
				DataTable postponedTable = new DataTable( SyncConst.AvansRec.TableName );
				postponedTable.Columns.Add( SyncConst.AvansRec.CashierID, typeof(int)  );
				postponedTable.Columns.Add( SyncConst.AvansRec.CashierName, typeof(string)  );
				postponedTable.Columns.Add( SyncConst.AvansRec.AvansRecData, typeof(byte[])  );
				postponedTable.Columns.Add( SyncConst.AvansRec.AvansRecNum, typeof(int)  );
				postponedTable.Columns.Add( SyncConst.AvansRec.AvansRecTime, typeof(string)  );
				postponedTable.Columns.Add( SyncConst.AvansRec.SareaID, typeof(int)  );
				postponedTable.Columns.Add( SyncConst.AvansRec.SessID, typeof(int)  );
				postponedTable.Columns.Add( SyncConst.AvansRec.SystemID, typeof(int)  );
				postponedTable.Columns.Add( SyncConst.UpdateNumField, typeof(short)  );
				postponedTable.Columns.Add( SyncConst.DelFlagField, typeof(short)  );
				return postponedTable;
			}
		}

		public AvansRecOnlineService( string dataServerPath, int replyTimeout )
		{
			this.dataServerPath = dataServerPath;
			this.replyTimeout = replyTimeout;
		}

		private QuaneRen.MP2003.OnlineServices.AvansRec Server
		{
			get
			{
				try
				{
					string url = String.Format( "tcp://{0}/AvansRec", dataServerPath );
					return (QuaneRen.MP2003.OnlineServices.AvansRec)Activator.GetObject( typeof( QuaneRen.MP2003.OnlineServices.AvansRec ), url );
				}
				catch( Exception e )
				{
					Log.Write( e, this );
					throw new MPDomainException( CashDeskSysStrings.GetString( 1105 ), e );
				}
			}
		}

		/// <summary>
		/// Polls IsCompleted every 10 ms until the deadline. With replyTimeout 3000, a call still
		/// running after about 3 s throws. A zero or negative timeout skips the loop and fails
		/// unless the call has already finished.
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
