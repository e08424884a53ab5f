/*
 * Builds module results as a DataSet whose first table holds one int result code, optionally
 * followed by a copy of a data table under the result table name. Subclasses implement
 * ExecuteModule and shape their output through the PrepareDataSet overloads.
 */
using System;

using System.Collections.Generic;
using System.Data;

using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.Execution;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.EntityUnits;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.ResponseParsing;
using System.Diagnostics.CodeAnalysis;

namespace QuaneRen.MP2003.WebGate.Plugin.ClientFormsPlugin.ModulesImplementation
{
	/// <summary>
	/// Base class for all Clients.Plugin module executors.
	/// </summary>
	internal abstract class BaseModule : ModuleExecutorBase
	{
		public abstract DataSet ExecuteModule(ParameterSet parameterSet, IDbContextManager dbContextManager);

		/// <summary>
		/// Initializes new <see cref="BaseModule"/> instance.
		/// </summary>
		/// <param name="eName">Module tag name.</param>
		/// <param name="eIsPostModule">The indication of whether this module should use POST http method
		/// to pass parameters or not.</param>
		public BaseModule(string eName, bool eIsPostModule) : base(eName, eIsPostModule) {}

		public override ParameterSet GetParameterSet() {
			List<RequestParameter> parameterList = new List<RequestParameter>();
			return new ParameterSet(parameterList);
		}

		protected DataSet PrepareDataSet(int resultCode, DataTable table) {
			DataSet ds = PrepareDataSet(resultCode);
			if (table == null)
				throw new ArgumentNullException("table");
			// Copying leaves the caller's table unchanged by the rename, and it can be added even
			// if the original already belongs to another DataSet.
			DataTable copy = table.Copy();
			copy.TableName = ResponseConstants.resultTableName;
			ds.Tables.Add(copy);
			return ds;
		}

		protected DataSet PrepareDataSet(int resultCode) {
			DataSet ds = new DataSet();
			DataTable resultCodeTable = new DataTable(ResponseConstants.resultCodeSectionName);
			resultCodeTable.Columns.Add(new DataColumn(ResponseConstants.resultCodeNodeName, typeof(int)));
			// Index 0 is the result code column, since it is the table's only column.
			DataRow row = resultCodeTable.NewRow();
			row[0] = resultCode;
			resultCodeTable.Rows.Add(row);
			ds.Tables.Add(resultCodeTable);
			return ds;
		}

        /// <summary>
        /// Obsolete with error set to true, so any call fails to compile; reaching the body anyway
        /// throws.
        /// </summary>
        [Obsolete("Do not use this method in Server Monitor", true)]
        protected DataSet PrepareResultCode(int resultCode) {
            throw new InvalidOperationException();
		}
	}
}
