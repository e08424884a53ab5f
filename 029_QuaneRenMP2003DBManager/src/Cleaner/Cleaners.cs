using System.Collections;
using QuaneRen.Globals;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;  

namespace QuaneRen.MP2003.DBManager.Cleaner
{
        #region InnerClasses
        /// <summary>
        /// Таблица в базе
        /// </summary>
        internal abstract class TableCleaner : CleanerBase
	{
		public TableCleaner(RoleType role, IMPDataBase dataBase, ArrayList forceDelDirs, IsTerminatedHandler isTerminatedHandler) :  base(role, dataBase, forceDelDirs, isTerminatedHandler ){}

		/// <summary>
		/// Очистить запись для таблицы 
		/// </summary>
		/// <param name="dirName">имя директории в БД, которую надо чистить</param>
		/// <param name="dateColumnName">имя колонки таблицы, которая содержит время заведения записи </param>
		/// <param name="actualTime">обновление журнала началось в это время </param>
		protected void ClearRecords(string dirName,string dateColumnName,string actualTime)
		{
			if(!DataBase.HasDir(dirName))
				return;

			// удаление записей
			string query = "";
			QueryParamCollection queryParams = new QueryParamCollection();
			IMPDbCommandExecuter baseEx = (IMPDbCommandExecuter) DataBase;
			
			// Tables listed in forceDelDirs are cleaned by date only. For all others, rows whose
			// sync update-number field is 0 are kept whatever their age.
			if(IsDirToForceDelete(dirName))
				query = string.Format("delete from {1} where {2}<{0}{2}",QueryParam.ParamsPref,dirName,dateColumnName);
			else
				query = string.Format("delete from {1} where {2}<{0}{2} and {3}!=0",QueryParam.ParamsPref,dirName,dateColumnName,SyncConst.UpdateNumField);

			// The cutoff string is passed as a parameter whose name matches the date column, and
			// the query refers to it by the same name.
			queryParams.Add(new QueryParam(dirName,dateColumnName,dateColumnName,actualTime));

			SendInitProgress(1,1); // просрчитать
			ClearDir(new PrepQuery(query,queryParams),true); 
			SendStepProgress();
		}
	}

	/// <summary>
	/// Обработка таблицы 
	/// </summary>
	internal class ScaleActivityCleaner : TableCleaner
	{
		public ScaleActivityCleaner(RoleType role, IMPDataBase dataBase, ArrayList forceDelDirs, IsTerminatedHandler isTerminatedHandler) :  base(role, dataBase, forceDelDirs, isTerminatedHandler ){}

		public override void ClearRecords(string actualTime)
		{
			// Scale activity is cleaned only for DataServer and SalesServer roles. For other roles
			// the call does nothing.
			if( RoleType == RoleType.DataServer	|| RoleType == RoleType.SalesServer	) 
				ClearRecords(SyncConst.ScaleActivity.TableName,SyncConst.ScaleActivity.LastPingTime,actualTime);
		}
	}
	#endregion
}
