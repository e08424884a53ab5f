/*
 * Produces one-row DataTables that carry an OperationException's message. Each table comes from a
 * shared template named "ErrorTable" with one string column, built once by the static constructor.
 */
using System.Data;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.TableHelpers
{
    using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.SupportEntities;

	/// <summary>
	/// produces error tables from operation exceptions.
	/// </summary>
	internal class ErrorTableHelper
	{
        private static DataTable resultTable;

		// column names
        private static readonly string messageColumnName = "Message";

        static ErrorTableHelper() 
        {
            // configure result table structure
            resultTable = new DataTable("ErrorTable");

            var messageColumn = new DataColumn(messageColumnName, typeof(string));

            resultTable.Columns.Add(messageColumn);
        }

        public ErrorTableHelper()
		{}

        public DataTable PrepareErrorTable(OperationException exception)
        {
            // Copy clones the template's schema and rows. The shared template therefore stays
            // empty, and each call returns its own independent table.
            var newRow = resultTable.Copy();

            var row = newRow.NewRow();

            row[messageColumnName] = exception.Message;

            newRow.Rows.Add(row);

            // The returned table always holds exactly one row, the exception message.
            return newRow;
        }
	}
}
