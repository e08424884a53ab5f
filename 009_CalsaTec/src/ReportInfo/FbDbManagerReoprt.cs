/*
 * Reads report data from a Firebird database and stores a per-report counter in a REPORTINFO
 * table, which the constructor creates if it does not exist. Every public method opens the single
 * shared connection, runs one or two parameterised queries, maps the rows into simple result
 * objects and closes the connection in a finally block. Time ranges are passed as 14-digit
 * yyyyMMddHHmmss text with both ends inclusive, and money columns are divided by 100 in SQL. When
 * a return total is requested, sales and check counts add CASHIO rows with CASHIOINP 2 or 3 to the
 * matching SALES rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using FirebirdSql.Data.FirebirdClient;
using QuaneRen.Globals;

namespace CalsaTec.ReportInfo {
	/// <summary>
	/// Stateless apart from the connection object, so it can only serve one call at a time: two
	/// overlapping calls would both call Open on the same FbConnection.
	/// </summary>
	public class FbDbManagerReoprt : IDbManagerReoprt {
		/// <summary>
		/// Created once in the constructor and reopened by every method; each method leaves it
		/// closed again, success or failure.
		/// </summary>
		private readonly FbConnection _fb;

		/// <summary>
		/// Builds the connection from the srvLocation, dbNameFB, loginFB and pswFB settings, then
		/// checks the schema straight away, so construction fails if the server cannot be reached.
		/// </summary>
		public FbDbManagerReoprt() {
			// Values are inserted into the string as they stand, so a setting containing a
			// semicolon would change the meaning of the connection string; pooling=True lets the
			// repeated Open/Close pairs reuse physical connections.
			var sql = string.Format("data source={0};initial catalog={1};user id={2};password={3};dialect=3;pooling=True;character set=UNICODE_FSS",
				FileSettings.GetString("srvLocation"), FileSettings.GetString("dbNameFB"), FileSettings.GetString("loginFB"), FileSettings.GetString("pswFB"));
			_fb = new FbConnection {ConnectionString = sql};
			CreateTable();
		}

		/// <summary>
		/// Makes sure REPORTINFO exists before GetReportNumber or SetReportNumber touch it; the new
		/// table uses the MP_ID domain, so that domain must already be defined in the database.
		/// </summary>
		private void CreateTable() {
			try {
				var existsTable = false;
				_fb.Open();
				// Looks the table up among user relations (system flag 0) in the Firebird system
				// catalogue; any returned row counts as found.
				using(var fbCommand = new FbCommand("select RDB$RELATION_NAME from RDB$RELATIONS where (RDB$SYSTEM_FLAG = 0) AND RDB$RELATION_NAME = 'REPORTINFO' order by RDB$RELATION_NAME", _fb)) {
					using(var reader = fbCommand.ExecuteReader()) {
						while(reader.Read()) {
							existsTable = true;
						}
					}
				}
				if(!existsTable) {
					using(var fbCommand = new FbCommand("CREATE TABLE REPORTINFO ( REPORTID MP_ID NOT NULL, REPORTNUMBER MP_ID NOT NULL)", _fb)) {
						fbCommand.ExecuteNonQuery();
					}
				}
			}
			finally {
				// The guard skips Close when Open itself threw and the connection never left the
				// Closed state.
				if(_fb.State != ConnectionState.Closed) {
					_fb.Close();
				}
			}
		}

		/// <summary>
		/// Returns 1 when no row exists for reportId and 0 when the stored value is NULL; if
		/// several rows share the id, the value from the last row read wins.
		/// </summary>
		public int GetReportNumber(int reportId) {
			var reportNumber = 1;
			try {
				_fb.Open();
				using(var fbCommand = new FbCommand("SELECT REPORTNUMBER " + " FROM REPORTINFO " + " WHERE REPORTID = @REPORTID", _fb)) {
					fbCommand.Parameters.AddWithValue("@REPORTID", reportId);
					using(var reader = fbCommand.ExecuteReader()) {
						while(reader.Read()) {
							reportNumber = reader.IsDBNull(0) ? 0 : reader.GetInt32(0);
						}
					}
				}
			}
			finally {
				if(_fb.State != ConnectionState.Closed) {
					_fb.Close();
				}
			}
			return reportNumber;
		}

		/// <summary>
		/// Upsert in two statements: update first, and insert only when the update touched no rows.
		/// With no transaction around them, two concurrent first-time calls for the same id could
		/// each insert a row.
		/// </summary>
		public void SetReportNumber(int reportId, int reportNumber) {
			try {
				_fb.Open();
				using(var fbCommand = new FbCommand("UPDATE REPORTINFO " + " SET REPORTNUMBER = @REPORTNUMBER" + " WHERE REPORTID = @REPORTID ", _fb)) {
					fbCommand.Parameters.AddWithValue("@REPORTID", reportId);
					fbCommand.Parameters.AddWithValue("@REPORTNUMBER", reportNumber);
					// Number of rows the UPDATE changed; 0 means no row exists yet for this
					// reportId.
					var eff = fbCommand.ExecuteNonQuery();
					if(eff == 0) {
						using(var insFbCommand = new FbCommand("INSERT INTO REPORTINFO(REPORTID, REPORTNUMBER) " + " VALUES (@REPORTID, @REPORTNUMBER)", _fb)) {
							insFbCommand.Parameters.AddWithValue("@REPORTID", reportId);
							insFbCommand.Parameters.AddWithValue("@REPORTNUMBER", reportNumber);
							insFbCommand.ExecuteNonQuery();
						}
					}
				}
			}
			finally {
				if(_fb.State != ConnectionState.Closed) {
					_fb.Close();
				}
			}
		}

		/// <summary>
		/// Builds the goods list for a period: one row per distinct code, price, name, barcode,
		/// pack count and sale type, with counts, discounts and sums added up. Only rows with
		/// SALESTAG and SALESCANC both 0 are included; isReturn chooses SALESREFUND 1 or 0.
		/// </summary>
		public List<SalesGoods> GetSalesGoods(DateTime startDate, DateTime endDate, bool isReturn) {
			var list1 = new List<SalesGoods>();
			try {
				_fb.Open();
				using(
					var fbCommand =
						new FbCommand(
							"SELECT s.SALESCODE,s.SALESBARC,a.ARTNAME,s.SALESPRICE/100 as SALESPRICE,SUM (s.SALESCOUNT) as SALESCOUNT,SUM (s.SALESDISC/100 + s.SALESBONUS/100) as SALESDISC, SUM (s.SALESSUM/100) as SALESSUM,  s.PACKCOUNT, s.SALESTYPE " +
							" FROM SALES s LEFT OUTER JOIN ART a ON s.SALESCODE = a.ARTCODE" + " where s.SALESREFUND = @SALESREFUND AND s.SALESTAG = 0 AND s.SALESCANC = 0 AND (s.SALESTIME >= @STARTDATE" + " AND s.SALESTIME <= @ENDDATE)" +
							" GROUP BY s.SALESCODE, s.SALESPRICE, a.ARTNAME, s.SALESBARC, s.PACKCOUNT, s.SALESTYPE", _fb)) {
					// Both bounds go in as yyyyMMddHHmmss text and the SQL compares with >= and
					// <=, so an endDate ending in second 59 still includes that second.
					fbCommand.Parameters.AddWithValue("@STARTDATE", startDate.ToString("yyyyMMddHHmmss"));
					fbCommand.Parameters.AddWithValue("@ENDDATE", endDate.ToString("yyyyMMddHHmmss"));
					fbCommand.Parameters.AddWithValue("@SALESREFUND", isReturn ? 1 : 0);
					using(var reader = fbCommand.ExecuteReader()) {
						while(reader.Read()) {
							list1.Add(new SalesGoods {
								SalesCode = reader.GetInt32(0),
								SalesBarc = reader.IsDBNull(1) ? string.Empty : reader.GetString(1),
								ArtName = reader.IsDBNull(2) ? string.Empty : reader.GetString(2),
								SalesPrice = reader.GetDecimal(3),
								SalesCount = reader.GetInt32(4),
								SalesDisc = reader.IsDBNull(5) ? 0 : reader.GetDecimal(5),
								SalesSum = reader.GetDecimal(6),
								PackCount = reader.IsDBNull(7) ? 1 : reader.GetInt32(7),
								SaleType = reader.IsDBNull(8) ? 1 : reader.GetInt32(8)
							});
						}
					}
				}
				// For returns, each distinct CASHIO amount in the range becomes one extra line
				// with code 0 and a fixed name.
				if(isReturn) {
					using(
					var fbCommand =
						new FbCommand(
							"SELECT SUM(c.CASHIOSUM/100), COUNT(*) FROM " +
							" CASHIO c " + "WHERE (c.CASHIOINP = 2 OR c.CASHIOINP = 3)" + " AND (CASHIOTIME >= @STARTDATE AND CASHIOTIME <= @ENDDATE)" + " GROUP BY c.CASHIOSUM", _fb)) {
					fbCommand.Parameters.AddWithValue("@STARTDATE", startDate.ToString("yyyyMMddHHmmss"));
					fbCommand.Parameters.AddWithValue("@ENDDATE", endDate.ToString("yyyyMMddHHmmss"));
					using(var reader = fbCommand.ExecuteReader()) {
						while(reader.Read()) {
							list1.Add(new SalesGoods {
								SalesCode = 0,
								SalesBarc = string.Empty,
								ArtName = "Отдел 1",
								SalesPrice = reader.GetDecimal(0)/reader.GetInt32(1),
								SalesCount = reader.GetInt32(1),
								SalesDisc = 0,
								SalesSum = reader.GetDecimal(0),
								PackCount = 1,
								SaleType = 1
							});
						}
					}
				}} 
			}
			finally {
				if(_fb.State != ConnectionState.Closed) {
					_fb.Close();
				}
			}
			return list1;
		}

		/// <summary>
		/// Lists every cashier whose CASHIERKEY is not the text '0'; the name column is read
		/// without a NULL check.
		/// </summary>
		public List<Cashier> GetCashiers() {
			var list1 = new List<Cashier>();
			try {
				_fb.Open();
				using(
					var fbCommand =
						new FbCommand("SELECT c.CASHIERID, c.CASHIERNAME FROM " +
						" CASHIER c " + "where c.CASHIERKEY != '0'", _fb))
				using(var reader = fbCommand.ExecuteReader()) {
					while(reader.Read()) {
						list1.Add(new Cashier {
							CashierId = reader.GetInt32(0),
							CashierName = reader.GetString(1)
						});
					}
				}
			}
			finally {
				if(_fb.State != ConnectionState.Closed) {
					_fb.Close();
				}
			}
			return list1;
		}

		/// <summary>
		/// A session is returned if it started in the range, or its Z report time falls in the
		/// range, or it has no Z report and started before the end. Because of the join on
		/// WORKDAYID, a session can appear once for each matching ZREP row.
		/// </summary>
		public List<Session> GetSession(DateTime startTime, DateTime endTime) {
			var list1 = new List<Session>();
			try {
				_fb.Open();
				using(
					var fbCommand =
						new FbCommand(
							"SELECT s.SESSID, s.CASHIERID, s.SESSCASHIN/100, z.ZREPFISCNUM FROM SESS s LEFT OUTER JOIN ZREP z ON z.WORKDAYID = s.WORKDAYID WHERE (s.SESSSTART >= @STARTDATE AND s.SESSSTART <= @ENDDATE) " + " OR (z.ZREPTIME >= @STARTDATE AND z.ZREPTIME <= @ENDDATE) OR (z.ZREPID IS NULL AND s.SESSSTART <= @ENDDATE)" +
							" ORDER BY s.SESSID", _fb)) {
					fbCommand.Parameters.AddWithValue("@STARTDATE", startTime.ToString("yyyyMMddHHmmss"));
					fbCommand.Parameters.AddWithValue("@ENDDATE", endTime.ToString("yyyyMMddHHmmss"));
					using(var reader = fbCommand.ExecuteReader()) {
						while(reader.Read()) {
							// IsEnd is true only when a Z report fiscal number was joined;
							// otherwise the number is set to the text -1.
							list1.Add(new Session {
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
			finally {
				if(_fb.State != ConnectionState.Closed) {
					_fb.Close();
				}
			}
			return list1;
		}

		/// <summary>
		/// Same mapping as GetSession, but for one session and cashier, and only if it started
		/// inside the range. Returns null when nothing matches; if several rows match, the last one
		/// read is returned.
		/// </summary>
		public Session GetSessionFromCashIo(int sessionId, int cashierId, DateTime startTime, DateTime endTime) {
			Session session = null;
			try {
				_fb.Open();
				using(var fbCommand = new FbCommand("SELECT s.SESSID, s.CASHIERID, s.SESSCASHIN/100, z.ZREPFISCNUM FROM SESS s LEFT OUTER JOIN ZREP z ON z.WORKDAYID = s.WORKDAYID WHERE s.SESSSTART >= @STARTDATE AND s.SESSSTART <= @ENDDATE AND s.SESSID = @SESSID AND s.CASHIERID = @CASHIERID", _fb)) {
					fbCommand.Parameters.AddWithValue("@STARTDATE", startTime.ToString("yyyyMMddHHmmss"));
					fbCommand.Parameters.AddWithValue("@ENDDATE", endTime.ToString("yyyyMMddHHmmss"));
					fbCommand.Parameters.AddWithValue("@SESSID", sessionId);
					fbCommand.Parameters.AddWithValue("@CASHIERID", cashierId);
					using(var reader = fbCommand.ExecuteReader()) {
						while(reader.Read()) {
							session = new Session {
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
			finally {
				if(_fb.State != ConnectionState.Closed) {
					_fb.Close();
				}
			}
			return session;
		}

		/// <summary>
		/// Returns the CASHIO entries of one session and cashier whose CASHIOINP is 0 or 1; IsIn
		/// receives that raw value, read as a 16-bit integer.
		/// </summary>
		public List<CashIo> GetCashIo(int sessId, int cashierId, DateTime startTime, DateTime endTime) {
			var list1 = new List<CashIo>();
			try {
				_fb.Open();
				using(var fbCommand = new FbCommand("SELECT c.CASHIOSUM/100, c.CASHIOINP FROM " + " CASHIO c " + "WHERE c.SESSID = @SESSID AND c.CASHIERID = @CASHIERID" + " AND (c.CASHIOINP = 0 OR c.CASHIOINP = 1) AND (CASHIOTIME >= @STARTDATE AND CASHIOTIME <= @ENDDATE)", _fb)) {
					fbCommand.Parameters.AddWithValue("@SESSID", sessId);
					fbCommand.Parameters.AddWithValue("@CASHIERID", cashierId);
					fbCommand.Parameters.AddWithValue("@STARTDATE", startTime.ToString("yyyyMMddHHmmss"));
					fbCommand.Parameters.AddWithValue("@ENDDATE", endTime.ToString("yyyyMMddHHmmss"));
					using(var reader = fbCommand.ExecuteReader()) {
						while(reader.Read()) {
							list1.Add(new CashIo {
								Sum = reader.GetDecimal(0),
								IsIn = reader.GetInt16(1)
							});
						}
					}
				}
			}
			finally {
				if(_fb.State != ConnectionState.Closed) {
					_fb.Close();
				}
			}
			return list1;
		}

		/// <summary>
		/// Reads SALES rows with SALESCANC 1, SALESREFUND 0 and SALESTAG 0 whose FRECNUM is not the
		/// text '0'. NULL price and count become 0, NULL pack count becomes 1 and NULL type becomes
		/// 0.
		/// </summary>
		public List<CancelGoods> GetCancelGoods(int sessId, int cashierId, DateTime startTime, DateTime endTime) {
			var list1 = new List<CancelGoods>();
			try {
				_fb.Open();
				using(var fbCommand = new FbCommand("SELECT s.SALESPRICE/100, s.SALESCOUNT, s.PACKCOUNT, s.SALESTYPE FROM " + " SALES s " + "WHERE s.SESSID = @SESSID AND s.SALESREFUND = 0 AND s.SALESTAG =0" + " AND s.SALESCANC = 1 AND  s.FRECNUM != '0' AND s.CASHIERID = @CASHIERID" + " AND (s.SALESTIME >= @STARTDATE AND s.SALESTIME <= @ENDDATE)", _fb)) {
					fbCommand.Parameters.AddWithValue("@STARTDATE", startTime.ToString("yyyyMMddHHmmss"));
					fbCommand.Parameters.AddWithValue("@ENDDATE", endTime.ToString("yyyyMMddHHmmss"));
					fbCommand.Parameters.AddWithValue("@SESSID", sessId);
					fbCommand.Parameters.AddWithValue("@CASHIERID", cashierId);
					using(var reader = fbCommand.ExecuteReader()) {
						while(reader.Read()) {
							list1.Add(new CancelGoods {
								SalesPrice = reader.IsDBNull(0) ? 0 : reader.GetDecimal(0),
								SalesCount = reader.IsDBNull(1) ? 0 : reader.GetInt32(1),
								PackCount = reader.IsDBNull(2) ? 1 : reader.GetInt32(2),
								SalesType = reader.IsDBNull(3) ? 0 : reader.GetInt32(3)
							});
						}
					}
				}
			}
			finally {
				if(_fb.State != ConnectionState.Closed) {
					_fb.Close();
				}
			}
			return list1;
		}

		/// <summary>
		/// Counts SALES rows that match every flag and id and whose FRECNUM differs from fRecNum.
		/// The flags map to 1/0 for the refund and cancel columns.
		/// </summary>
		public int GetCountCheck(int sessId, int cashierId, bool isReturn, bool isCancel, int salesTag, DateTime startTime, DateTime endTime, string fRecNum) {
			var count = 0;
			try {
				_fb.Open();
				using(
					var fbCommand =
						new FbCommand(
							"SELECT COUNT(*) FROM " + " SALES s " + "WHERE s.SALESREFUND = @SALESREFUND AND s.SALESTAG = @SALESTAG AND s.SALESCANC = @SALESCANC AND s.SESSID = @SESSID AND s.CASHIERID = @CASHIERID AND (s.SALESTIME >= @STARTDATE AND s.SALESTIME <= @ENDDATE) and FRECNUM != @FRECNUM",
							_fb)) {
					fbCommand.Parameters.AddWithValue("@SESSID", sessId);
					fbCommand.Parameters.AddWithValue("@CASHIERID", cashierId);
					fbCommand.Parameters.AddWithValue("@SALESTAG", salesTag);
					fbCommand.Parameters.AddWithValue("@SALESREFUND", isReturn ? 1 : 0);
					fbCommand.Parameters.AddWithValue("@SALESCANC", isCancel ? 1 : 0);
					fbCommand.Parameters.AddWithValue("@STARTDATE", startTime.ToString("yyyyMMddHHmmss"));
					fbCommand.Parameters.AddWithValue("@ENDDATE", endTime.ToString("yyyyMMddHHmmss"));
					fbCommand.Parameters.AddWithValue("@FRECNUM", fRecNum);
					using(var reader = fbCommand.ExecuteReader()) {
						while(reader.Read()) {
							count = reader.IsDBNull(0) ? 0 : reader.GetInt32(0);
						}
					}
				}
				// Only for returns that are not cancellations, CASHIO rows with CASHIOINP 2 or 3
				// in the same session, cashier and range are added to the SALES count.
				if(isReturn && !isCancel) {
					using(var fbCommand = new FbCommand("SELECT COUNT(*) FROM " + " CASHIO c " + "WHERE c.SESSID = @SESSID AND c.CASHIERID = @CASHIERID" + " AND (c.CASHIOINP = 2 OR c.CASHIOINP = 3) AND (CASHIOTIME >= @STARTDATE AND CASHIOTIME <= @ENDDATE)", _fb)) {
						fbCommand.Parameters.AddWithValue("@SESSID", sessId);
						fbCommand.Parameters.AddWithValue("@CASHIERID", cashierId);
						fbCommand.Parameters.AddWithValue("@STARTDATE", startTime.ToString("yyyyMMddHHmmss"));
						fbCommand.Parameters.AddWithValue("@ENDDATE", endTime.ToString("yyyyMMddHHmmss"));
						using(var reader = fbCommand.ExecuteReader()) {
							while(reader.Read()) {
								count += reader.IsDBNull(0) ? 0 : reader.GetInt32(0);
							}
						}
					}
				}
			}
			finally {
				if(_fb.State != ConnectionState.Closed) {
					_fb.Close();
				}
			}
			return count;
		}

		/// <summary>
		/// Adds up quantities of plain sales (refund, tag and cancel all 0), grouped by pack count
		/// and sale type so each group is converted once.
		/// </summary>
		public decimal GetCountGoods(int sessId, int cashierId, DateTime startTime, DateTime endTime) {
			decimal count = 0;
			try {
				_fb.Open();
				using(
					var fbCommand =
						new FbCommand(
							"SELECT SUM(s.SALESCOUNT) as SALESCOUNT, s.PACKCOUNT, s.SALESTYPE FROM " + " SALES s " + "WHERE s.SALESREFUND = 0 AND s.SALESTAG = 0 AND s.SALESCANC = 0 AND" + " s.SESSID = @SESSID AND s.CASHIERID = @CASHIERID AND (s.SALESTIME >= @STARTDATE AND s.SALESTIME <= @ENDDATE)" +
							" GROUP BY s.PACKCOUNT, s.SALESTYPE", _fb)) {
					fbCommand.Parameters.AddWithValue("@SESSID", sessId);
					fbCommand.Parameters.AddWithValue("@CASHIERID", cashierId);
					fbCommand.Parameters.AddWithValue("@STARTDATE", startTime.ToString("yyyyMMddHHmmss"));
					fbCommand.Parameters.AddWithValue("@ENDDATE", endTime.ToString("yyyyMMddHHmmss"));
					using(var reader = fbCommand.ExecuteReader()) {
						while(reader.Read()) {
							// NULL count becomes 0; NULL pack count and NULL type both become 1,
							// so such rows are counted as whole units.
							var c = (decimal)(reader.IsDBNull(0) ? 0 : reader.GetInt32(0));
							var q = (decimal)(reader.IsDBNull(1) ? 1 : reader.GetInt32(1));
							var s = (decimal)(reader.IsDBNull(2) ? 1 : reader.GetInt32(2));
							// Type 1 adds the count as it is; any other type divides by the pack
							// count, e.g. count 500 with pack 1000 adds 0.5. A pack count of 0 for
							// a type other than 1 would throw DivideByZeroException.
							count += (s == 1 ? c : (c / q));
						}
					}
				}
			}
			finally {
				if(_fb.State != ConnectionState.Closed) {
					_fb.Close();
				}
			}
			return count;
		}

		/// <summary>
		/// Sums SALESSUM for the same filter as GetCountCheck, so count and total of a check group
		/// stay consistent. An empty match gives NULL from SUM and the method returns 0.
		/// </summary>
		public decimal GetSumChecks(int sessId, int cashierId, bool isReturn, bool isCancel, int salesTag, DateTime startTime, DateTime endTime, string fRecNum) {
			decimal sum = 0;
			try {
				_fb.Open();
				using(
					var fbCommand =
						new FbCommand(
							"SELECT sum(s.SALESSUM/100) FROM " + " SALES s " + "WHERE s.SALESREFUND = @SALESREFUND AND s.SALESTAG = @SALESTAG AND s.SALESCANC = @SALESCANC AND s.SESSID = @SESSID AND s.CASHIERID = @CASHIERID AND (s.SALESTIME >= @STARTDATE AND s.SALESTIME <= @ENDDATE) and FRECNUM != @FRECNUM", _fb)) {
					fbCommand.Parameters.AddWithValue("@SESSID", sessId);
					fbCommand.Parameters.AddWithValue("@CASHIERID", cashierId);
					fbCommand.Parameters.AddWithValue("@SALESTAG", salesTag);
					fbCommand.Parameters.AddWithValue("@SALESREFUND", isReturn ? 1 : 0);
					fbCommand.Parameters.AddWithValue("@SALESCANC", isCancel ? 1 : 0);
					fbCommand.Parameters.AddWithValue("@STARTDATE", startTime.ToString("yyyyMMddHHmmss"));
					fbCommand.Parameters.AddWithValue("@ENDDATE", endTime.ToString("yyyyMMddHHmmss"));
					fbCommand.Parameters.AddWithValue("@FRECNUM", fRecNum);
					using(var reader = fbCommand.ExecuteReader()) {
						while(reader.Read()) {
							sum = reader.IsDBNull(0) ? 0 : reader.GetDecimal(0);
						}
					}
				}
				// Same condition and CASHIO filter as GetCountCheck, so the CASHIO amounts are
				// added to the SALES total just as their rows were added to the count.
				if(isReturn && !isCancel) {
					using(var fbCommand = new FbCommand("SELECT SUM(c.CASHIOSUM/100) FROM " + " CASHIO c " + "WHERE c.SESSID = @SESSID AND c.CASHIERID = @CASHIERID" + " AND (c.CASHIOINP = 2 OR c.CASHIOINP = 3) AND (CASHIOTIME >= @STARTDATE AND CASHIOTIME <= @ENDDATE)", _fb)) {
						fbCommand.Parameters.AddWithValue("@SESSID", sessId);
						fbCommand.Parameters.AddWithValue("@CASHIERID", cashierId);
						fbCommand.Parameters.AddWithValue("@STARTDATE", startTime.ToString("yyyyMMddHHmmss"));
						fbCommand.Parameters.AddWithValue("@ENDDATE", endTime.ToString("yyyyMMddHHmmss"));
						using(var reader = fbCommand.ExecuteReader()) {
							while(reader.Read()) {
								sum += reader.IsDBNull(0) ? 0 : reader.GetDecimal(0);
							}
						}
					}
				}
			}
			finally {
				if(_fb.State != ConnectionState.Closed) {
					_fb.Close();
				}
			}
			return sum;
		}

		/// <summary>
		/// Sums SALESDISC for one session and cashier. SALESTAG is fixed at 0 and the FRECNUM
		/// filter is not applied, unlike GetSumChecks.
		/// </summary>
		public decimal GetSumDiscount(int sessId, int cashierId, bool isReturn, bool isCancel, DateTime startTime, DateTime endTime) {
			decimal sum = 0;
			try {
				_fb.Open();
				using(
					var fbCommand =
						new FbCommand(
							"SELECT sum(s.SALESDISC/100) FROM " + " SALES s " + "WHERE s.SALESREFUND = @SALESREFUND AND s.SALESTAG = 0 AND s.SALESCANC = @SALESCANC AND s.SESSID = @SESSID AND s.CASHIERID = @CASHIERID AND (s.SALESTIME >= @STARTDATE AND s.SALESTIME <= @ENDDATE)", _fb)) {
					fbCommand.Parameters.AddWithValue("@SESSID", sessId);
					fbCommand.Parameters.AddWithValue("@CASHIERID", cashierId);
					fbCommand.Parameters.AddWithValue("@SALESREFUND", isReturn ? 1 : 0);
					fbCommand.Parameters.AddWithValue("@SALESCANC", isCancel ? 1 : 0);
					fbCommand.Parameters.AddWithValue("@STARTDATE", startTime.ToString("yyyyMMddHHmmss"));
					fbCommand.Parameters.AddWithValue("@ENDDATE", endTime.ToString("yyyyMMddHHmmss"));
					using(var reader = fbCommand.ExecuteReader()) {
						while(reader.Read()) {
							sum = reader.IsDBNull(0) ? 0 : reader.GetDecimal(0);
						}
					}
				}
			}
			finally {
				if(_fb.State != ConnectionState.Closed) {
					_fb.Close();
				}
			}
			return sum;
		}

		/// <summary>
		/// Sums SALESSUM for rows with SALESTAG 1 and SALESTYPE equal to paymentType; returns 0
		/// when no rows match.
		/// </summary>
		public decimal GetSumPayment(int sessId, int cashierId, bool isReturn, bool isCancel, DateTime startTime, DateTime endTime, int paymentType) {
			decimal sum = 0;
			try {
				_fb.Open();
				using(
					var fbCommand =
						new FbCommand(
							"SELECT sum(s.SALESSUM/100) FROM " + " SALES s " + "WHERE s.SALESTYPE = @SALESTYPE AND s.SALESREFUND = @SALESREFUND AND s.SALESTAG = 1 AND s.SALESCANC = @SALESCANC AND s.SESSID = @SESSID AND s.CASHIERID = @CASHIERID AND (s.SALESTIME >= @STARTDATE AND s.SALESTIME <= @ENDDATE)", _fb)) {
					fbCommand.Parameters.AddWithValue("@SESSID", sessId);
					fbCommand.Parameters.AddWithValue("@CASHIERID", cashierId);
					fbCommand.Parameters.AddWithValue("@SALESREFUND", isReturn ? 1 : 0);
					fbCommand.Parameters.AddWithValue("@SALESCANC", isCancel ? 1 : 0);
					fbCommand.Parameters.AddWithValue("@SALESTYPE", paymentType);
					fbCommand.Parameters.AddWithValue("@STARTDATE", startTime.ToString("yyyyMMddHHmmss"));
					fbCommand.Parameters.AddWithValue("@ENDDATE", endTime.ToString("yyyyMMddHHmmss"));
					using(var reader = fbCommand.ExecuteReader()) {
						while(reader.Read()) {
							sum = reader.IsDBNull(0) ? 0 : reader.GetDecimal(0);
						}
					}
				}
			}
			finally {
				if(_fb.State != ConnectionState.Closed) {
					_fb.Close();
				}
			}
			return sum;
		}

		/// <summary>
		/// Groups sales in the range by refund flag and by the SALESEXT value stored under key 37.
		/// Sales with no such extension row join as NULL and form their own group.
		/// </summary>
		public List<DepartmentSale> GetDepartmentSales(DateTime startTime, DateTime endTime) {
			var list = new List<DepartmentSale>();
			try {
				_fb.Open();
				// Counting rule: a row with SALESTYPE 1 adds its SALESCOUNT and any other row adds
				// 1. For example, rows of type 1 with counts 2 and 3 plus one row of type 2 give
				// 6.
				using(var fbCommand = new FbCommand("SELECT s.SALESREFUND as SALESREFUND, se.SALESEXTVALUE as DEPARTMENTID," + " SUM(s.SALESSUM)/100 AS SALESSUM, SUM(s.SALESDISC)/100 AS SALESDISC," + " SUM(CASE WHEN s.SALESTYPE = 1 THEN s.SALESCOUNT ELSE 1 END) as SALESCOUNT" + " FROM SALES s" + " LEFT OUTER JOIN SALESEXT se ON s.SALESNUM = se.SALESNUM AND s.SAREAID = se.SAREAID" + " AND s.SYSTEMID = se.SYSTEMID AND s.SESSID = se.SESSID " + " AND (se.SALESEXTKEY = 37 OR se.SALESEXTKEY IS NULL)" + " WHERE s.SALESTAG = 0 AND s.SALESCANC = 0 AND (s.SALESTIME >= @STARTDATE AND s.SALESTIME <= @ENDDATE)" + " GROUP BY se.SALESEXTVALUE, s.SALESREFUND ORDER BY  s.SALESREFUND, se.SALESEXTVALUE", _fb)) {
					fbCommand.Parameters.AddWithValue("@STARTDATE", startTime.ToString("yyyyMMddHHmmss"));
					fbCommand.Parameters.AddWithValue("@ENDDATE", endTime.ToString("yyyyMMddHHmmss"));
					using(var reader = fbCommand.ExecuteReader()) {
						while(reader.Read()) {
							// Rows with a NULL department value get a fixed label and id 0. Any
							// other value must parse as an integer, or Int32.Parse throws and the
							// whole call fails.
							list.Add(new DepartmentSale {
								SalesRefund = reader.GetInt32(0),
								Department = (reader.IsDBNull(1) ? "Без отдела" : string.Format("Отдел {0}", reader.GetString(1))),
								DepartmentId = reader.IsDBNull(1) ? 0 : Int32.Parse(reader.GetString(1)),
								SalesSum = reader.GetDecimal(2),
								SalesDisc = reader.IsDBNull(3) ? 0 : reader.GetDecimal(3),
								SalesCount = reader.GetInt32(4),
							});
						}
					}
				}
			} 
			finally {
				if(_fb.State != ConnectionState.Closed) {
					_fb.Close();
				}
			}
			return list;
		}

		/// <summary>
		/// Returns at most two entries, one for CASHIOINP 2 and one for 3. Each entry holds the
		/// total amount and the number of CASHIO rows in the range.
		/// </summary>
		public List<CashIo> GetReturnDepartmentSales(DateTime startTime, DateTime endTime) {
			var list1 = new List<CashIo>();
			try {
				_fb.Open();
				using(
					var fbCommand =
						new FbCommand(
							"SELECT SUM(c.CASHIOSUM/100), c.CASHIOINP, COUNT(*) FROM " +
							" CASHIO c " + "WHERE (c.CASHIOINP = 2 OR c.CASHIOINP = 3)" + " AND (CASHIOTIME >= @STARTDATE AND CASHIOTIME <= @ENDDATE)" + " GROUP BY c.CASHIOINP", _fb))
				{
					fbCommand.Parameters.AddWithValue("@STARTDATE", startTime.ToString("yyyyMMddHHmmss"));
					fbCommand.Parameters.AddWithValue("@ENDDATE", endTime.ToString("yyyyMMddHHmmss"));
					using(var reader = fbCommand.ExecuteReader()) {
						while(reader.Read()) {
							list1.Add(new CashIo {
								Sum = reader.GetDecimal(0),
								IsIn = reader.GetInt16(1),
								Count = reader.GetInt32(2)
							});
						}
					}
				}
			}
			finally {
				if(_fb.State != ConnectionState.Closed) {
					_fb.Close();
				}
			}
			return list1;
		}
	}
}
