/*
 * Deletes DataSyncLog rows whose event time is earlier than a given cutoff. It builds one
 * parameterized delete, hands it to the base class's ClearDir, and brackets that call with a
 * one-step progress report.
 */
using System.Collections;

using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.DBManager.Cleaner
{
	/// <summary>
	/// Класс для удаления записей из таблицы DataSyncLog
	/// Перегружен метод clearRecords(), вместо используемого по умолчанию ClearRecords(IDataRow documentRow)
	/// </summary>
	internal class DataSyncLogCleaner : CleanerBase
	{

		public DataSyncLogCleaner(RoleType role, IMPDataBase dataBase, ArrayList forceDelDirs, IsTerminatedHandler isTerminatedHandler) :
			base(role, dataBase, forceDelDirs, isTerminatedHandler)
		{
		
		}


		public override void ClearRecords(string actualTime)
		{
			// When the table is absent the method returns before any progress is reported.
			if (!DataBase.HasDir(SyncConst.DataSyncLog.TableName))
				return;

			// The delete compares the event-time column with a parameter named after that column,
			// written with the parameter prefix in front.
			string q = string.Format("delete from {1} where {2}<{0}{2}", QueryParam.ParamsPref, 
					SyncConst.DataSyncLog.TableName, SyncConst.DataSyncLog.EventTime);

			QueryParamCollection qParams = new QueryParamCollection();
			qParams.Add(new QueryParam(SyncConst.DataSyncLog.TableName, SyncConst.DataSyncLog.EventTime,
				SyncConst.DataSyncLog.EventTime, actualTime));


			SendInitProgress(1, 1);

			ClearDir(new PrepQuery(q, qParams), true);

			SendStepProgress();
		}
	}
}
