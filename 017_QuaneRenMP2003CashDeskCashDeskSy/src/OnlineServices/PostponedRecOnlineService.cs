/*
 * Wraps the remote PostponedRec object on the data server so the cash desk can list, read, delete
 * and add postponed receipts as ordinary blocking calls. Each method resolves a new remoting proxy
 * through Server and starts the matching remote method asynchronously through a private delegate.
 * It polls in SleepComplete until the reply arrives or replyTimeout milliseconds pass, then calls
 * EndInvoke to get the result or the remote exception. Errors are logged and surfaced as
 * MPDomainException. PostponedTable gives a new empty table with the postponed-receipt columns.
 */
using System;
using System.Data;

using QuaneRen.MP2003.CashDesk.Globals;
using QuaneRen.MP2003.CashDesk.Globals.Exceptions;
using QuaneRen.Globals;
using SyncConst = QuaneRen.MP2003.Globals.SyncConst;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.OnlineServices
{
	public class PostponedRecOnlineService
	{
		string dataServerPath;
		/// <summary>
		/// Reply timeout in milliseconds, shared by every call on this instance.
		/// </summary>
		int replyTimeout;

		private delegate DataTable GetAllReceiptsSrv( TimeSpan timePeriod );
		public DataTable GetAllReceipts( TimeSpan timePeriod )
		{
			try 
			{	
				// Server is read again here, so each call gets a new proxy built from the current
				// dataServerPath.
				GetAllReceiptsSrv srv = new GetAllReceiptsSrv( Server.GetAllReceipts );
				IAsyncResult result = srv.BeginInvoke( timePeriod, null, null );
				// Blocks the caller for at most replyTimeout; if the call is still running it
				// throws and EndInvoke is never called.
				SleepComplete( result );
				return srv.EndInvoke( result );
			}
			catch( Exception e )
			{
				Log.Write( e, this );
				throw new MPDomainException( e.Message, e );
			}
		}

        private delegate DataTable GetAllReceiptsFromSareaSrv(TimeSpan timePeriod, int sareaId);
        /// <summary>
        /// Same wait-and-wrap pattern as GetAllReceipts, with sareaId passed unchanged to the
        /// remote GetAllReceiptsFromSarea.
        /// </summary>
        public DataTable GetAllReceiptsFromSarea(TimeSpan timePeriod, int sareaId)
        {
            try
            {
                GetAllReceiptsFromSareaSrv srv = new GetAllReceiptsFromSareaSrv(Server.GetAllReceiptsFromSarea);
                IAsyncResult result = srv.BeginInvoke(timePeriod, sareaId, null, null);
                SleepComplete(result);
                return srv.EndInvoke(result);
            }
            catch (Exception e)
            {
                // A timeout thrown by SleepComplete also ends up here and is wrapped again with
                // its own message.
                Log.Write(e, this);
                throw new MPDomainException(e.Message, e);
            }
        }
        
        private delegate DataTable GetReceiptSrv( int recNum, int sessID, int systemID, int sareaID );
		/// <summary>
		/// The four ids are passed unchanged to the remote GetReceipt; the returned table comes
		/// straight from EndInvoke.
		/// </summary>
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
				// EndInvoke has no result here, but it must still be called so a failure on the
				// server is rethrown instead of being lost.
				srv.EndInvoke( result );
			}
			catch( Exception e )
			{
				Log.Write( e, this );
				throw new MPDomainException( e.Message, e );
			}
		}

		private delegate void AddReceiptSrv( DataTable rowToAdd );
		public void AddReceipt( DataTable rowToAdd )
		{
			try 
			{
				AddReceiptSrv srv = new AddReceiptSrv( Server.AddReceipt );
				// The table passed in is sent to the server as the single argument of the remote
				// AddReceipt.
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
		/// Each read builds a fresh table named SyncConst.PostponedRec.TableName, with eight
		/// PostponedRec columns followed by short UpdateNumField and DelFlagField, ten columns in
		/// all.
		/// </summary>
		public DataTable PostponedTable
		{
			get
			{
				DataTable postponedTable = new DataTable( SyncConst.PostponedRec.TableName );
				postponedTable.Columns.Add( SyncConst.PostponedRec.CashierID, typeof(int)  );
				postponedTable.Columns.Add( SyncConst.PostponedRec.CashierName, typeof(string)  );
				postponedTable.Columns.Add( SyncConst.PostponedRec.PostponedRecData, typeof(byte[])  );
				postponedTable.Columns.Add( SyncConst.PostponedRec.PostponedRecNum, typeof(int)  );
				postponedTable.Columns.Add( SyncConst.PostponedRec.PostponedRecTime, typeof(string)  );
				postponedTable.Columns.Add( SyncConst.PostponedRec.SareaID, typeof(int)  );
				postponedTable.Columns.Add( SyncConst.PostponedRec.SessID, typeof(int)  );
				postponedTable.Columns.Add( SyncConst.PostponedRec.SystemID, typeof(int)  );
				postponedTable.Columns.Add( SyncConst.UpdateNumField, typeof(short)  );
				postponedTable.Columns.Add( SyncConst.DelFlagField, typeof(short)  );
				return postponedTable;
			}
		}

		public PostponedRecOnlineService( string dataServerPath, int replyTimeout )
		{
			this.dataServerPath = dataServerPath;
			this.replyTimeout = replyTimeout;
		}

		/// <summary>
		/// Getting the proxy does not contact the server; failures while building it are logged and
		/// rethrown with a CashDeskSysStrings message.
		/// </summary>
		private QuaneRen.MP2003.OnlineServices.PostponedRec Server
		{
			get
			{
				try
				{
					string url = String.Format( "tcp://{0}/PostponedRec", dataServerPath );
					return (QuaneRen.MP2003.OnlineServices.PostponedRec)Activator.GetObject( typeof( QuaneRen.MP2003.OnlineServices.PostponedRec ), url );
				}
				catch( Exception e )
				{
					Log.Write( e, this );
					throw new MPDomainException( CashDeskSysStrings.GetString( 1105 ), e );
				}
			}
		}

		/// <summary>
		/// The deadline is now plus replyTimeout ms, and completion is checked every 10 ms. With
		/// replyTimeout 2000, a reply at 1.5 s passes and one still pending at 2 s throws.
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
