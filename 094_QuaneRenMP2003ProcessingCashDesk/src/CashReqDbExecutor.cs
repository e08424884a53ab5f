/*
 * Reads and advances counters kept in the CashReq table. Load(key) returns the counter rows that
 * match one ReqKey. ReserveLocalKeys claims a block of count consecutive values for the counter
 * identified by key type, SareaId and SystemId. It first increments the stored value, then reads
 * it back, and creates the row when none exists. It then works out the first value of the block
 * from the new total, running every step in order on one context.
 */
using System;
using System.Data;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Globals.CashDesk;

namespace QuaneRen.MP2003.ProcessingCashDesk.DBExecutors
{
	public class CashReqDbExecutor : DbExecutor
	{
		public CashReqDbExecutor(IDbContextManager contextManager, bool loadDeletedRecords) :
			base(contextManager, loadDeletedRecords)
		{
		}

		/// <summary>
		/// Метод возвращает состояние счетчика, соответствующее ключу
		/// </summary>
        /// <param name="key">Ключ счетчика</param>
		/// <returns>Клиент данных с записями из таблицы счетчиков</returns>
		public DataTable Load(string key)
		{
            // Unlike ReserveLocalKeys, this matches on ReqKey alone, so the rows for every SareaId
            // and SystemId with that key come back.
            string strSql = string.Format("select * from {1} where {2} = {0}{2}", QueryParam.ParamsPref, 
                SyncConst.CashReq.TableName, SyncConst.CashReq.ReqKey);
            QueryParamCollection parameters = new QueryParamCollection();
            parameters.Add(new QueryParam(SyncConst.CashReq.TableName, SyncConst.CashReq.ReqKey, SyncConst.CashReq.ReqKey, key));

            PrepQuery query = new PrepQuery(strSql, parameters);

            using (IDbAccessContext context = ContextManager.CreateContext())
            {
                return context.ExecSql(query);
            }
		}
        /// <summary>
        /// Метод резервирует локальные ключи для точки продаж. Резервируются count ключей для точки продаж. 
        /// Возвращается первый ключ из резервируемого блока.
        /// </summary>
        public int ReserveLocalKeys(int sareaId, int systemId, CashReqKey keyType, uint count)
        {
            using (IDbAccessContext context = ContextManager.CreateContext())
            {
                // The increment comes first, so the stored value grows by count for the matching
                // key, area and system, and the value read next already includes this reservation.
                // When no row matches, nothing changes and the insert branch below handles it.
                string sql =  string.Format("update {1} set {2}={2}+{0}{2} where {3}={0}{3} and {4}={0}{4} and {5}={0}{5}", QueryParam.ParamsPref,
                    SyncConst.CashReq.TableName, SyncConst.CashReq.ReqValue, SyncConst.CashReq.ReqKey,
                    SyncConst.CashReq.SareaId, SyncConst.CashReq.SystemId);
                QueryParamCollection parameters = new QueryParamCollection();

                parameters.Add(new QueryParam(SyncConst.CashReq.TableName, SyncConst.CashReq.ReqValue, SyncConst.CashReq.ReqValue, (int)count));
                // The key type is stored as its enum name in upper case, and rows stored with any
                // other casing are not matched.
                parameters.Add(new QueryParam(SyncConst.CashReq.TableName, SyncConst.CashReq.ReqKey, SyncConst.CashReq.ReqKey, keyType.ToString().ToUpper()));
                parameters.Add(new QueryParam(SyncConst.CashReq.TableName, SyncConst.CashReq.SareaId, SyncConst.CashReq.SareaId, sareaId));
                parameters.Add(new QueryParam(SyncConst.CashReq.TableName, SyncConst.CashReq.SystemId, SyncConst.CashReq.SystemId, systemId));

                PrepQuery query = new PrepQuery(sql, parameters);

                context.ExecNonQuery(query);

                sql = string.Format("select * from {1} where {2}={0}{2} and {3}={0}{3} and {4}={0}{4}", QueryParam.ParamsPref,
                            SyncConst.CashReq.TableName, SyncConst.CashReq.ReqKey, SyncConst.CashReq.SareaId, SyncConst.CashReq.SystemId);
                // The collection is cleared and refilled because the select has no ReqValue
                // placeholder.
                parameters.Clear();

                parameters.Add(new QueryParam(SyncConst.CashReq.TableName, SyncConst.CashReq.ReqKey, SyncConst.CashReq.ReqKey, keyType.ToString().ToUpper()));
                parameters.Add(new QueryParam(SyncConst.CashReq.TableName, SyncConst.CashReq.SareaId, SyncConst.CashReq.SareaId, sareaId));
                parameters.Add(new QueryParam(SyncConst.CashReq.TableName, SyncConst.CashReq.SystemId, SyncConst.CashReq.SystemId, systemId));

                query = new PrepQuery(sql, parameters);

                DataTable dt = context.ExecSql(query);
                int lastKey = 0;
                if (dt.Rows.Count == 0)
                {
                    // A missing row is created with ReqValue equal to count, so its block starts
                    // at 1. The parameters are reused from the select and ReqValue is added last,
                    // which matches the column order of the insert.
                    sql = string.Format("insert into {1} ({2},{3},{4},{5}) values({0}{2}, {0}{3}, {0}{4}, {0}{5})", QueryParam.ParamsPref,
                        SyncConst.CashReq.TableName, SyncConst.CashReq.ReqKey, SyncConst.CashReq.SareaId,
                        SyncConst.CashReq.SystemId, SyncConst.CashReq.ReqValue);
                    parameters.Add(new QueryParam(SyncConst.CashReq.TableName, SyncConst.CashReq.ReqValue, SyncConst.CashReq.ReqValue, (int)count));

                    context.ExecNonQuery(new PrepQuery(sql, parameters));

                    lastKey = (int)count;
                }
                else
                {
                    // The value read is the total after the increment, which is the last key of
                    // the block.
                    lastKey = Convert.ToInt32(dt.Rows[0][SyncConst.CashReq.ReqValue]);
                }

                // This gives the first key of the block. With a stored value of 100 and count 5,
                // the update leaves 105 and 105 - 5 + 1 = 101 is returned, reserving 101 to 105.
                // With count 0 the result is one past the current value.
                int res = lastKey - (int)count + 1;

                return res;
            }
        }
	}
}
