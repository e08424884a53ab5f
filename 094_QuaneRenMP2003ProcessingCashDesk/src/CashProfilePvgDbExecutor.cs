/*
 * Reads CashProfilePvg rows in two ways. Load(cashProfileId) returns every row of a profile
 * through the inherited ExecSql with a separate condition string. Load(cashProfileId, key) narrows
 * the result to one profile and one CashProfilePvgKey, writes the whole WHERE clause into the SQL
 * and runs the query itself on a new context.
 */
using System.Data;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.DataProviders;

namespace QuaneRen.MP2003.ProcessingCashDesk.DBExecutors
{
	public class CashProfilePvgDbExecutor : DbExecutor
	{
        
		public CashProfilePvgDbExecutor(IDbContextManager contextManager, bool loadDeletedRecords) :
			base(contextManager, loadDeletedRecords)
		{
		}

		/// <summary>
		/// Метод возвращает все привилегии касового профиля 
		/// </summary>
		/// <returns>Клиент данных со всеми записями из таблицы привилегий</returns>
		public DataTable Load(int cashProfileId)
		{
            string strSql = string.Format("select * from {0}", SyncConst.CashProfilePvg.TableName);
            string strCondition = string.Format("{1}={0}{1}", DataProviders.QueryParam.ParamsPref, SyncConst.CashProfilePvg.CashProfileId);
            DataProviders.QueryParamCollection parameters = new DataProviders.QueryParamCollection();
            parameters.Add(new DataProviders.QueryParam(SyncConst.CashProfilePvg.TableName, SyncConst.CashProfilePvg.CashProfileId, SyncConst.CashProfilePvg.CashProfileId, cashProfileId));
            return ExecSql(strSql, strCondition, parameters);

		}
		/// <summary>
		/// Unlike the one-argument overload, this one does not go through the inherited ExecSql, so
		/// any handling done inside that method takes no part here.
		/// </summary>
		public DataTable Load(int cashProfileId, int key)
		{
            // Format index 1 is the parameter prefix, and indexes 2 and 3 are column names reused
            // as parameter names, so the two QueryParams below must carry the same names.
            string strSql = string.Format("SELECT * FROM {0} WHERE {2}={1}{2} AND {3}={1}{3}", SyncConst.CashProfilePvg.TableName,
                QueryParam.ParamsPref, SyncConst.CashProfilePvg.CashProfileId, SyncConst.CashProfilePvg.CashProfilePvgKey);
            QueryParamCollection parameters = new QueryParamCollection();
            parameters.Add(new QueryParam(SyncConst.CashProfilePvg.TableName, SyncConst.CashProfilePvg.CashProfileId, SyncConst.CashProfilePvg.CashProfileId, cashProfileId));
            parameters.Add(new QueryParam(SyncConst.CashProfilePvg.TableName, SyncConst.CashProfilePvg.CashProfilePvgKey, SyncConst.CashProfilePvg.CashProfilePvgKey, key));
            PrepQuery query = new PrepQuery(strSql, parameters);
            // The context is disposed as soon as the result is returned.
            using (IDbAccessContext context = ContextManager.CreateContext())
            {
                return context.ExecSql(query);
            }
        }
	}
}
