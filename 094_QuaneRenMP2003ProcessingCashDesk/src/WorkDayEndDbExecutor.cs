/*
 * Loads the WorkDayEnd rows for one work day of one system and area, leaving out rows marked
 * deleted, through a single parameterised select.
 */
namespace QuaneRen.MP2003.ProcessingCashDesk.DBExecutors
{
    using System.Data;
    using QuaneRen.MP2003.CommonUnits.DataAccess;
    using QuaneRen.MP2003.DataProviders;
    using QuaneRen.MP2003.Globals;

    /// <summary>
    /// Description for WorkDayEndDbExecutor
    /// </summary>
    public class WorkDayEndDbExecutor : DbExecutor
    {
        public WorkDayEndDbExecutor(IDbContextManager contextManager, bool loadDeletedRecords)
            : base(contextManager, loadDeletedRecords)
        {
        }

        /// <summary>
        /// All three identifiers must match and the delete flag must be 0. Each value is bound as a
        /// QueryParam named after its WorkDayEnd column, the same name its SQL placeholder uses.
        /// The context exists only for this call and is disposed once the table is returned.
        /// </summary>
        public DataTable Load(int workDayID, int systemID, int sareaID)
        {
            string query =
                string.Format(
                    "SELECT * " +
                    "FROM {2} " +
                    " WHERE {3} = {0}{3} AND {4} = {0}{4} " +
                    "   AND {5} = {0}{5} AND {1} = 0 ",
                    QueryParam.ParamsPref, DataMapperHelper.DelFlag, SyncConst.WorkDayEnd.TableName,
                    SyncConst.WorkDayEnd.WorkDayID, SyncConst.WorkDayEnd.SystemID,
                    SyncConst.WorkDayEnd.SAreaID);
            QueryParamCollection param = new QueryParamCollection();
            param.Add(new QueryParam(SyncConst.WorkDayEnd.TableName,
                SyncConst.WorkDayEnd.WorkDayID, SyncConst.WorkDayEnd.WorkDayID, workDayID));
            param.Add(new QueryParam(SyncConst.WorkDayEnd.TableName,
                SyncConst.WorkDayEnd.SystemID, SyncConst.WorkDayEnd.SystemID, systemID));
            param.Add(new QueryParam(SyncConst.WorkDayEnd.TableName,
                SyncConst.WorkDayEnd.SAreaID, SyncConst.WorkDayEnd.SAreaID, sareaID));
            PrepQuery prepQuery = new PrepQuery(query, param);
            using (IDbAccessContext context = ContextManager.CreateContext())
            {
                return context.ExecSql(prepQuery);
            }
        }
    }
}
