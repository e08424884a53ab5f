/*
 * Builds one-row DataTables that carry two profile flags as integer columns, copying a column
 * schema that the static constructor prepares once.
 */
using System;

using System.Data;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.TableHelpers
{
    internal class ProfileParametersTableHelper
    {
        private static DataTable table;

        static ProfileParametersTableHelper()
        {
            // The static template never gets rows, so each copy starts with only the two columns.
            table = new DataTable();

            DataColumn useAlternativeGroupsColumn = new DataColumn(ProfileParametersConstants.UseAlternativeGroupsField, typeof(Int32));
            DataColumn editQuantityForPartialTypesColumn = new DataColumn(ProfileParametersConstants.EditQuantityForPartialTypesField, typeof(Int32));

            table.Columns.Add(useAlternativeGroupsColumn);
            table.Columns.Add(editQuantityForPartialTypesColumn);
        }


        public DataTable CreateProfileParametersTable(bool useAlternativeGroups,
            bool editQuantityForPartialTypes)
        {
            // Copy gives every call its own table, so callers can change the result without
            // touching the shared template.
            DataTable result = table.Copy();
            DataRow parametersRow = result.NewRow();

            // Flags are stored as 1 or 0: the arguments (true, false) give a row holding 1 and 0.
            parametersRow[ProfileParametersConstants.UseAlternativeGroupsField] = useAlternativeGroups ? 1 : 0;
            parametersRow[ProfileParametersConstants.EditQuantityForPartialTypesField] = editQuantityForPartialTypes ? 1 : 0;

            result.Rows.Add(parametersRow);

            return result;
        }
    }
}
