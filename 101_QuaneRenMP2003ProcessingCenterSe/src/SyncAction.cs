using System;

using IMPDataBase = QuaneRen.MP2003.DataProviders.IMPDataBase;

namespace QuaneRen.MP2003.ProcessingCenter.Service
{
	/// <summary>
	/// Базовый класс для всех действий, производимых для выполнения процедур синхронизации.
	/// </summary>
	internal abstract class SyncAction
	{
		private System.TimeSpan? processingTime;

		public SyncAction()
		{
		}

		/// <summary>
		/// Получает время обработки запроса на синхронизацию.
		/// </summary>
		public System.TimeSpan? ProcessingTime
		{
			get { return processingTime; }
		}

		/// <summary>
		/// Позволяет обработать запрос действия синхронизации.
		/// </summary>
		public void ProcessAction(IMPDataBase dataBase)
		{
			// Elapsed time uses local wall-clock time, so a clock adjustment during processing
			// skews the measured value.
			DateTime start = DateTime.Now;
			try
			{
				ProcessSyncAction(dataBase);
			}
			finally
			{
				// Set in finally, so ProcessingTime is filled even when ProcessSyncAction throws.
				// It stays null only until the first call.
				processingTime = DateTime.Now - start;
			}
		}

		/// <summary>
		/// Обрабатывает запрос действия синхронизации.
		/// </summary>
		protected abstract void ProcessSyncAction(IMPDataBase dataBase);
	}
}
