/*
 * Loads client form item rows as DataTables, either every item of one form or a single item
 * identified by form and item ID. Both methods format SQL from SyncConst column names and add one
 * QueryParam per placeholder. They wrap these in a PrepQuery and run it on a context created and
 * disposed within the call, keeping only rows whose delete flag is 0.
 */
using System.Data;

using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.DbExecutors
{
	/// <summary>
	/// SQL executor for ClientFormItems objects.
	/// </summary>
	public class ClientFormItemsDbExecutor : DbExecutor
	{
        #region ctor(IDbContextManager contextManager)
        /// <summary>
        /// Creates new SQL executor.
        /// You must provide DB context manager for executor at construction time.
        /// </summary>
        /// <param name="contextManager">DB context manager that execuor will use for operation.</param>
        public ClientFormItemsDbExecutor(IDbContextManager contextManager, bool loadDeletedRecords) 
            : 
            base(contextManager, loadDeletedRecords) {}
        #endregion              


        /// <summary>
        /// Загружает все записи из ClntFormItems по ClntFormID
        /// </summary>        
        
        public DataTable Load(int clientFormID)
        {
            string sql;
            QueryParamCollection queryParams;
            string fieldFormID, orderNum;
            
            fieldFormID = SyncConst.ClntFormItems.ClntFormID;
            orderNum = SyncConst.ClntFormItems.OrderNum;

            // Items come back sorted by their order number column, so callers receive them in that
            // sequence and not in whatever order the database produces.
            sql = "SELECT * FROM {2} " + 
                " WHERE {3} = {0}{3} AND {1} = 0 " + 
                " ORDER BY {4} ";
            sql = string.Format(
                sql,
                QueryParam.ParamsPref,
                DataMapperHelper.DelFlag,
                SyncConst.ClntFormItems.TableName,
                fieldFormID,
                orderNum);

            queryParams = new QueryParamCollection();
            // The form ID parameter matches the single placeholder in the WHERE clause; the ORDER
            // BY needs none.
            queryParams.Add(new QueryParam(SyncConst.ClntFormItems.TableName, fieldFormID, fieldFormID, clientFormID));

            PrepQuery query = new PrepQuery(sql, queryParams);

            using (IDbAccessContext context = ContextManager.CreateContext())
            {
                return context.ExecSql(query);
            }                        
        }

        /// <summary>
        /// Загружает запись из ClntFormItems по ClntFormID и ClntFormItemID
        /// </summary>        
        public DataTable Load(int clientFormID, int clientFormItemID)
        {
            string sql;
            QueryParamCollection queryParams;
            string fieldFormID, fieldItemID;
            QueryParam queryParam;
            
            fieldFormID = SyncConst.ClntFormItems.ClntFormID;
            fieldItemID = SyncConst.ClntFormItems.ClntFormItemID;

            // With table T, form column A, item column B and prefix P, the text becomes "SELECT *
            // FROM T WHERE A = PA AND B = PB AND <flag> = 0". The two placeholders differ because
            // each is named after its own column.
            sql = "SELECT * FROM {2} " + 
                " WHERE {3} = {0}{3} AND {4} = {0}{4} AND {1} = 0 ";
            sql = string.Format(
                sql,
                QueryParam.ParamsPref,
                DataMapperHelper.DelFlag,
                SyncConst.ClntFormItems.TableName,
                fieldFormID,
                fieldItemID);

            queryParams = new QueryParamCollection();

            // The queryParam variable is reused: each instance is added to the collection before
            // the next is created, so both parameters remain in it.
            queryParam = new QueryParam(
                SyncConst.ClntFormItems.TableName, fieldFormID, fieldFormID, clientFormID);
            queryParams.Add(queryParam);

            queryParam = new QueryParam(
                SyncConst.ClntFormItems.TableName, fieldItemID, fieldItemID, clientFormItemID);
            queryParams.Add(queryParam);

            PrepQuery query = new PrepQuery(sql, queryParams);

            using (IDbAccessContext context = ContextManager.CreateContext())
            {
                return context.ExecSql(query);
            }                        
        }
    }
}
