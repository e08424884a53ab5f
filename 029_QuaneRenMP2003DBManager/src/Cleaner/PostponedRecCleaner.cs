/*
 * Deletes every PostponedRec row whose time is strictly earlier than the given actual time, with
 * no UpdateNum check, in one statement reported as a single progress step.
 */
using System;
using System.Collections;

using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.DataProviders;

namespace QuaneRen.MP2003.DBManager.Cleaner
{
	internal class PostponedRecCleaner : CleanerBase
	{
		public PostponedRecCleaner(RoleType role, IMPDataBase dataBase, ArrayList forceDelDirs, IsTerminatedHandler isTerminatedHandler)
			: base(role, dataBase, forceDelDirs, isTerminatedHandler) {}

		override public void ClearRecords(string actualTime)
		{
			// A missing table is skipped silently, and no progress events are sent.
			if (! DataBase.HasDir(SyncConst.PostponedRec.TableName))
				return;

			QueryParamCollection paramsCollection = new QueryParamCollection();
			string text = String.Format("delete from {1} where {2}<{0}{2}",
				QueryParam.ParamsPref,
				SyncConst.PostponedRec.TableName,
				SyncConst.PostponedRec.PostponedRecTime);
			
			// The value is fixed here from actualTime, and the parameter is named after the column
			// so it matches the {0}{2} placeholder.
			paramsCollection.Add(
				new QueryParam(SyncConst.PostponedRec.TableName, SyncConst.PostponedRec.PostponedRecTime,
				SyncConst.PostponedRec.PostponedRecTime, actualTime));

			this.SendInitProgress(1,1);
			base.ClearDir(new PrepQuery(text, paramsCollection), true);
			this.SendStepProgress();
		}
	}
}
