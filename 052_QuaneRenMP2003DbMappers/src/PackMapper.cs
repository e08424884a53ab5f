/*
 * Reads a pack row into locals and passes them, together with the caller's IPackLoader, to the
 * Pack constructor. CreateFromTable passes that same loader to every pack and returns the packs in
 * row order as an array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.DbMappers
{
    public static class PackMapper
    {

        /// <summary>
        /// Has no null check on row; a null row fails on the first column read.
        /// </summary>
        public static Pack CreateFromRow(DataRow row, IPackLoader packLoader)
        {
			int packID = Convert.ToInt32(row[SyncConst.Pack.PackID]);
			int artID = Convert.ToInt32(row[SyncConst.Pack.ArtID]);
			// Barcode, tare and property group IDs are nullable, and DBNull becomes null; the
			// other int columns throw on DBNull.
			int? barcID = (row[SyncConst.Pack.BarcID] == DBNull.Value) ? (int?)null : Convert.ToInt32(row[SyncConst.Pack.BarcID]);
			int? tareID = (row[SyncConst.Pack.TareID] == DBNull.Value) ? (int?)null : Convert.ToInt32(row[SyncConst.Pack.TareID]);
			int unitID = Convert.ToInt32(row[SyncConst.Pack.UnitID]);
			int? propertyGrpID = (row[SyncConst.Pack.PropertyGrpID] == DBNull.Value) ? (int?)null : Convert.ToInt32(row[SyncConst.Pack.PropertyGrpID]);
			string packName = row[SyncConst.Pack.PackName].ToString();
			int packQuant = Convert.ToInt32(row[SyncConst.Pack.PackQuant]);
			int quantMask = Convert.ToInt32(row[SyncConst.Pack.QuantMask]);
			int packShelfLife = Convert.ToInt32(row[SyncConst.Pack.PackShelfLife]);
			int packDType = Convert.ToInt32(row[SyncConst.Pack.PackDType]);
			// Any nonzero value is true; for example, IsDefault 1 gives true and 0 gives false.
			bool isDefault = (Convert.ToInt32(row[SyncConst.Pack.IsDefault]) != 0);
			bool isDeleted = (Convert.ToInt32(row[SyncConst.DelFlagField]) != 0);
			int updateNumber = Convert.ToInt32(row[SyncConst.UpdateNumField]);
			// Arguments are matched by position, and many of them are ints, so swapping two of
			// them would still compile and produce a wrong Pack.
			return new Pack (packLoader, packID, artID, barcID, tareID, unitID, propertyGrpID, packName, packQuant, quantMask, packShelfLife, packDType, isDefault, isDeleted, updateNumber);
        }

        public static Pack[] CreateFromTable(DataTable table, IPackLoader packLoader)
        {
            if(table == null)
                throw new ArgumentNullException("table");

            List<Pack> packList = new List<Pack>();
            foreach(DataRow row in table.Rows)
            {
                // Every pack in the array gets the same loader instance.
                packList.Add(CreateFromRow(row, packLoader));
            }
            return packList.ToArray ();

        }

    }

}
