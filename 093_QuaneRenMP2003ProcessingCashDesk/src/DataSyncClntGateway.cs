/*
 * Reads the client's synchronisation settings as string key/value pairs, and only reads them. Load
 * fetches one key and returns the mapped value of its first row, or null when the key has no row.
 * LoadAll returns every setting as a dictionary built by DataSyncClntMapper.
 */
using System.Collections.Generic;
using System.Data;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Domain;
using QuaneRen.MP2003.ProcessingCashDesk.DataMappers;
using QuaneRen.MP2003.ProcessingCashDesk.Gateways;
using QuaneRen.MP2003.ProcessingCashDesk.DBExecutors;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.CommonUnits.GatewayManagement;
using QuaneRen.MP2003.CommonUnits.Permissions;
using CashDeskRoutines = QuaneRen.MP2003.Globals.CashDesk.Routines;

namespace QuaneRen.MP2003.ProcessingCashDesk.DBAccess
{
	/// <summary>
	/// Режимы синхронизации клиента с сервером
	/// </summary>
	public class DataSyncClntGateway : BaseDbGateway, IDataSyncClntGateway
	{
		#region Fields
		DataSyncClntDbExecutor dataSyncClntDbExecutor;
		#endregion
		public DataSyncClntGateway(IDbContextManager contextManager, IPermissionChecker permissionChecker)
			:base(contextManager, permissionChecker)
		{
			// The executor is built on the same context manager as the base class.
			dataSyncClntDbExecutor = new DataSyncClntDbExecutor(contextManager, false);
		}

		#region IDataSyncClntGateway Members
		public string Load(string key)
		{
			DataTable table = dataSyncClntDbExecutor.Load(key);
			// Null means the key has no row at all; any rows after the first are ignored.
			if (table.Rows.Count == 0)
				return null;

			return DataSyncClntMapper.CreateFromRow(table.Rows[0]);
		}

		public Dictionary<string, string> LoadAll()
		{
			DataTable table = dataSyncClntDbExecutor.LoadAll();
			// The dictionary is built entirely by the mapper from whatever rows LoadAll returns.
			return DataSyncClntMapper.CreateFromTable(table);
		}
		#endregion
	}
}
