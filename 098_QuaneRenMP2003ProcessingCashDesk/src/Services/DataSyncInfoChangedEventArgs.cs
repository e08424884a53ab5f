using System;

namespace QuaneRen.MP2003.ProcessingCashDesk.Services
{
	/// <summary>
	/// Класс, используемый для сообщения об изменении информации о клиенте синхронизации данных
	/// </summary>
	public class DataSyncInfoChangedEventArgs : EventArgs
	{
		private DataSyncInfo dataSyncInfo;

		/// <summary>
		/// И.инициализации
		/// </summary>
		/// <param name="dataSyncInfo">информация о клиенте синхронизации данных</param>
		public DataSyncInfoChangedEventArgs(DataSyncInfo dataSyncInfo)
		{
			this.dataSyncInfo = dataSyncInfo;
		}

		/// <summary>
		/// Информация о клиенте синхронизации данных
		/// </summary>
		public DataSyncInfo DataSyncInfo
		{
			get
			{
				return dataSyncInfo;
			}
		}
	}
}
