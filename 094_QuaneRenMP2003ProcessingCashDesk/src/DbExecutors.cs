/*
 * Query executors for the cash-desk tables: work days, sessions, session ends, local cash devices
 * with their parameters and subsystem types, and local and shared cash profiles. Each one builds
 * SQL text with string.Format from the column and table names in SyncConst and DataMapperHelper.
 * Values go in as QueryParam entries, and each query runs inside its own IDbAccessContext that is
 * disposed when the call ends. Load methods return the DataTable from ExecSql. The Delete methods
 * take a DataTable obtained from the matching Load and issue one keyed delete per row.
 */
namespace QuaneRen.MP2003.ProcessingCashDesk.DBExecutors
{
    using System.Data;

    using QuaneRen.MP2003.CommonUnits.DataAccess;
    using QuaneRen.MP2003.DataProviders;
    using QuaneRen.MP2003.Globals;

    /// <summary>
    /// Объект-исполнитель запросов для таблицы WorkDay
    /// </summary>
    public class WorkDayDbExecutor : DbExecutor
    {
        public WorkDayDbExecutor(IDbContextManager contextManager, bool loadDeletedRecords)
            : base(contextManager, loadDeletedRecords)
        {
        }

        /// <summary>
        /// Returns the work day with the highest WorkDayID among rows whose delete flag is 0. The
        /// inner max finds that ID and the outer select fetches the row by ID alone. If no row
        /// qualifies, max yields NULL, and since a comparison with NULL never matches, the result
        /// has no rows. Deleted rows are skipped here whatever LoadDeletedRecords holds.
        /// </summary>
        public DataTable LoadLast()
        {
            // Format slots: {0} is the delete flag, {1} the table and {2} the ID column. The query
            // takes no parameters, so an empty collection is passed.
            string sql = string.Format(
                "SELECT * FROM {1} WHERE {2} =  (SELECT max({2}) FROM {1} WHERE {0} = 0) ",
                DataMapperHelper.DelFlag,
                SyncConst.WorkDay.TableName,
                SyncConst.WorkDay.WorkDayID);

            PrepQuery query = new PrepQuery(sql, new QueryParamCollection());
            using (IDbAccessContext ctx = this.ContextManager.CreateContext())
            {
                return ctx.ExecSql(query);
            }
        }

        /// <summary>
        /// Same as the parameterless LoadLast, but the max is taken only over non-deleted rows of
        /// the given area and system. The outer select still matches on WorkDayID alone.
        /// </summary>
        public DataTable LoadLast(int sareaID, int systemID)
        {
            // {0} is the parameter prefix, so "{3}={0}{3}" becomes the SAreaID column compared
            // with a parameter named by the prefix plus that same column name. The QueryParam
            // entries below must carry the same names in the same spelling.
            string sql = string.Format(
                "SELECT * FROM {1} WHERE {2} =  (SELECT max({2}) FROM {1} WHERE {3}={0}{3} and {4}={0}{4} and {5} = 0) ",
                QueryParam.ParamsPref,
                SyncConst.WorkDay.TableName,
                SyncConst.WorkDay.WorkDayID,
                SyncConst.WorkDay.SAreaID,
                SyncConst.WorkDay.SystemID,
                DataMapperHelper.DelFlag
                );

            QueryParamCollection param = new QueryParamCollection();
            // The column name is passed in both name positions so that it matches the placeholder
            // written into the SQL.
            param.Add(new QueryParam(SyncConst.WorkDay.TableName, SyncConst.WorkDay.SAreaID, SyncConst.WorkDay.SAreaID, sareaID));
            param.Add(new QueryParam(SyncConst.WorkDay.TableName, SyncConst.WorkDay.SystemID, SyncConst.WorkDay.SystemID, systemID));

            PrepQuery query = new PrepQuery(sql, param);
            using (IDbAccessContext ctx = this.ContextManager.CreateContext())
            {
                return ctx.ExecSql(query);
            }
        }
    }

    /// <summary>
    /// Объект-исполнитель запросов для таблицы SessEnd
    /// </summary>
    public class SessEndDbExecutor : DbExecutor
    {
        public SessEndDbExecutor(IDbContextManager contextManager, bool loadDeletedRecords)
            : base(contextManager, loadDeletedRecords)
        {
        }

        /// <summary>
        /// Returns the non-deleted session-end rows matching all three keys. If nothing matches,
        /// the table has no rows.
        /// </summary>
        public DataTable Load(int sessID, int systemID, int sareaID)
        {
            // Here {1} is the delete flag and {2} the table, which is a different slot order from
            // the WorkDay queries. Check the argument list when editing the template.
            string sql = string.Format(
                @"SELECT * FROM {2} 
                                                         WHERE {3} = {0}{3}
                                                           AND {4} = {0}{4}   
                                                           AND {5} = {0}{5}
                                                           AND {1} = 0 ",
                QueryParam.ParamsPref,
                DataMapperHelper.DelFlag,
                SyncConst.SessEnd.TableName,
                SyncConst.SessEnd.SessID,
                SyncConst.SessEnd.SystemID,
                SyncConst.SessEnd.SAreaID);

            QueryParamCollection param = new QueryParamCollection();
            param.Add(new QueryParam(SyncConst.SessEnd.TableName, SyncConst.SessEnd.SessID, SyncConst.SessEnd.SessID, sessID));
            param.Add(new QueryParam(SyncConst.SessEnd.TableName, SyncConst.SessEnd.SystemID, SyncConst.SessEnd.SystemID, systemID));
            param.Add(new QueryParam(SyncConst.SessEnd.TableName, SyncConst.SessEnd.SAreaID, SyncConst.SessEnd.SAreaID, sareaID));

            PrepQuery query = new PrepQuery(sql, param);
            using (IDbAccessContext ctx = this.ContextManager.CreateContext())
            {
                return ctx.ExecSql(query);
            }
        }
    }


    /// <summary>
    /// Объект-исполнитель запросов для таблицы Sess
    /// </summary>
    public class SessDbExecutor : DbExecutor
    {
        public SessDbExecutor(IDbContextManager contextManager, bool loadDeletedRecords)
            : base(contextManager, loadDeletedRecords)
        {
        }

        /// <summary>
        /// Returns the session with the highest SessID among non-deleted rows, using the same max
        /// subquery as WorkDayDbExecutor.LoadLast. A table with no non-deleted rows gives an empty
        /// result.
        /// </summary>
        public DataTable LoadLast()
        {
            string sql = string.Format(
                "SELECT * FROM {1} WHERE {2} =  (SELECT max({2}) FROM {1} WHERE {0} = 0) ",
                DataMapperHelper.DelFlag,
                SyncConst.Sess.TableName,
                SyncConst.Sess.SessID);

            PrepQuery query = new PrepQuery(sql, new QueryParamCollection());

            using (IDbAccessContext ctx = this.ContextManager.CreateContext())
            {
                return ctx.ExecSql(query);
            }
        }

        /// <summary>
        /// Returns the last non-deleted session of one work day in one area and system. The three
        /// filters apply only inside the subquery, and the outer row is picked by SessID.
        /// </summary>
        public DataTable LoadLast(int workDayId, int sareaID, int systemID)
        {
            // In this template the parameter prefix is slot {4}, not {0}. For example,
            // "{3}={4}{3}" expands to the WorkDayID column compared with the prefixed WorkDayID
            // parameter.
            string sql = string.Format(
                "SELECT * FROM {1} WHERE {2} =  (SELECT max({2}) FROM {1} WHERE {3}={4}{3} and {5}={4}{5} and {6}={4}{6} AND {0} = 0) ",
                DataMapperHelper.DelFlag,
                SyncConst.Sess.TableName,
                SyncConst.Sess.SessID,
                SyncConst.Sess.WorkDayID,
                QueryParam.ParamsPref,
                SyncConst.Sess.SAreaID,
                SyncConst.Sess.SystemID
                );

            QueryParamCollection param = new QueryParamCollection();
            // Order of the Add calls follows the order of the conditions in the SQL; names, not
            // positions, tie each value to its placeholder.
            param.Add(new QueryParam(SyncConst.Sess.TableName, SyncConst.Sess.WorkDayID, SyncConst.Sess.WorkDayID, workDayId));
            param.Add(new QueryParam(SyncConst.Sess.TableName, SyncConst.Sess.SAreaID, SyncConst.Sess.SAreaID, sareaID));
            param.Add(new QueryParam(SyncConst.Sess.TableName, SyncConst.Sess.SystemID, SyncConst.Sess.SystemID, systemID));

            PrepQuery query = new PrepQuery(sql, param);
            using (IDbAccessContext ctx = this.ContextManager.CreateContext())
            {
                return ctx.ExecSql(query);
            }
        }
    }

    /// <summary>
    /// Reads and deletes local cash device rows for a local cash profile.
    /// </summary>
    public class DeviceDbExecutor : DbExecutor
    {
        public DeviceDbExecutor(IDbContextManager contextManager, bool loadDeletedRecords)
            : base(contextManager, loadDeletedRecords)
        {
        }

        /// <summary>
        /// Returns every device row of the given profile. This query has no delete-flag condition,
        /// so rows are returned whatever their flag value.
        /// </summary>
        public DataTable Load(int localCashProfileId)
        {
            string sql =
                string.Format(
                    "select * from {0} where {2}={1}{2}",
                    SyncConst.LocalCashDevice.TableName,
                    QueryParam.ParamsPref,
                    SyncConst.LocalCashDevice.LocalCashProfileId);

            QueryParamCollection param = new QueryParamCollection();
            param.Add(new QueryParam(SyncConst.LocalCashDevice.TableName, SyncConst.LocalCashDevice.LocalCashProfileId, SyncConst.LocalCashDevice.LocalCashProfileId, localCashProfileId));

            PrepQuery query = new PrepQuery(sql, param);
            using (IDbAccessContext ctx = this.ContextManager.CreateContext())
            {
                return ctx.ExecSql(query);
            }
        }


        /// <summary>
        /// Deletes from the database each device whose LocalCashDeviceId appears in the given
        /// table. Each row gets its own statement and its own context, so an empty table issues no
        /// statement. The table must contain the LocalCashDeviceId column, and its rows must not be
        /// in the Deleted state, because reading a column of such a DataRow throws.
        /// </summary>
        public void Delete(DataTable dataTable)
        {
            foreach (DataRow row in dataTable.Rows)
            {
                // The SQL text is the same for every row. Only the parameter value changes.
                string sql =
                    string.Format(
                        "delete from {0} where {2}={1}{2}",
                        SyncConst.LocalCashDevice.TableName,
                        QueryParam.ParamsPref,
                        SyncConst.LocalCashDevice.LocalCashDeviceId);

                QueryParamCollection param = new QueryParamCollection();
                // The value is read from the row as an object and handed to the parameter without
                // conversion.
                param.Add(new QueryParam(
                    SyncConst.LocalCashDevice.TableName,
                    SyncConst.LocalCashDevice.LocalCashDeviceId,
                    SyncConst.LocalCashDevice.LocalCashDeviceId,
                    row[SyncConst.LocalCashDevice.LocalCashDeviceId]));

                PrepQuery query = new PrepQuery(sql, param);
                using (IDbAccessContext ctx = this.ContextManager.CreateContext())
                {
                    ctx.ExecSql(query);
                }
            }
        }
    }

    /// <summary>
    /// Reads and deletes the parameter rows of a local cash device.
    /// </summary>
    public class DeviceParameterDbExecutor : DbExecutor
    {
        public DeviceParameterDbExecutor(IDbContextManager contextManager, bool loadDeletedRecords)
            : base(contextManager, loadDeletedRecords)
        {
        }

        /// <summary>
        /// Returns all parameter rows of one device, with no delete-flag condition.
        /// </summary>
        public DataTable Load(int localCashDeviceId)
        {
            string sql =
                string.Format(
                    "select * from {0} where {2}={1}{2}",
                    SyncConst.LocalCashDeviceParam.TableName,
                    QueryParam.ParamsPref,
                    SyncConst.LocalCashDeviceParam.LocalCashDeviceId);

            QueryParamCollection param = new QueryParamCollection();
            param.Add(new QueryParam(SyncConst.LocalCashDeviceParam.TableName, SyncConst.LocalCashDeviceParam.LocalCashDeviceId, SyncConst.LocalCashDeviceParam.LocalCashDeviceId, localCashDeviceId));

            PrepQuery query = new PrepQuery(sql, param);
            using (IDbAccessContext ctx = this.ContextManager.CreateContext())
            {
                return ctx.ExecSql(query);
            }
        }

        /// <summary>
        /// Deletes parameters row by row. A parameter is identified by the pair of device ID and
        /// parameter key, so both columns must be present in the given table.
        /// </summary>
        public void Delete(DataTable dataTable)
        {
            foreach (DataRow row in dataTable.Rows)
            {
                // {1} (the prefix) is reused for both conditions, giving a device-ID parameter and
                // a parameter-key parameter, each named after its column.
                string sql =
                    string.Format(
                        "delete from {0} where {2}={1}{2} and {3}={1}{3}",
                        SyncConst.LocalCashDeviceParam.TableName,
                        QueryParam.ParamsPref,
                        SyncConst.LocalCashDeviceParam.LocalCashDeviceId,
                        SyncConst.LocalCashDeviceParam.LocalCashDeviceParamKey);

                QueryParamCollection param = new QueryParamCollection();
                param.Add(new QueryParam(
                    SyncConst.LocalCashDeviceParam.TableName,
                    SyncConst.LocalCashDeviceParam.LocalCashDeviceId,
                    SyncConst.LocalCashDeviceParam.LocalCashDeviceId,
                    row[SyncConst.LocalCashDeviceParam.LocalCashDeviceId]));
                // The second key value comes from the same row as the first, so each delete
                // removes at most the rows with that exact key pair.
                param.Add(new QueryParam(
                    SyncConst.LocalCashDeviceParam.TableName,
                    SyncConst.LocalCashDeviceParam.LocalCashDeviceParamKey,
                    SyncConst.LocalCashDeviceParam.LocalCashDeviceParamKey,
                    row[SyncConst.LocalCashDeviceParam.LocalCashDeviceParamKey]));

                PrepQuery query = new PrepQuery(sql, param);
                using (IDbAccessContext ctx = this.ContextManager.CreateContext())
                {
                    ctx.ExecSql(query);
                }
            }
        }
    }

    /// <summary>
    /// Reads and deletes the subsystem-type rows attached to a local cash device.
    /// </summary>
    public class DeviceSubsystemDbExecutor : DbExecutor
    {
        public DeviceSubsystemDbExecutor(IDbContextManager contextManager, bool loadDeletedRecords)
            : base(contextManager, loadDeletedRecords)
        {
        }

        /// <summary>
        /// Returns all subsystem-type rows of one device. No delete-flag condition is applied.
        /// </summary>
        public DataTable Load(int localCashDeviceId)
        {
            string sql =
                string.Format(
                    "select * from {0} where {2}={1}{2}",
                    SyncConst.LocalCashSysType.TableName,
                    QueryParam.ParamsPref,
                    SyncConst.LocalCashSysType.LocalCashDeviceId);

            QueryParamCollection param = new QueryParamCollection();
            param.Add(new QueryParam(SyncConst.LocalCashSysType.TableName, SyncConst.LocalCashSysType.LocalCashDeviceId, SyncConst.LocalCashSysType.LocalCashDeviceId, localCashDeviceId));

            PrepQuery query = new PrepQuery(sql, param);
            using (IDbAccessContext ctx = this.ContextManager.CreateContext())
            {
                return ctx.ExecSql(query);
            }
        }

        /// <summary>
        /// Deletes each row of the given table by the pair of device ID and LocalCashSysTypeId.
        /// There is one statement and one context per row, and nothing happens for an empty table.
        /// </summary>
        public void Delete(DataTable dataTable)
        {
            foreach (DataRow row in dataTable.Rows)
            {
                // Same two-key template as DeviceParameterDbExecutor.Delete, with the subsystem
                // type ID in place of the parameter key.
                string sql =
                    string.Format(
                        "delete from {0} where {2}={1}{2} and {3}={1}{3}",
                        SyncConst.LocalCashSysType.TableName,
                        QueryParam.ParamsPref,
                        SyncConst.LocalCashSysType.LocalCashDeviceId,
                        SyncConst.LocalCashSysType.LocalCashSysTypeId);

                QueryParamCollection param = new QueryParamCollection();
                param.Add(new QueryParam(
                    SyncConst.LocalCashSysType.TableName,
                    SyncConst.LocalCashSysType.LocalCashDeviceId,
                    SyncConst.LocalCashSysType.LocalCashDeviceId,
                    row[SyncConst.LocalCashSysType.LocalCashDeviceId]));
                param.Add(new QueryParam(
                    SyncConst.LocalCashSysType.TableName,
                    SyncConst.LocalCashSysType.LocalCashSysTypeId,
                    SyncConst.LocalCashSysType.LocalCashSysTypeId,
                    row[SyncConst.LocalCashSysType.LocalCashSysTypeId]));

                PrepQuery query = new PrepQuery(sql, param);
                using (IDbAccessContext ctx = this.ContextManager.CreateContext())
                {
                    ctx.ExecSql(query);
                }
            }
        }
    }


    /// <summary>
    /// Reads the local cash profile table.
    /// </summary>
    public class LocalProfileDbExecutor : DbExecutor
    {
        public LocalProfileDbExecutor(IDbContextManager contextManager, bool loadDeletedRecords)
            : base(contextManager, loadDeletedRecords)
        {
        }

        /// <summary>
        /// Returns every row of the local profile table. There is no filter and no parameter, so
        /// the collection stays empty.
        /// </summary>
        public DataTable Load()
        {
            string sql =
                string.Format(
                    "select * from {0}",
                    SyncConst.LocalCashProfile.TableName);

            QueryParamCollection param = new QueryParamCollection();

            PrepQuery query = new PrepQuery(sql, param);
            using (IDbAccessContext ctx = this.ContextManager.CreateContext())
            {
                return ctx.ExecSql(query);
            }
        }
    }

    /// <summary>
    /// Reads shared cash profiles, either all of them, one by ID, or the one referenced by a
    /// service area.
    /// </summary>
    public class PCashProfileDbExecutor : DbExecutor
    {
        public PCashProfileDbExecutor(IDbContextManager contextManager, bool loadDeletedRecords)
            : base(contextManager, loadDeletedRecords)
        {
        }

        /// <summary>
        /// Unlike the other loads, this one passes the select and its WHERE condition to the base
        /// ExecSql as separate strings, together with the parameter. How they are combined is left
        /// to the base class.
        /// </summary>
        public DataTable Load(int cashProfileId)
        {
            string tableName = SyncConst.CashProfile.TableName;

            string sql = string.Format("select * from {0}", tableName);
            // The condition compares the CashProfileId column with the prefixed parameter of the
            // same name, added just below.
            string condition = string.Format("{1}={0}{1}", QueryParam.ParamsPref, SyncConst.CashProfile.CashProfileId);

            QueryParamCollection param = new QueryParamCollection();
            param.Add(new QueryParam(SyncConst.CashProfile.TableName, SyncConst.CashProfile.CashProfileId, SyncConst.CashProfile.CashProfileId, cashProfileId));

            return this.ExecSql(sql, condition, param);
        }

        /// <summary>
        /// Returns the cash profile referenced by the given service area. It joins SArea and
        /// CashProfile on CashProfile.CashProfileId = SArea.CashProfileID and filters by the
        /// SAreaID parameter. Only columns of the profile table are selected.
        /// </summary>
        public DataTable LoadBySarea(int sareaId)
        {
            // {3} (SAreaID) appears unqualified in the WHERE clause, while the join columns are
            // qualified with their table names.
            string sql = string.Format(
                "select {0}.* from {1}, {0} where {3} = {2}{3} and {0}.{4} = {1}.{5}",
                SyncConst.CashProfile.TableName,
                SyncConst.SArea.TableName,
                QueryParam.ParamsPref,
                SyncConst.SArea.SAreaID,
                SyncConst.CashProfile.CashProfileId,
                SyncConst.SArea.CashProfileID);
            // When deleted records are not wanted, the delete flag is required to be 0 on both
            // joined tables. So a live profile reached through a deleted area is also excluded.
            if (!this.LoadDeletedRecords)
            {
                // The new text is appended after the existing WHERE clause with "and". For
                // example, the query ends with "... and CashProfile.<flag> = 0 and SArea.<flag> =
                // 0" using the real names from SyncConst and DataMapperHelper.
                sql = string.Format(
                    "{0} and {1}.{3} = 0 and {2}.{3} = 0",
                    sql,
                    SyncConst.CashProfile.TableName,
                    SyncConst.SArea.TableName,
                    DataMapperHelper.DelFlag);
            }

            QueryParamCollection param = new QueryParamCollection();
            param.Add(new QueryParam(SyncConst.SArea.TableName, SyncConst.SArea.SAreaID, SyncConst.SArea.SAreaID, sareaId));

            PrepQuery query = new PrepQuery(sql, param);
            using (IDbAccessContext ctx = this.ContextManager.CreateContext())
            {
                return ctx.ExecSql(query);
            }
        }

        /// <summary>
        /// Loads all cash profiles through the base ExecSql, with an empty condition and an empty
        /// parameter collection.
        /// </summary>
        public DataTable Load()
        {
            string sql = string.Format("select * from {0}", SyncConst.CashProfile.TableName);

            QueryParamCollection param = new QueryParamCollection();

            return this.ExecSql(sql, string.Empty, param);
        }
    }
}
