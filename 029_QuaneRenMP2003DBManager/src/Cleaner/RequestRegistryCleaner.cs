/*
 * Deletes RequestRegistry rows sent before the given actual time in one statement, reported to
 * listeners as a single progress step of one.
 */
using System;
using System.Collections;

using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.DataProviders;

namespace QuaneRen.MP2003.DBManager.Cleaner
{
	internal class RequestRegistryCleaner : CleanerBase
	{
		public RequestRegistryCleaner(RoleType role, IMPDataBase dataBase, ArrayList forceDelDirs, IsTerminatedHandler isTerminatedHandler)
			: base(role, dataBase, forceDelDirs, isTerminatedHandler) {}

		override public void ClearRecords(string actualTime)
		{
			// Returns without sending progress events when the table is absent.
			if (!DataBase.HasDir(SyncConst.RequestRegistry.TableName))
				return;

			QueryParamCollection paramsCollection = new QueryParamCollection();
			IMPDbCommandExecuter commandExecuter = (IMPDbCommandExecuter)DataBase;
			
			// Both conditions must hold: the send time is strictly earlier than actualTime and the
			// IsSent flag is non-zero. Unsent rows stay regardless of their age.
			string query = String.Format("delete from {1} where {2}<{0}{2} and {3}!=0",
				QueryParam.ParamsPref,
				SyncConst.RequestRegistry.TableName,
				SyncConst.RequestRegistry.RequestSendTime,
				SyncConst.RequestRegistry.IsSent);

			paramsCollection.Add(
				new QueryParam(SyncConst.RequestRegistry.TableName, SyncConst.RequestRegistry.RequestSendTime,
				SyncConst.RequestRegistry.RequestSendTime, actualTime));
			
			this.SendInitProgress(1,1);
			ClearDir(new PrepQuery(query, paramsCollection), true);
			this.SendStepProgress();
		}
	}
}
