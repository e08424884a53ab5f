/*
 * Keeps all plugin settings, the task list and the mail configuration, as one XML-serialized
 * DataSet in a binary field of the plugin configuration row keyed by ServiceID. A load opens the
 * database if needed, reads that row, deserializes it and maps table rows to TaskFeature objects
 * or a ConfigParams. A save rebuilds both tables from scratch, serializes them, encodes the text
 * as UTF-8 and then updates the row or inserts it, depending on what the last load found. Both
 * paths close the database afterwards, even if it was open before. A dialog call swaps in the
 * database used by later loads and saves.
 */
using System;
using System.IO;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using QuaneRen.Globals;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals.LicManager;
using System.Xml.Serialization;
using QuaneRen.MP2003.Globals.ServiceInterfaces;

namespace QuaneRen.MP2003.MobileDataServer.Service.ReportMailer.Settings
{
    internal class SettingsProvider : IServiceSettingsProvider
    {
        /// <summary>
        /// Null until a dialog supplies one or the DataBase property creates a default mediator.
        /// </summary>
        private IMPDataBase dataBase;
        private PrepQuery loadSettingContentQuery;
        private PrepQuery updateSettingContentQuery;
        private PrepQuery insertSettingContentQuery;

        /// <summary>
        /// Name given to every DataSet this class builds, and so the root element of the stored
        /// XML.
        /// </summary>
        private readonly string rootTag = "Configuration";
        private XmlSerializer serializer =
            new XmlSerializer(typeof(DataSet));
        /// <summary>
        /// Starts true, so a save before any load issues an UPDATE. Trace: no row stored, the load
        /// sets false, the save inserts and sets true, and the next save updates.
        /// </summary>
        private bool isRecordExists = true;

        #region Construction/Destructin

        /// <summary>
        /// The queries are built once; their plugin ID value is fixed and only the data value
        /// changes, set on each save.
        /// </summary>
        public SettingsProvider()
        {
            this.loadSettingContentQuery = GetLoadSettingContentQuery();
            this.updateSettingContentQuery = GetUpdateSettingContentQuery();
            this.insertSettingContentQuery = GetInsertSettingContentQuery();
        }
        #endregion

        #region IServiceSettingsProvider

        public DialogResult ShowSettingsDialog(IMPDataBase dataBase, bool isReadonly)
        {
            // Stored so the controller's later loads and saves run against this database.
            this.dataBase = dataBase;
            SettingsController controller = new SettingsController(this);
            return controller.ShowForm(isReadonly);

        }

        public DialogResult ShowSettingsDialog(bool isReadonly)
        {
            // A fresh mediator replaces any database supplied earlier.
            return this.ShowSettingsDialog(new MPBaseMediator(), isReadonly);
        }

        /// <summary>
        /// Errors are logged and rethrown unchanged, as in the other public methods.
        /// </summary>
        public TaskFeature[] GetSettings()
        {
            try
            {
                return LoadSettings().ToArray();
            }
            catch (Exception e)
            {
                Log.Write(e, null);
                throw;
            }
        }

        public ConfigParams GetConfigParams()
        {
            try
            {
                return LoadConfigParams();
            }
            catch (Exception e)
            {
                Log.Write(e, null);
                throw;
            }
        }

        public void SaveSettings(IEnumerable<TaskFeature> tasks, ConfigParams config)
        {
            try
            {
                if (tasks == null)
                {
                    throw new ArgumentNullException("tasks");
                }
                // Passing a List binds this call to the private overload, which also rejects a
                // null config.
                this.SaveSettings(new List<TaskFeature>(tasks), config);
            }
            catch (Exception e)
            {
                Log.Write(e, null);
                throw;
            }
        }
        #endregion

        #region Non-public methods

        private List<TaskFeature> LoadSettings()
        {

            List<TaskFeature> taskSettings = new List<TaskFeature>();
            DataSet ds = this.LoadXmlContent();
            // A missing task table, as in the empty DataSet returned when no row exists, gives an
            // empty list.
            if (!ds.Tables.Contains(MDSReportMailerTask.TableName))
            {
                return taskSettings;
            }

            foreach (DataRow dr in ds.Tables[MDSReportMailerTask.TableName].Rows)
            {
                // Unlike Subject and Email, ItemID, Enabled, PeriodKind and DayNumber are read
                // without a null check, so a null in any of them fails the whole load.
                TaskFeature feature = new TaskFeature(Convert.ToInt32(dr[MDSReportMailerTask.ItemID]));

                if (!Convert.IsDBNull(dr[MDSReportMailerTask.Subject]))
                {
                    feature.Subject = Convert.ToString(dr[MDSReportMailerTask.Subject]);
                }
                feature.FileName = Convert.ToString(dr[MDSReportMailerTask.FileName]);
                // Stored as 1 or 0; any value other than 1 reads as disabled.
                feature.Enabled = Convert.ToInt32(dr[MDSReportMailerTask.Enabled]) == 1;
                // Cast without a range check; a number with no named kind gets an empty
                // description from PluginData.
                feature.PeriodKind = (PeriodKind)Convert.ToInt32(dr[MDSReportMailerTask.PeriodKind]);
                feature.DayNumber = Convert.ToInt32(dr[MDSReportMailerTask.DayNumber]);
                // Stored as text through DateTimeHelper.ToLogDate and read back with LogToDate.
                feature.SendingTime = DateTimeHelper.LogToDate(dr[MDSReportMailerTask.SendingTime].ToString());

                if (!Convert.IsDBNull(dr[MDSReportMailerTask.Email]))
                {
                    string emails = Convert.ToString(dr[MDSReportMailerTask.Email]);
                    // Empty entries are dropped: "a@x;;b@y" yields two addresses.
                    string[] emailsArray = emails.Split(new string[] { PluginData.MailSeparator }, 
                        StringSplitOptions.RemoveEmptyEntries);
                    feature.EmailList.AddRange(emailsArray);
                }
                taskSettings.Add(feature);
            }
            return taskSettings;
        }

        /// <summary>
        /// Any key that is missing or null keeps its ConfigParams default.
        /// </summary>
        private ConfigParams LoadConfigParams()
        {

            ConfigParams config = new ConfigParams();
            DataSet ds = this.LoadXmlContent();
            if (!ds.Tables.Contains(MDSReportMailerCfg.TableName))
            {
                return config;
            }

            foreach (DataRow dr in ds.Tables[MDSReportMailerCfg.TableName].Rows)
            {
                if (Convert.IsDBNull(dr[MDSReportMailerCfg.ConfigValue]))
                {
                    continue;
                }
                // Keys match those written by SaveSettings; unknown keys are ignored.
                int key = Convert.ToInt32(dr[MDSReportMailerCfg.ConfigKey]);
                switch (key)
                {
                    case 1:
                        config.ServerAddress = dr[MDSReportMailerCfg.ConfigValue].ToString();
                        break;
                    case 2:
                        // The port sits in a String column, so a stored "25" is parsed back to 25.
                        config.ServerPort = Convert.ToInt32(dr[MDSReportMailerCfg.ConfigValue]);
                        break;
                    case 3:
                        config.SenderEmail = dr[MDSReportMailerCfg.ConfigValue].ToString();
                        break;
                    case 4:
                        config.DBConnectionString = dr[MDSReportMailerCfg.ConfigValue].ToString();
                        break;
                    default:
                        break;
                }
            }
            return config;
        }

        private void SaveSettings(List<TaskFeature> taskSettings, ConfigParams config)
        {
            if (taskSettings == null)
            {
                throw new ArgumentNullException("taskSettings");
            }

            if (config == null)
            {
                throw new ArgumentNullException("config");
            }

            // Built fresh on every save, so the stored content is replaced and tasks missing from
            // the list are dropped.
            DataTable taskSetingTable = this.GetSettingsTable();
            foreach (TaskFeature task in taskSettings)
            {
                DataRow dr = taskSetingTable.NewRow();
                // ItemID is the primary key, so two tasks with the same FeatureID make Rows.Add
                // throw ConstraintException.
                dr[MDSReportMailerTask.ItemID]      = task.FeatureID;
                dr[MDSReportMailerTask.Subject]     = task.Subject;
                dr[MDSReportMailerTask.FileName]    = task.FileName;
                dr[MDSReportMailerTask.Enabled]     = task.Enabled ? 1 : 0;
                dr[MDSReportMailerTask.PeriodKind]  = (int)task.PeriodKind;
                dr[MDSReportMailerTask.DayNumber]   = task.DayNumber;

                dr[MDSReportMailerTask.SendingTime] =
                    DateTimeHelper.ToLogDate(task.SendingTime);
                // An empty list leaves EMAIL null, which the load treats as no recipients.
                if (task.EmailList.Count > 0)
                {
                    // For example, "a@x" and "b@y" are saved as "a@x;b@y".
                    dr[MDSReportMailerTask.Email] = String.Join(PluginData.MailSeparator, task.EmailList.ToArray());
                }
                taskSetingTable.Rows.Add(dr);
            }

            DataTable configTable = this.GetConfigTable();
            DataRow row;
            row = configTable.NewRow();
            row[MDSReportMailerCfg.ConfigKey] = 1;
            row[MDSReportMailerCfg.ConfigValue] = config.ServerAddress;
            configTable.Rows.Add(row);

            row = configTable.NewRow();
            row[MDSReportMailerCfg.ConfigKey] = 2;
            // The int port goes into a String column as text and is parsed back by
            // LoadConfigParams.
            row[MDSReportMailerCfg.ConfigValue] = config.ServerPort;
            configTable.Rows.Add(row);

            row = configTable.NewRow();
            row[MDSReportMailerCfg.ConfigKey] = 3;
            row[MDSReportMailerCfg.ConfigValue] = config.SenderEmail;
            configTable.Rows.Add(row);

            row = configTable.NewRow();
            row[MDSReportMailerCfg.ConfigKey] = 4;
            row[MDSReportMailerCfg.ConfigValue] = config.DBConnectionString;
            configTable.Rows.Add(row);
           
            // Named like the DataSets produced on load, so the XML root element stays the same.
            DataSet ds = new DataSet(this.rootTag);
            ds.Tables.Add(configTable);
            ds.Tables.Add(taskSetingTable);
            string pluginData = String.Empty;
            using (StringWriter writer = new StringWriter())
            {
                this.serializer.Serialize(writer, ds);
                pluginData = writer.ToString();
            }
           // The XML is kept as UTF-8 bytes and decoded with UTF-8 on load; because both sides
           // parse from a string, the encoding named in the XML declaration is not used.
           byte[] content = Encoding.UTF8.GetBytes(pluginData);

            try
            {
                if (!this.DataBase.IsOpened())
                {
                    this.DataBase.Open(null, false, false);
                }

                // Requires the database object to also implement IMPDbCommandExecuter, or this
                // cast throws.
                IMPDbCommandExecuter cmd = (IMPDbCommandExecuter)this.DataBase;
                if (isRecordExists)
                {
                    this.updateSettingContentQuery.Parameters.SetValue(SyncConst.PluginCfg.PluginData,
                        content);
                    cmd.ExecuteNonQuery(this.updateSettingContentQuery);
                }
                else
                {
                    this.insertSettingContentQuery.Parameters.SetValue(SyncConst.PluginCfg.PluginData,
                        content);
                    cmd.ExecuteNonQuery(this.insertSettingContentQuery);
                }
                // Reached only after the command succeeds, so later saves update the row just
                // written.
                isRecordExists = true;

            }
            finally
            {
                if (this.DataBase.IsOpened())
                {
                    this.DataBase.Close();
                }
            }


        }

        private DataTable GetSettingsTable()
        {

            DataTable taskSettingTable = new DataTable(MDSReportMailerTask.TableName);
            taskSettingTable.Columns.Add(MDSReportMailerTask.Subject, typeof(String));
            taskSettingTable.Columns.Add(MDSReportMailerTask.FileName, typeof(String));
            taskSettingTable.Columns.Add(MDSReportMailerTask.Enabled, typeof(int));
            taskSettingTable.Columns.Add(MDSReportMailerTask.PeriodKind, typeof(int));
            taskSettingTable.Columns.Add(MDSReportMailerTask.DayNumber, typeof(int));
            taskSettingTable.Columns.Add(MDSReportMailerTask.SendingTime, typeof(String));
            taskSettingTable.Columns.Add(MDSReportMailerTask.Email, typeof(String));

            // Added last but made the primary key, so rows are unique by ItemID.
            DataColumn pKey = taskSettingTable.Columns.Add(MDSReportMailerTask.ItemID, typeof(int));
            taskSettingTable.PrimaryKey = new DataColumn[1] { pKey };
            return taskSettingTable;
        }

        private DataTable GetConfigTable()
        {
            
            DataTable configTable = new DataTable(MDSReportMailerCfg.TableName);
            configTable.Columns.Add(MDSReportMailerCfg.ConfigValue, typeof(String));
            // The primary key on the config key rejects a repeated key.
            DataColumn pKey = configTable.Columns.Add(MDSReportMailerCfg.ConfigKey, typeof(int));
            configTable.PrimaryKey = new DataColumn[1] { pKey };
            return configTable;
        }


        private IMPDataBase DataBase
        {
            get
            {
                if (this.dataBase == null)
                {
                    this.dataBase = new MPBaseMediator();
                }
                return this.dataBase;
            }
        }

        /// <summary>
        /// Returns an empty DataSet named like the saved ones when no row exists or the stored
        /// content is empty. Only a missing row clears isRecordExists; this method never sets it
        /// back to true.
        /// </summary>
        private DataSet LoadXmlContent()
        {
            try
            {
                if (!this.DataBase.IsOpened())
                {
                    this.DataBase.Open(null, false, false);
                }

                DataTable loadedContent = this.DataBase.GetDir(this.loadSettingContentQuery, true);

                if (loadedContent.Rows.Count == 0)
                {
                    this.isRecordExists = false;
                    return new DataSet(this.rootTag);
                }

                // Uses the first row only; a null data field fails this byte[] cast.
                byte[] content = (byte[])loadedContent.Rows[0][SyncConst.PluginCfg.PluginData];

                string pluginData = Encoding.UTF8.GetString(content);
                if (String.IsNullOrEmpty(pluginData))
                {
                    return new DataSet(this.rootTag);
                }

                using (StringReader reader = new StringReader(pluginData))
                {
                    return (DataSet)this.serializer.Deserialize(reader);
                }

            }
            finally
            {
                if (this.DataBase.IsOpened())
                {
                    this.DataBase.Close();
                }
            }
        }

        private PrepQuery GetLoadSettingContentQuery()
        {
            // The column name appears twice, once as the column and once after the parameter
            // prefix: with prefix @, table T and column ID this gives "select * from T where ID =
            // @ID".
            string query = String.Format(
                "select * from {1} where {2} = {0}{2} ",
                QueryParam.ParamsPref,
                SyncConst.PluginCfg.TableName,
                SyncConst.PluginCfg.PluginID);

            QueryParamCollection collection = new QueryParamCollection();
            // The fixed ServiceID value makes each query built here target this plugin's row.
            collection.Add(new QueryParam(
                SyncConst.PluginCfg.TableName,
                SyncConst.PluginCfg.PluginID,
                SyncConst.PluginCfg.PluginID,
                PluginData.ServiceID));

            return new PrepQuery(query, collection);
        }

        private PrepQuery GetUpdateSettingContentQuery()
        {
            QueryParamCollection collection = new QueryParamCollection();
            
            // Writes the data field of this plugin's row.
            string query = String.Format("UPDATE {1} SET {2} = {0}{2} " +
                "WHERE {3} = {0}{3} ",
              QueryParam.ParamsPref,
              SyncConst.PluginCfg.TableName,
              SyncConst.PluginCfg.PluginData,
              SyncConst.PluginCfg.PluginID
              );

            collection.Add(new QueryParam(
                SyncConst.PluginCfg.TableName,
                SyncConst.PluginCfg.PluginID,
                SyncConst.PluginCfg.PluginID,
                PluginData.ServiceID));

            // Has no value here; SaveSettings sets it before each execution.
            collection.Add(new QueryParam(
                SyncConst.PluginCfg.TableName,
                SyncConst.PluginCfg.PluginData,
                SyncConst.PluginCfg.PluginData));

            return new PrepQuery(query, collection);
        }

        private PrepQuery GetInsertSettingContentQuery()
        {
            QueryParamCollection collection = new QueryParamCollection();
            // Creates the row with both the data field and this plugin's ID.
            string query = String.Format(
              "INSERT INTO {1} ({2}, {3}) VALUES ({0}{2}, {0}{3}) ",
              QueryParam.ParamsPref,
              SyncConst.PluginCfg.TableName,
              SyncConst.PluginCfg.PluginData,
              SyncConst.PluginCfg.PluginID

              );
            
            collection.Add(new QueryParam(
                SyncConst.PluginCfg.TableName,
                SyncConst.PluginCfg.PluginID,
                SyncConst.PluginCfg.PluginID,
                PluginData.ServiceID));

            collection.Add(new QueryParam(
                SyncConst.PluginCfg.TableName,
                SyncConst.PluginCfg.PluginData,
                SyncConst.PluginCfg.PluginData));

            return new PrepQuery(query, collection);
        }

        #endregion

    }
}
