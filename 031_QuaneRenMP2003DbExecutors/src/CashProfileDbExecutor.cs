using System.Data;

using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.DbExecutors
{
	/// <summary>
	/// SQL executor for CashProfile objects.
	/// </summary>
	public class CashProfileDbExecutor : DbExecutor
	{
        #region ctor(IDbContextManager contextManager)
        /// <summary>
        /// Creates new SQL executor.
        /// You must provide DB context manager for executor at construction time.
        /// </summary>
        /// <param name="contextManager">DB context manager that execuor will use for operation.</param>
        public CashProfileDbExecutor(IDbContextManager contextManager, bool loadDeletedRecords) 
            : 
            base(contextManager, loadDeletedRecords) {}
        #endregion              

        /// <summary>
        /// Загружает запись CashProfile по ID
        /// </summary>        
        public DataTable LoadByID(int cashProfileID)
        {
            string sql;
            QueryParamCollection queryParams;
            string field;
            string tableName;

            field = SyncConst.CashProfile.CashProfileId;
            tableName = SyncConst.CashProfile.TableName;

            // Deleted profiles are excluded by a fixed "= 0" test in the SQL, whatever
            // loadDeletedRecords was given. The flag column comes from SyncConst.DelFlagField
            // here.
            sql = "select * from {2} where {3} = {0}{3} and {1} = 0 ";
            sql = string.Format(
                sql,
                QueryParam.ParamsPref,
                SyncConst.DelFlagField,
                tableName,
                field);

            queryParams = new QueryParamCollection();
            // The parameter name is the CashProfileId column name, matching the {0}{3}
            // placeholder. Both come from the same field variable, so they stay in step.
            queryParams.Add(new QueryParam(tableName, field, field, cashProfileID));

            PrepQuery query = new PrepQuery(sql, queryParams);

            // Returning inside using still disposes the context once ExecSql has produced the
            // table.
            using (IDbAccessContext context = ContextManager.CreateContext())
            {
                return context.ExecSql(query);
            }                        
        }
	}
}
