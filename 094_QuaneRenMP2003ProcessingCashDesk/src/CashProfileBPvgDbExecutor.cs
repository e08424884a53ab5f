/*
 * Returns the CashProfileBPvg rows that belong to one cash profile id. Load follows the same
 * pattern as the other executors here: a select over the whole table, a condition comparing
 * CashProfileId with a parameter of the same name, and one QueryParam carrying the id, all handed
 * to the inherited ExecSql.
 */
using System.Data;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.DataProviders;

namespace QuaneRen.MP2003.ProcessingCashDesk.DBExecutors
{
	public class CashProfileBPvgDbExecutor : DbExecutor
	{
        
		public CashProfileBPvgDbExecutor(IDbContextManager contextManager, bool loadDeletedRecords) :
			base(contextManager, loadDeletedRecords)
		{
		}

		/// <summary>
		/// Метод возвращает все привилегии касового профиля 
		/// </summary>
		/// <returns>Клиент данных со всеми записями из таблицы привилегий</returns>
		public DataTable Load(int cashProfileId)
		{
            string strSql = string.Format("select * from {0}", SyncConst.CashProfileBPvg.TableName);
            string strCondition = string.Format("{1}={0}{1}", DataProviders.QueryParam.ParamsPref, SyncConst.CashProfileBPvg.CashProfileId);
            DataProviders.QueryParamCollection parameters = new DataProviders.QueryParamCollection();
            // The table, column and parameter name all come from SyncConst.CashProfileBPvg, which
            // keeps them consistent with the condition string above.
            parameters.Add(new DataProviders.QueryParam(SyncConst.CashProfileBPvg.TableName, SyncConst.CashProfileBPvg.CashProfileId, SyncConst.CashProfileBPvg.CashProfileId, cashProfileId));
            return ExecSql(strSql, strCondition, parameters);
        }
	}
}
