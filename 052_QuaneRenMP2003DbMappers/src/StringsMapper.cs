/*
 * Reads a property table into a StringPropertyDictionary keyed by PropertyKey. Rows whose key is
 * not defined in that enum are skipped, and each remaining row becomes a StringProperty of id,
 * value and name.
 */
using System;
using System.Data;
using QuaneRen.MP2003.Entities;
using PropertyKey = QuaneRen.MP2003.Globals.SyncConst.StrProperty.PropertyKey;
using StrProperty = QuaneRen.MP2003.Globals.SyncConst.StrProperty;
using Strings = QuaneRen.MP2003.Globals.SyncConst.Strings;

namespace QuaneRen.MP2003.DbMappers
{
    public static class StringsMapper
    {
        public static StringPropertyDictionary MapStringProperties(DataTable sourceTable)
        {
            StringPropertyDictionary stringProperties = new StringPropertyDictionary();
            foreach (DataRow row in sourceTable.Rows)
            {
                Int32 key = Convert.ToInt32(row[StrProperty.StrPropertyKey]);
                if (Enum.IsDefined(typeof(PropertyKey), key))
                {
                    Int32 id = Convert.ToInt32(row[Strings.StringID]);
                    // The name is cast directly, so it must be a non-NULL string.
                    String name = (String)row[Strings.StringName];
                    String value = null;
                    // A NULL value column leaves the value null, since a direct String cast would
                    // throw on DBNull.
                    if (!row.IsNull(Strings.StringVal))
                    {
                        value = (String)row[Strings.StringVal];
                    }
                    stringProperties.Add((PropertyKey)key, new StringProperty(id, value, name));
                }
            }

            return stringProperties;
        }
    }
}
