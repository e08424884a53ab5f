/*
 * Base for database actions on accounts: a caller runs an action through ProcessAccount, which
 * calls the subclass's ProcessAccountAction on the given database and records how long it took,
 * and each subclass exposes its own Result afterwards. It also keeps the root-server flag for
 * subclasses and builds prepared queries shared by them, filling the directory name or document ID
 * parameters.
 */
using System;
using QuaneRen.Globals;
using QuaneRen.MP2003.AuditClient;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.ProcessingCenter.Service
{
	internal abstract class AccountAction
	{
		private TimeSpan? processingTime = null;
		private bool isRootServer;

		protected abstract void ProcessAccountAction(IMPDataBase dataBase);

		public AccountAction(bool isRootServer)
		{
			this.isRootServer = isRootServer;
		}

		public void ProcessAccount(QuaneRen.MP2003.DataProviders.IMPDataBase dataBase)
		{
			DateTime beginDate = DateTime.Now;
			try
			{
				ProcessAccountAction(dataBase);
			}
			finally
			{
				// Set in finally, so the elapsed time is recorded even when the action throws;
				// ProcessingTime stays null until ProcessAccount has run.
				processingTime = DateTime.Now - beginDate;
			}
		}

		public TimeSpan? ProcessingTime
		{
			get { return processingTime; }
		}

		protected bool IsRootServer
		{
			get { return isRootServer; }
		}

		protected PrepQuery BuildReserveUpdateNumQuery(string dirName)
		{
			PrepQuery query = SystemQueryBuilder.GetReservePCDataSyncDirsUpdateNumQuery();
			query.Parameters[SyncConst.PCDataSyncDirs.DirName].ParamValue = dirName;
			return query;
		}

		protected PrepQuery BuildSelectUpdateNumQuery(string dirName)
		{
			PrepQuery query = SystemQueryBuilder.LoadPCDataSyncDirsUpdateNumQuery();
			query.Parameters[SyncConst.PCDataSyncDirs.DirName].ParamValue = dirName;
			return query;
		}

		protected PrepQuery BuildIsDocExistsQuery(Guid docID)
		{
			long docID1, docID2;
			GuidHelper.ToInt64(docID, out docID1, out docID2);
			PrepQuery query = AccountDocQueryBuilder.GetExistsAccountDocByIDQuery();
			query.Parameters[SyncConst.AccountDoc.AccountDocID1].ParamValue = docID1;
			query.Parameters[SyncConst.AccountDoc.AccountDocID2].ParamValue = docID2;
			return query;
		}
	}
}
