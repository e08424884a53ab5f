/*
 * Builds parameterized SQL statements for synchronizing a client-sum table, an import transaction
 * log and a back-account transaction table. Each static method assembles one SQL string with
 * string.Format, taking table and column names from SyncConst. Every placeholder is
 * QueryParam.ParamsPref followed by the column name it feeds. Each placeholder gets a matching
 * QueryParam, registered with the table name and that column name, and the string and parameters
 * are returned together as a PrepQuery. No values are bound here and no state is shared between
 * calls, so the caller fills the parameters before executing each returned query.
 */
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.DataProviders;

namespace QuaneRen.MP2003.ProcessingCenter.Service
{
    #region ClientSumSyncQueryBuilder

    /// <summary>
    /// Query factories for the client-sum table, whose rows are identified by the combination of
    /// client, currency and loyalty club columns.
    /// </summary>
    internal class ClientSumSyncQueryBuilder
    {
        #region IsPCClientSumExistsQuery

        /// <summary>
        /// Produces a query that returns a single row containing 1 when a row with the given
        /// client, currency and loyalty club exists, and no rows otherwise.
        /// </summary>
        public static PrepQuery IsPCClientSumExistsQuery()
        {
            QueryParamCollection parameters = new QueryParamCollection();

            // Index 0 is the parameter prefix and indexes 2 to 4 are column names, so "{2}={0}{2}"
            // expands to the client column, an equals sign, and then the prefix joined to that
            // same column name.
            string sql = string.Format("select 1 from {1} where {2}={0}{2} and {3}={0}{3} and {4}={0}{4}",
                QueryParam.ParamsPref,
                SyncConst.PCClntSum.TableName,
                SyncConst.PCClntSum.ClntID,
                SyncConst.PCClntSum.CurrencyID,
                SyncConst.PCClntSum.LoyaltyClubID
                );

            parameters.Add(new QueryParam(SyncConst.PCClntSum.TableName,
                SyncConst.PCClntSum.ClntID, SyncConst.PCClntSum.ClntID));
            parameters.Add(new QueryParam(SyncConst.PCClntSum.TableName,
                SyncConst.PCClntSum.CurrencyID, SyncConst.PCClntSum.CurrencyID));
            parameters.Add(new QueryParam(SyncConst.PCClntSum.TableName,
                SyncConst.PCClntSum.LoyaltyClubID, SyncConst.PCClntSum.LoyaltyClubID));

            return new PrepQuery(sql, parameters);
        }

        #endregion
                
        #region CreatePCClientSumQuery
            
        /// <summary>
        /// Produces an insert that writes all eight columns of a client-sum row. Besides the key
        /// and amounts, it includes the shared delete-flag and update-number fields, so the caller
        /// must supply values for both.
        /// </summary>
        public static PrepQuery CreatePCClientSumQuery()
        {
            QueryParamCollection parameters = new QueryParamCollection();

            // The prefix at index 0 is reused in front of every column name, so the values list
            // mirrors the column list one-to-one, eight entries each.
            string query = string.Format(
                "insert into {1}({2},{3},{4},{5},{6},{7},{8},{9}) values({0}{2},{0}{3},{0}{4},{0}{5},{0}{6},{0}{7},{0}{8},{0}{9})",
                QueryParam.ParamsPref,
                SyncConst.PCClntSum.TableName,
                SyncConst.PCClntSum.ClntID,
                SyncConst.PCClntSum.CurrencyID,
                SyncConst.PCClntSum.LoyaltyClubID,
                SyncConst.PCClntSum.Sum,
                SyncConst.PCClntSum.ClntBonus,
                SyncConst.PCClntSum.UpdateTime,
                SyncConst.DelFlagField,
                SyncConst.UpdateNumField
                );

            parameters.Add(new QueryParam(SyncConst.PCClntSum.TableName,
                SyncConst.PCClntSum.ClntID, SyncConst.PCClntSum.ClntID));
            parameters.Add(new QueryParam(SyncConst.PCClntSum.TableName,
                SyncConst.PCClntSum.CurrencyID, SyncConst.PCClntSum.CurrencyID));
            parameters.Add(new QueryParam(SyncConst.PCClntSum.TableName,
                SyncConst.PCClntSum.LoyaltyClubID, SyncConst.PCClntSum.LoyaltyClubID));
            parameters.Add(new QueryParam(SyncConst.PCClntSum.TableName,
                SyncConst.PCClntSum.Sum, SyncConst.PCClntSum.Sum));
            parameters.Add(new QueryParam(SyncConst.PCClntSum.TableName,
                SyncConst.PCClntSum.ClntBonus, SyncConst.PCClntSum.ClntBonus));
            parameters.Add(new QueryParam(SyncConst.PCClntSum.TableName,
                SyncConst.PCClntSum.UpdateTime, SyncConst.PCClntSum.UpdateTime));
            parameters.Add(new QueryParam(SyncConst.PCClntSum.TableName,
                SyncConst.DelFlagField, SyncConst.DelFlagField));
            parameters.Add(new QueryParam(SyncConst.PCClntSum.TableName,
                SyncConst.UpdateNumField, SyncConst.UpdateNumField));

            return new PrepQuery(query, parameters);
        }
            
        #endregion

        #region UpdatePCClientSumQuery

        /// <summary>
        /// Produces an update of the sum and update time for one client, currency and loyalty club
        /// row. It also resets the update-number field to the literal 0.
        /// </summary>
        public static PrepQuery UpdatePCClientSumQuery()
        {
            QueryParamCollection parameters = new QueryParamCollection();

            // The update-number field is set to a literal 0 rather than a placeholder, so only
            // five parameters exist: the sum, the update time and the three key columns.
            string query = string.Format(
                "update {1} set {2}={0}{2},{3}=0,{7}={0}{7} where {4}={0}{4} and {5}={0}{5} and {6}={0}{6}",
                QueryParam.ParamsPref,
                SyncConst.PCClntSum.TableName,
                SyncConst.PCClntSum.Sum,
                SyncConst.UpdateNumField,
                SyncConst.PCClntSum.ClntID,
                SyncConst.PCClntSum.CurrencyID,
                SyncConst.PCClntSum.LoyaltyClubID,
                SyncConst.PCClntSum.UpdateTime
                );

            parameters.Add(new QueryParam(SyncConst.PCClntSum.TableName,
                SyncConst.PCClntSum.ClntID, SyncConst.PCClntSum.ClntID));
            parameters.Add(new QueryParam(SyncConst.PCClntSum.TableName,
                SyncConst.PCClntSum.CurrencyID, SyncConst.PCClntSum.CurrencyID));
            parameters.Add(new QueryParam(SyncConst.PCClntSum.TableName,
                SyncConst.PCClntSum.LoyaltyClubID, SyncConst.PCClntSum.LoyaltyClubID));
            parameters.Add(new QueryParam(SyncConst.PCClntSum.TableName,
                SyncConst.PCClntSum.UpdateTime, SyncConst.PCClntSum.UpdateTime));
            parameters.Add(new QueryParam(SyncConst.PCClntSum.TableName,
                SyncConst.PCClntSum.Sum, SyncConst.PCClntSum.Sum));

            return new PrepQuery(query, parameters);
        }
            
        #endregion

        #region UpdatePCClientBonusQuery

        /// <summary>
        /// Produces the same update as the sum variant, but it writes the client bonus column
        /// instead of the sum. It also sets the update number to 0 and stores the new update time.
        /// </summary>
        public static PrepQuery UpdatePCClientBonusQuery()
        {
            QueryParamCollection parameters = new QueryParamCollection();

            // Index 2 is the bonus column here. The key columns at indexes 4 to 6 and the update
            // time at index 7 match the sum update, so both statements target rows the same way.
            string query = string.Format(
                "update {1} set {2}={0}{2}, {3}=0,{7}={0}{7} where {4}={0}{4} and {5}={0}{5} and {6}={0}{6}",
                QueryParam.ParamsPref,
                SyncConst.PCClntSum.TableName,
                SyncConst.PCClntSum.ClntBonus,
                SyncConst.UpdateNumField,
                SyncConst.PCClntSum.ClntID,
                SyncConst.PCClntSum.CurrencyID,
                SyncConst.PCClntSum.LoyaltyClubID,
                SyncConst.PCClntSum.UpdateTime
                );

            parameters.Add(new QueryParam(SyncConst.PCClntSum.TableName,
                SyncConst.PCClntSum.ClntID, SyncConst.PCClntSum.ClntID));
            parameters.Add(new QueryParam(SyncConst.PCClntSum.TableName,
                SyncConst.PCClntSum.CurrencyID, SyncConst.PCClntSum.CurrencyID));
            parameters.Add(new QueryParam(SyncConst.PCClntSum.TableName,
                SyncConst.PCClntSum.LoyaltyClubID, SyncConst.PCClntSum.LoyaltyClubID));
            parameters.Add(new QueryParam(SyncConst.PCClntSum.TableName,
                SyncConst.PCClntSum.UpdateTime, SyncConst.PCClntSum.UpdateTime));
            parameters.Add(new QueryParam(SyncConst.PCClntSum.TableName,
                SyncConst.PCClntSum.ClntBonus, SyncConst.PCClntSum.ClntBonus));

            return new PrepQuery(query, parameters);
        }
            
        #endregion

        #region MarkPCClntSumAsReadQuery

        /// <summary>
        /// Produces an update that sets the update-number field to 1. The row must match the key
        /// columns and also the supplied sum, update time, bonus and delete flag.
        /// </summary>
        public static PrepQuery MarkPCClntSumAsReadQuery()
        {
            QueryParamCollection parameters = new QueryParamCollection();

            // Because every data column appears in the where clause, a row whose values differ
            // from the ones supplied is left untouched. The statement then affects zero rows
            // rather than marking changed data.
            string query = string.Format(
                "update {1} set {2}=1 where {3}={0}{3} and {4}={0}{4} and {5}={0}{5} and {6}={0}{6} and {7}={0}{7} and {8}={0}{8} and {9}={0}{9}",
                QueryParam.ParamsPref,
                SyncConst.PCClntSum.TableName,
                SyncConst.UpdateNumField,
                SyncConst.PCClntSum.ClntID,
                SyncConst.PCClntSum.CurrencyID,
                SyncConst.PCClntSum.LoyaltyClubID,
                SyncConst.PCClntSum.Sum,
                SyncConst.PCClntSum.UpdateTime,
                SyncConst.PCClntSum.ClntBonus,
                SyncConst.DelFlagField
                );

            // Seven parameters are registered, one for each compared column. The update-number
            // field is not among them because it is assigned the literal 1.
            parameters.Add(new QueryParam(SyncConst.PCClntSum.TableName,
                SyncConst.PCClntSum.ClntID, SyncConst.PCClntSum.ClntID));
            parameters.Add(new QueryParam(SyncConst.PCClntSum.TableName,
                SyncConst.PCClntSum.CurrencyID, SyncConst.PCClntSum.CurrencyID));
            parameters.Add(new QueryParam(SyncConst.PCClntSum.TableName,
                SyncConst.PCClntSum.LoyaltyClubID, SyncConst.PCClntSum.LoyaltyClubID));
            parameters.Add(new QueryParam(SyncConst.PCClntSum.TableName,
                SyncConst.PCClntSum.Sum, SyncConst.PCClntSum.Sum));
            parameters.Add(new QueryParam(SyncConst.PCClntSum.TableName,
                SyncConst.PCClntSum.UpdateTime, SyncConst.PCClntSum.UpdateTime));
            parameters.Add(new QueryParam(SyncConst.PCClntSum.TableName,
                SyncConst.PCClntSum.ClntBonus, SyncConst.PCClntSum.ClntBonus));
            parameters.Add(new QueryParam(SyncConst.PCClntSum.TableName,
                SyncConst.DelFlagField, SyncConst.DelFlagField));

            return new PrepQuery(query, parameters);
        }

        #endregion
    }

    #endregion

    #region DocSyncQueryBuilder

    /// <summary>
    /// Query factories for the import transaction log and for back-account transactions, keyed by
    /// their single ID columns.
    /// </summary>
    internal class DocSyncQueryBuilder
    {
        #region GetImportTransLogByIDQuery

        /// <summary>
        /// Produces a query returning every column of the log rows whose TransLogID equals the
        /// bound value.
        /// </summary>
        public static PrepQuery GetImportTransLogByIDQuery()
        {
            QueryParamCollection parameters = new QueryParamCollection();

            string sql = string.Format("select * from {1} where {2}={0}{2}",
                QueryParam.ParamsPref, SyncConst.ImportTransLog.TableName, SyncConst.ImportTransLog.TransLogID);

            parameters.Add(new QueryParam(SyncConst.ImportTransLog.TableName,
                SyncConst.ImportTransLog.TransLogID, SyncConst.ImportTransLog.TransLogID));
            return new PrepQuery(sql, parameters);
        }

        #endregion

        #region IsImportTransExistsQuery

        /// <summary>
        /// Produces an existence check on the import log that returns a single 1 when a row with
        /// the bound TransLogID is present, and no rows otherwise.
        /// </summary>
        public static PrepQuery IsImportTransExistsQuery()
        {
            QueryParamCollection parameters = new QueryParamCollection();

            string sql = string.Format("select 1 from {1} where {2}={0}{2}",
                QueryParam.ParamsPref, SyncConst.ImportTransLog.TableName, SyncConst.ImportTransLog.TransLogID);

            parameters.Add(new QueryParam(SyncConst.ImportTransLog.TableName,
                SyncConst.ImportTransLog.TransLogID, SyncConst.ImportTransLog.TransLogID));
            return new PrepQuery(sql, parameters);
        }

        #endregion

        #region CreateImportTransLogQuery

        /// <summary>
        /// Produces an insert of a log row with its ID, error code, message and parse time, each
        /// taken from a parameter of the same name.
        /// </summary>
        public static PrepQuery CreateImportTransLogQuery()
        {
            QueryParamCollection parameters = new QueryParamCollection();

        	// Indexes 2 to 5 serve as both the column list and the placeholder names, so adding a
        	// column means extending both lists and the format arguments together.
        	string query = string.Format(
		        "insert into {1} ({2},{3},{4},{5}) values({0}{2},{0}{3},{0}{4},{0}{5})",
        	    QueryParam.ParamsPref,
        	    SyncConst.ImportTransLog.TableName,
        	    SyncConst.ImportTransLog.TransLogID,
        	    SyncConst.ImportTransLog.ErrorCode,
        	    SyncConst.ImportTransLog.Message,
        	    SyncConst.ImportTransLog.TimeParsed
        	    );

            parameters.Add(new QueryParam(SyncConst.ImportTransLog.TableName,
                SyncConst.ImportTransLog.TransLogID, SyncConst.ImportTransLog.TransLogID));
            parameters.Add(new QueryParam(SyncConst.ImportTransLog.TableName,
                SyncConst.ImportTransLog.ErrorCode, SyncConst.ImportTransLog.ErrorCode));
            parameters.Add(new QueryParam(SyncConst.ImportTransLog.TableName,
                SyncConst.ImportTransLog.Message, SyncConst.ImportTransLog.Message));
            parameters.Add(new QueryParam(SyncConst.ImportTransLog.TableName,
                SyncConst.ImportTransLog.TimeParsed, SyncConst.ImportTransLog.TimeParsed));
            return new PrepQuery(query, parameters);
        }

        #endregion

        #region UpdateImportTransLogQuery

        /// <summary>
        /// Produces an update that overwrites the error code, message and parse time of the log row
        /// with the bound TransLogID.
        /// </summary>
        public static PrepQuery UpdateImportTransLogQuery()
        {
            QueryParamCollection parameters = new QueryParamCollection();

            // The ID at index 2 appears only in the where clause, while indexes 3 to 5 are the
            // assigned columns. The format indexes therefore do not follow the order of the
            // arguments.
            string query = string.Format(
                "update {1} set {3}={0}{3}, {4}={0}{4}, {5}={0}{5} where {2}={0}{2}",
                QueryParam.ParamsPref,
                SyncConst.ImportTransLog.TableName,
                SyncConst.ImportTransLog.TransLogID,
                SyncConst.ImportTransLog.ErrorCode,
                SyncConst.ImportTransLog.Message,
                SyncConst.ImportTransLog.TimeParsed
                );

            // All four columns get parameters, including the ID that is used only for matching.
            parameters.Add(new QueryParam(SyncConst.ImportTransLog.TableName,
                SyncConst.ImportTransLog.TransLogID, SyncConst.ImportTransLog.TransLogID));
            parameters.Add(new QueryParam(SyncConst.ImportTransLog.TableName,
                SyncConst.ImportTransLog.ErrorCode, SyncConst.ImportTransLog.ErrorCode));
            parameters.Add(new QueryParam(SyncConst.ImportTransLog.TableName,
                SyncConst.ImportTransLog.Message, SyncConst.ImportTransLog.Message));
            parameters.Add(new QueryParam(SyncConst.ImportTransLog.TableName,
                SyncConst.ImportTransLog.TimeParsed, SyncConst.ImportTransLog.TimeParsed));
            return new PrepQuery(query, parameters);
        }

        #endregion

        #region DeleteBackAccountTransByIDQuery

        /// <summary>
        /// Produces a delete of the back-account transaction whose ID equals the bound value.
        /// </summary>
        public static PrepQuery DeleteBackAccountTransByIDQuery()
        {
            QueryParamCollection parameters = new QueryParamCollection();

            string sql = string.Format("delete from {1} where {2}={0}{2}", QueryParam.ParamsPref,
                SyncConst.BackAccountTrans.TableName, SyncConst.BackAccountTrans.BackAccountTransID);

            parameters.Add(new QueryParam(SyncConst.BackAccountTrans.TableName,
                SyncConst.BackAccountTrans.BackAccountTransID, SyncConst.BackAccountTrans.BackAccountTransID));
            return new PrepQuery(sql, parameters);
        }

        #endregion

        #region GetCheckedBackAccountTransQuery

        /// <summary>
        /// Produces a query listing back-account transactions whose ID has no matching TransLogID
        /// in the import log, ordered by transaction type. Rows drop out of this list once a log
        /// entry with their ID exists.
        /// </summary>
        public static PrepQuery GetCheckedBackAccountTransQuery()
        {
            QueryParamCollection parameters = new QueryParamCollection();

            // The prefix is passed as index 0 but no placeholder uses it. The statement compares
            // table contents only and needs no bound values.
            string query = string.Format(
                "select * from {1} where {3} not in (select {4} from {2}) order by {5}",
                QueryParam.ParamsPref,
                SyncConst.BackAccountTrans.TableName,
                SyncConst.ImportTransLog.TableName,
                SyncConst.BackAccountTrans.BackAccountTransID,
                SyncConst.ImportTransLog.TransLogID,
                SyncConst.BackAccountTrans.TransType
                );
            // The parameter collection is returned empty because the statement contains no
            // placeholders.
            return new PrepQuery(query, parameters);
        }

        #endregion
    }

    #endregion
}
