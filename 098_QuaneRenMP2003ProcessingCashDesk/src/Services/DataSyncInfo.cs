using System;

namespace QuaneRen.MP2003.ProcessingCashDesk.Services
{
	/// <summary>
	/// Класс, хранящий информацию о клиенте синхронизации данных
	/// </summary>
	public class DataSyncInfo
	{
		private bool isRunning;
		private bool isOnline;
		private bool inTransaction;
		/// <summary>
		/// Holds DateTime.MinValue when the client has reported no successful transaction.
		/// </summary>
		private DateTime lastSucceededTransTime;
		private bool lastTransFailed;
		private string lastTransInfo;
		private bool isWaiting;

		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="isRunning"></param>
		/// <param name="isOnline"></param>
		/// <param name="inTransaction"></param>
		/// <param name="lastSucceededTransTime"></param>
		/// <param name="lastTransFailed"></param>
		/// <param name="lastTransInfo"></param>
		/// <param name="isWaiting"></param>
		public DataSyncInfo(bool isRunning,
			bool isOnline,
			bool inTransaction,
			DateTime lastSucceededTransTime,
			bool lastTransFailed,
			string lastTransInfo,
			bool isWaiting)
		{
			this.isRunning = isRunning;
			this.isOnline = isOnline;
			this.inTransaction = inTransaction;
			this.lastSucceededTransTime = lastSucceededTransTime;
			this.lastTransFailed = lastTransFailed;
			this.lastTransInfo = lastTransInfo;
			this.isWaiting = isWaiting;
		}

		/// <summary>
		/// Флаг, работает ли клиент синхронизации
		/// </summary>
		public bool IsRunning
		{
			get
			{
				return isRunning;
			}
		}

		/// <summary>
		/// Status of the Communications
		/// </summary>
		public bool IsOnline
		{
			get
			{
				return isOnline;
			}
		}

		/// <summary>
		/// A flag if a Transaction is in Progress
		/// </summary>
		public bool InTransaction
		{
			get
			{
				return inTransaction;
			}
		}

		/// <summary>
		/// Date and Time of the last Successful Transaction
		/// </summary>
		public DateTime LastSucceededTransTime
		{
			get
			{
				return lastSucceededTransTime;
			}
		}

		/// <summary>
		/// A flag indicating if the last Transaction failed because of an error
		/// </summary>
		public bool LastTransFailed
		{
			get
			{
				return lastTransFailed;
			}
		}

		/// <summary>
		/// Message string about the Last Transaction
		/// </summary>
		public string LastTransInfo
		{
			get
			{
				return lastTransInfo;
			}
		}

		/// <summary>
		/// A flag indicating if the SpawnRunning thread is idle or in a transaction wait state
		/// </summary>
		public bool IsWaiting
		{
			get
			{
				return isWaiting;
			}
		}
	}
}
