/*
 * Converts work-day-end records between a WorkDayEnd entity and a DataTable whose columns are
 * named by SyncConst.WorkDayEnd plus two DataMapperHelper columns. CreateFromRow reads the ids,
 * end time and cashier from a row. CreateTable() builds the empty schema, and
 * CreateTable(WorkDayEnd) fills one row in that schema. The end time is stored as a string:
 * ToLogDate writes it and LogToDate reads it back. The two DataMapperHelper columns are written as
 * zero but are never read back.
 */
using System;
using System.Data;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Domain;
using QuaneRen.Globals;

namespace QuaneRen.MP2003.ProcessingCashDesk.DataMappers
{
    /// <summary>
    /// This class contains methods for transition from entity to table and back.
    /// </summary>
    public static class WorkDayEndMapper
    {
        /// <summary>
        /// Creates an entity on the base of the data row.
        /// </summary>
        public static WorkDayEnd CreateFromRow(DataRow workDayEndRow)
        {
            // The three ids go to the constructor; Convert.ToInt32 throws if any of these cells is
            // DBNull or not numeric.
            WorkDayEnd result = new WorkDayEnd(
                Convert.ToInt32(workDayEndRow[SyncConst.WorkDayEnd.WorkDayID]),
                Convert.ToInt32(workDayEndRow[SyncConst.WorkDayEnd.SystemID]),
                Convert.ToInt32(workDayEndRow[SyncConst.WorkDayEnd.SAreaID]));
            string dateTimeString = workDayEndRow[SyncConst.WorkDayEnd.WorkDayEndTime].ToString();
            
            //проверяем формат даты-времени
            if (DateTimeHelper.IsFormatCorrect(dateTimeString))
            {
                // Only a string that passes IsFormatCorrect is parsed; otherwise WorkDayEndTime
                // keeps whatever the constructor gave it, so a malformed time does not throw here.
                result.WorkDayEndTime = DateTimeHelper.LogToDate(dateTimeString);
            }

            result.CashierID = Convert.ToInt32(workDayEndRow[SyncConst.WorkDayEnd.CashierID]);

            return result;
        }

        /// <summary>
        /// Create a table for the entity.
        /// </summary>
        public static DataTable CreateTable()
        {
            DataTable result = new DataTable(SyncConst.WorkDayEnd.TableName);
            result.Columns.Add(SyncConst.WorkDayEnd.WorkDayID, typeof(int));
            result.Columns.Add(SyncConst.WorkDayEnd.SystemID, typeof(int));
            result.Columns.Add(SyncConst.WorkDayEnd.SAreaID, typeof(int));
            result.Columns.Add(SyncConst.WorkDayEnd.WorkDayEndTime, typeof(string));
            result.Columns.Add(SyncConst.WorkDayEnd.CashierID, typeof(int));
            result.Columns.Add(DataMapperHelper.DelFlag, typeof(int));
            result.Columns.Add(DataMapperHelper.UpdateNum, typeof(int));
            return result;
        }

        /// <summary>
        /// Creates a table from the entity.
        /// </summary>
        public static DataTable CreateTable(WorkDayEnd workDayEnd)
        {
            // Reusing the schema method keeps both overloads in step; each column written below
            // must exist there or the indexer throws.
            DataTable result = CreateTable();

            DataRow currentRow = result.NewRow();
            currentRow[SyncConst.WorkDayEnd.WorkDayID] = workDayEnd.WorkDayID;
            currentRow[SyncConst.WorkDayEnd.SystemID] = workDayEnd.SystemID;
            currentRow[SyncConst.WorkDayEnd.SAreaID] = workDayEnd.SAreaID;
            currentRow[SyncConst.WorkDayEnd.WorkDayEndTime] = DateTimeHelper.ToLogDate(workDayEnd.WorkDayEndTime);
            currentRow[SyncConst.WorkDayEnd.CashierID] = workDayEnd.CashierID;
            // A new row always starts with zero in both DataMapperHelper columns, whatever the
            // entity holds.
            currentRow[DataMapperHelper.DelFlag] = 0;
            currentRow[DataMapperHelper.UpdateNum] = 0;
            // Rows.Add attaches the row; without it the returned table would be empty.
            result.Rows.Add(currentRow);

            return result;
        }
    }
}
