/*
 * Counts, across the tables named by sync-direction rows, the rows whose update-number field is
 * still 0. GetNoSendedRecords first loads the directory rows with SyncDir 0, then runs one count
 * query against each table those rows name. Loads skip the base route and go straight to the
 * DataHolder with fixed flags.
 */
using System;
using System.Data;
using QuaneRen.Globals;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{
    public class DataSyncDirsGateway : Gateway
    {
        public DataSyncDirsGateway(DataHolder dataHolder, DataSet dataSet) : base(dataHolder, dataSet, SyncConst.DataSyncDirs.TableName) { }

        /// <summary>
        /// Both LoadBySyncDir and the count below depend on this override to fill
        /// dataSet.Tables[tableName].
        /// </summary>
        protected override void LoadData(string where, QueryParamCollection parameters)
        {
            dataHolder.LoadData(tableName, where, parameters, dataSet, false, true);
        }

        public void LoadBySyncDir(int syncDir)
        {
            string where = string.Format("{1}={0}{1}", QueryParam.ParamsPref, SyncConst.DataSyncDirs.SyncDir);
            QueryParamCollection parameters = new QueryParamCollection();
            parameters.Add(new QueryParam(tableName, SyncConst.DataSyncDirs.SyncDir, SyncConst.DataSyncDirs.SyncDir, syncDir));
            LoadData(where, parameters);
        }

        public int GetNoSendedRecords()
        {
            int cnt = 0;
            // Must run before the loop, which reads only what this load put into the table.
            LoadBySyncDir(0);
            foreach (DataRow dr in dataSet.Tables[tableName].Rows)
            {
                try
                {
                    // The SysLog table is never counted. A null DirName fails the string cast and
                    // ends in the catch.
                    if ((string)dr[SyncConst.DataSyncDirs.DirName] == SyncConst.SysLog.TableName)
                    {
                        continue;
                    }

                    // The table name comes from the row and is placed into the SQL text, while the
                    // field name is fixed by SyncConst.UpdateNumField.
                    string query = string.Format("select count(*) from {0} where {1}=0", dr[SyncConst.DataSyncDirs.DirName], SyncConst.UpdateNumField);
                    // Each table adds its own count: directories with 3 and 5 such rows give 8.
                    cnt += Convert.ToInt32(dataHolder.GetScalar(new PrepQuery(query, new QueryParamCollection())));
                }
                catch (Exception ex)
                {
                    // A failing row or query is logged and adds nothing, and the loop moves on to
                    // the next directory.
                    QuaneRen.Globals.Log.Write(ex, this);
                }
            }

            return cnt;
        }
    }
}
