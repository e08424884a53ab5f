/*
 * Converts an article directory entry, made of a key and a number, between RPArtDirInfo and a
 * one-row DataTable whose schema comes from the parameterless CreateTable.
 */
using System;
using System.Data;
using static QuaneRen.MP2003.Globals.SyncConst;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Domain;

namespace QuaneRen.MP2003.ProcessingCashDesk.DataMappers
{
    public static class RPArtDirMapper
    {
        public static RPArtDirInfo CreateFromRow(DataRow row)
        {
            string artKey = (string)row[RPArtDir.ArtKey];
            // The key cast throws on DBNull, while Convert.ToInt32 accepts any numeric cell type
            // for the number.
            int artNum = Convert.ToInt32(row[RPArtDir.ArtNum]);

            return new RPArtDirInfo(artKey, artNum);
        }

        public static DataTable CreateTable(RPArtDirInfo prArtDirInfo)
        {
            // Builds on the shared schema so the column names match the ones CreateFromRow reads.
            DataTable result = CreateTable();

            DataRow row = result.NewRow();

            row[RPArtDir.ArtKey] = prArtDirInfo.ArtKey;
            row[RPArtDir.ArtNum] = prArtDirInfo.ArtNum;

            // The returned table always holds exactly this one row.
            result.Rows.Add(row);
            
            return result;
        }

        /// <summary>
        /// Creates instance of DataTable for RPArtDir table
        /// </summary>
        public static DataTable CreateTable()
        {
            DataTable result = new DataTable(RPArtDir.TableName);

            result.Columns.Add(RPArtDir.ArtKey, typeof(string));
            result.Columns.Add(RPArtDir.ArtNum, typeof(int));

            return result;
        }
    }
}
