/*
 * Loads the firm rows for one firm ID. It builds a plain select over the firm table and a separate
 * parameterized condition, then passes both, with the parameter, to the ExecSql inherited from
 * DbExecutor.
 */
using System.Data;
using QuaneRen.MP2003.Entities.Helpers;
using QuaneRen.MP2003.Entities.Interfaces;
using MP2005Globals;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.DbExecutors
{
    public class FirmDbExecutor : DbExecutor
    {
        public FirmDbExecutor(IDbContextManager contextManager, bool loadDeletedRecords) : base(contextManager, loadDeletedRecords)
        {
        }

        public DataTable Load(int firmID)
        {
            string cmdText = string.Format("select * from {0}", SyncConst.Firm.TableName);
            // The placeholder is the column name itself behind QueryParam.ParamsPref, so for
            // FirmID the condition reads FirmID= followed by the prefix and FirmID. The QueryParam
            // below is built from the same table and column constants.
            string condition = string.Format("{1}={0}{1}", QueryParam.ParamsPref, SyncConst.Firm.FirmID);

            QueryParamCollection queryPars = new QueryParamCollection();
            queryPars.Add(new QueryParam(SyncConst.Firm.TableName, SyncConst.Firm.FirmID, SyncConst.Firm.FirmID, firmID));

            return ExecSql(cmdText, condition, queryPars);
        }
    }
}
