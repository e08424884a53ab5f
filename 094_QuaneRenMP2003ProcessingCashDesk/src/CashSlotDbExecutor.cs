/*
 * Reads and removes cash slot rows by their CashSlotID. Load and Delete both build the full
 * statement with a WHERE clause on that id and bind the slot number as the only parameter. Each
 * runs on a context created just for that call and disposed when the call ends, and neither goes
 * through the inherited ExecSql.
 */
using System.Data;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.ProcessingCashDesk.DBExecutors
{
	public class CashSlotDbExecutor : DbExecutor
	{
		public CashSlotDbExecutor(IDbContextManager contextManager, bool loadDeletedRecords) : 
			base(contextManager, loadDeletedRecords)	
		{
		}

		/// <summary>
		/// Метод возвращает описание кассового ящика
		/// </summary>
        /// <param name="slotNumber">Номер ящика</param>
		public DataTable Load(int slotNumber)
		{
            // The slot number is compared with CashSlotID, so the result holds the rows with that
            // id and is empty when none match.
            string strSql = string.Format("SELECT * FROM {1} WHERE {2} = {0}{2}", QueryParam.ParamsPref, 
            SyncConst.CashSlot.TableName, SyncConst.CashSlot.CashSlotID);
            QueryParamCollection parameters = new QueryParamCollection();
            parameters.Add(new QueryParam(SyncConst.CashSlot.TableName, SyncConst.CashSlot.CashSlotID, SyncConst.CashSlot.CashSlotID, slotNumber));
            PrepQuery query = new PrepQuery(strSql, parameters);
            using (IDbAccessContext context = ContextManager.CreateContext())
            {
                return context.ExecSql(query);
            }
        }
        public void  Delete(int slotNumber)
        {
            // Формируем запрос удаления данных из таблицы кассовых ящиков
            string strSql = string.Format("DELETE FROM {1} WHERE {2} = {0}{2}", QueryParam.ParamsPref, 
                SyncConst.CashSlot.TableName, SyncConst.CashSlot.CashSlotID);
            QueryParamCollection parameters = new QueryParamCollection();
            parameters.Add(new QueryParam(SyncConst.CashSlot.TableName, SyncConst.CashSlot.CashSlotID, SyncConst.CashSlot.CashSlotID, slotNumber));
            PrepQuery query = new PrepQuery(strSql, parameters);
            using (IDbAccessContext context = ContextManager.CreateContext())
            {
                // Deleting a number that matches no row removes nothing, and the method returns
                // nothing to tell the caller how many rows were removed.
                context.ExecNonQuery(query);
            }
        }
	}
}
