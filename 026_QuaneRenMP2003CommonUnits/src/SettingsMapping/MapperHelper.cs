/*
 * Reads and writes key/value settings rows in a DataTable whose int key column and text value
 * column are named at construction. A template table is built once. CreateSettingsTable returns an
 * empty copy for callers to fill with AddRow or CreateRow, which store each value as text:
 * booleans as "1"/"0" and a null int as DBNull. GetSettingRow finds a row by key, and the typed
 * getters convert its value back. Conversion failures are wrapped in MappingConvertException along
 * with the row's key.
 */
using System;
using System.Data;

namespace QuaneRen.MP2003.CommonUnits.SettingsMapping
{
    public class MapperHelper
    {
        #region Constants
        protected string keyFieldName;
        protected string valueFieldName;
        protected string settingsTableName;

        /// <summary>
        /// Schema template only. It is never filled, and every CreateSettingsTable call clones it.
        /// </summary>
        private DataTable settingsTable;

        /// <summary>
        /// Used both when writing and when reading. GetBooleanValue accepts only these two strings.
        /// </summary>
        private string booleanTrueValue = "1";
        private string booleanFalseValue = "0";
        #endregion

        #region Ctor
        public MapperHelper(string keyFieldName, string valueFieldName, string settingsTableName)
        {
            if (keyFieldName == null)
            {
                throw new ArgumentNullException("keyFieldName");
            }

            if (valueFieldName == null)
            {
                throw new ArgumentNullException("valueFieldName");
            }

            if (settingsTableName == null)
            {
                throw new ArgumentNullException("settingsTableName");
            }

            this.keyFieldName = keyFieldName;
            this.valueFieldName = valueFieldName;
            this.settingsTableName = settingsTableName;

            // A virtual method is called from the constructor. An override runs before any derived
            // constructor body, but the three name fields are already set by this point.
            settingsTable = InitializeSettingsTable();
        }
        #endregion

        #region Public methods
        public DataTable CreateSettingsTable()
        {
            // Clone copies the columns and table name but no rows, so each caller gets an
            // independent empty table.
            return settingsTable.Clone();
        }


        public DataRow GetSettingRow(DataTable table, int keyValue)
        {
            if (table == null)
            {
                throw new ArgumentNullException("table");
            }
            // Builds a filter such as "Id = 5" for keyFieldName "Id" and keyValue 5. It returns
            // the first matching row, or null when no row has that key.
            DataRow[] rows = table.Select(string.Format("{0} = {1}", keyFieldName, keyValue.ToString()));
            if (rows.Length > 0)
            {
                return rows[0];
            }
            else
            {
                return null;
            }
        }

        public string GetStringValue(DataRow row)
        {
            if (row == null)
            {
                throw new ArgumentNullException("row");
            }
            // DBNull converts to an empty string, so a null value and an empty string read the
            // same here.
            return row[valueFieldName].ToString();
        }

        public int GetIntegerValue(DataRow row)
        {
            if (row == null)
            {
                throw new ArgumentNullException("row");
            }

            try
            {
                // Convert parses the stored text, so "42" becomes 42. Text such as "abc", an
                // out-of-range number, or DBNull throws and is rewrapped below.
                return Convert.ToInt32(row[valueFieldName]);
            }
            catch (Exception ex)
            {
                // The key is re-read to build the exception. If the key itself cannot be
                // converted, that conversion error escapes instead of MappingConvertException.
                int keyVal = Convert.ToInt32(row[keyFieldName]);

                throw new MappingConvertException(keyVal, ex);
            }
        }

        public int? GetNullableIntegerValue(DataRow row)
        {
            if (row == null)
            {
                throw new ArgumentNullException("row");
            }

            try
            {
                // DBNull is tested first so a missing value gives null rather than a conversion
                // error. An empty string is not treated as null and still fails.
                if (row[valueFieldName] == DBNull.Value)
                {
                    return null;
                }
                else
                {
                    return Convert.ToInt32(row[valueFieldName]);
                }
            }
            catch (Exception ex)
            {
                int keyVal = Convert.ToInt32(row[keyFieldName]);

                throw new MappingConvertException(keyVal, ex);
            }
        }

        public long GetLongValue(DataRow row)
        {
            if (row == null)
            {
                throw new ArgumentNullException("row");
            }

            try
            {
                // Same pattern as GetIntegerValue but with the 64-bit range; the key is still read
                // as an int.
                return Convert.ToInt64(row[valueFieldName]);
            }
            catch (Exception ex)
            {
                int keyVal = Convert.ToInt32(row[keyFieldName]);

                throw new MappingConvertException(keyVal, ex);
            }
        }

        public byte GetByteValue(DataRow row)
        {
            if (row == null)
            {
                throw new ArgumentNullException("row");
            }

            try
            {
                // Values outside 0 to 255, such as "256", throw OverflowException and are reported
                // as MappingConvertException.
                return Convert.ToByte(row[valueFieldName]);
            }
            catch (Exception ex)
            {
                int keyVal = Convert.ToInt32(row[keyFieldName]);

                throw new MappingConvertException(keyVal, ex);
            }
        }

        public bool GetBooleanValue(DataRow row)
        {
            if (row == null)
            {
                throw new ArgumentNullException("row");
            }

            // The comparison is exact and case-sensitive. "1" is true and "0" is false. Anything
            // else, including "true", " 1" or DBNull (read as empty), throws
            // MappingConvertException with no inner exception.
            string val = row[valueFieldName].ToString();

            if (val == booleanTrueValue)
            {
                return true;
            }
            else if (val == booleanFalseValue)
            {
                return false;
            }
            else
            {
                int keyVal = Convert.ToInt32(row[keyFieldName]);

                throw new MappingConvertException(keyVal);
            }
        }

        /// <summary>
        /// Creates the row but does not add it; AddRow does that. This string overload rejects null
        /// values, so use the int? overload to store DBNull.
        /// </summary>
        public DataRow CreateRow(int key, string value, DataTable table)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }
            if (table == null)
            {
                throw new ArgumentNullException("table");
            }

            // NewRow uses the given table's schema, so that table must have columns named
            // keyFieldName and valueFieldName, as a table from CreateSettingsTable does.
            DataRow row = table.NewRow();
            row[keyFieldName] = key;
            row[valueFieldName] = value;
            return row;
        }

        public void AddRow(int key, string value, DataTable table)
        {
            DataRow row = this.CreateRow(key, value, table);
            // Null checks happen in CreateRow before the table is touched. No check is made here
            // for an existing row with the same key.
            table.Rows.Add(row);
        }

        public DataRow CreateRow(int key, int value, DataTable table)
        {
            if (table == null)
            {
                throw new ArgumentNullException("table");
            }

            DataRow row = table.NewRow();
            row[keyFieldName] = key;
            // Stored as text, so 42 becomes "42", which is the form the getters parse back.
            row[valueFieldName] = value.ToString();
            return row;
        }

        public void AddRow(int key, int value, DataTable table)
        {
            DataRow row = this.CreateRow(key, value, table);
            table.Rows.Add(row);
        }

        public DataRow CreateRow(int key, int? value, DataTable table)
        {
            if (table == null)
            {
                throw new ArgumentNullException("table");
            }

            DataRow row = table.NewRow();
            row[keyFieldName] = key;

            // Null becomes DBNull, which GetNullableIntegerValue reads back as null. For example,
            // AddRow(7, (int?)null, t) followed by a read of key 7 gives null.
            if (value != null)
            {
                row[valueFieldName] = ((int)value).ToString();
            }
            else
            {
                row[valueFieldName] = DBNull.Value;
            }
            return row;
        }

        public void AddRow(int key, int? value, DataTable table)
        {
            DataRow row = this.CreateRow(key, value, table);
            table.Rows.Add(row);
        }

        public DataRow CreateRow(int key, long value, DataTable table)
        {
            if (table == null)
            {
                throw new ArgumentNullException("table");
            }

            DataRow row = table.NewRow();
            row[keyFieldName] = key;
            row[valueFieldName] = value.ToString();
            return row;
        }

        public void AddRow(int key, long value, DataTable table)
        {
            DataRow row = this.CreateRow(key, value, table);
            table.Rows.Add(row);
        }

        public DataRow CreateRow(int key, byte value, DataTable table)
        {
            if (table == null)
            {
                throw new ArgumentNullException("table");
            }

            DataRow row = table.NewRow();
            row[keyFieldName] = key;
            row[valueFieldName] = value.ToString();
            return row;
        }

        public void AddRow(int key, byte value, DataTable table)
        {
            DataRow row = this.CreateRow(key, value, table);
            table.Rows.Add(row);
        }

        public DataRow CreateRow(int key, bool value, DataTable table)
        {
            if (table == null)
            {
                throw new ArgumentNullException("table");
            }

            DataRow row = table.NewRow();
            row[keyFieldName] = key;
            // true is stored as "1" and false as "0", the only strings GetBooleanValue accepts.
            row[valueFieldName] = value ? booleanTrueValue : booleanFalseValue;
            return row;
        }

        public void AddRow(int key, bool value, DataTable table)
        {
            DataRow row = this.CreateRow(key, value, table);
            table.Rows.Add(row);
        }
        #endregion

        #region Non-public methods
        /// <summary>
        /// The key column is typed int. The value column gets no type, so DataColumn makes it a
        /// string column and every value is kept as text.
        /// </summary>
        protected virtual DataTable InitializeSettingsTable()
        {
            DataColumn keyColumn = new DataColumn(keyFieldName, typeof(int));
            DataColumn valueColumn = new DataColumn(valueFieldName);
            DataTable table = new DataTable(settingsTableName);
            table.Columns.Add(keyColumn);
            table.Columns.Add(valueColumn);
            return table;
        }
        #endregion
    }
}
