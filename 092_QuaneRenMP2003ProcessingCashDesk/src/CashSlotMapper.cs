/*
 * Converts a CashSlot between a DataRow and a one-row DataTable holding a slot id and optional
 * receipt bytes. CreateFromRow reads both columns. CreateTable(cashSlot) fills the schema from the
 * parameterless CreateTable with the slot's number and data.
 */
using System;
using System.Data;
using QuaneRen.Globals;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.ProcessingCashDesk.Entities;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Domain;
using CashSlotP = QuaneRen.MP2003.Globals.SyncConst.CashSlot;

namespace QuaneRen.MP2003.ProcessingCashDesk.DataMappers
{
    public static class CashSlotMapper
    {
        #region CreateFromRow

        public static CashSlot CreateFromRow(DataRow cashSlotRow)
        {
           // Convert.ToInt32 accepts any numeric cell type here, but throws on DBNull.
           int id = Convert.ToInt32(cashSlotRow[CashSlotP.CashSlotID]);
           byte[] data = null;

           // The IsNull check turns a missing receipt into null data instead of letting the byte[]
           // cast fail on DBNull.
           if (!cashSlotRow.IsNull(CashSlotP.Receipt))
           {
               data = (byte[])cashSlotRow[CashSlotP.Receipt];
           }
            
           return new CashSlot(id, data);
        }
        #endregion
        #region CreateTable

        public static DataTable CreateTable()
        {
            DataTable table = new DataTable(CashSlotP.TableName);

            table.Columns.Add(CashSlotP.CashSlotID, typeof(int));
            table.Columns.Add(CashSlotP.Receipt, typeof(System.Byte[]));
            return table;
        }

        public static DataTable CreateTable(CashSlot cashSlot)
        {
            DataTable table = CreateTable();
            
            DataRow row = table.NewRow();
            row[CashSlotP.CashSlotID] = cashSlot.SlotNumber;
            // SlotData is written as is. The row's CashSlotID comes from SlotNumber, which pairs
            // with the id read back in CreateFromRow.
            row[CashSlotP.Receipt] = cashSlot.SlotData;
            table.Rows.Add(row);

            return table;
        }
        #endregion
    }
}
