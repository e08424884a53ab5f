/*
 * Drops registered clients that have gone quiet: every ten seconds a background thread locks the
 * shared ClientInfoList and removes each entry whose last activity is older than its allowed
 * delay. Any exception is logged and ends the thread.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.ProcessingCenter.ProcessingMediator;
using QuaneRen.MP2003.DataProviders;
using SD = System.Data;

namespace QuaneRen.MP2003.ProcessingCenter.Service
{
	using Globals = QuaneRen.Globals;

	#region ClientActivityThread
	internal sealed class ClientActivityThread
	{
		#region Private Fields

		Thread thread;
		bool isTerminated;

		ClientInfoList clientInfoList;
		#endregion

		#region Public Methods

		public void Start (ClientInfoList clientInfoList)
		{
			if (IsRunning)
			{
				throw new ProcessingException(CultureStrings.ClientActivityThreadAlreadyRunning);
			}

			this.clientInfoList = clientInfoList;
			this.isTerminated = false;

			thread = new Thread (new ThreadStart(ThreadProc));
			thread.IsBackground = true;
			thread.Start();
		}

		public void Stop()
		{
			if (!IsRunning)
			{
				return;
			}

			isTerminated = true;

			while (IsRunning)
			{
				Thread.Sleep(100);
			}
		}

		public bool IsRunning 
		{ 
			get 
			{ 
				return thread != null && thread.IsAlive;	
			}
		}
		
		#endregion

		#region Private Methods

		private void ThreadProc()
		{
			try
			{
				while (true)
				{
					// Sleeps first, so a newly started thread waits a full period before its first
					// check; Stop is seen within about a second.
					Sleep(10000);
					if (isTerminated)
					{
						break;
					}

					lock (clientInfoList.SyncObject)
					{
						// Tokens are gathered first and removed after the loop so the list is not
						// changed while it is being enumerated.
						List<Guid> tokensToRemove = new List<Guid>();

						foreach (DictionaryEntry entry in clientInfoList)
						{
							ClientInfo clientInfo = (ClientInfo) entry.Value;
							TimeSpan delayTime = DateTime.Now - clientInfo.LastActivityTime;

							// The allowed delay in milliseconds is the larger of three ping
							// periods and the reply timeout: PingTime 2000 with ReplyTimeout 5000
							// gives 6000, while PingTime 1000 with ReplyTimeout 5000 gives 5000.
							int allowedDelayTime = clientInfo.PingTime*3;
							if (clientInfo.ReplyTimeout > clientInfo.PingTime*3)
							{
								allowedDelayTime = clientInfo.ReplyTimeout;
							}

							if (delayTime.TotalMilliseconds >= allowedDelayTime)
							{
								tokensToRemove.Add(clientInfo.RegToken);
							}
						}

						foreach (Guid token in tokensToRemove)
						{
							clientInfoList.Remove(token);
						}
					}
				}
			}
			catch (Exception ex)
			{
				Globals.Log.Write(ex);
			}
		}
		
		private void Sleep(int time)
		{
			DateTime stopTime = DateTime.UtcNow + new TimeSpan(0, 0, 0, 0, time);

			while (!isTerminated && DateTime.UtcNow < stopTime)
			{
				// One-second steps bound how long Stop blocks after raising the flag.
				Thread.Sleep(1000);
			}
		}
		#endregion
	}
	#endregion
}
