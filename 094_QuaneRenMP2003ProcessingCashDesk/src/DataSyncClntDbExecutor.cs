/*
 * Looks up rows of the data sync clients table. Load(key) filters on the Key column through a
 * named parameter, and LoadAll returns the whole table. Each builds a PrepQuery and runs it on its
 * own context, which the using block disposes once the DataTable is returned, so neither goes
 * through the inherited ExecSql.
 */
using System.Data;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.DataProviders;

namespace QuaneRen.MP2003.ProcessingCashDesk.DBExecutors
{
	public class DataSyncClntDbExecutor : DbExecutor
	{
        
		public DataSyncClntDbExecutor(IDbContextManager contextManager, bool loadDeletedRecords) :
			base(contextManager, loadDeletedRecords)
		{
		}

		/// <summary>
		/// Метод возвращает клиента с заданным уникальным ключём
		/// </summary>
		/// <param name="key">Уникальный ключ клиента</param>
		/// <returns>Клиент данных с записью из таблицы клиентов синхронизации или с пустой таблицей, если клиент не найден</returns>
		public DataTable Load(string key)
		{
            // The key arrives as a string and is bound as a parameter rather than placed in the
            // SQL text.
            string strSql = string.Format("select * from {1} where {2} = {0}{2}", QueryParam.ParamsPref, SyncConst.DataSyncClients.TableName, 
                SyncConst.DataSyncClients.Key);
            QueryParamCollection parameters = new QueryParamCollection();
            parameters.Add(new QueryParam(SyncConst.DataSyncClients.TableName, SyncConst.DataSyncClients.Key, SyncConst.DataSyncClients.Key, key));
            PrepQuery query = new PrepQuery(strSql, parameters);
            using (IDbAccessContext context = ContextManager.CreateContext())
            {
                return context.ExecSql(query);
            }
		}

        public DataTable LoadAll()
        {
            string strSql = string.Format("select * from {0}", SyncConst.DataSyncClients.TableName);
            // An empty parameter collection is passed because the select has no placeholders.
            PrepQuery query = new PrepQuery(strSql, new QueryParamCollection());
            using (IDbAccessContext context = ContextManager.CreateContext())
            {
                return context.ExecSql(query);
            }
        }
	}
}
