/*
 * Runs a repeating one-minute timer that puts due report tasks into the shared TaskQueue
 * singleton. Start keeps the enabled tasks and starts the timer. On each tick, a task is due when
 * the tick's hour and minute equal its SendingTime; weekly and monthly tasks must also match a day
 * number. Stop halts the timer and drops the task list, and Dispose stops and then releases the
 * timer. While licenses are denied, ticks only log an error.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Timers;

using QuaneRen.MP2003.Globals;
using QuaneRen.Globals;

using Timer = System.Timers.Timer;
using ElapsedEventArgs = System.Timers.ElapsedEventArgs;

namespace QuaneRen.MP2003.MobileDataServer.Service.ReportMailer.InternalAction
{
	/// <summary>
	/// Represents a task scheduler for ReportMailer service.
	/// </summary>
	internal sealed class SchedulerLauncher : IDisposable
	{
		#region Const

		/// <summary>
		/// Sixty seconds in milliseconds; schedules compare only hour and minute, so the tick
		/// matches that resolution.
		/// </summary>
		private readonly double timerInterval = 1000.0 * 60.0;

		#endregion

		#region Instance Fields

		private bool isRunning;
		private bool isDisposed;
		private Timer timer;
		private TaskFeature[] tasks;

		#endregion

		#region Instance Constructors

		public SchedulerLauncher()
		{
			isRunning = false;
			isDisposed = false;
			timer = new Timer(timerInterval);
			timer.AutoReset = true;
			// With no synchronizing object, Elapsed is raised on a thread-pool thread, so the
			// handler rechecks state rather than assuming Start and Stop ordering.
			timer.SynchronizingObject = null;
			timer.Elapsed += new ElapsedEventHandler(OnTimerElapsed);
		}

		#endregion

		#region Instance Methods

		public bool IsRunning
		{
			get
			{
				return isRunning;
			}
		}

		public void Start(IEnumerable<TaskFeature> tasklist)
		{
			if(IsDisposed)
			{
				throw new ObjectDisposedException(CultureStrings.ObjectIsDisposed);
			}

			if(IsRunning)
			{
				throw new MPOnlineException(CultureStrings.SchedulerAlreadyRunning);
			}

			if(tasklist == null)
			{
				throw new ArgumentNullException("tasklist");
			}

			List<TaskFeature> templist = new List<TaskFeature>(tasklist);
			// Copies the sequence first, so later changes to the caller's collection do not affect
			// the running schedule.
			tasks = templist.FindAll(delegate(TaskFeature feature) { return feature.Enabled; }).ToArray();

			timer.Start();
			isRunning = true;
		}

		public void Stop()
		{
			if(!IsRunning)
			{
				return;
			}

			timer.Stop();
			tasks = null;
			isRunning = false;
		}

		public bool IsDisposed
		{
			get
			{
				return isDisposed;
			}
		}

		public void Dispose()
		{
			if(IsDisposed)
			{
				return;
			}

			Stop();
			timer.Dispose();
			isDisposed = true;
		}

		private void OnTimerElapsed(object source, ElapsedEventArgs e)
		{
			// Stop clears tasks, so a tick arriving after Stop finds null and exits.
			if(!IsRunning || IsDisposed || tasks == null)
			{
				return;
			}

			if(tasks.Length == 0)
			{
				return;
			}

			if(LicManager.GetInstance().IsLicensesDeny)
			{
				Log.Write(CultureStrings.LicensesDeny, Log.MessageType.Error, MPLogInfoHolder.GetLogInfo(LogEventCodes.PDTService.ReportMailerServiceCriticalErrorLicensesDeny));
				return;
			}

			try
			{
				DateTime now = e.SignalTime;
				bool sendflag;
				int weekday;

				// foreach reads the array reference once, so Stop nulling the field mid-loop does
				// not break iteration.
				foreach(TaskFeature task in tasks)
				{
					sendflag = false;

					switch(task.PeriodKind)
					{
						case PeriodKind.EveryDay:
							sendflag = (task.SendingTime.Hour == now.Hour && task.SendingTime.Minute == now.Minute);
							break;
						case PeriodKind.EveryWeek:
							// Maps Sunday from 0 to 7, giving Monday=1 through Sunday=7, so a task
							// with DayNumber 7 fires on Sundays.
							weekday = (int)now.DayOfWeek == 0 ? 7 : (int)now.DayOfWeek;
							sendflag = (task.SendingTime.Hour == now.Hour && task.SendingTime.Minute == now.Minute &&
								task.DayNumber == weekday);
							break;
						case PeriodKind.EveryMonth:
							sendflag = (task.SendingTime.Hour == now.Hour && task.SendingTime.Minute == now.Minute &&
								task.DayNumber == now.Day);
							break;
					}

					// Checked per task so a Stop or Dispose during the loop prevents further
					// enqueues.
					if(!IsRunning || IsDisposed)
					{
						break;
					}

					if(sendflag)
					{
						TaskQueue.GetInstance().Enqueue(task);
					}
				}
			}
			catch(ThreadAbortException ex)
			{
				Log.Write(ex, Log.MessageType.Warning, null);
			}
			catch(Exception ex)
			{
				Log.Write(ex, Log.MessageType.Error, null);
			}
		}

		#endregion
	}
}
