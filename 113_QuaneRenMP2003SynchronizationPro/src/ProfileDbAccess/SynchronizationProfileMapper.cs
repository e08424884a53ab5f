/*
 * Turns DataTable rows into Permission and SynchronizationProfile objects. Permission rows are
 * converted one by one, with the key flag looked up through the SchemaHolder. Each profile row
 * then collects, from the permissions already built, those whose ProfileId equals its own id.
 * Numeric columns are read with Convert.ToInt32, and flag columns count as true when greater than
 * zero.
 */
using System;
using System.Collections.Generic;
using System.Data;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.SynchronizationProfileSupport.ProfileDbAccess
{
    public sealed class SynchronizationProfileMapper
    {
        SchemaHolder schemaHolder;

        public SynchronizationProfileMapper(SchemaHolder schemaHolder)
        {
            this.schemaHolder = schemaHolder;
        }

        public IEnumerable<Permission> CreateRestrictionsFromDataTable(DataTable table)
        {
            // Capacity is set to the row count; the result holds one permission per row, in row
            // order.
            List<Permission> result = new List<Permission>(table.Rows.Count);

            foreach (DataRow row in table.Rows)
                result.Add(CreateRestrictionFromRow(row));

            return result;
        }

        public Permission CreateRestrictionFromRow(DataRow row)
        {
            if (row == null)
                throw new ArgumentNullException("row");

            // Convert.ToInt32 throws on DBNull, so a null in the id, flag or update column raises
            // an exception for the whole load.
            int profileId = Convert.ToInt32(row[SyncConst.SAMgrActionFields.ActionID]);
            string tableName = row[SyncConst.SAMgrActionFields.DirName].ToString();
            string fieldName = row[SyncConst.SAMgrActionFields.FieldName].ToString();
            // May trigger a schema read the first time a table is seen, or on every call if the
            // table has no key columns.
            bool isPrimaryKeyField = schemaHolder.IsPrimaryKey(tableName, fieldName);
            // A stored value of 2 also counts as deleted; only zero or negative values read as
            // false.
            bool deletedFlag = Convert.ToInt32(
                    row[SyncConst.DelFlagField]) > 0 ? true : false;
            int updateNumber = Convert.ToInt32(row[SyncConst.UpdateNumField]);

            return new Permission(profileId, tableName, fieldName,
                isPrimaryKeyField, deletedFlag, updateNumber);
        }

        public IEnumerable<SynchronizationProfile> CreateProfilesFromTable(
            DataTable table, IEnumerable<Permission> restrictions)
        {
            List<SynchronizationProfile> result = new List<SynchronizationProfile>(table.Rows.Count);

            foreach (DataRow row in table.Rows)
                result.Add(CreateProfileFromRow(row, restrictions));

            return result;
        }

        public SynchronizationProfile CreateProfileFromRow(DataRow row,
            IEnumerable<Permission> restrictions)
        {
            int dbId = Convert.ToInt32(row[SyncConst.SAMgrAction.ActionID]);
            string name = row[SyncConst.SAMgrAction.ActionName].ToString();
            bool isActive = Convert.ToInt32(
                row[SyncConst.SAMgrAction.IsActive]) > 0 ? true : false;
            bool deletedFlag = Convert.ToInt32(
                row[SyncConst.DelFlagField]) > 0 ? true : false;
            int updateNumber = Convert.ToInt32(row[SyncConst.UpdateNumField]);

            // Scans the full permission list for every profile row, so n profiles and m
            // permissions cost n times m comparisons; permissions whose id matches no profile are
            // dropped.
            List<Permission> profileRestrictions = new List<Permission>();
            {
                foreach (Permission restriction in restrictions)
                    if (restriction.ProfileId == dbId)
                        profileRestrictions.Add(restriction);
            }

            return new SynchronizationProfile(dbId, name, isActive,
                deletedFlag, updateNumber, profileRestrictions);
        }
    }
}
