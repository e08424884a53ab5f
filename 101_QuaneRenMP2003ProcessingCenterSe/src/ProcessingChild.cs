/*
 * Runs the processing center in non-root mode. Start registers the server channel on the
 * configured port, then starts the account service with the pool size. After that it hooks the
 * info event and starts client-side account sync. Stop stops the sync service, removes the handler
 * and stops the account service. A private lock serializes Start, Stop and IsRunning, and Start
 * throws if the center is already running.
 */
using QuaneRen.MP2003.ProcessingCenter.AccountManagement;
using QuaneRen.MP2003.ProcessingCenter.ProcessingEvironment;

namespace QuaneRen.MP2003.ProcessingCenter.Service
{
	internal class ProcessingChild : ProcessingBase
	{
		private int port;
		private int clientsPoolSize;
		private ChildAccountSyncServiceParam childAccountSyncServiceParam;
		private bool isRunning;
		private object guard = new object();

		public ProcessingChild(int port, int clinetsPoolSize, ChildAccountSyncServiceParam childAccountSyncServiceParam)
		{
			this.port = port;
			this.clientsPoolSize = clinetsPoolSize;
			this.childAccountSyncServiceParam = childAccountSyncServiceParam;
		}

		public override void Start()
		{
			lock (guard)
			{
				// IsRunning takes the same guard lock. C# locks are reentrant on the owning
				// thread, so this nested acquire does not deadlock.
				if (IsRunning)
					throw new ProcessingException(CultureStrings.ProcessingServerAlreadyRunning);

				ProcessingBase.RegisterServerChannel(port);
				AccountService.Instance.Start(IsRoot, clientsPoolSize);

				// подписываемся на информационные события процессинга
				ClientAccountSyncService.Instance.ProcessingInfo += OnInfoEvent;

				// Passes false, where ProcessingRoot passes true for the same call.
				ClientAccountSyncService.Instance.Start(false, childAccountSyncServiceParam);
				isRunning = true;
			}
		}

		public override void Stop()
		{
			lock (guard)
			{
				ClientAccountSyncService.Instance.Stop();
				// Removing the handler matters for restarts: without it, the next Start would
				// attach OnInfoEvent a second time and every info event would be handled twice.
				ClientAccountSyncService.Instance.ProcessingInfo -= OnInfoEvent;
				
				AccountService.Instance.Stop();
				
				// Stop does not check IsRunning, so calling it while stopped still calls Stop on
				// both services.
				isRunning = false;
			}
		}

		public override bool IsRunning
		{
			get
			{
				lock (guard)
				{
					return isRunning;
				}
			}
		}

		public override bool IsRoot
		{
			get { return false; }
		}
	}
}
