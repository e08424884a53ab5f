/*
 * Loads loyalty club rows by ID. It follows the same pattern as the other single-key executors: a
 * select over the table, a condition naming one column, and one matching QueryParam, all handed to
 * the inherited ExecSql.
 */
using System.Data;
using MP2005Globals;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Entities.Helpers;
using QuaneRen.MP2003.Entities.Interfaces;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.DbExecutors
{
    public class LoyaltyClubDbExecutor : DbExecutor
    {
        public LoyaltyClubDbExecutor(IDbContextManager contextManager, bool loadDeletedRecords) : base(contextManager, loadDeletedRecords)
        {
        }

        public DataTable Load(int loyaltyClubID)
        {
            string cmdText = string.Format("select * from {0}", SyncConst.LoyaltyClub.TableName);
            // With column LoyaltyClubID, the formatted condition is LoyaltyClubID= followed by
            // ParamsPref and LoyaltyClubID. The placeholder therefore reuses the column name.
            string condition = string.Format("{1}={0}{1}", QueryParam.ParamsPref, SyncConst.LoyaltyClub.LoyaltyClubID);

            QueryParamCollection queryPars = new QueryParamCollection();
            // The value bound to that placeholder is loyaltyClubID, taken from the table and
            // column constants that the condition uses.
            queryPars.Add(new QueryParam(SyncConst.LoyaltyClub.TableName, SyncConst.LoyaltyClub.LoyaltyClubID, SyncConst.LoyaltyClub.LoyaltyClubID, loyaltyClubID));

            return ExecSql(cmdText, condition, queryPars);
        }
    }
}
