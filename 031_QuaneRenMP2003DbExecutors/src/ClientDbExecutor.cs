using System.Data;

using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.DbExecutors
{
	/// <summary>
	/// SQL executor for Client objects.
	/// </summary>
	public class ClientDbExecutor : DbExecutor
	{
        #region ctor(IDbContextManager contextManager)
        /// <summary>
        /// Creates new SQL executor.
        /// You must provide DB context manager for executor at construction time.
        /// </summary>
        /// <param name="contextManager">DB context manager that execuor will use for operation.</param>
        public ClientDbExecutor(IDbContextManager contextManager, bool loadDeletedRecords) 
            : 
            base(contextManager, loadDeletedRecords) {}
        #endregion              

        /// <summary>
        /// Загружает запись клиента по ID
        /// </summary>        
        public DataTable LoadByID(int clientID)
        {
            string sql;
            QueryParamCollection queryParams;
            string field;
            string tableName;

            field = SyncConst.Clnt.ClntID;
            tableName = SyncConst.Clnt.TableName;

            // Deleted clients are filtered by a fixed test in the SQL, independent of the
            // loadDeletedRecords setting. A client ID with no live row gives an empty table.
            sql = "select * from {2} where {3} = {0}{3} and {1} = 0 ";
            sql = string.Format(
                sql,
                QueryParam.ParamsPref,
                DataMapperHelper.DelFlag,
                tableName,
                field);

            queryParams = new QueryParamCollection();
            queryParams.Add(new QueryParam(tableName, field, field, clientID));

            PrepQuery query = new PrepQuery(sql, queryParams);

            using (IDbAccessContext context = ContextManager.CreateContext())
            {
                return context.ExecSql(query);
            }                        
        }
        
        public DataTable LoadAll()
        {
            string sql;
            QueryParamCollection queryParams;

            // There are no placeholders, so the parameter collection below stays empty.
            sql = "select * from {1} where {0} = 0 ";
            sql = string.Format(
                sql,
                DataMapperHelper.DelFlag,
                SyncConst.Clnt.TableName);

            queryParams = new QueryParamCollection();

            PrepQuery query = new PrepQuery(sql, queryParams);

            using (IDbAccessContext context = ContextManager.CreateContext())
            {
                return context.ExecSql(query);
            }
        }
        
        /// <summary>
        /// Выборка первых N клиентов
        /// </summary>
        /// <param name="count">Максимальное количество выбираемых записей</param>
        /// <returns>Data table с клиентами</returns>
        public DataTable LoadTop(int count)
        {
            string sql = string.Format("select * from {0}", 
                SyncConst.Clnt.TableName);
            // No column condition is supplied here. count is passed to ExecSql as the row limit.
            string filter = string.Empty;
            
            QueryParamCollection qparams = new QueryParamCollection();            
            
            return ExecSql(sql, filter, qparams, count);
        }

        /// <summary>
        /// Выборка первых N клиентов из фильтром
        /// </summary>
        /// <param name="count">Максимальное количество выбираемых записей</param>
        /// <param name="name">Фильтр. Выбираются только записи, для которых
        /// имя клиента содержит переданное значение </param>
        /// <returns>Data table с клиентами</returns>
        public DataTable LoadTop(string name, int count)
        {
            string sql = string.Format("select * from {0}", 
                SyncConst.Clnt.TableName);
            // This is a contains match on the client name: name "ann" becomes the parameter value
            // "%ann%".
            string filter = string.Format("{1} LIKE {0}{1}", 
                QueryParam.ParamsPref, SyncConst.Clnt.ClntName);
            
            QueryParamCollection qparams = new QueryParamCollection();            
            // % and _ inside name keep their LIKE meaning. A null name concatenates to "%%", which
            // matches every non-null client name.
            qparams.Add(new QueryParam(SyncConst.Clnt.TableName, 
                SyncConst.Clnt.ClntName, SyncConst.Clnt.ClntName, "%" + name + "%"));
            
            // count is the maximum number of rows, per the parameter description. The SQL has no
            // ORDER BY, so which rows are picked is not set here.
            return ExecSql(sql, filter, qparams, count);
        }
    }    
}
