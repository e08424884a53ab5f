/*
 * Writes an account document's sync status through a prepared query that the caller supplies.
 */
using QuaneRen.Globals;

using QuaneRen.MP2003.Storage;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.ProcessingCenter;

using QuaneRen.MP2003.ProcessingCenter.AccountManagement;

namespace QuaneRen.MP2003.ProcessingCenter.Service
{
	internal class SyncHelper
	{
		/// <summary>
		/// The query must define both document ID parameters and the UpdateNumField parameter. The
		/// status code is stored in that field as an int, and the passed query keeps these values
		/// after the call.
		/// </summary>
		public static void SetAccountDocSyncStatusCode(IMPDataBase dataBaseLocal, PrepQuery query,
			long accountDocID1, long accountDocID2, AccountSyncStatusCode syncErrorCode)
		{
			IMPDbCommandExecuter dbCE = (IMPDbCommandExecuter)dataBaseLocal;
													
			query.Parameters[SyncConst.AccountDoc.AccountDocID1].ParamValue = accountDocID1;
			query.Parameters[SyncConst.AccountDoc.AccountDocID2].ParamValue = accountDocID2;
			query.Parameters[SyncConst.UpdateNumField].ParamValue = (int)syncErrorCode;

			dbCE.ExecuteNonQuery(query);
		}
	}
}
