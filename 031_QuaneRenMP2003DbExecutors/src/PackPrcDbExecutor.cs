using System.Data;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.DataProviders;

namespace QuaneRen.MP2003.DbExecutors
{
	/// <summary>
	/// »сполнитель дл€ доступа данных упаковок
	/// </summary>
	public class PackPrcDbExecutor : DbExecutor
	{
		/// <summary>
		/// Both arguments go straight to DbExecutor. Each load below adds its own deleted-flag test
		/// to the SQL.
		/// </summary>
		public PackPrcDbExecutor(IDbContextManager contextManager, bool loadDeletedRecords)
			: base(contextManager, loadDeletedRecords)
		{}


		/// <summary>
		/// «агрузить видимые записи по идентификатору упаковки
		/// </summary>
		/// <param name="packID">»дентификатор записи</param>
		/// <returns>¬ыборка из таблицы</returns>
		public DataTable LoadByPackID(int packID)
		{
			// SQL-запрос
			string sql = string.Format
				(
				@"SELECT * FROM {2} " +
				@" WHERE {3} = {0}{3}" +
				@" AND {1} = 0 ",
				QueryParam.ParamsPref,
				DataMapperHelper.DelFlag,
				SyncConst.PackPrc.TableName,
				SyncConst.PackPrc.PackID
				);
			// Формируем параметр запроса к базе
			QueryParamCollection collParams = new QueryParamCollection();
			// Filters only by pack, so rows for every price level of that pack are returned.
			collParams.Add(new QueryParam(SyncConst.PackPrc.TableName, SyncConst.PackPrc.PackID, SyncConst.PackPrc.PackID, packID));
			// The context is disposed once ExecSql returns.
			PrepQuery prepSql = new PrepQuery(sql, collParams);
			// Получаем выборку
			using (IDbAccessContext dbContext = this.ContextManager.CreateContext())
				return dbContext.ExecSql( prepSql );
		}

        /// <summary>
        /// «агрузить видимые записи дл€ конкретного товара.
        /// </summary>
        /// <param name="packId">»дентификатор товара.</param>
        /// <param name="priceLevelId">”ровень цен.</param>
        /// <returns>¬ыборка из базы данных.</returns>
        public DataTable Load(int packId, int priceLevelId)
        {
            // —труктура запроса.
            string sql = string.Format(@"SELECT * FROM {2} " + // TableName.
                                       @" WHERE {3} = {0}{3}" + // Prifix. PackID.
                                       @" AND {4} = {0}{4}" + // Prifix. PrcLevelID
                                       @" AND {1} = 0 ", // DataMapperHelper.DelFlag
                                       QueryParam.ParamsPref,
                                       DataMapperHelper.DelFlag,
                                       SyncConst.PackPrc.TableName,
                                       SyncConst.PackPrc.PackID, 
                                       SyncConst.PackPrc.PrcLevelID);

            // ‘ормируем параметр запроса к базе.
            QueryParamCollection collParams = new QueryParamCollection();
            // Each of the two placeholders needs its own parameter, named after its column.
            // Removing either leaves its {0}{n} placeholder without a match.
            collParams.Add(new QueryParam(SyncConst.PackPrc.TableName, SyncConst.PackPrc.PackID, SyncConst.PackPrc.PackID, packId));
            // With both filters combined by AND, only rows for this pack at this price level that
            // are not deleted are returned.
            collParams.Add(new QueryParam(SyncConst.PackPrc.TableName, SyncConst.PackPrc.PrcLevelID, SyncConst.PackPrc.PrcLevelID, priceLevelId));
            // One context per call, disposed on return.
            PrepQuery prepSql = new PrepQuery(sql, collParams);

            // ѕолучаем выборку.
            using (IDbAccessContext dbContext = this.ContextManager.CreateContext())
                return dbContext.ExecSql( prepSql );
        }
	}
}
