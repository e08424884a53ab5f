/*
 * Turns a ZRep entity into a one-row DataTable whose columns are named by SyncConst.ZRep plus the
 * shared DataMapperHelper columns; unlike the work-day mappers, it only goes from entity to table.
 * CreateTable() defines twelve columns, ten from SyncConst.ZRep and two from DataMapperHelper, and
 * CreateTable(ZRep) fills a single row in that schema.
 */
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
    public static class ZRepMapper
    {
        /// <summary>
        /// Create a table for the entity.
        /// </summary>
        public static DataTable CreateTable()
        {
            DataTable result = new DataTable(SyncConst.ZRep.TableName);
            result.Columns.Add(SyncConst.ZRep.ZRepID, typeof(int));
            result.Columns.Add(SyncConst.ZRep.WorkDayID, typeof(int));
            result.Columns.Add(SyncConst.ZRep.SystemID, typeof(int));
            result.Columns.Add(SyncConst.ZRep.SAreaID, typeof(int));
            result.Columns.Add(SyncConst.ZRep.CashierID, typeof(int));
            // These four columns and ZRepTime are typed string, so their values are held as text
            // in the table.
            result.Columns.Add(SyncConst.ZRep.ZRepFPSn, typeof(string));
            result.Columns.Add(SyncConst.ZRep.ZRepFiscNum, typeof(string));
            result.Columns.Add(SyncConst.ZRep.ZRepSales, typeof(string));
            result.Columns.Add(SyncConst.ZRep.ZRepRefS, typeof(string));
            result.Columns.Add(SyncConst.ZRep.ZRepTime, typeof(string));
            result.Columns.Add(DataMapperHelper.DelFlag, typeof(int));
            result.Columns.Add(DataMapperHelper.UpdateNum, typeof(int));
            return result;
        }

        /// <summary>
        /// Creates a table from the entity.
        /// </summary>
        public static DataTable CreateTable(ZRep zRep)
        {
            // The row is built against the schema from CreateTable(), so a column renamed or
            // removed there makes the matching indexer assignment below throw.
            DataTable result = CreateTable();

            DataRow currentRow = result.NewRow();
            currentRow[SyncConst.ZRep.ZRepID] = zRep.ZRepID;
            currentRow[SyncConst.ZRep.WorkDayID] = zRep.WorkDayID;
            currentRow[SyncConst.ZRep.SystemID] = zRep.SystemID;
            currentRow[SyncConst.ZRep.SAreaID] = zRep.SAreaID;
            currentRow[SyncConst.ZRep.CashierID] = zRep.CashierID;
            // The entity property names differ in case from the column constants (ZRepFPSN and
            // ZRepFPSn, ZRepRefs and ZRepRefS); only the constants decide which column is written.
            currentRow[SyncConst.ZRep.ZRepFPSn] = zRep.ZRepFPSN;
            currentRow[SyncConst.ZRep.ZRepFiscNum] = zRep.ZRepFiscNum;
            currentRow[SyncConst.ZRep.ZRepSales] = zRep.ZRepSales;
            currentRow[SyncConst.ZRep.ZRepRefS] = zRep.ZRepRefs;
            // ZRepTime goes through the same ToLogDate string form that the work-day mappers use
            // for their times.
            currentRow[SyncConst.ZRep.ZRepTime] = DateTimeHelper.ToLogDate(zRep.ZRepTime);
            currentRow[DataMapperHelper.DelFlag] = 0;
            currentRow[DataMapperHelper.UpdateNum] = 0;
            // Both DataMapperHelper columns start at zero, and Rows.Add attaches the row so the
            // table is not returned empty.
            result.Rows.Add(currentRow);

            return result;
        }
    }
}
