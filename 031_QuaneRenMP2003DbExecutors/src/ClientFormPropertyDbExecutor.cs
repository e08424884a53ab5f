/*
 * Loads the client form property rows that belong to one client and one form, excluding rows whose
 * delete flag isn't 0. The SQL is formatted from SyncConst column names and given one parameter
 * per placeholder. It then runs as a PrepQuery on a context that is created and disposed inside
 * the call.
 */
using System.Data;

using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.DbExecutors
{
	/// <summary>
	/// SQL executor for ClientFormProperty objects.
	/// </summary>
	public class ClientFormPropertyDbExecutor : DbExecutor
	{
        #region ctor(IDbContextManager contextManager)
        /// <summary>
        /// Creates new SQL executor.
        /// You must provide DB context manager for executor at construction time.
        /// </summary>
        /// <param name="contextManager">DB context manager that execuor will use for operation.</param>
        public ClientFormPropertyDbExecutor(IDbContextManager contextManager, bool loadDeletedRecords) 
            : 
            base(contextManager, loadDeletedRecords) {}
        #endregion              

        /// <summary>
        /// Загружает из ClntFormProperty
        /// </summary>        
        public DataTable Load(int clientID, int clientFormID)
        {
            string sql;
            QueryParamCollection queryParams;
            string fieldClnt, fieldForm;            
            
            fieldClnt = SyncConst.ClntFormProperty.ClntID;
            fieldForm = SyncConst.ClntFormProperty.ClntFormID;            

            // For client 5 and form 2, the placeholders for the client and form columns receive 5
            // and 2, and a row must match both values to be returned.
            sql = "SELECT * FROM {2} " + 
                " WHERE {3} = {0}{3} AND {4} = {0}{4} AND {1} = 0 ";
            sql = string.Format(
                sql,
                QueryParam.ParamsPref,
                DataMapperHelper.DelFlag,
                SyncConst.ClntFormProperty.TableName,
                fieldClnt,
                fieldForm);

            queryParams = new QueryParamCollection();

            // Each parameter is named by its column, which pairs it with the placeholder formed
            // from the prefix and that column.
            queryParams.Add(new QueryParam(
                SyncConst.ClntFormProperty.TableName, fieldClnt, fieldClnt, clientID));
            
            queryParams.Add(new QueryParam(
                SyncConst.ClntFormProperty.TableName, fieldForm, fieldForm, 
                clientFormID));
            
            PrepQuery query = new PrepQuery(sql, queryParams);

            using (IDbAccessContext context = ContextManager.CreateContext())
            {
                return context.ExecSql(query);
            }                        
        }
	}
}
