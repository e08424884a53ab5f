/*
 * Turns the group-tree table of a DataSet returned by the service into Group entities, one per row
 * in table order. It returns null when the dataset is null or lacks that table, and an empty array
 * when the table has no rows. A null or empty parent ID makes the group a root, and
 * GroupsContainer later follows these parent links.
 */
using System;
using System.Data;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Entities;
using QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Support;

namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.DataMapping
{
    internal static class GroupMapper
    {
        public static Group[] GetEntities(DataSet dataset)
        {
            if (dataset == null)
            {
                return null;
            }
            if (!dataset.Tables.Contains(GroupTreeQueryConst.QueryName))
            {
                return null;
            }

            System.Collections.Generic.List<Group> groups = new System.Collections.Generic.List<Group>();
            foreach (DataRow dataRow in dataset.Tables[GroupTreeQueryConst.QueryName].Rows)
            {
                int? parentGroupID = null;
                // Both DBNull and an empty string count as no parent: a cell holding 5 gives
                // parent 5, and an empty cell gives null.
                if (!Convert.IsDBNull(dataRow[GroupTreeQueryConst.ParentGroupID]) &&
                    dataRow[GroupTreeQueryConst.ParentGroupID].ToString() != string.Empty)
                {
                    parentGroupID = Convert.ToInt32(dataRow[GroupTreeQueryConst.ParentGroupID]);
                }
                Group group = new Group(Convert.ToInt32(dataRow[GroupTreeQueryConst.GroupID]), parentGroupID);
                if (!Convert.IsDBNull(dataRow[GroupTreeQueryConst.GroupName]))
                {
                    group.Name = dataRow[GroupTreeQueryConst.GroupName].ToString();
                }

                groups.Add(group);
            }

            return groups.ToArray();
        }
    }
}
