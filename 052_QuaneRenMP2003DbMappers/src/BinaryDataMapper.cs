/*
 * Converts the rows of a property table into a BinaryPropertyDictionary keyed by PropertyKey. Each
 * row's key, id, name and optional byte payload are read, and rows whose key is not a defined enum
 * value are skipped.
 */
using System;
using System.Data;
using QuaneRen.MP2003.Entities;
using BinaryData = QuaneRen.MP2003.Globals.SyncConst.BinaryData;
using BinaryProperty = QuaneRen.MP2003.Globals.SyncConst.BinaryProperty;
using PropertyKey = QuaneRen.MP2003.Globals.SyncConst.BinaryProperty.PropertyKey;

namespace QuaneRen.MP2003.DbMappers
{
    public static class BinaryDataMapper
    {
        public static BinaryPropertyDictionary MapBinaryProperties(DataTable sourceTable)
        {
            BinaryPropertyDictionary binaryProperties = new BinaryPropertyDictionary();
            foreach (DataRow row in sourceTable.Rows)
            {
                Int32 key = Convert.ToInt32(row[BinaryProperty.BinPropertyKey]);
                // Keys outside the enum are dropped silently rather than cast to an undefined
                // PropertyKey.
                if (Enum.IsDefined(typeof(PropertyKey), key))
                {
                    Int32 id = Convert.ToInt32(row[BinaryData.BinaryDataId]);
                    String binaryDataName = (String)row[BinaryData.BinaryDataName];
                    byte[] value = null;
                    // A database NULL payload leaves value null instead of failing the byte[]
                    // cast.
                    if (!row.IsNull(BinaryData.BinaryDataVal))
                    {
                        value = (byte[])(row[BinaryData.BinaryDataVal]);
                    }
                    binaryProperties.Add((PropertyKey)key, new QuaneRen.MP2003.Entities.BinaryProperty(id, value, binaryDataName)); 
                }
            }

            return binaryProperties;
        }
    }
}
