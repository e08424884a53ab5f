/*
 * Runs the processing center in root mode. After registering the channel and starting the account
 * service, it starts loyalty integration, then server-side account sync, then client-side account
 * sync. Each service's event handlers are attached before that service starts. Stop stops both
 * sync services, then loyalty integration, then the account service, detaching each handler as it
 * goes. A private lock serializes Start, Stop and IsRunning. The root also reports the sync-client
 * list held by the server-side sync service.
 */
using System.Collections.Generic;
using QuaneRen.MP2003.ProcessingCenter.ProcessingEvironment;
using QuaneRen.MP2003.ProcessingCenter.AccountManagement;
using QuaneRen.MP2003.ProcessingCenter.LoyaltyIntegration;

namespace QuaneRen.MP2003.ProcessingCenter.Service
{
	internal class ProcessingRoot : ProcessingBase
	{
		private int port;
		private int poolSize;
		private bool isRunning;
		private ChildAccountSyncServiceParam childAccountSyncServiceParam;
		private RootAccountSyncServiceParam rootAccountSyncServiceParam;
		private LoyaltyIntegrationParam loyaltyIntegrationParam;
		private object guard = new object();

		public ProcessingRoot(
			int port, int poolSize,
			ChildAccountSyncServiceParam childAccountSyncServiceParam,
			RootAccountSyncServiceParam rootAccountSyncServiceParam,
			LoyaltyIntegrationParam loyaltyIntegrationParam
			)
		{
			this.port = port;
			this.poolSize = poolSize;
			this.childAccountSyncServiceParam = childAccountSyncServiceParam;
			this.rootAccountSyncServiceParam = rootAccountSyncServiceParam;
			this.loyaltyIntegrationParam = loyaltyIntegrationParam;
		}

		public override void Start()
		{
			lock (guard)
			{
				if (IsRunning)
					throw new ProcessingException(CultureStrings.ProcessingServerAlreadyRunning);

				ProcessingBase.RegisterServerChannel(port);
				AccountService.Instance.Start(IsRoot, poolSize);

				// подписываемся на информационные события процессинга
				LoyaltyIntegrationService.Instance.ProcessingInfo += OnInfoEvent;
				// Only loyalty integration supplies the cycle start and stop events, so only it
				// gets these two extra handlers.
				LoyaltyIntegrationService.Instance.ProcessingStartCycle += OnStartCycleEvent;
				LoyaltyIntegrationService.Instance.ProcessingStopCycle += OnStopCycleEvent;

				// Handlers are attached before Start, so events raised while the service starts
				// are already delivered.
				LoyaltyIntegrationService.Instance.Start(loyaltyIntegrationParam);

				// подписываемся на информационные события процессинга
				ServerAccountSyncService.Instance.ProcessingInfo += OnInfoEvent;
				ServerAccountSyncService.Instance.Start(rootAccountSyncServiceParam);

				// подписываемся на информационные события процессинга
				ClientAccountSyncService.Instance.ProcessingInfo += OnInfoEvent;
				// Passes true here, while ProcessingChild passes false for the same call.
				ClientAccountSyncService.Instance.Start(true, childAccountSyncServiceParam);

				isRunning = true;
			}
		}

		public override void Stop()
		{
			lock (guard)
			{
				// The account service was started first and is stopped last, after every service
				// started on top of it has been stopped.
				ServerAccountSyncService.Instance.Stop();
				ServerAccountSyncService.Instance.ProcessingInfo -= OnInfoEvent;

				ClientAccountSyncService.Instance.Stop();
				ClientAccountSyncService.Instance.ProcessingInfo -= OnInfoEvent;

				LoyaltyIntegrationService.Instance.Stop();
				LoyaltyIntegrationService.Instance.ProcessingInfo -= OnInfoEvent;
				// Every handler added in Start is removed here. A later Start then attaches
				// exactly one copy of each instead of duplicates.
				LoyaltyIntegrationService.Instance.ProcessingStartCycle -= OnStartCycleEvent;
				LoyaltyIntegrationService.Instance.ProcessingStopCycle -= OnStopCycleEvent;

				AccountService.Instance.Stop();
				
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
			get { return true; }
		}

		public override List<ProcessingSyncInfo> CreateProcessingSyncClientsList()
		{
			// Returns whatever the server-side sync service builds, which ProcessingRoot starts in
			// Start.
			return ServerAccountSyncService.Instance.CreateClientsList();
		}
	}
}
