/*
 * Reads sales rows that count as payments. Every query keeps only rows whose SalesRefund is 0 and
 * whose SalesCanc is 0 or null, then narrows them by receipt number, session, day or day span, or
 * article barcode. Methods named Load pass their query to the base LoadData, and those named Add
 * pass it to AddData. Most build only a condition with named parameters; the barcode queries build
 * a complete SELECT with a self-join and wrap it in a PrepQuery.
 */
using QuaneRen.MP2003.CashDesk.Globals;
using QuaneRen.MP2003.DataProviders;
using System;
using System.Data;
using Tables = QuaneRen.MP2003.CashDesk.Globals.Const.Tables;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway {
    public class SalesGateway : Gateway {

        public SalesGateway(DataHolder dataHolder, DataSet dataSet) : base(dataHolder, dataSet, Tables.Sales.TableName) { }

        public void LoadAllPayment() {
            // No parameter is bound, so {0} is passed but unused. A null SalesCanc counts as not
            // cancelled, while a null SalesRefund fails the =0 test and the row is left out.
            string cond = string.Format("{1}=0 and ({2}=0 or {2} is null)", QueryParam.ParamsPref, Tables.Sales.SalesRefund, Tables.Sales.SalesCanc);
            QueryParamCollection queryParams = new QueryParamCollection();
            LoadData(cond, queryParams);
        }
        /// <summary>
        /// Adds an equality on FRecNum to the payment filter, bound as a string parameter named
        /// after the column.
        /// </summary>
        public void LoadPaymentByFRecNum(string fRecNum) {
            string cond = string.Format("{1}={0}{1} AND {2}=0 and ({3}=0 or {3} is null)", QueryParam.ParamsPref,
Tables.Sales.FRecNum, Tables.Sales.SalesRefund, Tables.Sales.SalesCanc);
            QueryParamCollection queryParams = new QueryParamCollection();
            queryParams.Add(new QueryParam(this.tableName, Tables.Sales.FRecNum, Tables.Sales.FRecNum, fRecNum));
            LoadData(cond, queryParams);
        }
        public void LoadPaymentBySRecNum(int sRecNum) {
            string cond = string.Format("{1}={0}{1} AND {2}=0 and ({3}=0 or {3} is null)", QueryParam.ParamsPref,
Tables.Sales.SRecNum, Tables.Sales.SalesRefund, Tables.Sales.SalesCanc);
            QueryParamCollection queryParams = new QueryParamCollection();
            queryParams.Add(new QueryParam(this.tableName, Tables.Sales.SRecNum, Tables.Sales.SRecNum, sRecNum));
            LoadData(cond, queryParams);
        }
        /// <summary>
        /// Returns all payment rows of one session; queries scoped to a session here go through
        /// AddData.
        /// </summary>
        public void AddPaymentBySessId(int sessId) {
            string cond = string.Format("{1}={0}{1} AND {2}=0 and ({3}=0 or {3} is null)", QueryParam.ParamsPref,
Tables.Sales.SessId, Tables.Sales.SalesRefund, Tables.Sales.SalesCanc);
            QueryParamCollection queryParams = new QueryParamCollection();
            queryParams.Add(new QueryParam(this.tableName, Tables.Sales.SessId, Tables.Sales.SessId, sessId));
            this.AddData(cond, queryParams);
        }
        /// <summary>
        /// Both SessId and FRecNum must match on top of the payment filter.
        /// </summary>
        public void AddPaymentBySessIdAndFRecNum(int sessId, string fRecNum) {
            string cond = string.Format("{1}={0}{1} AND {2}={0}{2} AND {3}=0 and ({4}=0 or {4} is null)", QueryParam.ParamsPref,
Tables.Sales.FRecNum, Tables.Sales.SessId, Tables.Sales.SalesRefund, Tables.Sales.SalesCanc);
            QueryParamCollection queryParams = new QueryParamCollection();
            queryParams.Add(new QueryParam(this.tableName, Tables.Sales.SessId, Tables.Sales.SessId, sessId));
            queryParams.Add(new QueryParam(this.tableName, Tables.Sales.FRecNum, Tables.Sales.FRecNum, fRecNum));
            this.AddData(cond, queryParams);
        }
        /// <summary>
        /// Same as the method above, with the integer SRecNum in place of FRecNum.
        /// </summary>
        public void AddPaymentBySessIdAndSRecNum(int sessId, int sRecNum) {
            string cond = string.Format("{1}={0}{1} AND {2}={0}{2} AND {3}=0 and ({4}=0 or {4} is null)", QueryParam.ParamsPref,
Tables.Sales.SRecNum, Tables.Sales.SessId, Tables.Sales.SalesRefund, Tables.Sales.SalesCanc);
            QueryParamCollection queryParams = new QueryParamCollection();
            queryParams.Add(new QueryParam(this.tableName, Tables.Sales.SessId, Tables.Sales.SessId, sessId));
            queryParams.Add(new QueryParam(this.tableName, Tables.Sales.SRecNum, Tables.Sales.SRecNum, sRecNum));
            this.AddData(cond, queryParams);
        }

        public void AddPaymentByArtBarcodeAndSessId(int sessId, string artBarcode) {
            // This is a full SELECT. s is any line of a receipt, and the join on SessId and
            // SRecNum pairs it with each line s1 of the same receipt. s1 must carry the barcode
            // with SalesTag 0, while the refund, cancel and DELFLAG checks apply to s. DISTINCT
            // keeps each line once when several s1 lines match. Example: a receipt with lines A, B
            // and C, where only B has the barcode, returns A, B and C once each.
            string cond = "select DISTINCT s.* from {1} s inner join {1} s1 ON s.{2}=s1.{2} AND s.{3}=s1.{3} where s.{4}={0}{4} "
                        + " AND s.{5}=0 "
                        + " and (s.{6}=0 or s.{6} is null) "
                        + "AND s1.{7}=0 "
                        + "AND s1.{8}={0}{8}"
                        + " AND s.{9} = 0";
            // Slot {4} repeats SessId, so the session parameter filters s on the same column the
            // join uses.
            cond = string.Format(cond, QueryParam.ParamsPref, Tables.Sales.TableName, Tables.Sales.SessId, Tables.Sales.SRecNum, Tables.Sales.SessId,
Tables.Sales.SalesRefund, Tables.Sales.SalesCanc, Tables.Sales.SalesTag, Tables.Sales.SalesBarc, "DELFLAG"); //---- there is DELFLAG on server!!!
            QueryParamCollection queryParams = new QueryParamCollection();
            queryParams.Add(new QueryParam(this.tableName, Tables.Sales.SessId, Tables.Sales.SessId, sessId));
            queryParams.Add(new QueryParam(this.tableName, Tables.Sales.SalesBarc, Tables.Sales.SalesBarc, artBarcode));
            this.AddData(new PrepQuery(cond, queryParams));
        }

        public void LoadPaymentByDate(DateTime date) {
            // Two parameters bind to SalesTime, so the upper bound gets its own name, the column
            // name with 1 appended. DateTo holds that name, and dateTo, which differs only in
            // case, holds its value.
            string DateTo = Tables.Sales.SalesTime + "1";
            // The range is half-open, from midnight of the given day up to but not including the
            // next midnight. Any time of day therefore selects that whole day and nothing of the
            // next. Both bounds are sent as strings from Const.DateTimeToString.
            string dateFrom = Const.DateTimeToString(date.Date);
            string dateTo = Const.DateTimeToString(date.AddDays(1).Date);

            string cond = string.Format("{1}=0 AND {2}>={0}{2} AND {2}<{0}{3} and ({4}=0 or {4} is null)", QueryParam.ParamsPref,
Tables.Sales.SalesRefund, Tables.Sales.SalesTime, DateTo, Tables.Sales.SalesCanc);
            QueryParamCollection queryParams = new QueryParamCollection();
            queryParams.Add(new QueryParam(this.tableName, Tables.Sales.SalesTime, Tables.Sales.SalesTime, dateFrom));
            queryParams.Add(new QueryParam(this.tableName, Tables.Sales.SalesTime, DateTo, dateTo));
            this.LoadData(cond, queryParams);
        }

        /// <summary>
        /// Whole-day payment rows that also match FRecNum; the range is built as in
        /// LoadPaymentByDate.
        /// </summary>
        public void LoadPaymentByFRecNumAndDate(string fRecNum, DateTime date) {
            string DateTo = Tables.Sales.SalesTime + "1";
            string dateFrom = Const.DateTimeToString(date.Date);
            string dateTo = Const.DateTimeToString(date.AddDays(1).Date);

            string cond = string.Format("{1}={0}{1} AND {2}=0 AND {3}>={0}{3} AND {3}<{0}{4} and ({5}=0 or {5} is null)", QueryParam.ParamsPref, Tables.Sales.FRecNum,
Tables.Sales.SalesRefund, Tables.Sales.SalesTime, DateTo, Tables.Sales.SalesCanc);
            QueryParamCollection queryParams = new QueryParamCollection();
            queryParams.Add(new QueryParam(this.tableName, Tables.Sales.FRecNum, Tables.Sales.FRecNum, fRecNum));
            queryParams.Add(new QueryParam(this.tableName, Tables.Sales.SalesTime, Tables.Sales.SalesTime, dateFrom));
            queryParams.Add(new QueryParam(this.tableName, Tables.Sales.SalesTime, DateTo, dateTo));
            this.LoadData(cond, queryParams);
        }

        /// <summary>
        /// Same as the previous method, with the integer SRecNum in place of FRecNum.
        /// </summary>
        public void LoadPaymentBySRecNumAndDate(int sRecNum, DateTime date) {
            string DateTo = Tables.Sales.SalesTime + "1";
            string dateFrom = Const.DateTimeToString(date.Date);
            string dateTo = Const.DateTimeToString(date.AddDays(1).Date);

            string cond = string.Format("{1}={0}{1} AND {2}=0 AND {3}>={0}{3} AND {3}<{0}{4} and ({5}=0 or {5} is null)", QueryParam.ParamsPref, Tables.Sales.SRecNum,
Tables.Sales.SalesRefund, Tables.Sales.SalesTime, DateTo, Tables.Sales.SalesCanc);
            QueryParamCollection queryParams = new QueryParamCollection();
            queryParams.Add(new QueryParam(this.tableName, Tables.Sales.SRecNum, Tables.Sales.SRecNum, sRecNum));
            queryParams.Add(new QueryParam(this.tableName, Tables.Sales.SalesTime, Tables.Sales.SalesTime, dateFrom));
            queryParams.Add(new QueryParam(this.tableName, Tables.Sales.SalesTime, DateTo, dateTo));
            this.LoadData(cond, queryParams);
        }

        /// <summary>
        /// Combines the barcode self-join with a one-day range and no session filter: it returns
        /// the lines dated that day from any receipt that holds a line with the barcode and
        /// SalesTag 0.
        /// </summary>
        public void LoadPaymentByArtBarcodeAndDate(string artBarcode, DateTime date) {
            string DateTo = Tables.Sales.SalesTime + "1";
            string dateFrom = Const.DateTimeToString(date.Date);
            string dateTo = Const.DateTimeToString(date.AddDays(1).Date);

            // Slots {4} and {5} are SalesTime and the DateTo parameter name, so the range applies
            // to s; the barcode line s1 is not checked by date.
            string cond = "select DISTINCT s.* from {1} s inner join {1} s1 ON s.{2}=s1.{2} AND s.{3}=s1.{3} where s.{4}>={0}{4} "
                        + " AND s.{4}<{0}{5} "
                        + " AND s.{6}=0 "
                        + " and (s.{7}=0 or s.{7} is null) "
                        + "AND s1.{8}=0 "
                        + "AND s1.{9}={0}{9}"
                        + " AND s.{10} = 0";
            cond = string.Format(cond, QueryParam.ParamsPref, Tables.Sales.TableName, Tables.Sales.SessId, Tables.Sales.SRecNum, Tables.Sales.SalesTime, DateTo,
Tables.Sales.SalesRefund, Tables.Sales.SalesCanc, Tables.Sales.SalesTag, Tables.Sales.SalesBarc, "DELFLAG"); //---- there is DELFLAG on server!!!

            QueryParamCollection queryParams = new QueryParamCollection();
            queryParams.Add(new QueryParam(this.tableName, Tables.Sales.SalesBarc, Tables.Sales.SalesBarc, artBarcode));
            queryParams.Add(new QueryParam(this.tableName, Tables.Sales.SalesTime, Tables.Sales.SalesTime, dateFrom));
            queryParams.Add(new QueryParam(this.tableName, Tables.Sales.SalesTime, DateTo, dateTo));
            this.LoadData(new PrepQuery(cond, queryParams));
        }

        /// <summary>
        /// This overload covers a span of days, from midnight of date1 up to but not including
        /// midnight after date2, so both end days count in full. Equal dates give the same rows as
        /// the one-day overload. If date2 falls on an earlier day than date1, the upper bound is at
        /// or below the lower one and no row matches.
        /// </summary>
        public void LoadPaymentByArtBarcodeAndDate(string artBarcode, DateTime date1, DateTime date2) {
            string DateTo = Tables.Sales.SalesTime + "1";
            string dateFrom = Const.DateTimeToString(date1.Date);
            // Only date2 is advanced by a day. Example: date2 two days after date1 gives three
            // whole days.
            string dateTo = Const.DateTimeToString(date2.AddDays(1).Date);

            string cond = "select DISTINCT s.* from {1} s inner join {1} s1 ON s.{2}=s1.{2} AND s.{3}=s1.{3} where s.{4}>={0}{4} "
                        + " AND s.{4}<{0}{5} "
                        + " AND s.{6}=0 "
                        + " and (s.{7}=0 or s.{7} is null) "
                        + "AND s1.{8}=0 "
                        + "AND s1.{9}={0}{9}"
                        + " AND s.{10} = 0";
            cond = string.Format(cond, QueryParam.ParamsPref, Tables.Sales.TableName, Tables.Sales.SessId, Tables.Sales.SRecNum, Tables.Sales.SalesTime, DateTo,
Tables.Sales.SalesRefund, Tables.Sales.SalesCanc, Tables.Sales.SalesTag, Tables.Sales.SalesBarc, "DELFLAG");  //---- there is DELFLAG on server!!!

            QueryParamCollection queryParams = new QueryParamCollection();
            queryParams.Add(new QueryParam(this.tableName, Tables.Sales.SalesBarc, Tables.Sales.SalesBarc, artBarcode));
            queryParams.Add(new QueryParam(this.tableName, Tables.Sales.SalesTime, Tables.Sales.SalesTime, dateFrom));
            queryParams.Add(new QueryParam(this.tableName, Tables.Sales.SalesTime, DateTo, dateTo));
            this.LoadData(new PrepQuery(cond, queryParams));
        }

    }
}
