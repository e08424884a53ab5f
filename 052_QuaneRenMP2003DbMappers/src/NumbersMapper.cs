/*
 * Reads a property table into a NumberPropertyDictionary. Only rows whose key is a defined
 * PropertyKey are kept, and each becomes a NumberProperty of id, integer value and name.
 */
using System;
using System.Data;
using QuaneRen.MP2003.Entities;
using Numbers = QuaneRen.MP2003.Globals.SyncConst.Numbers;
using NumProperty = QuaneRen.MP2003.Globals.SyncConst.NumProperty;
using PropertyKey = QuaneRen.MP2003.Globals.SyncConst.NumProperty.PropertyKey;

namespace QuaneRen.MP2003.DbMappers
{
    public static class NumbersMapper
    {
        public static NumberPropertyDictionary MapNumberProperties(DataTable sourceTable)
        {
            NumberPropertyDictionary numberProperties = new NumberPropertyDictionary();

            foreach (DataRow row in sourceTable.Rows)
            {
                Int32 key = Convert.ToInt32(row[NumProperty.NumPropertyKey]);
                if (Enum.IsDefined(typeof(PropertyKey), key))
                {
                    Int32 id = Convert.ToInt32(row[Numbers.NumberID]);
                    // The value is converted without a NULL check, and Convert.ToInt32 throws on
                    // DBNull, so every kept row needs a value.
                    Int32 value = Convert.ToInt32(row[Numbers.NumberVal]);
                    String name = (String)row[Numbers.NumberName];
                    numberProperties.Add((PropertyKey)key, new NumberProperty(id, value, name));
                }
            }

            return numberProperties;
        }
    }
}
