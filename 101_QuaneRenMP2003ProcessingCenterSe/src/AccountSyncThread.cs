/*
 * Runs one background worker that takes sync actions from a shared ActionQueue, runs each against
 * its own database connection and signals the item when it is done. Callers start it with a queue
 * and then steer it through flags the worker polls: isTerminated ends the loop, and isSuspended
 * makes it fail queued items until Resume clears the flag. Suspension is a handshake: the worker
 * sets suspendConfirmed on its next pass, and only then does IsSuspended report true.
 */
using System;
using System.Threading;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.ProcessingCenter.ProcessingMediator;
using QuaneRen.MP2003.DataProviders;
using SD = System.Data;
using QuaneRen.MP2003.ProcessingCenter.ProcessingTask.OperationsProcessing;

namespace QuaneRen.MP2003.ProcessingCenter.Service
{
	using Globals = QuaneRen.Globals;

	#region AccountSyncThread
	internal sealed class AccountSyncThread
	{
		#region Private Fields

		/// <summary>
		/// Owned by the worker thread; opened on demand by RefreshDBConnection and closed in
		/// ThreadProc's finally block when the loop exits.
		/// </summary>
		IMPDataBase dataBase = new MPBaseMediator();
		ActionQueue<SyncAction> actionQueue;
		bool isTerminated;

		bool isSuspended;
		bool suspendConfirmed;

		Thread thread;

		#endregion

		#region Public Methods

		public void Start (ActionQueue<SyncAction> actionQueue)
		{
			if (IsRunning)
			{
				throw new ProcessingException(CultureStrings.SyncThreadAlreadyRunning);
			}

			this.actionQueue = actionQueue;
			this.isTerminated = false;
			this.isSuspended = false;
			this.suspendConfirmed = false;

			thread = new Thread (new ThreadStart(ThreadProc));
			thread.IsBackground = true;
			thread.Start();
		}

		public void Stop()
		{
			// Blocks, polling every 100 ms; the worker sees the flag within about 50 ms while in
			// Sleep, or after the action it is running finishes.
			AsyncStop();

			// Wait until the thread stops
			while (IsRunning)
			{
				Thread.Sleep(100);
			}
		}

		public void AsyncStop()
		{
			if (!IsRunning)
			{
				return;
			}

			isTerminated = true;
		}

		public bool IsRunning 
		{ 
			get 
			{ 
				return thread != null && thread.IsAlive;	
			}
		}

		public void Suspend()
		{
			AsyncSuspend();

			while (!IsSuspended)
			{
				Thread.Sleep(100);
			}
		}

		public void AsyncSuspend()
		{
			if (!IsRunning || IsSuspended)
			{
				return;
			}

			// Cleared before the flag is raised so that a confirmation left over from an earlier
			// suspension cannot satisfy IsSuspended.
			suspendConfirmed = false;

			isSuspended = true;
		}

		public void Resume()
		{
			isSuspended = false;
			suspendConfirmed = false;
		}

		public bool IsSuspended
		{ 
			get 
			{ 
				// A stopped or never-started thread counts as suspended, so Suspend returns at
				// once in that case.
				return !IsRunning || (isSuspended && suspendConfirmed);	
			}
		}
		#endregion

		#region Private Methods

		private void ThreadProc()
		{
			try
			{
				while (!isTerminated)
				{
					ActionQueue<SyncAction>.ActionItem actionItem = null;

					if (isSuspended)
					{
						// Tells Suspend that no new action will start until Resume; pending items
						// are then failed with SyncSuspended and notified rather than left
						// waiting.
						suspendConfirmed = true;
 
						while (true)
						{
							actionItem = actionQueue.Dequeue();
							if (actionItem == null)
							{
								break;
							}

							actionItem.RuntimeException = new ProcessingException(CultureStrings.SyncSuspended);
							actionItem.NotifyActionFinished();
						}
						
						Sleep(500);
						continue;
					}

					try
					{
						// Refresh DB connection if it is necessary
						if (!RefreshDBConnection())
						{
							// Retries every 3 seconds while the database cannot be opened; queued
							// items wait meanwhile.
							Sleep(3000);
							continue;
						}

						actionItem = actionQueue.Dequeue();
						if (actionItem == null)
						{
							// A null dequeue means the queue is empty; the 10 ms pause keeps the
							// loop from spinning.
							Thread.Sleep(10);
							continue;
						}

						actionItem.Action.ProcessAction(dataBase);
						actionItem.NotifyActionFinished();
					}
					catch (Exception ex)
					{
						// ProcessingException is logged at debug level and other errors under the
						// account-sync error code; either way the item receives the exception and
						// is notified so whoever waits on it is released.
						if (ex is ProcessingException)
						{
							Globals.Log.Write(ex, Globals.Log.MessageType.Debug, null);
						}
						else
						{
							Globals.Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.ProcessingServer.MPERROR_PC_ACCOUNTSYNC));
						}

						if (actionItem != null)
						{
							actionItem.RuntimeException = ex;
							actionItem.NotifyActionFinished();
						}
					}
				}
			}
			finally
			{
				dataBase.Close();
			}
		}

		private bool RefreshDBConnection()
		{
			try
			{
				if (!dataBase.IsOpened())
				{
					dataBase.Open(null, false, false);
				}
				return true;
			}
			catch (Exception ex)
			{
				Globals.Log.Write(ex);
				return false;
			}
		}

		private void Sleep(int time)
		{
			// Waits in 50 ms steps so a stop request cuts the wait short; for example, Sleep(3000)
			// ends about 50 ms after isTerminated is set.
			DateTime stopTime = DateTime.UtcNow + new TimeSpan(0, 0, 0, 0, time);

			while (!isTerminated && DateTime.UtcNow < stopTime)
			{
				Thread.Sleep(50);
			}
		}
		
		#endregion
	}
	#endregion
}
