/*
 * Converts session-start records between DataRow form and the Sess domain object, following the
 * same pattern as the session-end mapper. CreateFromRow reads a row, and the parameterless
 * CreateTable defines the Sess table layout. The overload that takes an object returns a new table
 * holding that session as a single row.
 */
using System;
using System.Data;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.Globals;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;

namespace QuaneRen.MP2003.ProcessingCashDesk.DataMappers {
	/// <summary>
	/// Маппер из объекта в Sess-записи
	/// </summary>
	public static class SessMapper {

		/// <summary>
		/// SessID, SystemID, SAreaID, SessCashIn, SessCashInIT and CashierID go through Convert, so
		/// DBNull in any of them throws. Only a missing work day or a malformed start time is
		/// tolerated.
		/// </summary>
		public static Entities.Domain.Sess CreateFromRow(DataRow sessRow) {
			Entities.Domain.Sess sess = new Entities.Domain.Sess(
				Convert.ToInt32(sessRow[SyncConst.Sess.SessID]),
				Convert.ToInt32(sessRow[SyncConst.Sess.SystemID]),
				Convert.ToInt32(sessRow[SyncConst.Sess.SAreaID]));

			// A DBNull work day leaves WorkDayID unassigned instead of failing the conversion.
			if (!Convert.IsDBNull(sessRow[SyncConst.Sess.WorkDayID])) {
				sess.WorkDayID = Convert.ToInt32(sessRow[SyncConst.Sess.WorkDayID]);
			}

			String timeState = sessRow[SyncConst.Sess.SessStartTime].ToString();
			// A start time that is not in log format is skipped, so SessionStart keeps its
			// constructor value.
			if (DateTimeHelper.IsFormatCorrect(timeState)) {
				sess.SessionStart = DateTimeHelper.LogToDate(timeState);
			}

			sess.SessCashIn = new Money(Convert.ToDecimal(sessRow[SyncConst.Sess.SessCashIn]));
			sess.SessCashInit = new Money(Convert.ToDecimal(sessRow[SyncConst.Sess.SessCashInIT]));
			sess.CashierID = Convert.ToInt32(sessRow[SyncConst.Sess.CashierID]);
			return sess;
		}

		public static DataTable CreateTable() {
			DataTable table = new DataTable(SyncConst.Sess.TableName);

			table.Columns.Add(SyncConst.Sess.SessID, typeof(Int32));
			table.Columns.Add(SyncConst.Sess.SystemID, typeof(Int32));
			table.Columns.Add(SyncConst.Sess.SAreaID, typeof(Int32));
			table.Columns.Add(SyncConst.Sess.WorkDayID, typeof(Int32));
			table.Columns.Add(SyncConst.Sess.SessStartTime, typeof(String));
			table.Columns.Add(SyncConst.Sess.SessCashIn, typeof(Decimal));
			table.Columns.Add(SyncConst.Sess.SessCashInIT, typeof(Decimal));
			table.Columns.Add(SyncConst.Sess.CashierID, typeof(Int32));
			table.Columns.Add(DataMapperHelper.DelFlag, typeof(Int32));
			table.Columns.Add(DataMapperHelper.UpdateNum, typeof(Int32));

			return table;
		}

		/// <summary>
		/// SessCashInit goes to the SessCashInIT column, and the start time is written in log-date
		/// format, which CreateFromRow reads back with the same helper pair.
		/// </summary>
		public static DataTable CreateTable(Entities.Domain.Sess sess) {
			DataTable sessTable = CreateTable();
			DataRow row = sessTable.NewRow();
			row[SyncConst.Sess.SessID] = sess.SessID;
			row[SyncConst.Sess.SystemID] = sess.SystemID;
			row[SyncConst.Sess.SAreaID] = sess.SAreaID;
			row[SyncConst.Sess.WorkDayID] = sess.WorkDayID;
			row[SyncConst.Sess.SessStartTime] = DateTimeHelper.ToLogDate(sess.SessionStart);
			row[SyncConst.Sess.SessCashIn] = sess.SessCashIn.DecimalAmount;
			row[SyncConst.Sess.SessCashInIT] = sess.SessCashInit.DecimalAmount;
			row[SyncConst.Sess.CashierID] = sess.CashierID;
			row[DataMapperHelper.DelFlag] = 0;
			row[DataMapperHelper.UpdateNum] = 0;
			sessTable.Rows.Add(row);
			return sessTable;
		}
	}
}
