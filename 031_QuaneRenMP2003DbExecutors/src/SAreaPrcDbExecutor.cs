using System.Data;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.DataProviders;

namespace QuaneRen.MP2003.DbExecutors
{
	/// <summary>
	/// »сполнитель дл€ доступа данных пол€ расширени€ торговой точки
	/// </summary>
	public class SAreaPrcDbExecutor : DbExecutor
	{
		/// <summary>
		/// Both arguments go straight to DbExecutor. The load below always adds a deleted-flag
		/// filter of its own.
		/// </summary>
		public SAreaPrcDbExecutor(IDbContextManager contextManager, bool loadDeletedRecords)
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
				SyncConst.SAreaPrc.TableName,
				SyncConst.SAreaPrc.PrcLevelID
				);
			// Формируем параметр запроса к базе
			QueryParamCollection collParams = new QueryParamCollection();
			// Filters by price level rather than by a row key, so several non-deleted rows can
			// come back. The query name must equal the PrcLevelID column.
			collParams.Add(new QueryParam(SyncConst.SAreaPrc.TableName, SyncConst.SAreaPrc.PrcLevelID, SyncConst.SAreaPrc.PrcLevelID, prcLevelID));
			// The context is opened per call and disposed on return.
			PrepQuery prepSql = new PrepQuery(sql, collParams);
			// Получаем выборку
			using (IDbAccessContext dbContext = this.ContextManager.CreateContext())
				return dbContext.ExecSql( prepSql );
		}
	}
}
