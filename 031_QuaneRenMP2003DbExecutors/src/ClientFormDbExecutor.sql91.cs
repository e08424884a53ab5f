/*
 * Builds one parameterised SQL query and returns the matching client form rows as a DataTable. It
 * keeps rows whose DelFlag is 0 and that are active on actualDate, where a null ActiveFrom or
 * ActiveTo counts as open. A row must also have UseSArea equal to 0 or a non-deleted link row for
 * sareaID. Results are sorted by OrderNum.
 */
using System.Data;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.DbExecutors
{
    public class ClientFormDbExecutor : DbExecutor
    {
        /// <summary>
        /// Parameter names for the date bindings: actualDate is bound twice, once under each name,
        /// for the ActiveFrom and ActiveTo tests.
        /// </summary>
        private readonly string Today1 = "TODAY1";
        private readonly string Today2 = "TODAY2";

        public ClientFormDbExecutor(IDbContextManager contextManager, bool loadDeletedRecords)
            : base(contextManager, loadDeletedRecords)
        {
        }

        public DataTable Load(int sareaID, string actualDate)
        {
            // {0}{3}, {0}{10} and {0}{11} form parameter names from the prefix. DISTINCT removes
            // the repeats that arise when the left join finds several link rows for one form.
            string sql = @"SELECT distinct {5}.*  FROM {5} LEFT OUTER JOIN {2}         ON {2}.{4} = {5}.{6} AND {2}.{1} = 0  WHERE ({5}.{12} = 0 OR {2}.{3} = {0}{3})    AND ({5}.{7} <= {0}{10} OR {5}.{7} IS NULL)    AND ({5}.{8} >= {0}{11} OR {5}.{8} IS NULL)    AND ({5}.{1} = 0)  ORDER BY {5}.{9} ";
            sql = string.Format(sql,
                                QueryParam.ParamsPref,
                                DataMapperHelper.DelFlag,
                                SyncConst.SAreaClntForm.TableName,
                                SyncConst.SAreaClntForm.SAreaID,
                                SyncConst.SAreaClntForm.ClntFormID,
                                SyncConst.ClntForm.TableName,
                                SyncConst.ClntForm.ClntFormID,
                                SyncConst.ClntForm.ActiveFrom,
                                SyncConst.ClntForm.ActiveTo,
                                SyncConst.ClntForm.OrderNum,
                                Today1,
                                Today2,
                                SyncConst.ClntForm.UseSArea
                                );

            var parms = new QueryParamCollection();
            // The third argument must match the name used in the SQL placeholder.
            parms.Add(new QueryParam(SyncConst.SAreaClntForm.TableName, SyncConst.SAreaClntForm.SAreaID, SyncConst.SAreaClntForm.SAreaID, sareaID));
            parms.Add(new QueryParam(SyncConst.ClntForm.TableName, SyncConst.ClntForm.ActiveFrom, Today1, actualDate));
            parms.Add(new QueryParam(SyncConst.ClntForm.TableName, SyncConst.ClntForm.ActiveTo, Today2, actualDate));

            var prepQuery = new PrepQuery(sql, parms);
            // The context is disposed once ExecSql has returned its table.
            using (IDbAccessContext context = ContextManager.CreateContext())
            {
                return context.ExecSql(prepQuery);
            }
        }
    }
}
