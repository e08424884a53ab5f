using System.Data;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.DataProviders;

namespace QuaneRen.MP2003.DbExecutors
{
	/// <summary>
	/// »сполнитель дл€ доступа данных уровней цен
	/// </summary>
	public class PrcLevelDbExecutor : DbExecutor
	{
		/// <summary>
		/// Both arguments go straight to DbExecutor. The load below filters out deleted rows in its
		/// own SQL.
		/// </summary>
		public PrcLevelDbExecutor(IDbContextManager contextManager, bool loadDeletedRecords)
			: base(contextManager, loadDeletedRecords)
		{}


		/// <summary>
		/// «агрузить видимые записи по идентификатору уровн€ цен
		/// </summary>
		/// <param name="prcLevelID">»дентификатор записи</param>
		/// <returns>¬ыборка из таблицы</returns>
		public DataTable LoadByLevelID(int prcLevelID)
		{
			// SQL-запрос
			string sql = string.Format
				(
				@"SELECT * FROM {2} " +
				@" WHERE {3} = {0}{3}" +
				@" AND {1} = 0 ",
				QueryParam.ParamsPref,
				DataMapperHelper.DelFlag,
				SyncConst.PrcLevel.TableName,
				SyncConst.PrcLevel.PrcLevelID
				);
			// Формируем параметр запроса к базе
			QueryParamCollection collParams = new QueryParamCollection();
			// The value is bound as a parameter whose query name equals the PrcLevelID column,
			// matching the {0}{3} placeholder.
			collParams.Add(new QueryParam(SyncConst.PrcLevel.TableName, SyncConst.PrcLevel.PrcLevelID, SyncConst.PrcLevel.PrcLevelID, prcLevelID));
			// A new context is used for each call and disposed when the method returns.
			PrepQuery prepSql = new PrepQuery(sql, collParams);
			// Получаем выборку
			using (IDbAccessContext dbContext = this.ContextManager.CreateContext())
				return dbContext.ExecSql( prepSql );
		}
	}
}
