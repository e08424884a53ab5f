using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using QuaneRen.Globals;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.DataProviders;

namespace QuaneRen.MP2003.ProcessingCenter.Service
{
	/// <summary>
	/// Define root synchronizing manager structure
	/// </summary>
	internal class RootSyncManager
	{

		#region ConnectionPair

		/// <summary>
		/// Define two databases DB connections (local and remote root)
		/// </summary>
		internal class ConnectionPair
		{
			/// <summary>
			/// Local database conneciton
			/// </summary>
			public IMPDataBase DataBaseLocal;
			/// <summary>
			/// Remot database connection
			/// </summary>
			public IMPDataBase DataBaseRoot;

		}

		#endregion

		#region Private Properties

		/// <summary>
		/// Number of synchronizing threads
		/// </summary>
		private readonly int _initialThreadsCount;
		/// <summary>
		/// Define callback-function for checking terminate signals
		/// </summary>
		private readonly CheckTerminatedHandler _checkTerminatedHandler;
		/// <summary>
		/// Root database connection parameters
		/// </summary>
		private readonly Hashtable _remoteDBParam;
		/// <summary>
		/// List of active synchronizing threads
		/// </summary>
		private List<RootSyncThread> _threadList = new List<RootSyncThread>();
		/// <summary>
		/// Active databases connections list
		/// </summary>
		private readonly List<ConnectionPair> _connectionList = new List<ConnectionPair>();

		private System.Threading.AutoResetEvent _finishedNotifier;

		#endregion

		#region ctor

		/// <summary>
		/// ctor
		/// </summary>
		/// <param name="threadsCount"></param>
		/// <param name="remoteDBParam"></param>
		/// <param name="checkTerminatedHandler"></param>
		public RootSyncManager(int threadsCount, Hashtable remoteDBParam, CheckTerminatedHandler checkTerminatedHandler)
		{
			// Also the number of connection pairs created. Process indexes _connectionList by
			// thread number, so the list must hold at least this many pairs.
			_initialThreadsCount = threadsCount;
			this._remoteDBParam = remoteDBParam;
			_checkTerminatedHandler = checkTerminatedHandler;
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Refresh Db connections 
		/// </summary>
		/// <returns></returns>
		public bool RefreshConnections()
		{
			try
			{
				// First call: every pair shares a single local connection, and each pair gets its
				// own root connection.
				if (_connectionList.Count == 0)
				{
					// Create connection list
					IMPDataBase dbLocal = CreateLocalConnection();
					for (int i = 0; i < _initialThreadsCount; i++)
					{
						ConnectionPair pair = new ConnectionPair();
						pair.DataBaseLocal = dbLocal;
						try
						{
							pair.DataBaseRoot = CreateRootConnection();
						}
						catch (Exception)
						{
							// No pair holds the local connection yet, so close it here.
							if (i == 0)
							{
								dbLocal.Close();
							}
							throw;
						}

						_connectionList.Add(pair);
					}
					return true;
				}

				foreach (ConnectionPair pair in _connectionList)
				{
					if (!RefreshConnections(pair))
					{
						return false;
					}
				}
				return true;
			}
			catch (Exception)
			{
				// Any failure drops every connection. The next call then rebuilds them from
				// scratch.
				ReleaseDBConnections();
				return false;
			}
		}

		/// <summary>
		/// Release connections
		/// </summary>
		public void ReleaseDBConnections()
		{
			foreach (ConnectionPair pair in _connectionList)
			{
				pair.DataBaseLocal.Close();
				pair.DataBaseRoot.Close();
			}
			_connectionList.Clear();
		}

		/// <summary>
		/// Process root accounts
		/// </summary>
		/// <param name="syncDir"></param>
		/// <returns></returns>
		public bool ProcessRootAccounts(DataTable syncDir)
		{
			return Process(syncDir, true);
		}

		public bool ProcessRootDocuments(DataTable syncDir)
		{
			return Process(syncDir, false);
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Process synchronizing directory
		/// </summary>
		/// <param name="syncDir"></param>
		/// <param name="isAccountDir"></param>
		/// <returns></returns>
		private bool Process(DataTable syncDir, bool isAccountDir)
		{
			// An empty table returns success without starting any threads.
			if (syncDir.Rows.Count == 0)
			{
				return true;
			}

			int numThreads = _initialThreadsCount;
			// Tables of 500 rows or fewer go to a single worker.
			if (syncDir.Rows.Count <= 500)
			{ // if number of accounts less than 500, don't start the threads
				numThreads = 1;
			}

			int indexFrom = 0;
			// Each worker takes Count/numThreads rows, and the last worker also takes the
			// remainder. For example, 1003 rows on 4 threads gives 250, 250, 250 and 253 rows.
			// indexThreadPart is an inclusive offset, which is why 1 is subtracted.
			int indexThreadPart = syncDir.Rows.Count/numThreads - 1;
			if (indexThreadPart < 0)
			{
				indexThreadPart = 0;
				numThreads = 1;
			}

			int indexTo;
			_threadList = new List<RootSyncThread>();
			_finishedNotifier = new System.Threading.AutoResetEvent(false);

			try
			{
				for (int workThreadCounter = 0; workThreadCounter < numThreads; workThreadCounter++)
				{
					indexTo = indexFrom + indexThreadPart;
					if (workThreadCounter == numThreads - 1)
					{
						indexTo = syncDir.Rows.Count - 1;
					}

					ConnectionPair pair = _connectionList[workThreadCounter];

					RootSyncThread newThread;
					if (isAccountDir)
					{
						newThread = new RootAccountSyncThread(pair.DataBaseLocal, pair.DataBaseRoot, syncDir, indexFrom, indexTo, _checkTerminatedHandler);
					}
					else
					{
						newThread = new RootDocumentSyncThread(pair.DataBaseLocal, pair.DataBaseRoot, syncDir, indexFrom, indexTo, _checkTerminatedHandler);
					}

					newThread.Finished += OnFinished;
					_threadList.Add(newThread);

					indexFrom = indexTo + 1;
				}

				// Locked so that no OnFinished call can change the list while the threads are
				// being started.
				lock (_threadList)
				{
					foreach (RootSyncThread thread in _threadList)
					{
						thread.Start();
					}
				}

				// Blocks until OnFinished sees the list empty. The workers run without timeouts.
				WaitComplete();

				// Workers may have stopped early, so a stop request after they finish is reported
				// as an abort instead of success.
				if (_checkTerminatedHandler())
				{
					throw new AbortException(CultureStrings.OperationAborted);
				}
				return true;

			}
			catch (AbortException ex)
			{
				Log.Write(ex, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(LogEventCodes.ProcessingServer.FOUND_STOP_FLAG_RESYNCING_ACCOUNT));
				throw;
			}
			catch (Exception ex)
			{
				// Any other failure returns false instead of throwing. Workers that are still
				// running are stopped first.
				Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.ProcessingServer.TRANSACTIONS_ROLLBACK));
				StopThreads();
				return false;
			}
			finally
			{
				// Disposed on every exit path. A new event is created on each call.
				_finishedNotifier.Close();
			}
		}

		/// <summary>
		/// Wait for currently working threads to complete
		/// </summary>
		private void WaitComplete()
		{
			_finishedNotifier.WaitOne();
		}

		/// <summary>
		/// Stop working threads
		/// </summary>
		private void StopThreads()
		{
			lock (_threadList)
			{
				// If every worker has already finished, skip the wait. Otherwise it would block,
				// because nothing would Set the event again.
				if (_threadList.Count == 0)
				{
					return;
				}
				foreach (RootSyncThread thread in _threadList)
				{
					thread.AsyncStop();
				}
			}

			WaitComplete();
		}

		/// <summary>
		/// Finished event
		/// </summary>
		private void OnFinished(object sender, EventArgs args)
		{
			RootSyncThread sp;
			lock (_threadList)
			{
				sp = (RootSyncThread)sender;
				sp.Finished -= OnFinished;

				// The last worker to finish signals the waiter. The removal and the check happen
				// under the same lock as starting the threads.
				_threadList.Remove(sp);
				if (_threadList.Count == 0)
				{
					_finishedNotifier.Set();
				}
			}
		}

		#endregion

		#region Work with database connections

		/// <summary>
		/// Create db connection (where account data come from)
		/// </summary>
		/// <returns></returns>
		private IMPDataBase CreateLocalConnection()
		{
			try
			{
				MPBaseMediator mediatorLocal = new MPBaseMediator();
				mediatorLocal.Open(null, false, false);
				return mediatorLocal;
			}
			catch (Exception ex)
			{
				Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.ProcessingServer.TRANSACTIONS_ROLLBACK));
				throw;
			}
		}

		/// <summary>
		/// Create db connection (where we save results of synchronization)
		/// </summary>
		/// <returns></returns>
		private IMPDataBase CreateRootConnection()
		{
			try
			{
				MPBaseMediator mediatorRemote = new MPBaseMediator();
				mediatorRemote.Open(_remoteDBParam, false, false);
				return mediatorRemote;
			}
			catch (Exception ex)
			{
				Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.ProcessingServer.TRANSACTIONS_ROLLBACK));
				throw;
			}
		}

		/// <summary>
		/// Refresh connection
		/// </summary>
		/// <param name="pair"></param>
		/// <returns></returns>
		private bool RefreshConnections(ConnectionPair pair)
		{
			try
			{
				// A connection that reports itself open but has no engine type is closed and then
				// reopened.
				if ((pair.DataBaseLocal.IsOpened()) && (pair.DataBaseLocal.GetEngineType() == DBType.NO_DB))
				{
					pair.DataBaseLocal.Close();
				}
				if (!pair.DataBaseLocal.IsOpened())
				{
					pair.DataBaseLocal.Open(null, false, false);
				}
			}
			catch (Exception ex)
			{
				Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.ProcessingServer.TRANSACTIONS_ROLLBACK));
				return false;
			}

			try
			{
				if ((pair.DataBaseRoot.IsOpened()) && (pair.DataBaseRoot.GetEngineType() == DBType.NO_DB))
				{
					pair.DataBaseRoot.Close();
				}
				if (!pair.DataBaseRoot.IsOpened())
				{
					pair.DataBaseRoot.Open(_remoteDBParam, false, false);
				}
			}
			catch (Exception ex)
			{
				Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.ProcessingServer.TRANSACTIONS_ROLLBACK));
				return false;
			}
			return true;
		}

		#endregion

	}
}
