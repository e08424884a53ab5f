namespace QuaneRen.MP2003.Web.WebSupport.HttpClient
{
	using System;
	using System.Data;
	using System.Collections.Generic;

	/// <summary>
	/// Converter of response.
	/// </summary>
	public sealed class ResponseTableConvertor
	{
		/// <summary>
		/// Stays null until a name is added; while it is null every column is treated as one to
		/// clear.
		/// </summary>
		private List<string> columnNamesToTerminate;
		#region Constructor Depency Injected


		public ResponseTableConvertor()
		{

		}

		public void AddColumnNameToTerminate(string columnName)
		{
			if (columnName == null)
				throw new ArgumentNullException("columnName");

			if (columnNamesToTerminate == null)
				columnNamesToTerminate = new List<string>();

			columnNamesToTerminate.Add(columnName);
		}

		#endregion

		#region Class Methods

		/// <summary>
		/// Deleting empty strings in datatable
		/// </summary>
		/// <param name="table">datatable</param>
		public void TerminateEmptyStrings(DataTable table)
		{
			foreach (DataRow row in table.Rows)
			{
				foreach (DataColumn column in table.Columns)
				{
					// Cells already DBNull also give an empty string here and are set to DBNull
					// again.
					if (row[column].ToString() == string.Empty && NeedToTerminate(column))
						row[column] = DBNull.Value;
				}
			}
		}

		/// <summary>
		/// Returns true if column was specified as need to terminate.
		/// Otherwise returns false.
		/// </summary>
		/// <param name="column">The column that should be checked to terminate.</param>
		/// <returns>true if colmn need to delete, otherwise false</returns>
		private bool NeedToTerminate(DataColumn column)
		{
			return NeedToDelete(column.ColumnName);
		}

		/// <summary>
		/// Return True if the specified column name need to delete, otherwise false.
		/// </summary>
		private bool NeedToDelete(string columnName)
		{
			if (this.columnNamesToTerminate == null)
				return true;
			return this.columnNamesToTerminate.Contains(columnName);
		}
		#endregion
	}
}
