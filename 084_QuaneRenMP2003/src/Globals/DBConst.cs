/*
 * Holds the shared names used by the database and sync code: a primary-key holder table and its
 * columns, connection and configuration keys, delimiters, and the path of an update script file.
 * The static constructor finishes that path once, from the folder reported for the executing
 * assembly. GetSAreaQueries builds, per SyncConst table name, a select text whose {0} placeholder
 * must be filled with sales-area ids before it can run. SAreaDirs, PrcLevelDirs and SDeptDirs map
 * table names to the id column used to filter that table. Every call builds and returns a new
 * Hashtable, so callers may change the result freely.
 */
using System;
using System.Reflection;
using QuaneRen;
using QuaneRen.Globals;
using System.IO;
using System.Collections;

namespace QuaneRen.MP2003.Globals
{
	public sealed class DBConst
	{
		/// <summary>
		/// Names a table and its three columns, stored as TABLENAME, FIELDNAME and LASTPK.
		/// </summary>
		public class PkHolder
		{
			public static readonly string TableName="PKHOLDER";
			public static readonly string pkTableName="TABLENAME";
			public static readonly string pkFieldName="FIELDNAME";
			public static readonly string lastPK="LASTPK";
		}
		/// <summary>
		/// Holds only the value returned by ExecAssemblyPath.GetFullPath here. The static
		/// constructor runs after this initializer and appends the file name, so callers always see
		/// the full file path.
		/// </summary>
		public static readonly string UpdateScriptFileName=QuaneRen.Globals.ExecAssemblyPath.GetFullPath(Assembly.GetExecutingAssembly());

		/// <summary>
		/// Each key below is a plain string name. Where a value differs from its field name, as
		/// dbCodePage's "CodePage" does, lookups must use the value.
		/// </summary>
		public static readonly string fullConnection="fullConnection";
		public static readonly string srvLocation="srvLocation";
		public static readonly string dbName="dbName";
		public static readonly string login="login";
		public static readonly string psw="psw";
		public static readonly string waitBeforeConnect="waitBeforeConnect";
		public static readonly string dbType="dbType";
		public static readonly string dbCodePage="CodePage";
		public static readonly string frontUpdateNumAsParameter="frontUpdateNumAsParameter";

		public static readonly string CodePagePrefix="#";

		/// <summary>
		/// Each member's value is the numeric code page number, so casting to int gives 866 or 1251
		/// directly.
		/// </summary>
		public enum CodePages
		{
			cp866=866,
			cp1251=1251
		}
		
		public static readonly char SAreaDelimiter=',';
		public static readonly char QueryDelimiter=';';

		public static readonly int UpdateNumToIngnore=-1;

		public static readonly string TableNameKey="TableNameKey";
		public static readonly string QueryKey="QueryKey";
		public static readonly string WhereCondKey="WhereCondKey";
		public static readonly string OrderCondKey="OrderCondKey";
		public static readonly string SAreaIDKey="SAreaIDKey";
		public static readonly string PrcLevelIDKey="PrcLevelIDKey";
		public static readonly string SDeptIDKey="SDeptIDKey";
		public static readonly string UpdateNumKey="UpdateNumKey";
		public static readonly string UpdateNumFromKey="UpdateNumFromKey";
		public static readonly string UpdateNumToKey="UpdateNumToKey";
		public static readonly string SalesArea="SalesArea";

		public static readonly string MaskFileName="MaskFileName";

		public static readonly string PumpUpdateType="PumpUpdateType";
		public static readonly string PumpPingTime="PumpPingTime";
		public static readonly string PumpErrorTime="PumpErrorTime";
		public static readonly string PacketSize="PacketSize";
		public static readonly string SystemName="SystemName";
		/// <summary>
		/// The stored value drops the Pump prefix ("ReplyTimeout"), as do PumpServerLocation,
		/// PumpNumReconnect and PumpPacketsInterval.
		/// </summary>
		public static readonly string PumpReplyTimeout="ReplyTimeout";
		public static readonly string PumpChannelType="PumpChannelType";
		public static readonly string PumpServerLocation="ServerLocation";
		public static readonly string PumpExportType="PumpExportType";
		public static readonly string PumpNumReconnect="NumReconnect";
		public static readonly string PumpPacketsInterval="PacketsInterval";
		public static readonly string PumpDirMaxPackets="PumpDirMaxPackets";
		public static readonly string PumpSendOnlySales="PumpSendOnlySales";
		public static readonly string PumpSuspendAtStart="PumpSuspendAtStart";
		public static readonly string PumpCycleSuspend="PumpCycleSuspend";
		public static readonly string PumpCycleSrvDisconnect="PumpCycleSrvDisconnect";
		public static readonly string PumpIsScheduled="PumpIsScheduled";
		public static readonly string RoleType="RoleType";
		public static readonly string SystemType="SystemType";
		public static readonly string UseSAreaMgr="UseSAreaMgr";
		public static readonly string PumpLicConnections="PumpLicConnections";
		public static readonly string PumpSysLogSendType="PumpSysLogSendType";
		public static readonly string PumpThreadPriority="PumpThreadPriority";
		public static readonly string UseLoyaltyIntegration="UseLoyaltyIntegration";


		public static readonly string ProcessingGoodsRefundPeriod="ProcessingGoodsRefundPeriod";
		public static readonly string ProcessingDirMaxPackets="ProcessingDirMaxPackets";
		/// <summary>
		/// The value is "DataProcessPeriod", without the Processing prefix.
		/// </summary>
		public static readonly string ProcessingDataProcessPeriod="DataProcessPeriod";
		public static readonly string SAMRequestDataProcessPeriod="SAMRequestDataProcessPeriod";


		public static readonly string SyncPort="SyncPort";
		public static readonly string ScheduledSyncPort="ScheduledSyncPort";
		public static readonly string SyncChannelType="SyncChannelType";
		public static readonly string SyncMaxConn="SyncMaxConn";
		public static readonly string ClientsSyncType="ClientsSyncType";
		public static readonly string SyncSchedule="SyncSchedule";
		public static readonly string SyncScheduleClients="SyncScheduleClients";
		public static readonly string SyncPeriod="SyncPeriod";
		public static readonly string SyncUsePeriod="SyncUsePeriod";
		public static readonly string SyncUseStat="SyncUseStat";
		public static readonly string ScaleSyncManual="ScaleSyncManual";
		public static readonly string IgnoreChannelCreation="IgnoreChannelCreation";

		public static readonly string PumpCompressProviderID="PumpCompressProviderID";
		public static readonly string PumpSyncProvider="PumpSyncProvider";


		public static readonly string ScaleHaltReloadCycles="ScaleHaltReloadCycles";
		public static readonly string IsSmallEditionMode="IsSmallEditionMode";
		public static readonly string CollectScalesStat="CollectScalesStat";

		public static readonly string ForceArtNum="ForceArtNum";
		public static readonly string NotifyPort="NotifyPort";

		static DBConst()
		{
			// Adds a separator only when one is missing, so both "dir" and "dir\" end up as
			// "dir\MobileDbScript.xml".
			UpdateScriptFileName+=UpdateScriptFileName.EndsWith(Path.DirectorySeparatorChar.ToString())?"":Path.DirectorySeparatorChar.ToString();
			UpdateScriptFileName+="MobileDbScript.xml";
		}
		/// <summary>
		/// Returns format strings keyed by table name, not runnable SQL. The caller must fill {0}
		/// with a comma-separated id list. For example, formatting with "3,7" turns each "in ({0})"
		/// into "in (3,7)".
		/// </summary>
		public static Hashtable GetSAreaQueries()
		{
			Hashtable SAreaQ=new Hashtable();
			string q="";

			// Keeps price rows whose level is linked to the given areas through SAreaPrc, or set
			// directly on SArea. The "not ... is null" test drops areas with no direct level. {0}
			// appears twice here, and string.Format fills both places with the same list.
			q="select * from "+
				SyncConst.PackPrc.TableName+
				" where ("+
				SyncConst.PackPrc.PrcLevelID+
				" in (select "+
				SyncConst.SAreaPrc.PrcLevelID+
				"  from "+
				SyncConst.SAreaPrc.TableName+
				" where "+
				SyncConst.SAreaPrc.SAreaID+
				" in ({0})) or "+
				SyncConst.PackPrc.PrcLevelID+
				" in (select "+
				SyncConst.SArea.PrcLevelID+
				" from "+
				SyncConst.SArea.TableName+
				" where "+
				SyncConst.SArea.SAreaID+
				" in ({0}) and not "+
				SyncConst.SArea.PrcLevelID+
				" is null))";

			// Keys are table names. A second query stored under the same name would replace the
			// first.
			SAreaQ[SyncConst.PackPrc.TableName]=q;

			q="select * from "+
				SyncConst.SAreaDCard.TableName+
				" where "+
				SyncConst.SAreaDCard.SAreaID+
				" in ({0}) ";

			SAreaQ[SyncConst.SAreaDCard.TableName]=q;

			q="select * from "+
				SyncConst.SAreaOffer.TableName+
				" where "+
				SyncConst.SAreaOffer.SAreaID+
				" in ({0}) ";

			SAreaQ[SyncConst.SAreaOffer.TableName]=q;

			// Also keeps rows with SDeptID 0 whatever the area list holds. With ids "5", that
			// returns the departments of area 5 plus every department-0 row.
			q="select * from "+
				SyncConst.ArtSDept.TableName+
				" where ("+
				SyncConst.ArtSDept.SDeptID+
				" in (select "+
				SyncConst.SDept.SDeptID+
 				" from "+
				SyncConst.SDept.TableName+
				" where "+
				SyncConst.SDept.SAreaID+
				" in ({0})) or "+
				SyncConst.ArtSDept.SDeptID+
				"=0)";
				

			SAreaQ[SyncConst.ArtSDept.TableName]=q;

			// The Rest and DocRequest queries below follow the same single-column "in ({0})"
			// filter on each table's own SAreaID.
			q="select * from "+
				SyncConst.Rest.TableName+
				" where "+
				SyncConst.Rest.SAreaID+
				" in ({0}) ";

			SAreaQ[SyncConst.Rest.TableName]=q;

			q="select * from "+
				SyncConst.DocRequest.TableName+
				" where "+
				SyncConst.DocRequest.SAreaID+
				" in ({0}) ";

			SAreaQ[SyncConst.DocRequest.TableName]=q;

			q="select * from "+
				SyncConst.DocRequestHeader.TableName+
				" where "+
				SyncConst.DocRequestHeader.SAreaID+
				" in ({0}) ";

			SAreaQ[SyncConst.DocRequestHeader.TableName]=q;

			q="select * from "+
				SyncConst.DocRequestItems.TableName+
				" where "+
				SyncConst.DocRequestItems.SAreaID+
				" in ({0}) ";

			SAreaQ[SyncConst.DocRequestItems.TableName]=q;

	
			return SAreaQ;
		}

		/// <summary>
		/// Maps each table name to the column that holds its sales-area id. It covers only
		/// SAreaDCard and SAreaOffer, not every table that GetSAreaQueries filters by area.
		/// </summary>
		public static Hashtable SAreaDirs()
		{
			Hashtable SADirs=new Hashtable();
			SADirs[SyncConst.SAreaDCard.TableName]=SyncConst.SAreaDCard.SAreaID;
			SADirs[SyncConst.SAreaOffer.TableName]=SyncConst.SAreaOffer.SAreaID;
			
			return SADirs;
		}

		/// <summary>
		/// Maps PackPrc to its price-level id column, the column that the PackPrc query tests
		/// against the area's price levels.
		/// </summary>
		public static Hashtable PrcLevelDirs()
		{
			Hashtable PrcDirs=new Hashtable();
			PrcDirs[SyncConst.PackPrc.TableName]=SyncConst.PackPrc.PrcLevelID;
			
			return PrcDirs;
		}

		/// <summary>
		/// Maps ArtSDept to its department id column, the same column that the ArtSDept query tests
		/// against departments and against 0.
		/// </summary>
		public static Hashtable SDeptDirs()
		{
			Hashtable SDeptDirs=new Hashtable();
			SDeptDirs[SyncConst.ArtSDept.TableName]=SyncConst.ArtSDept.SDeptID;
			
			return SDeptDirs;
		}

	}
}
