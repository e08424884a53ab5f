using System.Data;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.DataProviders;

namespace QuaneRen.MP2003.DbExecutors
{
	/// <summary>
	/// »сполнитель дл€ доступа данных группы расширений
	/// </summary>
	public class ExtGroupDbExecutor : DbExecutor
	{
		/// <summary>
		/// Both arguments go straight to DbExecutor. The load below adds its own deleted-flag
		/// filter in the SQL text.
		/// </summary>
		public ExtGroupDbExecutor(IDbContextManager contextManager, bool loadDeletedRecords)
			: base(contextManager, loadDeletedRecords)
		{}

		/// <summary>
		/// «агрузить видимые записи по идентификатору группы
		/// </summary>
		/// <param name="extGroupID">»дентификатор записи</param>
		/// <returns>¬ыборка из таблицы </returns>
		public DataTable Load(int extGroupID)
		{
			// SQL-запрос
			string sql = string.Format
				(
				@"SELECT * FROM {2} " +
				@" WHERE {3} = {0}{3}" +
				@" AND {1} = 0 ",
				QueryParam.ParamsPref,
				DataMapperHelper.DelFlag,
				SyncConst.ExtGrp.TableName,
				SyncConst.ExtGrp.ExtGrpID
				);
			// Формируем параметр запроса к базе
			QueryParamCollection collParams = new QueryParamCollection();
			// The query name must equal the ExtGrpID column so that it binds the {0}{3}
			// placeholder.
			collParams.Add(new QueryParam(SyncConst.ExtGrp.TableName, SyncConst.ExtGrp.ExtGrpID, SyncConst.ExtGrp.ExtGrpID, extGroupID));
			// The context is disposed when the method returns.
			PrepQuery prepSql = new PrepQuery(sql, collParams);
			// Получаем выборку
			using (IDbAccessContext dbContext = this.ContextManager.CreateContext())
				return dbContext.ExecSql( prepSql );
		}
	}
}
