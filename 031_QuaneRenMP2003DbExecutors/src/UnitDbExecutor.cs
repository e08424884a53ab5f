using System.Data;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.DataProviders;

namespace QuaneRen.MP2003.DbExecutors
{
	/// <summary>
	/// »сполнитель дл€ доступа данных единиц измерени€
	/// </summary>
	public class UnitDbExecutor : DbExecutor
	{
		/// <summary>
		/// Both arguments go straight to DbExecutor. The load below filters out deleted rows in its
		/// own SQL.
		/// </summary>
		public UnitDbExecutor(IDbContextManager contextManager, bool loadDeletedRecords)
			: base(contextManager, loadDeletedRecords)
		{}


		/// <summary>
		/// «агрузить видимые записи по идентификатору единицы измерени€
		/// </summary>
		/// <param name="unitID">»дентификатор записи</param>
		/// <returns>¬ыборка из таблицы</returns>
		public DataTable LoadByUnitID(int unitID)
		{
			// SQL-запрос
			string sql = string.Format
				(
				@"SELECT * FROM {2} " +
				@" WHERE {3} = {0}{3}" +
				@" AND {1} = 0 ",
				QueryParam.ParamsPref,
				DataMapperHelper.DelFlag,
				SyncConst.Unit.TableName,
				SyncConst.Unit.UnitID
				);
			// Формируем параметр запроса к базе
			QueryParamCollection collParams = new QueryParamCollection();
			// The query name must equal the UnitID column so that it binds the {0}{3} placeholder.
			collParams.Add(new QueryParam(SyncConst.Unit.TableName, SyncConst.Unit.UnitID, SyncConst.Unit.UnitID, unitID));
			// A new context is opened per call and disposed when the method returns.
			PrepQuery prepSql = new PrepQuery(sql, collParams);
			// Получаем выборку
			using (IDbAccessContext dbContext = this.ContextManager.CreateContext())
				return dbContext.ExecSql( prepSql );
		}
	}
}
