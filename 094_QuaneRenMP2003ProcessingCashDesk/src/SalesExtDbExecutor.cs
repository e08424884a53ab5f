/*
 * Loads the SalesExt rows for one sale, identified by the four-part key of sales number, session,
 * system and area, leaving out rows with a nonzero delete flag.
 */
namespace QuaneRen.MP2003.ProcessingCashDesk.DBExecutors
{
    using System.Data;
    using QuaneRen.MP2003.CommonUnits.DataAccess;
    using QuaneRen.MP2003.DataProviders;
    using QuaneRen.MP2003.Globals;

    /// <summary>
    /// Summary description for SalesExtDbExecutor.
    /// </summary>
    public class SalesExtDbExecutor : DbExecutor
    {
        #region Construction
        public SalesExtDbExecutor(IDbContextManager contextManager, bool loadDeletedRecords) : base(contextManager, loadDeletedRecords)
        {
        }
        #endregion

        /// <summary>
        /// Returns every matching row as a DataTable; nothing here limits the result to a single
        /// row.
        /// </summary>
        public DataTable Load(int salesNum, int sessID, int systemID, int sareaID)
        {
            // All four key columns must match. Each is compared with a placeholder made of the
            // parameter prefix and its own column name, and the four QueryParams below bind the
            // values under those same names.
            string query =
                string.Format(
                    "SELECT * " +
                    "FROM {2} " +
                    " WHERE {3} = {0}{3} AND {4} = {0}{4} " +
                    "AND {5} = {0}{5} AND {6} = {0}{6} " +
                    "AND {1} = 0 ",
                    QueryParam.ParamsPref, DataMapperHelper.DelFlag, SyncConst.SalesExt.TableName,
                    SyncConst.SalesExt.SalesNum, SyncConst.SalesExt.SessID,
                    SyncConst.SalesExt.SystemID, SyncConst.SalesExt.SAreaID);
            QueryParamCollection param = new QueryParamCollection();
            param.Add(new QueryParam(SyncConst.SalesExt.TableName,
                SyncConst.SalesExt.SalesNum, SyncConst.SalesExt.SalesNum, salesNum));
            param.Add(new QueryParam(SyncConst.SalesExt.TableName,
                SyncConst.SalesExt.SessID, SyncConst.SalesExt.SessID, sessID));
            param.Add(new QueryParam(SyncConst.SalesExt.TableName,
                SyncConst.SalesExt.SystemID, SyncConst.SalesExt.SystemID, systemID));
            param.Add(new QueryParam(SyncConst.SalesExt.TableName,
                SyncConst.SalesExt.SAreaID, SyncConst.SalesExt.SAreaID, sareaID));
            PrepQuery prepQuery = new PrepQuery(query, param);
            using (IDbAccessContext context = ContextManager.CreateContext())
            {
                return context.ExecSql(prepQuery);
            }
        }
    }
}
