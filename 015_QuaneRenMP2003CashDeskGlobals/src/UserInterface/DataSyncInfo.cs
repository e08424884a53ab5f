using System;


namespace QuaneRen.MP2003.CashDesk.Globals.UserInterface {
	/// <summary>
	/// Информация о состоянии синхронизации.
	/// </summary>
	public struct DataSyncInfo {
		/// <summary>
		/// Запущена
		/// </summary>
		private bool isRunning;
		/// <summary>
		/// Состояние
		/// </summary>
		private bool isOnline;
		/// <summary>
		/// Транзакция
		/// </summary>
		private bool inTransaction;
		/// <summary>
		/// Последняя транзакция
		/// </summary>
		private DateTime lastSucceededTransTime;
		/// <summary>
		/// Ошибка
		/// </summary>
		private bool lastTransFailed;
		/// <summary>
		/// Информационное сообщение
		/// </summary>
		private string lastTransInfo;
		/// <summary>
		/// Ожидание
		/// </summary>
		private bool isWaiting;

		/// <summary>
		/// Инициализация класса.
		/// </summary>
		/// <param name="isRunning">Запущена</param>
		/// <param name="isOnline">Состояние</param>
		/// <param name="inTransaction">Транзакция</param>
		/// <param name="lastSucceededTransTime">Последняя транзакция</param>
		/// <param name="lastTransFailed">Ошибка</param>
		/// <param name="lastTransInfo">Информационное сообщение</param>
		/// <param name="isWaiting">Ожидание</param>
		public DataSyncInfo(bool isRunning, bool isOnline, bool inTransaction,
			System.DateTime lastSucceededTransTime, bool lastTransFailed, string lastTransInfo, bool isWaiting) {
			// All state is fixed at construction; a struct copy never changes afterwards, so a new
			// snapshot must be built for each status change.
			this.isRunning = isRunning;
			this.isOnline = isOnline;
			this.inTransaction = inTransaction;
			// A default-constructed value leaves this at DateTime.MinValue and every flag false,
			// so callers cannot tell "never synced" from an unset struct by the flags alone.
			this.lastSucceededTransTime = lastSucceededTransTime;
			this.lastTransFailed = lastTransFailed;
			// May be null when a default-constructed value is used.
			this.lastTransInfo = lastTransInfo;
			this.isWaiting = isWaiting;
		}
		/// <summary>
		/// Запущена.
		/// </summary>
		public bool IsRunning {
			get {
				return isRunning;
			}
		}
		/// <summary>
		/// Состояние.
		/// </summary>
		public bool IsOnline {
			get {
				return isOnline;
			}
		}
		/// <summary>
		/// Транзакция.
		/// </summary>
		public bool InTransaction {
			get {
				return inTransaction;
			}
		}
		/// <summary>
		/// Последняя транзакция.
		/// </summary>
		public System.DateTime LastSucceededTransTime {
			get {
				return lastSucceededTransTime;
			}
		}
		/// <summary>
		/// Ошибка.
		/// </summary>
		public bool LastTransFailed {
			get {
				return lastTransFailed;
			}
		}
		/// <summary>
		/// Информационное сообщение.
		/// </summary>
		public string LastTransInfo {
			get {
				return lastTransInfo;
			}
		}
		/// <summary>
		/// Ожидание.
		/// </summary>
		public bool IsWaiting {
			get {
				return isWaiting;
			}
		}
	}
}
