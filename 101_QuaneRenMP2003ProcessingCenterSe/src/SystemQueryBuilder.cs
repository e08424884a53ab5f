/*
 * Builds prepared SQL statements for the PCDataSyncDirs UpdateNum counters, for lookups of SArea,
 * Firm and LoyaltyClub rows, and for primary-key deletes derived from a DataTable schema, using
 * SyncConst names and ParamsPref-prefixed placeholders. UpdateNumLoader reads one counter at a
 * time: it is a lazily created singleton that owns one database mediator and one cached load
 * query. It serializes every read under a lock, because each read rewrites that query's parameter
 * value and uses the shared connection. A read opens the connection when needed, sets the DirName
 * parameter and converts the scalar result to long.
 */
using System;
using System.Data;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.ProcessingCenter.Service
{
    /// <summary>
    /// Stateless factory of PrepQuery objects; each call returns a new instance whose parameters
    /// have no values yet.
    /// </summary>
    internal class SystemQueryBuilder
    {
        /// <summary>
        /// Increments UpdateNum inside the statement itself for the row named by DirName, so the
        /// database computes the new value: a row at 41 becomes 42 with no prior read, and a name
        /// that matches no row changes nothing.
        /// </summary>
        public static PrepQuery GetReservePCDataSyncDirsUpdateNumQuery()
        {
            QueryParamCollection dbParams = new QueryParamCollection();

            string prepQuery = string.Format
            (
                "update {1} set {2}={2}+1 where {3}={0}{3}",
                QueryParam.ParamsPref,
                SyncConst.PCDataSyncDirs.TableName,
                SyncConst.UpdateNumField,
                SyncConst.PCDataSyncDirs.DirName
            );

            dbParams.Add(new QueryParam(SyncConst.PCDataSyncDirs.TableName,
                SyncConst.PCDataSyncDirs.DirName,
                SyncConst.PCDataSyncDirs.DirName));

            return new PrepQuery(prepQuery, dbParams);
        }

        /// <summary>
        /// Reads the UpdateNum of one DirName row; UpdateNumLoader caches this query and treats an
        /// empty or null result as an error.
        /// </summary>
        public static PrepQuery LoadPCDataSyncDirsUpdateNumQuery()
        {
            QueryParamCollection dbParams = new QueryParamCollection();

            string prepQuery = string.Format
            (
                "select {2} from {1} where {3}={0}{3}",
                QueryParam.ParamsPref,
                SyncConst.PCDataSyncDirs.TableName,
                SyncConst.UpdateNumField,
                SyncConst.PCDataSyncDirs.DirName
            );

            dbParams.Add(new QueryParam(SyncConst.PCDataSyncDirs.TableName,
                SyncConst.PCDataSyncDirs.DirName,
                SyncConst.PCDataSyncDirs.DirName));

            return new PrepQuery(prepQuery, dbParams);
        }

        /// <summary>
        /// Overwrites UpdateNum with a value the caller supplies, unlike the reserve query, which
        /// only adds one; both DirName and UpdateNum need values.
        /// </summary>
        public static PrepQuery SetPCDataSyncDirsUpdateNumQuery()
        {
            QueryParamCollection dbParams = new QueryParamCollection();

            string prepQuery = string.Format
            (
                "update {1} set {2}={0}{2} where {3}={0}{3}",
                QueryParam.ParamsPref,
                SyncConst.PCDataSyncDirs.TableName,
                SyncConst.UpdateNumField,
                SyncConst.PCDataSyncDirs.DirName
            );

            dbParams.Add(new QueryParam(SyncConst.PCDataSyncDirs.TableName,
                SyncConst.PCDataSyncDirs.DirName,
                SyncConst.PCDataSyncDirs.DirName));
            dbParams.Add(new QueryParam(SyncConst.PCDataSyncDirs.TableName,
                SyncConst.UpdateNumField,
                SyncConst.UpdateNumField));

            return new PrepQuery(prepQuery, dbParams);
        }

        /// <summary>
        /// Looks up FirmID and AskPINCode for one SArea row; the DelFlag=0 filter makes a deleted
        /// row return nothing, just like a missing one.
        /// </summary>
        public static PrepQuery GetSAreaQuery()
        {
            QueryParamCollection dbParams = new QueryParamCollection();

            //select FirmID, AskPINCode from SArea where SAreaID = :SAreaID and DelFlag = 0
            string prepQuery = string.Format
            (
                "select {2},{3} from {1} where {4}={0}{4} and {5}=0",
                QueryParam.ParamsPref,
                SyncConst.SArea.TableName,
                SyncConst.SArea.FirmID,
                SyncConst.SArea.AskPINCode,
                SyncConst.SArea.SAreaID,
                SyncConst.DelFlagField
            );

            dbParams.Add(new QueryParam(SyncConst.SArea.TableName,
                SyncConst.SArea.SAreaID,
                SyncConst.SArea.SAreaID));

            return new PrepQuery(prepQuery, dbParams);
        }

        /// <summary>
        /// Same shape for Firm: it returns LoyaltyClubID and AskPINCode for one FirmID and leaves
        /// out rows whose DelFlag is not 0.
        /// </summary>
        public static PrepQuery GetFirmQuery()
        {
            QueryParamCollection dbParams = new QueryParamCollection();

            //select LoyaltyClubID, AskPINCode from Firm where FirmID = :FirmID and DelFlag = 0

            string prepQuery = string.Format
            (
                "select {2},{3} from {1} where {4}={0}{4} and {5}=0",
                QueryParam.ParamsPref,
                SyncConst.Firm.TableName,
                SyncConst.Firm.LoyaltyClubID,
                SyncConst.Firm.AskPINCode,
                SyncConst.Firm.FirmID,
                SyncConst.DelFlagField
            );

            dbParams.Add(new QueryParam(SyncConst.Firm.TableName,
                SyncConst.Firm.FirmID,
                SyncConst.Firm.FirmID));

            return new PrepQuery(prepQuery, dbParams);
        }

        /// <summary>
        /// Same shape for LoyaltyClub, returning AskPINCode and both account type IDs for one club;
        /// the FirmID from GetSAreaQuery and the LoyaltyClubID from GetFirmQuery let the three
        /// lookups be chained.
        /// </summary>
        public static PrepQuery GetLoyaltyQuery()
        {
            QueryParamCollection dbParams = new QueryParamCollection();

            //select AskPINCode, AccumAccountTypeID, BonusAccountTypeID from LoyaltyClub
            //	where LoyaltyClubID = :LoyaltyClubID and DelFlag = 0
            string prepQuery = string.Format
            (
                "select {2},{3},{4} from {1} where {5}={0}{5} and {6}=0",
                QueryParam.ParamsPref,
                SyncConst.LoyaltyClub.TableName,
                SyncConst.LoyaltyClub.AskPINCode,
                SyncConst.LoyaltyClub.AccumAccountTypeID,
                SyncConst.LoyaltyClub.BonusAccountTypeID,
                SyncConst.LoyaltyClub.LoyaltyClubID,
                SyncConst.DelFlagField
            );

            dbParams.Add(new QueryParam(SyncConst.LoyaltyClub.TableName,
                SyncConst.LoyaltyClub.LoyaltyClubID,
                SyncConst.LoyaltyClub.LoyaltyClubID));

            return new PrepQuery(prepQuery, dbParams);
        }

        /// <summary>
        /// Lists every LoyaltyClub row whose DelFlag is 0 with five columns; it filters only on a
        /// literal, so the parameter collection stays empty.
        /// </summary>
        public static PrepQuery GetAllLoyaltyParamQuery()
        {
            QueryParamCollection dbParams = new QueryParamCollection();

            string prepQuery = string.Format
            (
                "select {2},{3},{4},{5},{6} from {1} where {7}=0",
                QueryParam.ParamsPref,
                SyncConst.LoyaltyClub.TableName,
                SyncConst.LoyaltyClub.CurrencyID,
                SyncConst.LoyaltyClub.AccumAccountTypeID,
                SyncConst.LoyaltyClub.BonusAccountTypeID,
                SyncConst.LoyaltyClub.LoyaltyClubID,
                SyncConst.LoyaltyClub.LoyaltyClubName,
                SyncConst.DelFlagField
            );

            return new PrepQuery(prepQuery, dbParams);
        }


        /// <summary>
        /// Builds a delete on the table named by dirSchema.TableName, keyed by every primary key
        /// column of dirSchema with one parameter per column; the caller sets a value for each key
        /// column.
        /// </summary>
        public static PrepQuery GetDeleteRecordQuery(DataTable dirSchema)
        {
            // With no key columns the loop would add nothing and the text would end in a bare
            // where, so an empty key throws MPException before anything is built.
            if (dirSchema.PrimaryKey.Length == 0) throw new MPException(
                    string.Format(CultureStrings.PrimaryKeysListIsEmpty, dirSchema.TableName)
                    );

            QueryParamCollection dbParams = new QueryParamCollection();
			
            string prepQuery = string.Format
            (
                "delete from {0} where ",
                dirSchema.TableName,
                SyncConst.UpdateNumField
            );

            // Example: a key of (A, B) on table T yields "delete from T where A=<prefix>A and
            // B=<prefix>B", with parameters added in the same order.
            for(int i = 0; i < dirSchema.PrimaryKey.Length; i++)
            {
                DataColumn col = dirSchema.PrimaryKey[i];

                prepQuery += string.Format(
                    "{1}={0}{1}", 
                    QueryParam.ParamsPref,
                    col.ColumnName
                    );
                
                dbParams.Add(new QueryParam(dirSchema.TableName,
                    col.ColumnName,
                    col.ColumnName));
                
                // The separator goes only between columns, never after the last one.
                if(i < (dirSchema.PrimaryKey.Length - 1)) prepQuery += " and ";
            }

            return new PrepQuery(prepQuery, dbParams);
        }

	}

	/// <summary>
	/// Single shared reader of UpdateNum values; the private constructor makes Instance the only
	/// way to obtain it.
	/// </summary>
	internal sealed class UpdateNumLoader
	{
		private static UpdateNumLoader instance;
		/// <summary>
		/// instanceGuard protects the lazy creation of instance, and serviceGuard serializes
		/// LoadUpdateNum calls on the shared connection and query.
		/// </summary>
		private static object instanceGuard;
		private static object serviceGuard;
		/// <summary>
		/// Replaced by a new mediator whenever opening it fails.
		/// </summary>
		private IMPDataBase dataBase;
		private PrepQuery loadUpdateNumQuery;

		/// <summary>
		/// Runs once, under instanceGuard, on the first read of Instance; the load query is built a
		/// single time here and reused by every later call.
		/// </summary>
		private UpdateNumLoader()
		{
			this.dataBase = new MPBaseMediator();
			this.loadUpdateNumQuery = SystemQueryBuilder.LoadPCDataSyncDirsUpdateNumQuery();
		}

		/// <summary>
		/// The static constructor runs before any static member is used, so both lock objects exist
		/// before Instance first locks on instanceGuard.
		/// </summary>
		static UpdateNumLoader()
		{
			instanceGuard = new object();
			serviceGuard = new object();
		}

		public static UpdateNumLoader Instance
		{
			get
			{
				// Locking on every read stops two threads from each creating an instance on first
				// use; later reads return the stored one.
				lock (instanceGuard)
				{
					if (instance == null)
					{
						instance = new UpdateNumLoader();
					}
					return instance;
				}
			}
		}

		/// <summary>
		/// Returns the UpdateNum stored under tableName, which is used as the DirName key, or
		/// throws ProcessingException when the scalar is null or DBNull, for example when no row
		/// has that name.
		/// </summary>
		public long LoadUpdateNum(string tableName)
		{
			// The lock is needed because the cached query's parameter is overwritten on each call;
			// without it, two concurrent readers could execute with each other's table name.
			lock (serviceGuard)
			{
				this.RefreshDBConnection();
				// Relies on the mediator also implementing IMPDbCommandExecuter; otherwise the
				// cast throws InvalidCastException.
				IMPDbCommandExecuter cmdMan = (IMPDbCommandExecuter)this.dataBase;
				this.loadUpdateNumQuery.Parameters[SyncConst.PCDataSyncDirs.DirName].ParamValue = tableName;
				object updateNum = cmdMan.GetScalar(this.loadUpdateNumQuery);
				if (updateNum == null || updateNum is System.DBNull)
				{
					throw new ProcessingCenter.ProcessingException(string.Format(
							CultureStrings.UpdateNumNotFound, tableName)
					);
				}

				// Convert.ToInt64 accepts whatever numeric type the provider returns, so a decimal
				// 42 becomes 42L.
				return Convert.ToInt64(updateNum);
			}
		}

		/// <summary>
		/// Opens the connection only when it is closed, so repeated loads reuse one open
		/// connection.
		/// </summary>
		private void RefreshDBConnection()
		{
			try
			{
                if (this.dataBase.IsOpened()) return;
				this.dataBase.Open(null, false, false);
			}
			catch (Exception ex)
			{
                // On failure the exception is logged, the mediator is swapped for a fresh one so
                // the next call retries from a new object, and the bare throw rethrows the
                // original exception with its stack trace.
                QuaneRen.Globals.Log.Write(ex, null);
				this.dataBase = new MPBaseMediator();
				throw;
			}
		}
	}
}
