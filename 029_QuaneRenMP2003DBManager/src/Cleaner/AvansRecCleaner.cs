/*
 * Deletes advance records older than actualTime, with a filter chosen by role. A Head database
 * removes old rows whose update number is nonzero. A Local one removes old rows whose delete flag
 * is 1, and also requires a nonzero update number unless the table is in the force-delete list.
 * Either branch reports one progress step around its single ClearDir call.
 */
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.DataProviders;

namespace QuaneRen.MP2003.DBManager.Cleaner
{
	internal class AvansRecCleaner: CleanerBase
	{
		public AvansRecCleaner(RoleType role, IMPDataBase dataBase, System.Collections.ArrayList forceDelDirs, IsTerminatedHandler isTerminatedHandler) : 
			base(role, dataBase, forceDelDirs, isTerminatedHandler) {}

		public override void ClearRecords(string actualTime)
		{
			string commText;
			QueryParamCollection forParamP;
			if (RoleType == RoleType.Head)
			{
				// {0}{2} builds the parameter name from the prefix and the time column name, and
				// the QueryParam below binds it to actualTime. The comparison is strict, so rows
				// stamped exactly at actualTime stay.
				commText = string.Format("delete from {1} where {2}<{0}{2} and {3}!=0", 
					QueryParam.ParamsPref, SyncConst.AvansRec.TableName, 
					SyncConst.AvansRec.AvansRecTime, SyncConst.UpdateNumField);
				forParamP = new QueryParamCollection();
				forParamP.Add(new QueryParam(SyncConst.AvansRec.TableName,
					SyncConst.AvansRec.AvansRecTime, 
					SyncConst.AvansRec.AvansRecTime, actualTime));
                
				SendInitProgress(1, 1);
				ClearDir(new PrepQuery(commText,forParamP), true);
				SendStepProgress();
			}
			// A role other than Head or Local matches neither branch, and nothing is deleted.
			if (RoleType == RoleType.Local)
			{
				//str to not delete dirs with update_id = 0
				string updateIdStr = "";
				if (!IsDirToForceDelete(SyncConst.AvansRec.TableName))
					updateIdStr = string.Format(" and {0}!=0", SyncConst.UpdateNumField);
				
				commText = string.Format("delete from {1} where {2}<{0}{2} and {3}=1 {4}", 
					QueryParam.ParamsPref, SyncConst.AvansRec.TableName, 				
					SyncConst.AvansRec.AvansRecTime,
					SyncConst.DelFlagField, updateIdStr);
				forParamP = new QueryParamCollection();
				forParamP.Add(new QueryParam(SyncConst.AvansRec.TableName,
					SyncConst.AvansRec.AvansRecTime, 
					SyncConst.AvansRec.AvansRecTime, actualTime));
				
				SendInitProgress(1, 1);
				ClearDir(new PrepQuery(commText,forParamP), true);
				SendStepProgress();
			}
		}
	}
}
