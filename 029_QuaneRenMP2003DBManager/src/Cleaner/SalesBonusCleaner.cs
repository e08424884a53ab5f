/*
 * Supplies the SalesBonus queries to the windowed cleaner in TableBoundsCleaner, all keyed on
 * TransTime. Without force-delete, each condition also requires a non-zero UpdateNum, so only
 * records already transferred are removed; with force-delete, every record in range goes. The
 * count, max-time and fast-delete queries share one condition, TransTime at or below the high
 * bound, while the bounds delete also applies the low bound.
 */
using System;
using System.Collections;

using QuaneRen.Globals;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.DataProviders;

namespace QuaneRen.MP2003.DBManager.Cleaner
{
	internal class SalesBonusCleaner : TableBoundsCleaner
	{
		public SalesBonusCleaner(RoleType role, IMPDataBase dataBase, ArrayList forceDelDirs, IsTerminatedHandler isTerminatedHandler)
			: base(role, dataBase, forceDelDirs, isTerminatedHandler) {}
	
		override public void ClearRecords(string actualTime)
		{
			this.ClearRecords(actualTime, SyncConst.SalesBonus.TableName);
		}
		
		protected override PrepQuery DeleteByBoundsQuery(bool isDirToForceDelete)
		{
			// Stays empty for force-delete tables, so only the time range remains in the
			// condition.
			string addField = "";

			//Check if we need to delete only transfered records
			if (!isDirToForceDelete)
				addField = string.Format(" and {0}!=0", SyncConst.UpdateNumField);

			QueryParamCollection prm = new QueryParamCollection();
			// Both bounds are inclusive. A record exactly on the low bound falls in this window
			// and also in the next one, because the caller moves the high bound down to this low
			// bound.
			string	text =  String.Format("delete from {1} where ({2}>={0}{3} and {2}<={0}{4} {5})",
				QueryParam.ParamsPref,
				SyncConst.SalesBonus.TableName,
				SyncConst.SalesBonus.TransTime,
				PRM_TIME_LOW,
				PRM_TIME_HIGH,
				addField);
		
			prm.Add(new QueryParam(SyncConst.SalesBonus.TableName, SyncConst.SalesBonus.TransTime, PRM_TIME_HIGH));
			prm.Add(new QueryParam(SyncConst.SalesBonus.TableName, SyncConst.SalesBonus.TransTime, PRM_TIME_LOW));

			return new PrepQuery(text, prm);
		}

		override protected PrepQuery GetHighBoundQuery(bool isDirToForceDelete)
		{
			string text = string.Format("select max({1}) from {0} where {2}", 
				SyncConst.SalesBonus.TableName,
				SyncConst.SalesBonus.TransTime,
				SalesBonusCommonCondition(isDirToForceDelete));
		
			QueryParamCollection prm = new QueryParamCollection();
			prm.Add(new QueryParam(SyncConst.SalesBonus.TableName, SyncConst.SalesBonus.TransTime, PRM_TIME_HIGH));

			return new PrepQuery(text, prm);

		}

		override protected PrepQuery GetRecordsCountQuery(bool isDirToForceDelete)
		{
			string text = string.Format("select count(*) from {0} where {1}", 
				SyncConst.SalesBonus.TableName,
				SalesBonusCommonCondition(isDirToForceDelete));
		
			QueryParamCollection prm = new QueryParamCollection();
			prm.Add(new QueryParam(SyncConst.SalesBonus.TableName, SyncConst.SalesBonus.TransTime, PRM_TIME_HIGH));
			
			return new PrepQuery(text, prm);

		}

		override protected PrepQuery FastDeleteQuery(bool isDirToForceDelete)
		{
			string text = string.Format("delete from {0} where {1}", 
				SyncConst.SalesBonus.TableName,
				SalesBonusCommonCondition(isDirToForceDelete));
		
			QueryParamCollection prm = new QueryParamCollection();
			prm.Add(new QueryParam(SyncConst.SalesBonus.TableName, SyncConst.SalesBonus.TransTime, PRM_TIME_HIGH));

			return new PrepQuery(text, prm);			
		}		

		/// <summary>
		/// Example: with force-delete off, the result is the high-bound comparison followed by "
		/// and " plus the UpdateNumField column and "!=0", all inside parentheses. With
		/// force-delete on, only the comparison and a trailing space remain.
		/// </summary>
		private static string SalesBonusCommonCondition(bool isDirToForceDelete) 
		{
			//Check if we need to delete only transfered records
			string addField = "";
			if (!isDirToForceDelete)
				addField = string.Format(" and {0}!=0", SyncConst.UpdateNumField);

			string text =  String.Format("({1}<={0}{2} {3})",
				QueryParam.ParamsPref,
				SyncConst.SalesBonus.TransTime,
				PRM_TIME_HIGH,
				addField);

			return text;
		}
	}
}
