using System.Data;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.DataProviders;


namespace QuaneRen.MP2003.DbExecutors
{
	/// <summary>
	///  ласс выполн€ющий различные действи€ над записью, расширенной пол€ми
	/// </summary>
	public class PropertyGrpDbExecutor : DbExecutor
	{
		/// <summary>
		///  онструктор класса
		/// </summary>
		/// <param name="contextManager">ћенеджер контекста доступа к базе</param>
		/// <param name="loadDeletedRecords">ѕризнак загрузки удаленных записей</param>
		public PropertyGrpDbExecutor(IDbContextManager contextManager, bool loadDeletedRecords)
			:base(contextManager, loadDeletedRecords)
		{
		}

		/// <summary>
		/// «агрузить видимые записи по идентификатору группы
		/// </summary>
		/// <param name="propertyGrpID">»дентификатор записи</param>
		/// <returns>¬ыборка из таблицы </returns>
		public DataTable Load(int propertyGrpID)
		{
			// SQL-запрос
			string sql = string.Format
				(
				@"SELECT * FROM {2} " +
				@" WHERE {3} = {0}{3}" +
				@" AND {1} = 0 ",
				QueryParam.ParamsPref,
				DataMapperHelper.DelFlag,
				SyncConst.PropertyGrp.TableName,
				SyncConst.PropertyGrp.PropertyGrpID
				);
			// Формируем параметр запроса к базе
			QueryParamCollection collParams = new QueryParamCollection();
			// The third argument is the parameter name written after ParamsPref in the SQL. It
			// must equal the PropertyGrpID column name used at {3}, or the placeholder and this
			// parameter no longer match.
			collParams.Add(new QueryParam(SyncConst.PropertyGrp.TableName, SyncConst.PropertyGrp.PropertyGrpID, SyncConst.PropertyGrp.PropertyGrpID, propertyGrpID));
			// A new context is opened for each call and disposed by the using block once ExecSql
			// has returned its table.
			PrepQuery prepSql = new PrepQuery(sql, collParams);
			// Получаем выборку
			using (IDbAccessContext dbContext = this.ContextManager.CreateContext())
				return dbContext.ExecSql( prepSql );
		}


		/// <summary>
		/// «агрузить видимые записи по идентификатору группы
		/// </summary>
		/// <param name="propertyGrpID">»дентификатор записи</param>
		/// <returns>¬ыборка из таблицы </returns>
		public DataTable LoadNumbers(int propertyGrpID)
		{
			// SQL-запрос
			string sql = string.Format
				(
				@"SELECT {2}.{4}, {3}.{5} FROM {2} " +
                @"LEFT OUTER JOIN {3} " +
                @" ON {2}.{6} = {3}.{7} " +
                @"AND {3}.{1} = 0 " +
				@" WHERE {2}.{8} = {0}{8}" +
				@" AND {2}.{1} = 0 ",
				QueryParam.ParamsPref,
				DataMapperHelper.DelFlag,
                SyncConst.NumProperty.TableName,
                SyncConst.Numbers.TableName,
                SyncConst.NumProperty.NumPropertyKey,
                SyncConst.Numbers.NumberVal,
                SyncConst.NumProperty.NumberID,
                SyncConst.Numbers.NumberID,
                SyncConst.NumProperty.PropertyGrpID
				);
			// Формируем параметр запроса к базе
			QueryParamCollection collParams = new QueryParamCollection();
			// The deleted-flag test on the Numbers table sits in the ON clause, not in WHERE. A
			// property whose number is missing or deleted therefore still comes back, with a null
			// value column. Moving the test to WHERE would drop such properties.
			collParams.Add(new QueryParam(SyncConst.NumProperty.TableName, SyncConst.NumProperty.PropertyGrpID, SyncConst.NumProperty.PropertyGrpID, propertyGrpID));
			// The single bound value fills the {0}{8} placeholder. Its query name must stay equal
			// to the NumProperty group ID column.
			PrepQuery prepSql = new PrepQuery(sql, collParams);
			// Получаем выборку
			using (IDbAccessContext dbContext = this.ContextManager.CreateContext())
				return dbContext.ExecSql( prepSql );
		}


		/// <summary>
		/// «агрузить видимые записи по идентификатору группы
		/// </summary>
		/// <param name="propertyGrpID">»дентификатор записи</param>
		/// <returns>¬ыборка из таблицы </returns>
		public DataTable LoadStrings(int propertyGrpID)
		{
			// SQL-запрос
			string sql = string.Format
				(
				@"SELECT {2}.{4}, {3}.{5} FROM {2} " +
				@"LEFT OUTER JOIN {3} " +
				@" ON {2}.{6} = {3}.{7} " +
				@"AND {3}.{1} = 0 " +
				@" WHERE {2}.{8} = {0}{8}" +
				@" AND {2}.{1} = 0 ",
				QueryParam.ParamsPref,
				DataMapperHelper.DelFlag,
				SyncConst.StrProperty.TableName,
				SyncConst.Strings.TableName,
				SyncConst.StrProperty.StrPropertyKey,
				SyncConst.Strings.StringVal,
				SyncConst.StrProperty.StringID,
				SyncConst.Strings.StringID,
				SyncConst.StrProperty.PropertyGrpID
				);
			// Формируем параметр запроса к базе
			QueryParamCollection collParams = new QueryParamCollection();
			// As with numbers, the Strings deleted-flag test stays in the join. A property without
			// a live string still returns a row with a null value.
			collParams.Add(new QueryParam(SyncConst.StrProperty.TableName, SyncConst.StrProperty.PropertyGrpID, SyncConst.StrProperty.PropertyGrpID, propertyGrpID));
			// The context lives only for this call and is disposed when the method returns.
			PrepQuery prepSql = new PrepQuery(sql, collParams);
			// Получаем выборку
			using (IDbAccessContext dbContext = this.ContextManager.CreateContext())
				return dbContext.ExecSql( prepSql );
		}


		/// <summary>
		/// «агрузить видимые записи по идентификатору группы
		/// </summary>
		/// <param name="propertyGrpID">»дентификатор записи</param>
		/// <returns>¬ыборка из таблицы </returns>
		public DataTable LoadBinaryData(int propertyGrpID)
		{
			// SQL-запрос
			string sql = string.Format
				(
				@"SELECT {2}.{4}, {3}.{5} FROM {2} " +
				@"LEFT OUTER JOIN {3} " +
				@" ON {2}.{6} = {3}.{7} " +
				@"AND {3}.{1} = 0 " +
				@" WHERE {2}.{8} = {0}{8}" +
				@" AND {2}.{1} = 0 ",
				QueryParam.ParamsPref,
				DataMapperHelper.DelFlag,
				SyncConst.BinaryProperty.TableName,
				SyncConst.BinaryData.TableName,
				SyncConst.BinaryProperty.BinPropertyKey,
				SyncConst.BinaryData.BinaryDataVal,
				SyncConst.BinaryProperty.BinaryID,
				SyncConst.BinaryData.BinaryDataId,
				SyncConst.BinaryProperty.PropertyGrpID
				);
			// Формируем параметр запроса к базе
			QueryParamCollection collParams = new QueryParamCollection();
			// The BinaryData deleted-flag test is part of the join condition. Rows with a missing
			// or deleted binary value still return, with null data.
			collParams.Add(new QueryParam(SyncConst.BinaryProperty.TableName, SyncConst.BinaryProperty.PropertyGrpID, SyncConst.BinaryProperty.PropertyGrpID, propertyGrpID));
			// One context per call, disposed when ExecSql has returned.
			PrepQuery prepSql = new PrepQuery(sql, collParams);
			// Получаем выборку
			using (IDbAccessContext dbContext = this.ContextManager.CreateContext())
				return dbContext.ExecSql( prepSql );
		}
	}
}
