/*
 * Builds a Unit: the ID goes to the constructor, the short name is always set, and the full name
 * is set only when it is not DBNull.
 */
using System;
using System.Data;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.DbMappers
{
	public static class UnitMapper
	{
        public static Unit CreateFromRow(DataRow row)
        {
            Unit result = new Unit(Convert.ToInt32(row[SyncConst.Unit.UnitID]));
            result.UnitName = Convert.ToString(row[SyncConst.Unit.UnitName]);
            // A DBNull full name leaves UnitFullName at the constructor's value.
            if (!Convert.IsDBNull(row[SyncConst.Unit.UnitFullName]))
            {
                result.UnitFullName = Convert.ToString(row[SyncConst.Unit.UnitFullName]);
            }
            return result;
        }
	}
}
