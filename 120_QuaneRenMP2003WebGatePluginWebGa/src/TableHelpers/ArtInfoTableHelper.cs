/*
 * Builds empty article-info tables from one shared column template and appends rows to them from
 * article wrappers.
 */
using System.Data;
using QuaneRen.MP2003.Wrappers;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.TableHelpers
{
    class ArtInfoTableHelper
    {
        /// <summary>
        /// Template with four columns, built once by the static constructor and given no rows in
        /// this class; all instances share it.
        /// </summary>
        static DataTable table;
        static ArtInfoTableHelper()
        {
            table = new DataTable();
            DataColumn artCodeColumn = new DataColumn(ArtInfoConstants.ArtCodeField, typeof(int));
            DataColumn artNameColumn = new DataColumn(ArtInfoConstants.ArtNameField, typeof(string));
            DataColumn groupIdColumn = new DataColumn(ArtInfoConstants.GroupIdField, typeof(int));
            DataColumn packIdColumn = new DataColumn(ArtInfoConstants.PackIdField, typeof(int));

            table.Columns.Add(artCodeColumn);
            table.Columns.Add(artNameColumn);
            table.Columns.Add(groupIdColumn);
            table.Columns.Add(packIdColumn);
        }

        public DataTable CreateArtInfoTable()
        {
            // Copy returns a new table with the template's columns and no rows, so callers can
            // fill it without touching the template.
            return table.Copy();
        }

        /// <summary>
        /// The target table needs the four template columns, as one from CreateArtInfoTable has;
        /// each call appends exactly one row.
        /// </summary>
        public void AddArtInfoRow(ArtInfoWrapper artInfo, DataTable artInfoTable)
        {
            DataRow row = artInfoTable.NewRow();

            row[ArtInfoConstants.ArtCodeField] = artInfo.ArtCode;
            row[ArtInfoConstants.ArtNameField] = artInfo.ArticleName;
            row[ArtInfoConstants.GroupIdField] = artInfo.GrpId;
            row[ArtInfoConstants.PackIdField] = artInfo.PackId;

            artInfoTable.Rows.Add(row);
        }
    }
}
