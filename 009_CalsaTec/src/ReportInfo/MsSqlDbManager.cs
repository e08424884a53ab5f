/*
 * Reads sales, sessions, cash movements and cancellations from a SQL Server database to build
 * reports, and keeps a per-report counter in its own REPORTINFO table. The constructor builds one
 * SqlConnection from four settings and then makes sure REPORTINFO exists. Every query method
 * follows the same pattern. It opens the shared connection, formats the time bounds as
 * yyyyMMddHHmmss strings, and runs one or two parameterized commands. It then maps rows into small
 * result objects, with defaults for NULL columns, and closes the connection in a finally block.
 * Because all methods share that one connection, calls on one instance must not overlap.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace CalsaTec.ReportInfo
{
    /// <summary>
    /// Each method stands alone. It needs no earlier call besides the constructor, and it leaves
    /// the connection closed whether it returns or throws.
    /// </summary>
    public class MsSqlDbManager : IDbManagerReoprt
    {
        /// <summary>
        /// The one connection used by every method. It stays closed between calls: each method
        /// opens it on entry and closes it in its finally block, so only one call at a time may use
        /// an instance.
        /// </summary>
        private readonly SqlConnection _db;
        /// <summary>
        /// Builds the connection and touches the database at once through CreateTable. A wrong
        /// server, database or login therefore shows up as an exception from the constructor, not
        /// from the first report query.
        /// </summary>
        public MsSqlDbManager()
        {
            // Connection Timeout=600 lets Open wait up to 600 seconds for the server before
            // failing. The four settings are read here, at construction, so an existing instance
            // keeps the values it started with.
            _db = new SqlConnection(string.Format("Data Source={0};Initial Catalog={1};User Id={2};Password={3};Connection Timeout=600", QuaneRen.Globals.FileSettings.GetString("srvLocationMSSQL"), QuaneRen.Globals.FileSettings.GetString("dbNameMSSQL"),
                                                  QuaneRen.Globals.FileSettings.GetString("loginMSSQL"), QuaneRen.Globals.FileSettings.GetString("pswMSSQL")));
            // Runs after _db is assigned because CreateTable opens it. Without this call,
            // GetReportNumber and SetReportNumber would fail on a database that lacks REPORTINFO.
            CreateTable();
        }

        /// <summary>
        /// Creates REPORTINFO when information_schema lists no table of that name. An existing
        /// table is left as it is, so constructing many instances does not recreate it.
        /// </summary>
        private void CreateTable()
        {
            try
            {
                // Stays false unless the lookup returns at least one row.
                var isCreateTable = false;
                // Opening inside try pairs with the close in finally, so the connection is left
                // closed even when the lookup or the create fails.
                _db.Open();
                using (var select = new SqlCommand("SELECT TABLE_NAME FROM information_schema.tables WHERE TABLE_NAME = 'REPORTINFO'",
                                                   _db))
                using (var reader = select.ExecuteReader())
                {
                    // Any returned row means the table exists; the row's content is not inspected.
                    while (reader.Read())
                    {
                        isCreateTable = true;
                    }
                }
                // The lookup's reader is already disposed at this point, which the connection
                // needs before it can run the CREATE command.
                if (!isCreateTable)
                {
                    // Both columns are declared NOT NULL, so every later INSERT must supply both
                    // REPORTID and REPORTNUMBER.
                    using (var create = new SqlCommand("CREATE TABLE REPORTINFO ( REPORTID MP_ID NOT NULL, REPORTNUMBER MP_ID NOT NULL)", _db))
                    {
                        create.ExecuteNonQuery();
                    }
                }
            }
            finally
            {
                // The state check lets the finally block finish when Open itself threw and left
                // the connection closed. Every method below ends with the same guard.
                if (_db.State != System.Data.ConnectionState.Closed)
                {
                    _db.Close();
                }
            }
        }

        /// <summary>Выдает последний номер отчета</summary>
        public int GetReportNumber(int reportId)
        {
            // Defaults to 1 when REPORTID has no row yet, so the first report for an id is
            // numbered 1. A row whose REPORTNUMBER is NULL yields 0 instead, so callers can tell
            // the two cases apart.
            int reportNumber = 1;
            try
            {
                _db.Open();
                using (SqlCommand select = new SqlCommand("SELECT REPORTNUMBER " +
                                                          " FROM REPORTINFO " +
                                                          " WHERE REPORTID = @REPORTID", _db))
                {
                    select.Parameters.AddWithValue("@REPORTID", reportId);
                    using (SqlDataReader reader = select.ExecuteReader())
                    {
                        // If several rows share the REPORTID, each read overwrites the result, so
                        // the value from the last row the server returns wins.
                        while (reader.Read())
                        {
                            reportNumber = reader.IsDBNull(0) ? 0 : reader.GetInt32(0);
                        }
                    }
                }
            }
            finally
            {
                if (_db.State != System.Data.ConnectionState.Closed)
                {
                    _db.Close();
                }
            }
            return reportNumber;
        }

        /// <summary>Устанавливает номер отчета</summary>
        public void SetReportNumber(int reportId, int reportNumber)
        {
            try
            {
                _db.Open();
                // Works as an upsert: the UPDATE runs first, and when it touches no row because
                // the id is new, the INSERT below adds one. For example, the first
                // SetReportNumber(5, 1) inserts (5, 1), and a later SetReportNumber(5, 2) updates
                // that row to 2.
                using (SqlCommand insert = new SqlCommand("UPDATE REPORTINFO " +
                                                          " SET REPORTNUMBER = @REPORTNUMBER" +
                                                          " WHERE REPORTID = @REPORTID ", _db))
                {
                    insert.Parameters.AddWithValue("@REPORTID", reportId);
                    insert.Parameters.AddWithValue("@REPORTNUMBER", reportNumber);
                    // ExecuteNonQuery returns the number of affected rows, and zero means no
                    // REPORTINFO row exists for this id yet. If several rows share the id, all of
                    // them are updated and nothing is inserted.
                    if (insert.ExecuteNonQuery() == 0)
                    {
                        // A second command is built because the first one carries the UPDATE text.
                        // It reuses the same open connection and needs both parameters supplied
                        // again.
                        using (SqlCommand insertReport = new SqlCommand("INSERT INTO REPORTINFO(REPORTID, REPORTNUMBER) VALUES (@REPORTID, @REPORTNUMBER)", _db))
                        {
                            insertReport.Parameters.AddWithValue("@REPORTID", reportId);
                            insertReport.Parameters.AddWithValue("@REPORTNUMBER", reportNumber);
                            insertReport.ExecuteNonQuery();
                        }
                    }
                }
            }
            finally
            {
                if (_db.State != System.Data.ConnectionState.Closed)
                {
                    _db.Close();
                }
            }
        }

        /// <summary>Поиск продаж</summary>
        /// <param name="startDate">Начальная дата</param>
        /// <param name="endDate">Конечная дата</param>
        /// <param name="isReturn">Возваратные чеки</param>
        public List<SalesGoods> GetSalesGoods(DateTime startDate, DateTime endDate, bool isReturn)
        {
            // Sales and returns come back in one list. For returns, the grouped SALES rows come
            // first, then the register return rows taken from CASHIO.
            List<SalesGoods> saleGoodsList = new List<SalesGoods>();
            try
            {
                _db.Open();

                // Both bounds use fixed-width text with the largest unit first; a time of
                // 14:07:09, for example, ends in "140709". Because of that layout, string order
                // matches time order for the inclusive >= and <= comparisons.
                string timeStart = startDate.ToString("yyyyMMddHHmmss");
                string timeEnd = endDate.ToString("yyyyMMddHHmmss");

                // кассовый чек
                using (SqlCommand select = new SqlCommand("SELECT s.SALESCODE,s.SALESBARC,a.ARTNAME,s.SALESPRICE/100 as SALESPRICE,SUM (s.SALESCOUNT) as SALESCOUNT,SUM (s.SALESDISC/100 + s.SALESBONUS/100) as SALESDISC, SUM (s.SALESSUM/100) as SALESSUM,  s.PACKCOUNT, s.SALESTYPE" +
                                                          " FROM SALES s" +
                                                          " LEFT OUTER JOIN ART a ON s.SALESCODE = a.ARTCODE" +
                                                          " where s.SALESREFUND = @SALESREFUND AND s.SALESTAG = 0 AND s.SALESCANC = 0 AND (s.SALESTIME >= @STARTDATE AND s.SALESTIME <= @ENDDATE)" +
                                                          " GROUP BY s.SALESCODE, s.SALESPRICE, a.ARTNAME, s.SALESBARC, s.PACKCOUNT, s.SALESTYPE", _db))
                {
                    // The query groups SALES lines by code, price, name, barcode, pack count and
                    // type. It sums count, discount plus bonus, and sum, each money value divided
                    // by 100. Only lines with SALESTAG 0, SALESCANC 0 and the chosen refund flag
                    // inside the window are counted. One item sold at two prices therefore stays
                    // as two rows.
                    select.Parameters.AddWithValue("@STARTDATE", timeStart);
                    select.Parameters.AddWithValue("@ENDDATE", timeEnd);
                    // The refund flag selects returns when isReturn is true and ordinary sales
                    // otherwise, so one call never mixes the two in the SALES part.
                    select.Parameters.AddWithValue("@SALESREFUND", isReturn ? 1 : 0);
                    using (SqlDataReader reader = select.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // NULL columns get defaults. No barcode, or no matching ART row, gives
                            // an empty string; no discount gives 0; no pack count gives 1; no type
                            // counts as a piece item. Code, price, count and sum are read without
                            // a NULL check, so those columns must be filled.
                            saleGoodsList.Add(new SalesGoods
                                                  {
                                                      SalesCode = reader.GetInt32(0),
                                                      SalesBarc = reader.IsDBNull(1) ? string.Empty : reader.GetString(1),
                                                      ArtName = reader.IsDBNull(2) ? string.Empty : reader.GetString(2),
                                                      SalesPrice = reader.GetDecimal(3),
                                                      SalesCount = reader.GetInt32(4),
                                                      SalesDisc = reader.IsDBNull(5) ? 0 : reader.GetDecimal(5),
                                                      SalesSum = reader.GetDecimal(6),
                                                      PackCount = reader.IsDBNull(7) ? 1 : reader.GetInt32(7),
                                                      SaleType = reader.IsDBNull(8) ? (int)SaleType.Piece : reader.GetInt32(8)
                                                  });
                        }
                    }
                }

                // Runs only for returns, and only after the first reader is disposed, since the
                // connection can hold one open reader at a time.
                if (isReturn)
                {
                    // возвратные операции с кассы (разбивка возвратов по секциям, используется секция = 1)
                    using (SqlCommand select = new SqlCommand("SELECT SUM(c.CASHIOSUM/100), COUNT(*) FROM   CASHIO c" +
                                                              " WHERE (c.CASHIOINP = 2 OR c.CASHIOINP = 3)" +
                                                              " AND (CASHIOTIME >= @STARTDATE AND CASHIOTIME <= @ENDDATE)" +
                                                              " GROUP BY c.CASHIOSUM", _db))
                    {
                        // The CASHIO query groups by the stored amount, so each distinct return
                        // amount in the window becomes one row of the result.
                        select.Parameters.AddWithValue("@STARTDATE", timeStart);
                        select.Parameters.AddWithValue("@ENDDATE", timeEnd);
                        using (SqlDataReader reader = select.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // Each group becomes one line for department 1 with code 0. Its
                                // count is the number of return operations and its price is the
                                // group sum divided by that count. Three returns of 50.00 give
                                // count 3, price 50.00 and sum 150.00. A group always has at least
                                // one row, so the divisor is never zero.
                                saleGoodsList.Add(new SalesGoods
                                    {
                                        SalesCode = 0,
                                        SalesBarc = string.Empty,
                                        ArtName = "Отдел 1",
                                        SalesPrice = reader.GetDecimal(0)/reader.GetInt32(1),
                                        SalesCount = reader.GetInt32(1),
                                        SalesDisc = 0,
                                        SalesSum = reader.GetDecimal(0),
                                        PackCount = 1,
                                        SaleType = (int) SaleType.Piece
                                    });
                            }
                        }
                    }
                }
            }
            finally
            {
                if (_db.State != System.Data.ConnectionState.Closed)
                {
                    _db.Close();
                }
            }
            // Never null; an empty list means no matching sales or returns in the window.
            return saleGoodsList;
        }

        /// <summary>Поиск кассиров</summary>
        public List<Cashier> GetCashiers()
        {
            List<Cashier> cashierList = new List<Cashier>();
            try
            {
                _db.Open();

                // Cashiers whose CASHIERKEY equals '0' are left out. CASHIERNAME is read without a
                // NULL check, so it must be filled for every listed cashier.
                using (SqlCommand select = new SqlCommand("SELECT c.CASHIERID, c.CASHIERNAME FROM   CASHIER c where c.CASHIERKEY != '0'", _db))
                {
                    using (SqlDataReader reader = select.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            cashierList.Add(new Cashier
                            {
                                CashierId = reader.GetInt32(0),
                                CashierName = reader.GetString(1),
                            });
                        }
                    }
                }
            }
            finally
            {
                if (_db.State != System.Data.ConnectionState.Closed)
                {
                    _db.Close();
                }
            }
            // Never null; the list is empty when no cashier qualifies.
            return cashierList;
        }

        /// <summary> Сессии во время смены</summary>
        /// <param name="startTime">Начальная дата</param>
        /// <param name="endTime">Конечная дата</param>
        public List<Session> GetSession(DateTime startTime, DateTime endTime)
        {
            List<Session> sessions = new List<Session>();
            try
            {
                _db.Open();

                // As in the other time-filtered methods, both bounds are inclusive and are passed
                // as yyyyMMddHHmmss strings.
                string timeStart = startTime.ToString("yyyyMMddHHmmss");
                string timeEnd = endTime.ToString("yyyyMMddHHmmss");

                // Picks three kinds of session: those that started in the window, those whose
                // workday's Z report was taken in the window, and those with no Z report that
                // started no later than the end. A shift opened before startTime and still open is
                // therefore included. Rows are ordered by SESSID, and a session can appear once
                // for each ZREP row its workday joins to.
                using (SqlCommand select = new SqlCommand("SELECT s.SESSID, s.CASHIERID, s.SESSCASHIN/100, z.ZREPFISCNUM" +
                                                          " FROM SESS s" +
                                                          " LEFT OUTER JOIN ZREP z ON z.WORKDAYID = s.WORKDAYID" +
                                                          " WHERE (s.SESSSTART >= @STARTDATE AND s.SESSSTART <= @ENDDATE) OR (z.ZREPTIME >= @STARTDATE AND z.ZREPTIME <= @ENDDATE) OR (z.ZREPID IS NULL AND s.SESSSTART <= @ENDDATE)" +
                                                          " ORDER BY s.SESSID", _db))
                {
                    select.Parameters.AddWithValue("@STARTDATE", timeStart);
                    select.Parameters.AddWithValue("@ENDDATE", timeEnd);
                    using (SqlDataReader reader = select.ExecuteReader())
                    {   
                        while (reader.Read())
                        {
                            // IsEnd is true exactly when the joined Z report has a fiscal number,
                            // which ZrepFiscNum then holds. Without one, the session counts as
                            // open and ZrepFiscNum gets "-1". A NULL cash-in reads as 0.
                            sessions.Add(new Session
                                             {
                                                 SessId = reader.GetInt32(0),
                                                 CashierId = reader.GetInt32(1),
                                                 SessCashIn = reader.IsDBNull(2) ? 0 : reader.GetDecimal(2),
                                                 IsEnd = !reader.IsDBNull(3),
                                                 ZrepFiscNum = reader.IsDBNull(3) ? "-1" : reader.GetString(3)
                                             });
                        }

                    }
                }
            }
            finally
            {
                if (_db.State != System.Data.ConnectionState.Closed)
                {
                    _db.Close();
                }
            }
            return sessions;
        }

        /// <summary> Сессия во время смены</summary>
        public Session GetSessionFromCashIo(int sessionId, int cashierId, DateTime startTime, DateTime endTime)
        {
            // Stays null when no session matches, so callers must check the result before using
            // it.
            Session session = null;
            try
            {
                _db.Open();

                string timeStart = startTime.ToString("yyyyMMddHHmmss");
                string timeEnd = endTime.ToString("yyyyMMddHHmmss");

                // Uses the same columns and join as GetSession but requires the given session id,
                // the given cashier and a start time inside the window. The Z-report conditions of
                // GetSession are not used, so a session that started before startTime is not
                // found.
                using (SqlCommand select = new SqlCommand("SELECT s.SESSID, s.CASHIERID, s.SESSCASHIN/100, z.ZREPFISCNUM" +
                                                          " FROM SESS s" +
                                                          " LEFT OUTER JOIN ZREP z ON z.WORKDAYID = s.WORKDAYID" +
                                                          " WHERE s.SESSSTART >= @STARTDATE AND s.SESSSTART <= @ENDDATE AND s.SESSID = @SESSID AND s.CASHIERID = @CASHIERID", _db))
                {
                    select.Parameters.AddWithValue("@STARTDATE", timeStart);
                    select.Parameters.AddWithValue("@ENDDATE", timeEnd);
                    select.Parameters.AddWithValue("@SESSID", sessionId);
                    select.Parameters.AddWithValue("@CASHIERID", cashierId);

                    using (SqlDataReader reader = select.ExecuteReader())
                    {
                        // If the join returns several rows, each read replaces the previous object
                        // and the last row is returned.
                        while (reader.Read())
                        {
                            session = new Session
                            {
                                SessId = reader.GetInt32(0),
                                CashierId = reader.GetInt32(1),
                                SessCashIn = reader.IsDBNull(2) ? 0 : reader.GetDecimal(2),
                                IsEnd = !reader.IsDBNull(3),
                                ZrepFiscNum = reader.IsDBNull(3) ? "-1" : reader.GetString(3)
                            };
                        }

                    }
                }
            }
            finally
            {
                if (_db.State != System.Data.ConnectionState.Closed)
                {
                    _db.Close();
                }
            }
            return session;
        }

        /// <summary>Поиск внесений и выемок</summary>
        /// <param name="sessId">Сессия</param>
        /// <param name="cashierId">Кассир</param>
        /// <param name="startTime">Начальная дата</param>
        /// <param name="endTime">Конечная дата</param>
        public List<CashIo> GetCashIo(int sessId, int cashierId, DateTime startTime, DateTime endTime)
        {
            List<CashIo> cashiIoList = new List<CashIo>();
            try
            {
                _db.Open();

                string timeStart = startTime.ToString("yyyyMMddHHmmss");
                string timeEnd = endTime.ToString("yyyyMMddHHmmss");

                // Reads only CASHIO rows with CASHIOINP 0 or 1 for the given session and cashier
                // in the window. Codes 2 and 3 are the register returns used by the sales, count
                // and sum methods.
                using (SqlCommand select = new SqlCommand("SELECT c.CASHIOSUM/100, c.CASHIOINP FROM   CASHIO c" +
                                                          " WHERE c.SESSID = @SESSID AND c.CASHIERID = @CASHIERID AND (c.CASHIOINP = 0 OR c.CASHIOINP = 1) AND (CASHIOTIME >= @STARTDATE AND CASHIOTIME <= @ENDDATE)", _db))
                {
                    select.Parameters.AddWithValue("@SESSID", sessId);
                    select.Parameters.AddWithValue("@CASHIERID", cashierId);
                    select.Parameters.AddWithValue("@STARTDATE", timeStart);
                    select.Parameters.AddWithValue("@ENDDATE", timeEnd);
                    using (SqlDataReader reader = select.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // IsIn receives the raw CASHIOINP code, which is 0 or 1 here. It is
                            // read with GetInt16, so the column must be a smallint for the read to
                            // succeed. Sum is the stored amount divided by 100.
                            cashiIoList.Add(new CashIo
                            {
                                Sum = reader.GetDecimal(0),
                                IsIn = reader.GetInt16(1)
                            });
                        }
                    }
                }
            }
            finally
            {
                if (_db.State != System.Data.ConnectionState.Closed)
                {
                    _db.Close();
                }
            }
            // Never null; the list is empty when the session has no CASHIO rows with code 0 or 1
            // in the window.
            return cashiIoList;
        }

        /// <summary>Поиск отмен продаж</summary>
        /// <param name="sessId">Сессия</param>
        /// <param name="cashierId">Кассир</param>
        /// <param name="startTime">Начальная дата</param>
        /// <param name="endTime">Конечная дата</param>
        public List<CancelGoods> GetCancelGoods(int sessId, int cashierId, DateTime startTime, DateTime endTime)
        {
            List<CancelGoods> cancelGodList = new List<CancelGoods>();
            try
            {
                _db.Open();

                string timeStart = startTime.ToString("yyyyMMddHHmmss");
                string timeEnd = endTime.ToString("yyyyMMddHHmmss");

                // Selects cancelled sale lines (SALESCANC 1, not refunds, SALESTAG 0) whose
                // receipt number is not '0', for one session and cashier in the window. Rows are
                // not grouped, so each cancelled line is its own entry.
                using (SqlCommand select = new SqlCommand("SELECT s.SALESPRICE/100, s.SALESCOUNT, s.PACKCOUNT, s.SALESTYPE" +
                                                          " FROM SALES s" +
                                                          " WHERE s.SESSID = @SESSID AND s.SALESREFUND = 0 AND s.SALESTAG =0 AND s.SALESCANC = 1 AND s.FRECNUM != '0' AND s.CASHIERID = @CASHIERID AND (s.SALESTIME >= @STARTDATE AND s.SALESTIME <= @ENDDATE)", _db))
                {
                    select.Parameters.AddWithValue("@STARTDATE", timeStart);
                    select.Parameters.AddWithValue("@ENDDATE", timeEnd);
                    select.Parameters.AddWithValue("@SESSID", sessId);
                    select.Parameters.AddWithValue("@CASHIERID", cashierId);
                    using (SqlDataReader reader = select.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // A NULL price or count becomes 0 and a NULL pack count becomes 1. A
                            // NULL type becomes NoType, not the Piece default that GetSalesGoods
                            // uses.
                            cancelGodList.Add(new CancelGoods
                            {
                                SalesPrice = reader.IsDBNull(0) ? 0 : reader.GetDecimal(0),
                                SalesCount = reader.IsDBNull(1) ? 0 : reader.GetInt32(1),
                                PackCount = reader.IsDBNull(2) ? 1 : reader.GetInt32(2),
                                SalesType = reader.IsDBNull(3) ? (int)SaleType.NoType : reader.GetInt32(3)
                            });
                        }
                    }
                }
            }
            finally
            {
                if (_db.State != System.Data.ConnectionState.Closed)
                {
                    _db.Close();
                }
            }
            return cancelGodList;
        }

        /// <summary>Кол-во чеков</summary>
        /// <param name="sessId">Сессия</param>
        /// <param name="cashierId">Кассир</param>
        /// <param name="isReturn">Возвратные чеки</param>
        /// <param name="isCancel">Аннулированные чеки</param>
        /// <param name="salesTag">Операции представленные в виде чека</param>
        /// <param name="startTime">Начальная дата</param>
        /// <param name="endTime">Конечная дата</param>
        /// <param name="fRecNum">Фискализированные чеки </param>
        public int GetCountCheck(int sessId, int cashierId, bool isReturn, bool isCancel, int salesTag, DateTime startTime, DateTime endTime, string fRecNum)
        {
            int countCheck = 0;
            try
            {
                _db.Open();

                string timeStart = startTime.ToString("yyyyMMddHHmmss");
                string timeEnd = endTime.ToString("yyyyMMddHHmmss");

                // COUNT(*) counts SALES rows with the given refund, cancel and tag flags and
                // leaves out rows whose FRECNUM equals fRecNum. Passing "0" keeps only rows with
                // another receipt number. Rows with a NULL FRECNUM are left out too, because the
                // comparison with NULL is never true.
                using (var select = new SqlCommand("SELECT COUNT(*) FROM SALES s WHERE s.SALESREFUND = @SALESREFUND AND s.SALESTAG = @SALESTAG AND s.SALESCANC = @SALESCANC AND s.SESSID = @SESSID AND s.CASHIERID = @CASHIERID AND " + 
                                                               "(s.SALESTIME >= @STARTDATE AND s.SALESTIME <= @ENDDATE) AND FRECNUM != @FRECNUM", _db))
                {
                    select.Parameters.AddWithValue("@SESSID", sessId);
                    select.Parameters.AddWithValue("@CASHIERID", cashierId);
                    select.Parameters.AddWithValue("@SALESTAG", salesTag);
                    select.Parameters.AddWithValue("@SALESREFUND", isReturn ? 1 : 0);
                    select.Parameters.AddWithValue("@SALESCANC", isCancel ? 1 : 0);
                    select.Parameters.AddWithValue("@STARTDATE", timeStart);
                    select.Parameters.AddWithValue("@ENDDATE", timeEnd);
                    select.Parameters.AddWithValue("@FRECNUM", fRecNum);
                    using (SqlDataReader reader = select.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // COUNT(*) returns one row even when nothing matches, so a result of 0
                            // comes from the count itself.
                            countCheck = reader.IsDBNull(0) ? 0 : reader.GetInt32(0);

                        }

                    }
                }

                // Non-cancelled returns also add the register return operations from CASHIO for
                // the same session, cashier and window. For example, 4 matching SALES rows and 2
                // CASHIO returns give 6. The fRecNum and salesTag filters do not apply to this
                // part.
                if (isReturn && !isCancel)
                {
                    // возвратные операции с кассы (разбивка возвратов по секциям, используется секция = 1, фискализированные в секционный режиме)
                    using (var select = new SqlCommand("SELECT COUNT(*) FROM   CASHIO c WHERE c.SESSID = @SESSID AND c.CASHIERID = @CASHIERID AND (c.CASHIOINP = 2 OR c.CASHIOINP = 3)" +
                                                               " AND (CASHIOTIME >= @STARTDATE AND CASHIOTIME <= @ENDDATE)", _db))
                    {
                        select.Parameters.AddWithValue("@SESSID", sessId);
                        select.Parameters.AddWithValue("@CASHIERID", cashierId);
                        select.Parameters.AddWithValue("@STARTDATE", timeStart);
                        select.Parameters.AddWithValue("@ENDDATE", timeEnd);
                        using (SqlDataReader reader = select.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                countCheck += reader.IsDBNull(0) ? 0 : reader.GetInt32(0);
                            }

                        }
                    }
                }
            }
            finally
            {
                if (_db.State != System.Data.ConnectionState.Closed)
                {
                    _db.Close();
                }
            }
            // The result counts rows, not distinct receipt numbers.
            return countCheck;
        }

        /// <summary>Количество проданных товаров</summary>
        /// <param name="sessId">Сессия</param>
        /// <param name="cashierId">Кассир</param>
        /// <param name="startTime">Начальная дата</param>
        /// <param name="endTime">Конечная дата</param>
        public decimal GetCountGoods(int sessId, int cashierId, DateTime startTime, DateTime endTime)
        {
            decimal salesCount = 0;
                try
                {
                _db.Open();

                string timeStart = startTime.ToString("yyyyMMddHHmmss");
                string timeEnd = endTime.ToString("yyyyMMddHHmmss");


                // Sums the quantities of plain sales (not refunds, SALESTAG 0, not cancelled) for
                // one session and cashier. Rows are grouped by pack count and sale type so that
                // each group can be converted separately below.
                using (var select = new SqlCommand("SELECT SUM(s.SALESCOUNT) as SALESCOUNT, s.PACKCOUNT, s.SALESTYPE FROM SALES s WHERE s.SALESREFUND = 0 AND s.SALESTAG = 0 AND s.SALESCANC = 0 AND s.SESSID = @SESSID AND s.CASHIERID = @CASHIERID AND " +
                                                               "(s.SALESTIME >= @STARTDATE AND s.SALESTIME <= @ENDDATE)" +
                                                               " GROUP BY s.PACKCOUNT, s.SALESTYPE", _db))
                {
                    select.Parameters.AddWithValue("@SESSID", sessId);
                    select.Parameters.AddWithValue("@CASHIERID", cashierId);
                    select.Parameters.AddWithValue("@STARTDATE", timeStart);
                    select.Parameters.AddWithValue("@ENDDATE", timeEnd);
                    using (SqlDataReader reader = select.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            decimal salesCountTemp = reader.IsDBNull(0) ? 0 : reader.GetInt32(0);
                            decimal packCount = reader.IsDBNull(1) ? 1 : reader.GetInt32(1);
                            decimal salesType = reader.IsDBNull(2) ? 1 : reader.GetInt32(2);
                            // Type 1 groups add their count as it is; any other type divides by
                            // the pack count. A type 1 group summing 5 and a type 2 group summing
                            // 3000 with pack count 1000 give 5 + 3 = 8. A missing type counts as 1
                            // and a missing pack count as 1. Pack counts must be non-zero for
                            // other types, because decimal division by zero throws
                            // DivideByZeroException.
                            salesCount += salesType == 1 ? salesCountTemp : salesCountTemp / packCount;
                        }
                    }
                }
                }
            finally
            {
                if (_db.State != System.Data.ConnectionState.Closed)
                {
                    _db.Close();
                }
            }
            // Piece counts and pack-converted quantities are added into one decimal total.
            return salesCount;
        }

        /// <summary>Сумма чеков</summary>
        /// <param name="sessId">Сессия</param>
        /// <param name="cashierId">Кассир</param>
        /// <param name="isReturn">Возвратные чеки</param>
        /// <param name="isCancel">Аннулированные чеки</param>
        /// <param name="salesTag">Операции представленные в виде чека</param>
        /// <param name="startTime">Начальная дата</param>
        /// <param name="endTime">Конечная дата</param>
        /// <param name="fRecNum">Фискализированные чеки </param>
        public decimal GetSumChecks(int sessId, int cashierId, bool isReturn, bool isCancel, int salesTag, DateTime startTime, DateTime endTime, string fRecNum)
        {
            decimal sumCheck = 0;
            try
            {
                _db.Open();

                string timeStart = startTime.ToString("yyyyMMddHHmmss");
                string timeEnd = endTime.ToString("yyyyMMddHHmmss");


                // Uses the same flags and fRecNum exclusion as GetCountCheck but sums SALESSUM
                // divided by 100. SUM returns NULL when no row matches, and the read below turns
                // that into 0.
                using (var select = new SqlCommand("SELECT sum(s.SALESSUM/100) FROM SALES s WHERE s.SALESREFUND = @SALESREFUND AND s.SALESTAG = @SALESTAG AND s.SALESCANC = @SALESCANC AND s.SESSID = @SESSID AND s.CASHIERID = @CASHIERID AND " +
                                                               "(s.SALESTIME >= @STARTDATE AND s.SALESTIME <= @ENDDATE) AND FRECNUM != @FRECNUM", _db))
                {
                    select.Parameters.AddWithValue("@SESSID", sessId);
                    select.Parameters.AddWithValue("@CASHIERID", cashierId);
                    select.Parameters.AddWithValue("@SALESTAG", salesTag);
                    select.Parameters.AddWithValue("@SALESREFUND", isReturn ? 1 : 0);
                    select.Parameters.AddWithValue("@SALESCANC", isCancel ? 1 : 0);
                    select.Parameters.AddWithValue("@STARTDATE", timeStart);
                    select.Parameters.AddWithValue("@ENDDATE", timeEnd);
                    select.Parameters.AddWithValue("@FRECNUM", fRecNum);
                    using (SqlDataReader reader = select.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            sumCheck = (reader.IsDBNull(0) ? 0 : reader.GetDecimal(0));

                        }

                    }
                }

                // As in GetCountCheck, non-cancelled returns add the CASHIO return total for the
                // same session, cashier and window. For example, 120.00 from SALES plus 30.00 from
                // CASHIO gives 150.00.
                if (isReturn && !isCancel)
                {
                    // возвратные операции с кассы (разбивка возвратов по секциям, используется секция = 1)
                    using (var select = new SqlCommand("SELECT SUM(c.CASHIOSUM/100) FROM   CASHIO c WHERE c.SESSID = @SESSID AND c.CASHIERID = @CASHIERID AND (c.CASHIOINP = 2 OR c.CASHIOINP = 3)" +
                                                               " AND (CASHIOTIME >= @STARTDATE AND CASHIOTIME <= @ENDDATE)", _db))
                    {
                        select.Parameters.AddWithValue("@SESSID", sessId);
                        select.Parameters.AddWithValue("@CASHIERID", cashierId);
                        select.Parameters.AddWithValue("@STARTDATE", timeStart);
                        select.Parameters.AddWithValue("@ENDDATE", timeEnd);
                        using (SqlDataReader reader = select.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // A window with no CASHIO returns yields NULL here and adds 0.
                                sumCheck += (reader.IsDBNull(0) ? 0 : reader.GetDecimal(0));
                            }

                        }
                    }
                }
            }
            finally
            {
                if (_db.State != System.Data.ConnectionState.Closed)
                {
                    _db.Close();
                }
            }
            return sumCheck;
        }

        /// <summary>Cумма скидок</summary>
        /// <param name="sessId">Сессия</param>
        /// <param name="cashierId">Кассир</param>
        /// <param name="isReturn">Возвратные чеки</param>
        /// <param name="isCancel">Аннулированные чеки</param>
        /// <param name="startTime">Начальная дата</param>
        /// <param name="endTime">Конечная дата</param>
        public decimal GetSumDiscount(int sessId, int cashierId, bool isReturn, bool isCancel, DateTime startTime, DateTime endTime)
        {
            decimal sumDiscount = 0;
            try
            {
                _db.Open();

                string timeStart = startTime.ToString("yyyyMMddHHmmss");
                string timeEnd = endTime.ToString("yyyyMMddHHmmss");


                // Sums SALESDISC divided by 100 for SALESTAG 0 rows only. Unlike GetSumChecks, it
                // applies no FRECNUM filter and adds nothing from CASHIO, even for returns. It
                // also leaves out SALESBONUS, which GetSalesGoods adds into its discount column.
                using (var select = new SqlCommand("SELECT sum(s.SALESDISC/100) FROM SALES s WHERE s.SALESREFUND = @SALESREFUND AND s.SALESTAG = 0 AND s.SALESCANC = @SALESCANC AND s.SESSID = @SESSID AND s.CASHIERID = @CASHIERID AND " +
                                                               "(s.SALESTIME >= @STARTDATE AND s.SALESTIME <= @ENDDATE)", _db))
                {
                    select.Parameters.AddWithValue("@SESSID", sessId);
                    select.Parameters.AddWithValue("@CASHIERID", cashierId);
                    select.Parameters.AddWithValue("@SALESREFUND", isReturn ? 1 : 0);
                    select.Parameters.AddWithValue("@SALESCANC", isCancel ? 1 : 0);
                    select.Parameters.AddWithValue("@STARTDATE", timeStart);
                    select.Parameters.AddWithValue("@ENDDATE", timeEnd);
                    using (SqlDataReader reader = select.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // A NULL sum, meaning no matching rows, reads as 0.
                            sumDiscount = (reader.IsDBNull(0) ? 0 : reader.GetDecimal(0));

                        }

                    }
                }

            }
            finally
            {
                if (_db.State != System.Data.ConnectionState.Closed)
                {
                    _db.Close();
                }
            }
            return sumDiscount;
        }

        /// <summary>Сумма продаж для типа оплаты</summary>
        /// <param name="sessId">Сессия</param>
        /// <param name="cashierId">Кассир</param>
        /// <param name="isReturn">Возвратные чеки</param>
        /// <param name="isCancel">Аннулированные чеки</param>
        /// <param name="startTime">Начальная дата</param>
        /// <param name="endTime">Конечная дата</param>
        /// <param name="paymentType">Тип оплаты</param>
        public decimal GetSumPayment(int sessId, int cashierId, bool isReturn, bool isCancel, DateTime startTime, DateTime endTime, int paymentType)
        {
            decimal sumPayment = 0;
            try
            {
                _db.Open();

                string timeStart = startTime.ToString("yyyyMMddHHmmss");
                string timeEnd = endTime.ToString("yyyyMMddHHmmss");


                // Looks only at SALESTAG 1 rows and matches their SALESTYPE against paymentType.
                // It then sums SALESSUM divided by 100 under the refund and cancel flags for one
                // session and cashier.
                using (var select = new SqlCommand("SELECT sum(s.SALESSUM/100) FROM SALES s WHERE s.SALESTYPE = @SALESTYPE AND s.SALESREFUND = @SALESREFUND AND s.SALESTAG = 1 AND s.SALESCANC = @SALESCANC AND s.SESSID = @SESSID AND s.CASHIERID = @CASHIERID AND " +
                                                               "(s.SALESTIME >= @STARTDATE AND s.SALESTIME <= @ENDDATE)", _db))
                {
                    select.Parameters.AddWithValue("@SESSID", sessId);
                    select.Parameters.AddWithValue("@CASHIERID", cashierId);
                    select.Parameters.AddWithValue("@SALESREFUND", isReturn ? 1 : 0);
                    select.Parameters.AddWithValue("@SALESCANC", isCancel ? 1 : 0);
                    select.Parameters.AddWithValue("@SALESTYPE", paymentType);
                    select.Parameters.AddWithValue("@STARTDATE", timeStart);
                    select.Parameters.AddWithValue("@ENDDATE", timeEnd);
                    using (SqlDataReader reader = select.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // No matching rows gives a NULL sum, which is returned as 0.
                            sumPayment = (reader.IsDBNull(0) ? 0 : reader.GetDecimal(0));

                        }

                    }
                }

            }
            finally
            {
                if (_db.State != System.Data.ConnectionState.Closed)
                {
                    _db.Close();
                }
            }
            return sumPayment;
        }

        /// <summary>Продажи по отделам</summary>
        /// <param name="startTime">Начальная дата</param>
        /// <param name="endTime">Конечная дата</param>
        public List<DepartmentSale> GetDepartmentSales(DateTime startTime, DateTime endTime)
        {
            List<DepartmentSale> depSales = new List<DepartmentSale>();
            try
            {
                _db.Open();

                string timeStart = startTime.ToString("yyyyMMddHHmmss");
                string timeEnd = endTime.ToString("yyyyMMddHHmmss");

                // Joins each sale line to its SALESEXT row with key 37 on SALESNUM, SAREAID,
                // SYSTEMID and SESSID, and takes SALESEXTVALUE as the department. Rows are grouped
                // by department and refund flag, ordered refund flag first, and sums are divided
                // by 100 after summing. The count adds SALESCOUNT for type 1 lines and 1 for any
                // other line, so a type 1 line of 3 and two type 2 lines give 5.
                using (SqlCommand select = new SqlCommand("SELECT s.SALESREFUND as SALESREFUND, se.SALESEXTVALUE as DEPARTMENTID, SUM(s.SALESSUM)/100 AS SALESSUM, SUM(s.SALESDISC)/100 AS SALESDISC, SUM(CASE WHEN s.SALESTYPE = 1 THEN s.SALESCOUNT ELSE 1 END) as SALESCOUNT" +
                                                          " FROM SALES s LEFT OUTER JOIN SALESEXT se ON s.SALESNUM = se.SALESNUM AND s.SAREAID = se.SAREAID AND s.SYSTEMID = se.SYSTEMID AND s.SESSID = se.SESSID  AND (se.SALESEXTKEY = 37 OR se.SALESEXTKEY IS NULL)" +
                                                          " WHERE s.SALESTAG = 0 AND s.SALESCANC = 0 AND (s.SALESTIME >= @STARTDATE AND s.SALESTIME <= @ENDDATE)" +
                                                          " GROUP BY se.SALESEXTVALUE, s.SALESREFUND ORDER BY s.SALESREFUND, se.SALESEXTVALUE", _db))
                {
                    select.Parameters.AddWithValue("@STARTDATE", timeStart);
                    select.Parameters.AddWithValue("@ENDDATE", timeEnd);
                    using (SqlDataReader reader = select.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // A line with no department value goes to a "Без отдела" group with id
                            // 0. Otherwise the value is shown as "Отдел N" and also parsed as the
                            // id, so a value that is not an integer makes int.Parse throw
                            // FormatException. SALESREFUND keeps sales (0) and returns (1) in
                            // separate entries.
                            depSales.Add(new DepartmentSale
                            {
                                SalesRefund = reader.GetInt32(0),
                                Department = reader.IsDBNull(1) ? "Без отдела" : String.Format("Отдел {0}", reader.GetString(1)),
                                DepartmentId = reader.IsDBNull(1) ? 0 : int.Parse(reader.GetString(1)),
                                SalesSum = reader.GetDecimal(2),
                                SalesDisc = reader.IsDBNull(3) ? 0 : reader.GetDecimal(3),
                                SalesCount =  reader.GetInt32(4)
                            });
                        }
                    }
                }
            }
            finally
            {
                if (_db.State != System.Data.ConnectionState.Closed)
                {
                    _db.Close();
                }
            }
            // Entries are sorted by refund flag, then by department value as text, so department
            // 10 sorts before department 2.
            return depSales;
        }

        /// <summary>Возвратные продажи по отделам</summary>
        /// <param name="startTime">Начальная дата</param>
        /// <param name="endTime">Конечная дата</param>
        public List<CashIo> GetReturnDepartmentSales(DateTime startTime, DateTime endTime)
        {
            List<CashIo> depSales = new List<CashIo>();
            try
            {
                _db.Open();

                string timeStart = startTime.ToString("yyyyMMddHHmmss");
                string timeEnd = endTime.ToString("yyyyMMddHHmmss");

                // Totals register returns (CASHIOINP 2 or 3) in the window, grouped by that code,
                // so the list holds at most two entries. Each entry has its sum divided by 100 and
                // its operation count. No session or cashier filter applies here.
                using (SqlCommand select = new SqlCommand("SELECT SUM(c.CASHIOSUM/100), c.CASHIOINP, COUNT(*) FROM   CASHIO c" +
                                                          " WHERE (c.CASHIOINP = 2 OR c.CASHIOINP = 3)" +
                                                          " AND (CASHIOTIME >= @STARTDATE AND CASHIOTIME <= @ENDDATE)" +
                                                          " GROUP BY c.CASHIOINP", _db))
                {
                    select.Parameters.AddWithValue("@STARTDATE", timeStart);
                    select.Parameters.AddWithValue("@ENDDATE", timeEnd);
                    using (SqlDataReader reader = select.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // IsIn carries the code 2 or 3 here, and Count holds the number of
                            // operations in that group.
                            depSales.Add(new CashIo
                            {
                                Sum = reader.GetDecimal(0),
                                IsIn = reader.GetInt16(1),
                                Count = reader.GetInt32(2)
                            });
                        }
                    }
                }
            }
            finally
            {
                if (_db.State != System.Data.ConnectionState.Closed)
                {
                    _db.Close();
                }
            }
            return depSales;
        }
    }
}
