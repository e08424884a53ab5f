/*
 * Deletes outdated rows from the client activity and client synchronization activity tables, but
 * only when the cleaner runs in the DataServer role; other roles leave both tables untouched.
 */
using System.Collections;
using System.Windows.Forms;

using QuaneRen.Globals;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.DataProviders;

namespace QuaneRen.MP2003.DBManager.Cleaner
{
	/// <summary>
	/// Класс очищения журнала активности клиентов и синхронизаций.
	/// </summary>
	internal class DataServerClientsActivityCleaner : TableCleaner
	{
		public DataServerClientsActivityCleaner(RoleType role, IMPDataBase dataBase, ArrayList forceDelDirs,
			IsTerminatedHandler isTerminatedHandler)
			: base(role, dataBase, forceDelDirs, isTerminatedHandler)
		{
		}
		public override void ClearRecords(string actualTime)
		{
			if (this.RoleType != RoleType.DataServer) 
				return;
			// The base class cleans each table by comparing that table's own event-time column
			// with actualTime.
			base.ClearRecords(actualTime, SyncConst.ClientActivity.TableName, SyncConst.ClientActivity.EventTime);
			base.ClearRecords(actualTime, SyncConst.ClntSyncActivity.TableName, SyncConst.ClntSyncActivity.EventTime);
		}
	}
}
