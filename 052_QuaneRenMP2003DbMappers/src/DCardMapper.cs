/*
 * Converts between DCard objects and DataTable rows in both directions. For reading,
 * CreateFromTable walks a table and hands each row to CreateFromRow. For writing, CreateTable
 * copies a column template built once in the static constructor, fills one row from the card plus
 * a delete flag from the caller, and returns that new table. The template is only copied and never
 * gets rows of its own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.CommonUnits.DataAccess;

namespace QuaneRen.MP2003.DbMappers
{
    public static class DCardMapper
    {

        /// <summary>
        /// Schema template shared by every CreateTable call; it is only read through Copy.
        /// </summary>
        static DataTable cardTable;
        /// <summary>
        /// Runs once, before the first use of the class; the order of columns added here becomes
        /// the column order of every table that CreateTable returns.
        /// </summary>
        static DCardMapper()
        {
            cardTable = new DataTable(SyncConst.DCard.TableName);
            cardTable.Columns.Add(SyncConst.DCard.DCardID, typeof(string));
            cardTable.Columns.Add(SyncConst.DCard.ClntID, typeof(int));
            cardTable.Columns.Add(SyncConst.DCard.DCardCode, typeof(string));
            cardTable.Columns.Add(SyncConst.DCard.DCardName, typeof(string));
            cardTable.Columns.Add(SyncConst.DCard.PINCode, typeof(string));
            cardTable.Columns.Add(SyncConst.DCard.IsPayment, typeof(int));
            cardTable.Columns.Add(SyncConst.DCard.Locked, typeof(int));
            cardTable.Columns.Add(SyncConst.UpdateNumField, typeof(int));
            cardTable.Columns.Add(SyncConst.DelFlagField, typeof(int));            
        }

        public static IEnumerable<DCard> CreateFromTable(DataTable table)
        {
            if(table == null)
                throw new ArgumentNullException("table");

            // Capacity is preset to the row count; output keeps row order, one card per row, and
            // an empty table gives an empty list.
            List<DCard> result = new List<DCard>(table.Rows.Count); 
            foreach( DataRow row in table.Rows)
            {
                result.Add(CreateFromRow(row));
            }
            return result;
        }

        // Конвертирует данные из строки БД в объект DCard
        public static DCard CreateFromRow(DataRow cardRow)
        {
            // Text columns go through ToString, so DBNull becomes an empty string; ClntID uses
            // Convert.ToInt32, which throws on DBNull.
            DCard result = new DCard(cardRow[SyncConst.DCard.DCardID].ToString());
            result.CardName = cardRow[SyncConst.DCard.DCardName].ToString();
            result.CardCode = cardRow[SyncConst.DCard.DCardCode].ToString();
            result.ClientID = Convert.ToInt32(cardRow[SyncConst.DCard.ClntID]);
            result.PinCode = cardRow[SyncConst.DCard.PINCode].ToString();
            result.IsPayment = DataMapperHelper.DbDataToBool(cardRow[SyncConst.DCard.IsPayment]);
            result.Locked = DataMapperHelper.DbDataToBool(cardRow[SyncConst.DCard.Locked]);            
            return result;
        }
        public static DataTable CreateTable( DCard card, int delflag)
        {
            if(card == null)
                throw new ArgumentNullException("card");
            
            // Copy yields a new table with the template's columns, so each call returns its own
            // one-row table and the shared template stays empty.
            DataTable result = cardTable.Copy();
            DataRow row = result.NewRow();
            row[SyncConst.DCard.DCardID] = card.CardID;
            row[SyncConst.DCard.ClntID] = card.ClientID;
            row[SyncConst.DCard.DCardCode] = card.CardCode;
            // A null name or PIN is stored as DBNull; on reading back, CreateFromRow turns DBNull
            // into an empty string, not null.
            if(card.CardName != null)
                row[SyncConst.DCard.DCardName] = card.CardName;
            else
                row[SyncConst.DCard.DCardName] = DBNull.Value;
            if(card.PinCode != null)
                row[SyncConst.DCard.PINCode] = card.PinCode;
            else
                row[SyncConst.DCard.PINCode] = DBNull.Value;
            
            // Booleans are stored as 1 or 0 in the int columns.
            row[SyncConst.DCard.IsPayment] = card.IsPayment ? 1 : 0;
            row[SyncConst.DCard.Locked] = card.Locked ? 1 : 0;
            row[SyncConst.UpdateNumField] = card.UpdateNumber;
            // The delete flag is written exactly as passed, with no range check.
            row[SyncConst.DelFlagField] = delflag;
            result.Rows.Add(row);
            return result;
        }
    }

}
