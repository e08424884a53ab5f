/*
 * Loads the colour rows tied to one cash profile. Load builds a select with no WHERE clause, a
 * separate condition and one profile-id parameter, then leaves running the query to the inherited
 * ExecSql.
 */
using System.Data;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.Globals;
namespace QuaneRen.MP2003.ProcessingCashDesk.DBExecutors
{
	public class CashColorsDbExecutor : DbExecutor
	{
        
		public CashColorsDbExecutor(IDbContextManager contextManager, bool loadDeletedRecords) :
			base(contextManager, loadDeletedRecords)
		{
		}

		/// <summary>
		/// Метод возвращает все цвета товарных групп, принадлежащих кассовому профилю 
		/// </summary>
		/// <returns>Клиент данных со всеми записями из таблицы цветов</returns>
		public DataTable Load(int cashProfileId)
		{
            string strSql = string.Format("select * from {0}", SyncConst.CashProfileColor.TableName);
            // The condition reads the column, then the parameter prefix, then the column name
            // again, so the placeholder's name must equal the column name given to the QueryParam
            // below.
            string strCondition = string.Format("{1}={0}{1}", DataProviders.QueryParam.ParamsPref, SyncConst.CashProfileColor.CashProfileId);
            DataProviders.QueryParamCollection parameters = new DataProviders.QueryParamCollection();
            parameters.Add(new DataProviders.QueryParam(SyncConst.CashProfileColor.TableName, SyncConst.CashProfileColor.CashProfileId, SyncConst.CashProfileColor.CashProfileId, cashProfileId));
			return ExecSql(strSql, strCondition, parameters);
			
		}
	}
}
