/*
 * Base for a worker that runs a subclass's RunAction once on a background thread, logs any
 * exception it throws, and raises Finished when it ends. A stop request comes either from this
 * instance's AsyncStop or Stop or from the owner's CheckTerminatedHandler. Subclasses poll
 * IsTerminated, which combines both. The two database objects are only stored and exposed to
 * subclasses.
 */
using System;
using System.Threading;
using QuaneRen.Globals;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.ProcessingCenter.Service
{
	abstract class RootSyncThread
	{
		private IMPDataBase dataBaseLocal;
		private IMPDataBase dataBaseRoot;
		
		private CheckTerminatedHandler checkTerminatedHandler;
		private Thread thread;
		private bool isTerminated;

		private object eventGuard = new object();

		private EventHandler<EventArgs> finishedHandler;

		public RootSyncThread(
			IMPDataBase dataBaseLocal, IMPDataBase dataBaseRoot,
			CheckTerminatedHandler checkTerminatedHandler)
		{
			this.dataBaseLocal = dataBaseLocal;
			this.dataBaseRoot = dataBaseRoot;
			this.checkTerminatedHandler = checkTerminatedHandler;
		}

		public void Start()
		{
			thread = new Thread(new ThreadStart(ThreadProc));
			thread.IsBackground = true;
			thread.Start();
		}

		/// <summary>
		/// Sets the flag, then blocks with no timeout, polling every 100 ms until the thread exits.
		/// </summary>
		public void Stop()
		{
			AsyncStop();
			while (IsRunning)
			{
				Thread.Sleep(100);
			}
		}

		public void AsyncStop()
		{
			isTerminated = true;
		}

		public bool IsRunning
		{
			get
			{
				return thread!= null && thread.IsAlive;
			}
		}

		public event EventHandler<EventArgs> Finished
		{
			add
			{
				lock (eventGuard)
				{
					finishedHandler += value;
				}
			}
			remove
			{
				lock (eventGuard)
				{
					finishedHandler -= value;
				}
			}
		}

		protected IMPDataBase DataBaseLocal
		{
			get
			{
				return dataBaseLocal;
			}
		}

		protected IMPDataBase DataBaseRoot
		{
			get
			{
				return dataBaseRoot;
			}
		}

		protected bool IsTerminated
		{
			get
			{
				// Calls the owner's handler on every read and returns true if either the owner or
				// this instance asked to stop.
				return checkTerminatedHandler() || isTerminated;
			}
		}

		private void ThreadProc()
		{
			try
			{
				RunAction();
			}
			catch (ThreadAbortException ex)
			{
				Log.Write(ex, Log.MessageType.Warning);
			}
			catch (AbortException absEx)
			{
				Log.Write(absEx, Log.MessageType.Warning);
			}
			catch (Exception ex)
			{
				Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.ProcessingServer.LocalDBConnectionError));
			}
			finally
			{
				// Raised in finally, so subscribers are notified after success, abort or error
				// alike, on the worker thread.
				SendFinished();
			}
		}

		abstract protected void RunAction();

		private void SendFinished()
		{
			EventHandler<EventArgs> tmp = finishedHandler;
			if (tmp != null)
			{
				tmp(this, new EventArgs());
			}
		}

	}
}
