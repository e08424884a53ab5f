/*
 * Maps work-day start records between a WorkDay entity and a DataTable laid out by
 * SyncConst.WorkDay, in the same shape as the work-day-end mapper but carrying a start time
 * instead of an end time. CreateFromRow builds the entity from a row, and CreateTable() defines
 * the columns. CreateTable(WorkDay) calls CreateTable() and adds a single row from the entity. The
 * start time is stored as a string through ToLogDate and is parsed back with LogToDate only after
 * a format check.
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
    public static class WorkDayMapper
    {
        /// <summary>
        /// Creates an entity on the base of the data row.
        /// </summary>
        public static WorkDay CreateFromRow(DataRow workDayRow)
        {
            // WorkDayID, SystemID and SAreaID are read first because the constructor takes them; a
            // DBNull or non-numeric cell in any of them makes Convert.ToInt32 throw.
            WorkDay result = new WorkDay(
                Convert.ToInt32(workDayRow[SyncConst.WorkDay.WorkDayID]),
                Convert.ToInt32(workDayRow[SyncConst.WorkDay.SystemID]),
                Convert.ToInt32(workDayRow[SyncConst.WorkDay.SAreaID]));
            string dateTimeString = workDayRow[SyncConst.WorkDay.WorkDayStart].ToString();
            
            //проверяем формат даты-времени
            if (DateTimeHelper.IsFormatCorrect(dateTimeString))
            {
                // A start string that fails the check is skipped silently, leaving WorkDayStart as
                // the constructor left it.
                result.WorkDayStart = DateTimeHelper.LogToDate(dateTimeString);
            }

            // CashierID gets no format check, unlike the start time, so an empty or non-numeric
            // cell throws here.
            result.CashierID = Convert.ToInt32(workDayRow[SyncConst.WorkDay.CashierID]);

            return result;
        }

        /// <summary>
        /// Create a table for the entity.
        /// </summary>
        public static DataTable CreateTable()
        {
            DataTable result = new DataTable(SyncConst.WorkDay.TableName);
            result.Columns.Add(SyncConst.WorkDay.WorkDayID, typeof(int));
            result.Columns.Add(SyncConst.WorkDay.SystemID, typeof(int));
            result.Columns.Add(SyncConst.WorkDay.SAreaID, typeof(int));
            result.Columns.Add(SyncConst.WorkDay.WorkDayStart, typeof(string));
            result.Columns.Add(SyncConst.WorkDay.CashierID, typeof(int));
            result.Columns.Add(DataMapperHelper.DelFlag, typeof(int));
            result.Columns.Add(DataMapperHelper.UpdateNum, typeof(int));
            return result;
        }

        /// <summary>
        /// Creates a table from the entity.
        /// </summary>
        public static DataTable CreateTable(WorkDay workDay)
        {
            // The row below is built against this schema, so a column renamed or removed in
            // CreateTable() makes the matching assignment throw.
            DataTable result = CreateTable();

            DataRow currentRow = result.NewRow();
            currentRow[SyncConst.WorkDay.WorkDayID] = workDay.WorkDayID;
            currentRow[SyncConst.WorkDay.SystemID] = workDay.SystemID;
            currentRow[SyncConst.WorkDay.SAreaID] = workDay.SAreaID;
            currentRow[SyncConst.WorkDay.WorkDayStart] = DateTimeHelper.ToLogDate(workDay.WorkDayStart);
            currentRow[SyncConst.WorkDay.CashierID] = workDay.CashierID;
            // New rows always carry zero in both DataMapperHelper columns, whatever the entity
            // holds; CreateFromRow ignores these columns.
            currentRow[DataMapperHelper.DelFlag] = 0;
            currentRow[DataMapperHelper.UpdateNum] = 0;
            result.Rows.Add(currentRow);

            return result;
        }
    }
}
