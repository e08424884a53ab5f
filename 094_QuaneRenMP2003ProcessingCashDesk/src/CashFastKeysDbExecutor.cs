/*
 * Loads the fast-key rows of one cash profile. Load passes a select with no WHERE clause, a
 * profile-id condition and its single parameter to the inherited ExecSql.
 */
using System.Data;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.ProcessingCashDesk.DBExecutors
{
	public class CashFastKeysDbExecutor : DbExecutor
	{
		public CashFastKeysDbExecutor(IDbContextManager contextManager, bool loadDeletedRecords) : 
			base(contextManager, loadDeletedRecords)	
		{
		}

		/// <summary>
		/// Метод возвращает быстрые клавиши кассового профиля 
		/// </summary>
		/// <returns>Клиент данных с записями из таблицы быстрых клавиш кассового профиля</returns>
		public DataTable Load(int cashProfileId)
		{
            string strSql = string.Format("select * from {0}", SyncConst.CashProfileKey.TableName);
            // The placeholder is the prefix plus the column name, which is why the QueryParam
            // below reuses CashProfileId as its parameter name; the two must stay in step.
            string strCondition = string.Format("{1}={0}{1}", DataProviders.QueryParam.ParamsPref, SyncConst.CashProfileKey.CashProfileId);
            DataProviders.QueryParamCollection parameters = new DataProviders.QueryParamCollection();
            parameters.Add(new DataProviders.QueryParam(SyncConst.CashProfileKey.TableName, SyncConst.CashProfileKey.CashProfileId, SyncConst.CashProfileKey.CashProfileId, cashProfileId));
            return ExecSql(strSql, strCondition, parameters);

        }
	}
}
