/*
 * Runs read-only queries against the Sales table, sometimes joined with WorkDay, and returns the
 * rows as DataTables. It also has one scalar query for the largest sales number below a bound in a
 * session. Every payment loader applies the same base filter: the refund column is 0, the cancel
 * column is 0 or NULL, and the delete flag is 0. It then narrows the rows by calendar day, fiscal
 * receipt number, system receipt number, work day, or a pair of these. Each method formats
 * SyncConst names into the SQL, binds values as QueryParams named after those columns, and opens
 * and disposes its own context.
 */
namespace QuaneRen.MP2003.ProcessingCashDesk.DBExecutors
{
    using System;
    using System.Data;
    using QuaneRen.MP2003.CommonUnits.DataAccess;
    using QuaneRen.MP2003.DataProviders;
    using QuaneRen.MP2003.Globals;

    /// <summary>
    /// Summary description for SalesDbExecutor.
    /// </summary>
    public class SalesDbExecutor : DbExecutor
    {
        public SalesDbExecutor(IDbContextManager contextManager, bool loadDeletedRecords)
            : base(contextManager, loadDeletedRecords)
        {
        }

        /// <summary>
        /// Returns the largest SalesNum strictly below maxNumber among rows whose SessID equals
        /// smenaId, or 0 when there is none. With sales numbers 3, 5 and 9 in that session and
        /// maxNumber 9, the result is 5. The delete flag is not part of this filter.
        /// </summary>
        public int GetMaxSalesNum(int maxNumber, int smenaId)
        {
            // Index 0 is the parameter prefix, so {0}{1} and {0}{2} are placeholders named after
            // the SalesNum and SessID columns. These are the same names used by the two
            // QueryParams below.
            string query = string.Format("select max({1}) from {3} where {1}<{0}{1} AND {2}={0}{2}",
                QueryParam.ParamsPref, SyncConst.Sales.SalesNum,
                SyncConst.Sales.SessID, SyncConst.Sales.TableName);
            QueryParamCollection param = new QueryParamCollection();
            param.Add(new QueryParam(SyncConst.Sales.TableName,
                SyncConst.Sales.SalesNum, SyncConst.Sales.SalesNum, maxNumber));
            param.Add(new QueryParam(SyncConst.Sales.TableName,
                SyncConst.Sales.SessID, SyncConst.Sales.SessID, smenaId));
            PrepQuery prepQuery = new PrepQuery(query, param);

            using (IDbAccessContext context = ContextManager.CreateContext())
            {
                object obj = context.GetScalar(prepQuery);
                // A NULL from MAX means no row qualified. Otherwise the value must unbox as an
                // Int32.
                if (obj is DBNull || obj == null)
                    return 0;
                return (int)obj;
            }
        }

        /// <summary>
        /// Returns valid payments whose SalesTime falls on the calendar day of dateTime, whatever
        /// its time of day.
        /// </summary>
        public DataTable LoadPaymentByDate(DateTime dateTime)
        {
            // SalesTime is bound twice with different values, so the upper bound needs its own
            // parameter name. Appending "1" to the column name gives that second name, which is
            // used both in the {0}{5} placeholder and in the second QueryParam.
            string timeTo = SyncConst.Sales.SalesTime + "1";
            // Times are compared as fixed-width yyyyMMddHHmmss strings, whose text order matches
            // time order. The range runs from midnight of the given day, inclusive, to midnight of
            // the next day, exclusive, so a sale at 23:59:59 is included and one at the next
            // 00:00:00 is not.
            string emptyTimeFrom = dateTime.Date.ToString("yyyyMMddHHmmss");
            string emptyTimeTo = dateTime.AddDays(1).Date.ToString("yyyyMMddHHmmss");

            string query =
                string.Format(
                    "select * from {2} " +
                    " where {3} = 0 and {4} >= {0}{4} and {4} < {0}{5} and " +
                    "({6} = 0 or {6} is null) " +
                    " and {1} = 0",
                    QueryParam.ParamsPref, DataMapperHelper.DelFlag, SyncConst.Sales.TableName,
                    SyncConst.Sales.SalesRefund, SyncConst.Sales.SalesTime, timeTo,
                    SyncConst.Sales.SalesCanc);
            QueryParamCollection param = new QueryParamCollection();
            param.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SalesTime, SyncConst.Sales.SalesTime, emptyTimeFrom));
            // The column is still SalesTime, but the parameter name is timeTo, so the value binds
            // to the upper-bound placeholder.
            param.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SalesTime, timeTo, emptyTimeTo));
            PrepQuery prepQuery = new PrepQuery(query, param);
            using(IDbAccessContext context = ContextManager.CreateContext())
            {
                return context.ExecSql(prepQuery);
            }
        }
        /// <summary>
        /// Uses the same day range and validity filter as LoadPaymentByDate, and also requires
        /// FRecNum to equal the given string; format index 7 is that column.
        /// </summary>
        public DataTable LoadPaymentByFRecNumAndDate(string fiscalNumber, DateTime dateTime)
        {
            string timeTo = SyncConst.Sales.SalesTime + "1";
            string timeFrom = dateTime.Date.ToString("yyyyMMddHHmmss");
            string timeToFrom = dateTime.AddDays(1).Date.ToString("yyyyMMddHHmmss");

            string query =
                string.Format(
                    "select * from {2} " +
                    " where {3} = 0 and {4} >= {0}{4} and {4} < {0}{5} and " +
                    "({6} = 0 or {6} is null) " +
                    " and {1} = 0 and {7} = {0}{7}",
                    QueryParam.ParamsPref, DataMapperHelper.DelFlag, SyncConst.Sales.TableName,
                    SyncConst.Sales.SalesRefund, SyncConst.Sales.SalesTime, timeTo,
                    SyncConst.Sales.SalesCanc, SyncConst.Sales.FRecNum);
            QueryParamCollection param = new QueryParamCollection();
            param.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SalesTime, SyncConst.Sales.SalesTime, timeFrom));
            param.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SalesTime, timeTo, timeToFrom));
            param.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.FRecNum, SyncConst.Sales.FRecNum, fiscalNumber));
            PrepQuery prepQuery = new PrepQuery(query, param);
            using (IDbAccessContext context = ContextManager.CreateContext())
            {
                return context.ExecSql(prepQuery);
            }
        }
        /// <summary>
        /// Like the fiscal-number variant, but matches the integer SRecNum column instead of
        /// FRecNum.
        /// </summary>
        public DataTable LoadPaymentBySRecNumAndDate(int systemNumber, DateTime dateTime)
        {
            string timeTo = SyncConst.Sales.SalesTime + "1";
            string timeFrom = dateTime.Date.ToString("yyyyMMddHHmmss");
            string timeToFrom = dateTime.AddDays(1).Date.ToString("yyyyMMddHHmmss");

            string query =
                string.Format(
                    "select * from {2} " +
                    " where {3} = 0 and {4} >= {0}{4} and {4} < {0}{5} and " +
                    "({6} = 0 or {6} is null) " +
                    " and {1} = 0 and {7} = {0}{7}",
                    QueryParam.ParamsPref, DataMapperHelper.DelFlag, SyncConst.Sales.TableName,
                    SyncConst.Sales.SalesRefund, SyncConst.Sales.SalesTime, timeTo,
                    SyncConst.Sales.SalesCanc, SyncConst.Sales.SRecNum);
            QueryParamCollection param = new QueryParamCollection();
            param.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SalesTime, SyncConst.Sales.SalesTime, timeFrom));
            param.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SalesTime, timeTo, timeToFrom));
            param.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SRecNum, SyncConst.Sales.SRecNum, systemNumber));
            PrepQuery prepQuery = new PrepQuery(query, param);
            using (IDbAccessContext context = ContextManager.CreateContext())
            {
                return context.ExecSql(prepQuery);
            }
        }

        /// <summary>
        /// With no parameters, format index 0 is the delete flag rather than the prefix. Returns
        /// every non-refund, non-cancelled, non-deleted sale with no date limit. An empty parameter
        /// collection is still passed to PrepQuery.
        /// </summary>
        public DataTable LoadAllPayment()
        {
            string query =
                string.Format(
                    "select * from {1} " +
                    " where {2} = 0 and " +
                    "({3} = 0 or {3} is null)" +
                    " and {0} = 0",
                    DataMapperHelper.DelFlag, SyncConst.Sales.TableName,
                    SyncConst.Sales.SalesRefund, 
                    SyncConst.Sales.SalesCanc);
            QueryParamCollection param = new QueryParamCollection();
            PrepQuery prepQuery = new PrepQuery(query, param);
            using (IDbAccessContext context = ContextManager.CreateContext())
            {
                return context.ExecSql(prepQuery);
            }
        }

        /// <summary>
        /// Filters by fiscal receipt number without the day range, so matching sales from any date
        /// are returned.
        /// </summary>
        public DataTable LoadPaymentByFRecNum(string fiscalNumber)
        {
            string query =
                string.Format(
                    "select * from {2} " +
                    " where {3} = 0 and " +
                    "({4} = 0 or {4} is null)" +
                    " and {1} = 0 and {5} = {0}{5}",
                    QueryParam.ParamsPref, DataMapperHelper.DelFlag, SyncConst.Sales.TableName,
                    SyncConst.Sales.SalesRefund,
                    SyncConst.Sales.SalesCanc, SyncConst.Sales.FRecNum);
            QueryParamCollection param = new QueryParamCollection();
            param.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.FRecNum, SyncConst.Sales.FRecNum, fiscalNumber));
            PrepQuery prepQuery = new PrepQuery(query, param);
            using (IDbAccessContext context = ContextManager.CreateContext())
            {
                return context.ExecSql(prepQuery);
            }
        }
        /// <summary>
        /// Filters by the integer SRecNum without the day range.
        /// </summary>
        public DataTable LoadPaymentBySRecNum(int systemNumber)
        {
            string query =
                string.Format(
                    "select * from {2} " +
                    " where {3} = 0 and " +
                    "({4} = 0 or {4} is null)" +
                    " and {1} = 0 and {5} = {0}{5}",
                    QueryParam.ParamsPref, DataMapperHelper.DelFlag, SyncConst.Sales.TableName,
                    SyncConst.Sales.SalesRefund,
                    SyncConst.Sales.SalesCanc, SyncConst.Sales.SRecNum);
            QueryParamCollection param = new QueryParamCollection();
            param.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SRecNum, SyncConst.Sales.SRecNum, systemNumber));
            PrepQuery prepQuery = new PrepQuery(query, param);
            using (IDbAccessContext context = ContextManager.CreateContext())
            {
                return context.ExecSql(prepQuery);
            }
        }

        /// <summary>
        /// Selects only Sales columns from an inner join with WorkDay on both SystemID and SAreaID,
        /// keeping sales linked to the work day with the given WorkDayID. Both the sale and the
        /// work-day row must have a zero delete flag. No time column takes part in the join, and a
        /// sale is returned once for each WorkDay row that matches it.
        /// </summary>
        public DataTable LoadPaymentByWorkDayId(int workDayId)
        {
            string query =
                string.Format(
                    "select {2}.* from {2} " +
                    "inner join {3} " +
                    " on ({2}.{4} = {3}.{5} and {2}.{6} = {3}.{7}) " +
                    " where {3}.{8} = {0}{8} and {2}.{9} = 0 " +
                    " and ({2}.{10} = 0 or {2}.{10} is null) " +
                    " and {2}.{1} = 0 and {3}.{1} = 0 ",
                    QueryParam.ParamsPref, DataMapperHelper.DelFlag, SyncConst.Sales.TableName,
                    SyncConst.WorkDay.TableName, SyncConst.Sales.SystemID, SyncConst.WorkDay.SystemID,
                    SyncConst.Sales.SAreaID, SyncConst.WorkDay.SAreaID, SyncConst.WorkDay.WorkDayID,
                    SyncConst.Sales.SalesRefund, SyncConst.Sales.SalesCanc);
            QueryParamCollection param = new QueryParamCollection();
            // The WorkDayID parameter is tagged with the WorkDay table because the filtered column
            // belongs to the joined table, not to Sales.
            param.Add(new QueryParam(SyncConst.WorkDay.TableName, SyncConst.WorkDay.WorkDayID, SyncConst.WorkDay.WorkDayID, workDayId));
            PrepQuery prepQuery = new PrepQuery(query, param);
            using (IDbAccessContext context = ContextManager.CreateContext())
            {
                return context.ExecSql(prepQuery);
            }
        }
        /// <summary>
        /// Adds an FRecNum match on the Sales side to the work-day join; format index 11 is the
        /// receipt column.
        /// </summary>
        public DataTable LoadPaymentByWorkDayIdAndFRecNum(int workDayId, string fiscalNumber)
        {
            string query =
                string.Format(
                    "select {2}.* from {2} " +
                    "inner join {3} " +
                    " on ({2}.{4} = {3}.{5} and {2}.{6} = {3}.{7}) " +
                    " where {3}.{8} = {0}{8} and {2}.{9} = 0 " +
                    " and ({2}.{10} = 0 or {2}.{10} is null) " +
                    " and {2}.{1} = 0 and {3}.{1} = 0 and {2}.{11} = {0}{11} ",
                    QueryParam.ParamsPref, DataMapperHelper.DelFlag, SyncConst.Sales.TableName,
                    SyncConst.WorkDay.TableName, SyncConst.Sales.SystemID, SyncConst.WorkDay.SystemID,
                    SyncConst.Sales.SAreaID, SyncConst.WorkDay.SAreaID, SyncConst.WorkDay.WorkDayID,
                    SyncConst.Sales.SalesRefund, SyncConst.Sales.SalesCanc, SyncConst.Sales.FRecNum);
            QueryParamCollection param = new QueryParamCollection();
            param.Add(new QueryParam(SyncConst.WorkDay.TableName, SyncConst.WorkDay.WorkDayID, SyncConst.WorkDay.WorkDayID, workDayId));
            param.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.FRecNum, SyncConst.Sales.FRecNum, fiscalNumber));
            PrepQuery prepQuery = new PrepQuery(query, param);
            using (IDbAccessContext context = ContextManager.CreateContext())
            {
                return context.ExecSql(prepQuery);
            }
        }
        /// <summary>
        /// Adds an integer SRecNum match on the Sales side to the work-day join.
        /// </summary>
        public DataTable LoadPaymentByWorkDayIdAndSRecNum(int workDayId, int systemNumber)
        {
            string query =
                string.Format(
                    "select {2}.* from {2} " +
                    "inner join {3} " +
                    " on ({2}.{4} = {3}.{5} and {2}.{6} = {3}.{7}) " +
                    " where {3}.{8} = {0}{8} and {2}.{9} = 0 " +
                    " and ({2}.{10} = 0 or {2}.{10} is null) " +
                    " and {2}.{1} = 0 and {3}.{1} = 0 and {2}.{11} = {0}{11} ",
                    QueryParam.ParamsPref, DataMapperHelper.DelFlag, SyncConst.Sales.TableName,
                    SyncConst.WorkDay.TableName, SyncConst.Sales.SystemID, SyncConst.WorkDay.SystemID,
                    SyncConst.Sales.SAreaID, SyncConst.WorkDay.SAreaID, SyncConst.WorkDay.WorkDayID,
                    SyncConst.Sales.SalesRefund, SyncConst.Sales.SalesCanc, SyncConst.Sales.SRecNum);
            QueryParamCollection param = new QueryParamCollection();
            param.Add(new QueryParam(SyncConst.WorkDay.TableName, SyncConst.WorkDay.WorkDayID, SyncConst.WorkDay.WorkDayID, workDayId));
            param.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SRecNum, SyncConst.Sales.SRecNum, systemNumber));
            PrepQuery prepQuery = new PrepQuery(query, param);
            using (IDbAccessContext context = ContextManager.CreateContext())
            {
                return context.ExecSql(prepQuery);
            }
        }
    }
}
