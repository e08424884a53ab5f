/*
 * Deletes local company requests whose send time is before actualTime and whose IsSent column is
 * nonzero, for any role, reporting a single progress step around the ClearDir call.
 */
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.DataProviders;

namespace QuaneRen.MP2003.DBManager.Cleaner
{
	internal class LocalCompanyRequestCleaner: CleanerBase
	{
		public LocalCompanyRequestCleaner(RoleType role, IMPDataBase dataBase,
			System.Collections.ArrayList forceDelDirs, IsTerminatedHandler isTerminatedHandler):
			base(role, dataBase, forceDelDirs, isTerminatedHandler){}

		public override void ClearRecords(string actualTime)
		{
			//to prevent database errors, if MainReceiver.LocalCompanyRequest is not selected
			if (!DataBase.HasDir(SyncConst.LocalCompanyRequest.TableName))
				return;
			string commText="";
			QueryParamCollection forParamP = new QueryParamCollection();
			IMPDbCommandExecuter executer = (IMPDbCommandExecuter)DataBase;
			commText = string.Format("delete from {1} where {2}<{0}{2} and {3}!=0", 
				QueryParam.ParamsPref, SyncConst.LocalCompanyRequest.TableName,
				SyncConst.LocalCompanyRequest.RequestSendTime, 
				SyncConst.LocalCompanyRequest.IsSent);
			// The parameter is named after the send-time column, matching {0}{2} in the text, and
			// carries actualTime.
			forParamP.Add(new QueryParam(SyncConst.LocalCompanyRequest.TableName,
				SyncConst.LocalCompanyRequest.RequestSendTime, 
				SyncConst.LocalCompanyRequest.RequestSendTime, actualTime));
			SendInitProgress(1, 1);
			ClearDir(new PrepQuery(commText,forParamP), true);
			SendStepProgress();
		}
	}
}
