/*
 * Converts session-end records between DataRow form and the SessEnd domain object. CreateFromRow
 * reads an existing row, and the parameterless CreateTable defines the SessEnd table layout. The
 * overload that takes an object fills a new table of that layout with one row, marked with delete
 * flag 0 and update number 0.
 */
using System;
using System.Data;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.Globals;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;

namespace QuaneRen.MP2003.ProcessingCashDesk.DataMappers {
	/// <summary>
	/// Маппер из объекта в SessEnd-записи
	/// </summary>
	public static class SessEndMapper {

		/// <summary>
		/// SessID, SystemID, SAreaID, SessCashOut, SessCashFinal and CashierID go through Convert,
		/// so DBNull in any of them throws instead of becoming zero.
		/// </summary>
		public static Entities.Domain.SessEnd CreateFromRow(DataRow sessEndRow) {
			Entities.Domain.SessEnd sessEnd = new Entities.Domain.SessEnd(
				Convert.ToInt32(sessEndRow[SyncConst.SessEnd.SessID]),
				Convert.ToInt32(sessEndRow[SyncConst.SessEnd.SystemID]),
				Convert.ToInt32(sessEndRow[SyncConst.SessEnd.SAreaID]));

			String timeState = sessEndRow[SyncConst.SessEnd.SessEndTime].ToString();
			// An end time that fails the log-format check is skipped rather than parsed, so
			// SessionEnd keeps whatever the constructor set.
			if (DateTimeHelper.IsFormatCorrect(timeState)) {
				sessEnd.SessionEnd = DateTimeHelper.LogToDate(timeState);
			}

			sessEnd.SessCashOut = new Money(Convert.ToDecimal(sessEndRow[SyncConst.SessEnd.SessCashOut]));
			sessEnd.SessCashFinal = new Money(Convert.ToDecimal(sessEndRow[SyncConst.SessEnd.SessCashFinal]));
			sessEnd.CashierID = Convert.ToInt32(sessEndRow[SyncConst.SessEnd.CashierID]);
			return sessEnd;
		}

		private const string SessZRep = "SESSZREP";

		/// <summary>
		/// Both CreateTable overloads use this layout, so a column added here stays DBNull in the
		/// produced row until the overload below sets it.
		/// </summary>
		public static DataTable CreateTable() {
			DataTable table = new DataTable(SyncConst.SessEnd.TableName);

			table.Columns.Add(SyncConst.SessEnd.SessID, typeof(Int32));
			table.Columns.Add(SyncConst.SessEnd.SystemID, typeof(Int32));
			table.Columns.Add(SyncConst.SessEnd.SAreaID, typeof(Int32));
			table.Columns.Add(SyncConst.SessEnd.SessEndTime, typeof(String));
			table.Columns.Add(SyncConst.SessEnd.SessCashOut, typeof(Decimal));
			table.Columns.Add(SyncConst.SessEnd.SessCashFinal, typeof(Decimal));
			table.Columns.Add(SyncConst.SessEnd.CashierID, typeof(Int32));
			// the cash desk's table (db/firebird/pos.sql) also keeps the classic cash desk's Z report flag
			table.Columns.Add(SessZRep, typeof(Int16));
			table.Columns.Add(DataMapperHelper.DelFlag, typeof(Int32));
			table.Columns.Add(DataMapperHelper.UpdateNum, typeof(Int32));

			return table;
		}

		public static DataTable CreateTable(Entities.Domain.SessEnd sessEnd) {
			DataTable table = CreateTable();
			DataRow row = table.NewRow();
			row[SyncConst.SessEnd.SessID] = sessEnd.SessID;
			row[SyncConst.SessEnd.SystemID] = sessEnd.SystemID;
			row[SyncConst.SessEnd.SAreaID] = sessEnd.SAreaID;
			// The end time is written in log-date format, which is the format CreateFromRow checks
			// before parsing it back.
			row[SyncConst.SessEnd.SessEndTime] = DateTimeHelper.ToLogDate(sessEnd.SessionEnd);
			row[SyncConst.SessEnd.SessCashOut] = sessEnd.SessCashOut.DecimalAmount;
			row[SyncConst.SessEnd.SessCashFinal] = sessEnd.SessCashFinal.DecimalAmount;
			row[SyncConst.SessEnd.CashierID] = sessEnd.CashierID;
			// the processing cash desk prints its Z reports when the work day closes, not with a session
			row[SessZRep] = 0;
			row[DataMapperHelper.DelFlag] = 0;
			row[DataMapperHelper.UpdateNum] = 0;
			table.Rows.Add(row);
			return table;
		}
	}
}
