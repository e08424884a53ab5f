/*
 * Loads account type rows as DataTables, either one by ID or all of them. Each method formats SQL
 * from table and column names in SyncConst and DataMapperHelper. It then builds a parameter
 * collection, wraps both in a PrepQuery and runs it on a context that is opened and disposed
 * within the call. Both queries keep only rows whose delete flag is 0.
 */
using System.Data;

using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.DbExecutors
{
	/// <summary>
    /// Summary description for AccountTypeDbExecutor.
	/// </summary>
	public class AccountTypeDbExecutor : DbExecutor
	{
		public AccountTypeDbExecutor(IDbContextManager contextManager, bool loadDeletedRecords) 
            :
            base(contextManager, loadDeletedRecords)
		{
		}

        public DataTable LoadByID(int accountTypeID)
        {
            string sql;
            QueryParamCollection queryParams;
            string field;
            string tableName;

            field = SyncConst.AccountType.AccountTypeID;
            tableName = SyncConst.AccountType.TableName;

            // With prefix P, table T and ID field F, the format yields "select * from T where F =
            // PF and <flag> = 0", so the placeholder name is the prefix joined to the field name.
            sql = "select * from {2} where {3} = {0}{3} and {1} = 0 ";
            sql = string.Format(
                sql,
                QueryParam.ParamsPref,
                DataMapperHelper.DelFlag,
                tableName,
                field);

            queryParams = new QueryParamCollection();
            // The single parameter carries the requested ID and is built with the same field name
            // as the placeholder above.
            queryParams.Add(new QueryParam(tableName, field, field, accountTypeID));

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

            sql = "select * from {1} where {0} = 0 ";
            sql = string.Format(
                sql,
                DataMapperHelper.DelFlag,
                SyncConst.AccountType.TableName);

            // The collection stays empty because this query has no placeholders.
            queryParams = new QueryParamCollection();

            PrepQuery query = new PrepQuery(sql, queryParams);

            using (IDbAccessContext context = ContextManager.CreateContext())
            {
                return context.ExecSql(query);
            }
        }
        
        
  }
}
