using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Net.Sockets;
using System.Runtime.Remoting;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.ProcessingCenter.ProcessingTask.OperationsProcessing;
using QuaneRen.MP2003.ProcessingCenter.AccountManagement;
using QuaneRen.MP2003.DataProviders;

namespace QuaneRen.MP2003.ProcessingCenter.Service
{
	using Globals = QuaneRen.Globals;

	#region IAccountSyncService
	public interface IAccountSyncService
	{
	    Guid RegisterClient(Hashtable clientInfo);
	    void UnregisterClient(Guid regToken);

	    void StartCycle(Guid regToken);
	    void EndCycle(Guid regToken);

	    long GetAccountUpdateNum(Guid regToken);
	    AccountSyncStatus StartSession(Guid regToken);

	    void WriteAccount(Guid regToken, 
                          DataTable dirAccount, 
	                      List<KeyValuePair<AccountDocSync, AccountTransSync[]>> accountDocList);

	    DataTable ReadAccount(Guid regToken, long updateNumFrom, long updateNumTo);
	}
	#endregion IAccountSyncService

	#region IAccountSyncService Proxy
	internal sealed class AccountSyncServiceProxy : IAccountSyncService
	{
		#region Private Fields

		private string            serverLocation;
		/// <summary>
		/// Reply timeout in milliseconds, applied to each call separately by Sleep; for example,
		/// 30000 lets a single call run for about 30 seconds.
		/// </summary>
		private int               replyTimeout;
		/// <summary>
		/// False until the first RefreshConnection and again after any socket, remoting or timeout
		/// failure; while it is true, the cached remoteService is reused.
		/// </summary>
		private bool              isConnected;
		private IAccountSyncService remoteService;
		/// <summary>
		/// Polled every 50 ms while a call is pending; returning true aborts the wait with
		/// AbortException.
		/// </summary>
		private CheckTerminatedHandler checkTerminatedHandler;

		#endregion

		#region .ctors

		/// <summary>
		/// No connection is made here; remoteService stays null until the first call runs
		/// RefreshConnection.
		/// </summary>
		public AccountSyncServiceProxy(string serverLocation, int replyTimeout, CheckTerminatedHandler checkTerminatedHandler)
		{
			this.serverLocation   = serverLocation;
			this.replyTimeout     = replyTimeout;
			this.checkTerminatedHandler = checkTerminatedHandler;
		}

		#endregion

		#region IAccountSyncService Members

		public Guid RegisterClient(Hashtable clientInfo)
		{
			try
			{
				RefreshConnection();

				IAsyncResult asyncResult = null;

				// The remote call runs asynchronously so this thread can enforce the timeout and
				// notice shutdown instead of blocking on the remoting channel.
				RegisterClientHandler handler = new RegisterClientHandler(remoteService.RegisterClient);
				asyncResult = handler.BeginInvoke(clientInfo, null, null);

				if (!Sleep(asyncResult))
				{
					throw new TimeoutException(CultureStrings.RemoteCallTimeout);
				}

				// EndInvoke returns the remote result or rethrows the exception the remote call
				// raised, which then passes through the handlers below.
				return handler.EndInvoke(asyncResult);
			}
			catch (AbortException ex)
			{
				Globals.Log.Write(ex, Globals.Log.MessageType.Debug, null);
				throw;
			}
			catch (SocketException ex)
			{
				// The cached proxy may no longer reach the server, so the next call resolves it
				// again; the error is logged and wrapped.
				isConnected = false;
				Globals.Log.Write(ex);
				throw new ProcessingException(CultureStrings.RemoteCallFailed, ex);
			}
			catch (RemotingException ex)
			{
				isConnected = false;
				Globals.Log.Write(ex);
				throw new ProcessingException(CultureStrings.RemoteCallFailed, ex);
			}
			catch (TimeoutException ex)
			{
				// Logged only at debug level and rethrown unwrapped, so callers receive
				// TimeoutException rather than ProcessingException.
				isConnected = false;
				Globals.Log.Write(ex, Globals.Log.MessageType.Debug, null, null);
				throw;
			}
			catch (Exception ex)
			{
				// Other errors, including those raised by the remote method itself, are logged and
				// rethrown without touching isConnected.
				Globals.Log.Write(ex);
				throw;
			}
		}

		public void UnregisterClient(Guid regToken)
		{
			try
			{
				RefreshConnection();

				UnregisterClientHandler handler = new UnregisterClientHandler(remoteService.UnregisterClient);
				// Nothing waits for this reply and EndInvoke is not called, so only errors raised
				// while resolving or starting the call reach the handlers below.
				handler.BeginInvoke(regToken, null, null);
			}
			catch (AbortException ex)
			{
				Globals.Log.Write(ex, Globals.Log.MessageType.Debug, null);
				throw;
			}
			catch (SocketException ex)
			{
				isConnected = false;
				Globals.Log.Write(ex);
				throw new ProcessingException(CultureStrings.RemoteCallFailed, ex);
			}
			catch (RemotingException ex)
			{
				isConnected = false;
				Globals.Log.Write(ex);
				throw new ProcessingException(CultureStrings.RemoteCallFailed, ex);
			}
			catch (TimeoutException ex)
			{
				isConnected = false;
				Globals.Log.Write(ex, Globals.Log.MessageType.Debug, null, null);
				throw;
			}
			catch (Exception ex)
			{
				Globals.Log.Write(ex);
				throw;
			}
		}

		public void StartCycle(Guid regToken)
		{
			try
			{
				RefreshConnection();

				IAsyncResult asyncResult = null;

				StartCycleHandler handler = new StartCycleHandler(remoteService.StartCycle);
				asyncResult = handler.BeginInvoke(regToken, null, null);

				if (!Sleep(asyncResult))
				{
					throw new TimeoutException (CultureStrings.RemoteCallTimeout);
				}

				// EndInvoke is still called with no result to return, so an exception raised by
				// the remote method surfaces here.
				handler.EndInvoke(asyncResult);
			}
			catch (AbortException ex)
			{
				Globals.Log.Write(ex, Globals.Log.MessageType.Debug, null);
				throw;
			}
			catch (SocketException ex)
			{
				isConnected = false;
				Globals.Log.Write(ex);
				throw new ProcessingException(CultureStrings.RemoteCallFailed, ex);
			}
			catch (RemotingException ex)
			{
				isConnected = false;
				Globals.Log.Write(ex);
				throw new ProcessingException(CultureStrings.RemoteCallFailed, ex);
			}
			catch (TimeoutException ex)
			{
				isConnected = false;
				Globals.Log.Write(ex, Globals.Log.MessageType.Debug, null, null);
				throw;
			}
			catch (Exception ex)
			{
				Globals.Log.Write(ex);
				throw;
			}
		}

		public void EndCycle(Guid regToken)
		{
			try
			{
				RefreshConnection();

				IAsyncResult asyncResult = null;

				EndCycleHandler handler = new EndCycleHandler(remoteService.EndCycle);
				asyncResult = handler.BeginInvoke(regToken, null, null);

				if (!Sleep(asyncResult))
				{
					throw new TimeoutException (CultureStrings.RemoteCallTimeout);
				}

				handler.EndInvoke(asyncResult);
			}
			catch (AbortException ex)
			{
				Globals.Log.Write(ex, Globals.Log.MessageType.Debug, null);
				throw;
			}
			catch (SocketException ex)
			{
				isConnected = false;
				Globals.Log.Write(ex);
				throw new ProcessingException(CultureStrings.RemoteCallFailed, ex);
			}
			catch (RemotingException ex)
			{
				isConnected = false;
				Globals.Log.Write(ex);
				throw new ProcessingException(CultureStrings.RemoteCallFailed, ex);
			}
			catch (TimeoutException ex)
			{
				isConnected = false;
				Globals.Log.Write(ex, Globals.Log.MessageType.Debug, null, null);
				throw;
			}
			catch (Exception ex)
			{
				Globals.Log.Write(ex);
				throw;
			}
		}

		public long GetAccountUpdateNum(Guid regToken)
		{
			try
			{
				RefreshConnection();

				IAsyncResult asyncResult = null;

				GetAccountUpdateNumHandler handler = new GetAccountUpdateNumHandler(remoteService.GetAccountUpdateNum);
				asyncResult = handler.BeginInvoke(regToken, null, null);

				if (!Sleep(asyncResult))
				{
					throw new TimeoutException (CultureStrings.RemoteCallTimeout);
				}

				// The update number comes back as a long; the same timeout and error rules apply
				// as for every other waited call.
				return handler.EndInvoke(asyncResult);
			}
			catch (AbortException ex)
			{
				Globals.Log.Write(ex, Globals.Log.MessageType.Debug, null);
				throw;
			}
			catch (SocketException ex)
			{
				isConnected = false;
				Globals.Log.Write(ex);
				throw new ProcessingException(CultureStrings.RemoteCallFailed, ex);
			}
			catch (RemotingException ex)
			{
				isConnected = false;
				Globals.Log.Write(ex);
				throw new ProcessingException(CultureStrings.RemoteCallFailed, ex);
			}
			catch (TimeoutException ex)
			{
				isConnected = false;
				Globals.Log.Write(ex, Globals.Log.MessageType.Debug, null, null);
				throw;
			}
			catch (Exception ex)
			{
				Globals.Log.Write(ex);
				throw;
			}
		}

		public AccountSyncStatus StartSession(Guid regToken)
		{
			try
			{
				RefreshConnection();

				IAsyncResult asyncResult = null;

				StartSessionHandler handler = new StartSessionHandler(remoteService.StartSession);
				asyncResult = handler.BeginInvoke(regToken, null, null);

				if (!Sleep(asyncResult))
				{
					throw new TimeoutException (CultureStrings.RemoteCallTimeout);
				}

				// The status returned is the remote service's value, passed through unchanged.
				return handler.EndInvoke(asyncResult);
			}
			catch (AbortException ex)
			{
				Globals.Log.Write(ex, Globals.Log.MessageType.Debug, null);
				throw;
			}
			catch (SocketException ex)
			{
				isConnected = false;
				Globals.Log.Write(ex);
				throw new ProcessingException(CultureStrings.RemoteCallFailed, ex);
			}
			catch (RemotingException ex)
			{
				isConnected = false;
				Globals.Log.Write(ex);
				throw new ProcessingException(CultureStrings.RemoteCallFailed, ex);
			}
			catch (TimeoutException ex)
			{
				isConnected = false;
				Globals.Log.Write(ex, Globals.Log.MessageType.Debug, null, null);
				throw;
			}
			catch (Exception ex)
			{
				Globals.Log.Write(ex);
				throw;
			}
		}

	    public void WriteAccount(Guid regToken, 
                                 DataTable dirAccount, 
                                 List<KeyValuePair<AccountDocSync, AccountTransSync[]>> accountDocList)
		{
			try
			{
				RefreshConnection();

				IAsyncResult asyncResult = null;

                WriteAccountHandler handler = new WriteAccountHandler(remoteService.WriteAccount);
				// The DataTable and document list go to the remote method as arguments, and the
				// timeout covers the whole call, including sending them.
				asyncResult = handler.BeginInvoke(regToken, dirAccount, accountDocList, null, null);

				if (!Sleep(asyncResult))
				{
					throw new TimeoutException (CultureStrings.RemoteCallTimeout);
				}
 
				handler.EndInvoke(asyncResult);
			}
			catch (AbortException ex)
			{
				Globals.Log.Write(ex, Globals.Log.MessageType.Debug, null);
				throw;
			}
			catch (SocketException ex)
			{
				isConnected = false;
				Globals.Log.Write(ex);
				throw new ProcessingException(CultureStrings.RemoteCallFailed, ex);
			}
			catch (RemotingException ex)
			{
				isConnected = false;
				Globals.Log.Write(ex);
				throw new ProcessingException(CultureStrings.RemoteCallFailed, ex);
			}
			catch (TimeoutException ex)
			{
				isConnected = false;
				Globals.Log.Write(ex, Globals.Log.MessageType.Debug, null, null);
				throw;
			}
			catch (Exception ex)
			{
				Globals.Log.Write(ex);
				throw;
			}
		}

		public DataTable ReadAccount(Guid regToken, long updateNumFrom, long updateNumTo)
		{
			try
			{
				RefreshConnection();

				IAsyncResult asyncResult = null;

				ReadAccountHandler handler = new ReadAccountHandler(remoteService.ReadAccount);
				// The update-number range is passed through unchanged; which rows it selects is
				// decided by the remote service.
				asyncResult = handler.BeginInvoke(regToken, updateNumFrom, updateNumTo, null, null);

				if (!Sleep(asyncResult))
				{
					throw new TimeoutException (CultureStrings.RemoteCallTimeout);
				}

				return handler.EndInvoke(asyncResult);
			}
			catch (AbortException ex)
			{
				Globals.Log.Write(ex, Globals.Log.MessageType.Debug, null);
				throw;
			}
			catch (SocketException ex)
			{
				isConnected = false;
				Globals.Log.Write(ex);
				throw new ProcessingException(CultureStrings.RemoteCallFailed, ex);
			}
			catch (RemotingException ex)
			{
				isConnected = false;
				Globals.Log.Write(ex);
				throw new ProcessingException(CultureStrings.RemoteCallFailed, ex);
			}
			catch (TimeoutException ex)
			{
				isConnected = false;
				Globals.Log.Write(ex, Globals.Log.MessageType.Debug, null, null);
				throw;
			}
			catch (Exception ex)
			{
				Globals.Log.Write(ex);
				throw;
			}
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Does nothing while connected. Activator.GetObject only builds a transparent proxy
		/// without contacting the server, so an unreachable server usually shows up at the first
		/// call, whose handlers then clear isConnected.
		/// </summary>
		private void RefreshConnection()
		{
			if (isConnected)
			{
				return;
			}

			try
			{
				// Register a remote servicee
				string remoteServiceLocation = String.Format("tcp://{0}/{1}", 
					serverLocation, ServiceConst.RemoteAccountSyncServiceName);

				remoteService = (IAccountSyncService) Activator.GetObject
					(typeof(IAccountSyncService), remoteServiceLocation);

				// Set only after the proxy is obtained, so a failure above leaves the next call to
				// try again.
				isConnected = true;
			}
			catch (SocketException ex)
			{
				throw new ProcessingException(CultureStrings.RefreshConnectionFailed, ex);
			}
			catch (RemotingException ex)
			{
				throw new ProcessingException(CultureStrings.RefreshConnectionFailed, ex);
			}
		}

		private bool Sleep(IAsyncResult asyncResult)
		{
			// Waits in 50 ms steps until the call completes, the deadline passes or shutdown is
			// requested; for example, replyTimeout 5000 allows about 100 checks. The final
			// IsCompleted is returned, so a call that finishes right at the deadline still counts
			// as answered.
			DateTime timeoutTime = DateTime.Now + new TimeSpan(0, 0, 0, 0, replyTimeout);

			while (!asyncResult.IsCompleted)
			{
				if (DateTime.Now >= timeoutTime)
				{
					break;
				}
				
				// Shutdown is checked before each pause, so the abort is raised within about 50 ms
				// without waiting for the pending call.
				if (IsTerminated)
				{
					Globals.Log.Write(CultureStrings.OperationAborted, Globals.Log.MessageType.Debug, this);
					throw new AbortException(CultureStrings.OperationAborted);
				}

				System.Threading.Thread.Sleep(50);
			}

			return asyncResult.IsCompleted;
		}

		private bool IsTerminated
		{
			get 
			{ 
				// Invoked on every poll of Sleep, so the callback should return quickly.
				return checkTerminatedHandler();
			}
		}

		#endregion

		#region Delegates

		/// <summary>
		/// One delegate per interface method, used to call the remote methods asynchronously
		/// through BeginInvoke and EndInvoke.
		/// </summary>
		private delegate Guid RegisterClientHandler(Hashtable clientInfo);
		private delegate void UnregisterClientHandler(Guid regToken);
		private delegate void StartCycleHandler(Guid regToken);
		private delegate void EndCycleHandler(Guid regToken);
		private delegate long GetAccountUpdateNumHandler(Guid regToken);
		private delegate AccountSyncStatus StartSessionHandler(Guid regToken);

        private delegate void WriteAccountHandler(Guid regToken,
                                                  DataTable dirAccount, 
                                                  List<KeyValuePair<AccountDocSync, AccountTransSync[]>> accountDocList);

		private delegate DataTable ReadAccountHandler(Guid regToken, long updateNumFrom, long updateNumTo);
		#endregion
	}
	#endregion
}
