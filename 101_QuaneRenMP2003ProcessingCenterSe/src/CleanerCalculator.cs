using System;

using QuaneRen.Globals;

using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

using QuaneRen.MP2003.ProcessingCenter;

namespace QuaneRen.MP2003.ProcessingCenter.Service
{
	/// <summary>
	/// Decides once per Step call whether the daily cleanup should run, at most once per calendar
	/// day at the configured time of day.
	/// </summary>
	internal class CleanerCalculator
	{
		/// <summary>
		/// Set once per process; the first Step compares it with today's cleanup time.
		/// </summary>
		private static readonly DateTime appStartedDateTime;

		static CleanerCalculator()
		{		
			appStartedDateTime = DateTime.Now;
		}

		public CleanerCalculator()
		{
			this.lastCleaningTime = CleanerCalculator.emptyTime;
		}

		private static readonly DateTime emptyTime = new DateTime(0);
		
		private DateTime lastCleaningTime = emptyTime;

		private TimeSpan cleanerStartTime = new TimeSpan(0);
		private DateTime nextCleanerStartDateTime = DateTime.Now;
		
		/// <summary>
		/// Schedules the next run today at the given time, or tomorrow if that moment has already
		/// passed, e.g. 03:00 at 10:00 gives tomorrow 03:00.
		/// </summary>
		public void Init(TimeSpan cleanerStartTime)
		{
			this.cleanerStartTime = cleanerStartTime;
			
			this.nextCleanerStartDateTime = DateTime.Today + cleanerStartTime;
			if (this.nextCleanerStartDateTime < DateTime.Now)
				this.nextCleanerStartDateTime = DateTime.Today + TimeSpan.FromDays(1)
					+ cleanerStartTime;
		}
				
		/// <summary>
		/// Вычисляет нужно ли запускать клининг и переделает значения полей lastCleaningTime,
		/// nextCleanerStartDateTime по новым значениям.
		/// </summary>
		public bool Step()
		{
			// Момент запуска клининга
			DateTime cleaningMoment = DateTime.Today + this.cleanerStartTime;
			// Сколько секунд прошло от приложения до момента запуска клининга
			TimeSpan seconds = cleaningMoment - appStartedDateTime;
			// Сколько секунд прошло от момента запуска клининга до запуска приложения
			TimeSpan delaySeconds = appStartedDateTime - cleaningMoment;
			// Час 
			TimeSpan hour = TimeSpan.FromHours(1);
			
			// Если это первое вычисление
			if (this.lastCleaningTime == emptyTime)
				// Если клининг был не сегодня, и приложение запускается раньше запуска клининга
				// на 1 час, или клининг был сегодня и запуск приложения после запуска клининга на 1 час
				if (seconds.TotalSeconds > 0 && seconds < hour ||
					delaySeconds.TotalSeconds > 0 && delaySeconds < hour)
				{
					this.lastCleaningTime = DateTime.Now;						
					this.nextCleanerStartDateTime = DateTime.Today + TimeSpan.FromDays(1) 
						+ this.cleanerStartTime;
					// Запускаем первый клининг
					return true;
				}

			// Otherwise the first call runs no cleanup and moves the next run to tomorrow.
			if (this.lastCleaningTime == emptyTime)
			{
				this.lastCleaningTime = DateTime.Now;
				this.nextCleanerStartDateTime = DateTime.Today + TimeSpan.FromDays(1) 
					+ this.cleanerStartTime;
				return false;
			}	
										
			// Both conditions are required: not yet cleaned today and the scheduled moment has
			// passed.
			if (this.lastCleaningTime.Date < DateTime.Now.Date &&
					this.nextCleanerStartDateTime < DateTime.Now)
			{
				this.lastCleaningTime = DateTime.Now;	
				this.nextCleanerStartDateTime = DateTime.Today + TimeSpan.FromDays(1) 
					+ this.cleanerStartTime;
				return true;
			}	
						
			return false;
		}
	}
}
