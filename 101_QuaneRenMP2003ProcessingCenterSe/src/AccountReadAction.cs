using System.Data;

using IMPDataBase = QuaneRen.MP2003.DataProviders.IMPDataBase;
using PrepQuery = QuaneRen.MP2003.DataProviders.PrepQuery;

namespace QuaneRen.MP2003.ProcessingCenter.Service
{
	/// <summary>
	/// Действие, производимое при запросе на чтение счетов.
	/// </summary>
	internal sealed class AccountReadAction : SyncAction
	{
		#region Private fields

		private long updateNumFrom;
		private long updateNumTo;
		private DataTable result;

		#endregion

		/// <summary>
		/// Создает новый экземпляра объекта, чтения счетов для тех или иных значений номера обновления.
		/// </summary>
		/// <param name="updateNumFrom">Первый номер обновления, начиная с которого нужны данные.</param>
		/// <param name="updateNumTo">Последний номер обновления, данные до которого нужны.</param>
		public AccountReadAction(long updateNumFrom, long updateNumTo)
		{
			this.updateNumFrom = updateNumFrom;
			this.updateNumTo = updateNumTo;
		}

		#region Public properties
		
		/// <summary>
		/// Получает результат выполнения запроса.
		/// </summary>
		public DataTable Result
		{
			get { return result; }
		}

		#endregion
		
		#region Implementation
		
		/// <summary>
		/// Обрабатывает запрос действия синхронизации для получения счетов счетов ограниченного
		/// диапазона по номеру обновления.
		/// </summary>
		protected override void ProcessSyncAction(IMPDataBase dataBase)
		{
			// Locking on the shared database object serializes this read with other actions that
			// lock the same instance, so query parameters and results are not interleaved.
			lock (dataBase)
			{
				// запрос счетов
				PrepQuery updateQuery = AccountQueryBuilder.GetAccountsByUpdateNumQuery();
				updateQuery.Parameters["UpdateNumFromParam"].ParamValue = updateNumFrom;
				updateQuery.Parameters["UpdateNumToParam"].ParamValue = updateNumTo;
				// Whether both bounds are inclusive is decided by the query from
				// AccountQueryBuilder. Both values are passed unchanged, with no check that from
				// is not greater than to.
				result = dataBase.GetDir(updateQuery, false);
			}
		}
		
		#endregion
	}
}
