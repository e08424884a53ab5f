/*
 * Reads every field of a group row into locals and passes them to the Group constructor in one
 * call. CreateFromTable maps the rows of a table in order and returns them as an array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.DbMappers
{
	public static class GroupMapper
	{
        public static Group CreateFromRow(DataRow row)
        {
            if(row == null)
                throw new ArgumentNullException("row");

			int grpID = Convert.ToInt32(row[SyncConst.Grp.GrpID]);
			// Offer and parent IDs are nullable; for example, a row whose parent column is DBNull
			// yields parentGrpID null.
			int? offerID = (DBNull.Value == row[SyncConst.Grp.OfferID]) ? (int?)null : Convert.ToInt32(row[SyncConst.Grp.OfferID]);
			int? parentGrpID = (DBNull.Value == row[SyncConst.Grp.ParentGrpID]) ? (int?)null : Convert.ToInt32(row[SyncConst.Grp.ParentGrpID]);
			string grpName = row[SyncConst.Grp.GrpName].ToString();
			int updateNumber = Convert.ToInt32(row[SyncConst.UpdateNumField]);
			// Any nonzero delete flag counts as deleted: 1 or 2 give true, only 0 gives false.
			bool isDeleted = (Convert.ToInt32(row[SyncConst.DelFlagField]) != 0);

			return new Group(grpID, offerID, parentGrpID, grpName, updateNumber, isDeleted);
        }

        public static Group[] CreateFromTable(DataTable table)
        {
            if(table == null)
                throw new ArgumentNullException("table");

            List<Group> groupList = new List<Group>();
            foreach(DataRow row in table.Rows)
            {
                groupList.Add(CreateFromRow(row));
            }
            // An empty table gives an empty array, not null.
            return groupList.ToArray ();

        }
	}
}
