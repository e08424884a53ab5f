/*
 * Flattens a single CashIO domain object into a one-row DataTable that uses the CashIO column
 * constants. The parameterless CreateTable defines the schema, including the DelFlag and UpdateNum
 * columns named by DataMapperHelper. CreateTable(cashIO) fills it: money fields are written as
 * decimals, the flag goes through DataMapperHelper.BoolToDbData into a short column, and the time
 * goes through DateTimeHelper.ToLogDate into a string column.
 */
using System.Data;
using QuaneRen.Globals;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.ProcessingCashDesk.Entities;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Domain;
using CashIOP = QuaneRen.MP2003.Globals.SyncConst.CashIO;

namespace QuaneRen.MP2003.ProcessingCashDesk.DataMappers
{
    public static class CashIOMapper
    {
        #region CreateTable

        public static DataTable CreateTable(QuaneRen.MP2003.ProcessingCashDesk.Entities.Domain.CashIO cashIO)
        {
            DataTable table = CreateTable();
            
            DataRow row = table.NewRow();
            row[CashIOP.CashIoID] = cashIO.CashIOID;
            row[CashIOP.SessID] = cashIO.SessID;
            row[CashIOP.SystemID] = cashIO.SystemID;
            row[CashIOP.SAreaID] = cashIO.SAreaID;
            row[CashIOP.CashierID] = cashIO.CashierID;
            // Only DecimalAmount is stored for the sum and the final amount, matching the decimal
            // columns declared below.
            row[CashIOP.CashIoSum] = cashIO.CashIOSum.DecimalAmount;
            row[CashIOP.CashIoFinal] = cashIO.CashIOFinal.DecimalAmount;
            // The column is typed short, so whatever BoolToDbData returns must convert to short,
            // or the assignment throws.
            row[CashIOP.CashIoNP] = DataMapperHelper.BoolToDbData(cashIO.CashIOInp);

            // When TxtBinID or CashIOTime has no value the cell is left unset. A new DataRow then
            // holds the column default, which is DBNull for these columns.
            if (cashIO.TxtBinID.HasValue)
                row[CashIOP.TxtBinID] = cashIO.TxtBinID.Value;

            if (cashIO.CashIOTime.HasValue)
                row[CashIOP.CashIoTime] = DateTimeHelper.ToLogDate(cashIO.CashIOTime.Value);

            // Every row built here starts with a deletion flag of 0 and an update number of 0.
            row[DataMapperHelper.DelFlag] = 0;
            row[DataMapperHelper.UpdateNum] = 0;

            table.Rows.Add(row);
            return table;
        }

        public static DataTable CreateTable()
        {
            DataTable table = new DataTable(CashIOP.TableName);

            table.Columns.Add(CashIOP.CashIoID, typeof(int));
            table.Columns.Add(CashIOP.SessID, typeof(int));
            table.Columns.Add(CashIOP.SystemID, typeof(int));
            table.Columns.Add(CashIOP.SAreaID, typeof(int));
            table.Columns.Add(CashIOP.TxtBinID, typeof(int));
            table.Columns.Add(CashIOP.CashierID, typeof(int));
            table.Columns.Add(CashIOP.CashIoSum, typeof(decimal));
            table.Columns.Add(CashIOP.CashIoFinal, typeof(decimal));
            table.Columns.Add(CashIOP.CashIoNP, typeof(short));
            table.Columns.Add(CashIOP.CashIoTime, typeof(string));

            table.Columns.Add(DataMapperHelper.DelFlag, typeof(int));
            table.Columns.Add(DataMapperHelper.UpdateNum, typeof(int));

            return table;
        }
        #endregion
    }
}
