/*
 * Keeps the kiosk-server settings: it picks the kiosk-server device driver, reads the port,
 * data-server string, postpone prefix, cash profile ID and driver parameters from one key/value
 * settings table, and writes them back to it. Load must succeed before Save, KioskServer or any
 * other use of the driver, since all of them go through deviceInfo. Save fills the table in
 * SetParameters, and LoadParameters reads the same keys back, so the two methods must stay in
 * step. The baseAccessor instance is the lock shared by all database calls here, and
 * GetDeviceSArea also reuses one prepared query under that lock.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SyncConst = QuaneRen.MP2003.Globals.SyncConst;
using QuaneRen.Devices;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.Devices.Kiosks;
using QuaneRen.Globals;
using QuaneRen.MP2003.Wrappers;
using QuaneRen.MP2003.CashDesk.CashDeskSys;

namespace QuaneRen.MP2003.MobileDataServer.Service.KioskTerm
{
	/// <summary>
	/// Класс для доступа к настройкам.
	/// </summary>
    internal class SettingsMain
    {
        #region ***Private fields***

        /// <summary>
        /// Load compares this with each KioskServer driver's DeviceName and takes the first match.
        /// </summary>
        private const string deviceName = "A5EBD77C-9829-4c88-8737-C61BF63A6E36"; //Имя драйвера устройства

        /// <summary>
        /// Null until Load finds the driver, and set back to null when Load fails. KioskServer,
        /// LoadParameters and SetParameters all go through it.
        /// </summary>
        private QuaneRen.Devices.DeviceInfo deviceInfo; //Драйвер устройства
        /// <summary>
        /// Also used as the lock object for every database call in this class.
        /// </summary>
        private IMPDataBase baseAccessor;
        private int serverPort;

        /// <summary>
        /// Built once per instance, and each GetDeviceSArea call sets its parameter value.
        /// </summary>
        private PrepQuery getSAreaByClientIDQuery = GetSAreaByClientIDQuery();

        private string dataServerParam = "127.0.0.1:2003";
        private string postponeModePrefix = "$";

        private int? cashProfileID;
        #endregion

        public SettingsMain(IMPDataBase baseAccessor)
        {
            this.baseAccessor = baseAccessor;
        }

        #region ***Public***

        /// <summary>
        /// Null means no receipt profile. Save writes null as an empty string, and Load reads that
        /// back as null.
        /// </summary>
        public int? CashProfileID
        {
            get
            {
                return cashProfileID;
            }

            set
            {
                cashProfileID = value;
            }
        }
        /// <summary>
        /// Загружает общие настройки.
        /// </summary>
        public void Load()
        {
            try
            {
                // Calling Load again closes the driver that was loaded before, then searches
                // again.
                if (deviceInfo != null)
                {
                    deviceInfo.DeviceDriver.Close();
                    deviceInfo = null;
                }

                //Загружаем драйвер киоск-сервера
                bool found = false;
                // If several drivers share the wanted name, the first one in the returned array is
                // used.
                DeviceInfo[] devices = QuaneRen.Devices.DeviceInfo.GetDevices(QuaneRen.Devices.DeviceType.KioskServer);
                foreach (QuaneRen.Devices.DeviceInfo device in devices)
                {
                    if (device.DeviceDriver.DeviceName == deviceName)
                    {
                        this.deviceInfo = device;
                        found = true;
                        break;
                    }
                }

                if (!found)
                {
                    throw new DeviceException(CultureStrings.DriverNotFound);
                }


                LoadParameters();
            }
            catch (Exception e)
            {
                Log.Write(e);
                // Any failure, including one in LoadParameters, leaves no driver set, so
                // KioskServer cannot be used until a later Load succeeds.
                deviceInfo = null;
                throw;
            }
        }

		/// <summary>
		/// Сохраняет общие настройки.
		/// </summary>
        public void Save()
        {
            bool startTransaction = false;
            // Takes the same lock as GetDeviceSArea and LoadParameters, so those calls do not run
            // against the accessor while a save is in progress.
            lock(baseAccessor)
            try
            {
                // Joins a transaction the caller already has open. Only a transaction begun here
                // is committed or rolled back here, and an outer one is left for its owner.
                if (!baseAccessor.InTransaction())
                {
                    baseAccessor.BeginTransaction();
                    startTransaction = true;
                }

                DataTable dirSettings = baseAccessor.GetDirSchema(SyncConst.MDSKioskTermNetCfg.TableName);
                SetParameters(dirSettings);
                // ClearDir runs before UpdateDir in the same transaction. When this call began the
                // transaction, a failure in either one rolls back both.
                baseAccessor.ClearDir(dirSettings.TableName, true);
                baseAccessor.UpdateDir(dirSettings);
                if (startTransaction)
                {
                    baseAccessor.EndTransaction(true);
                }
            }
            catch (Exception e)
            {
                Log.Write(e);
                if (startTransaction)
                {
                    baseAccessor.EndTransaction(false);
                }
                throw;
            }
        }


        public string DataServerParam
        {
            get { return dataServerParam; }
            set { dataServerParam = value; }
        }

        public string PostponeModePrefix
        {
            get { return postponeModePrefix; }
            set 
            {
                // For example, " # " is stored as "#". A blank or whitespace-only value throws,
                // and a null value fails in Trim with NullReferenceException.
                value=value.Trim();
                if (value.Length == 0)
                {
                    throw new ArgumentOutOfRangeException("PostponeModePrefix");
                }
                postponeModePrefix = value; 
            }
        }

        /// <summary>
        /// No range check is made. The value is 0 until Load sets it from the table or from the
        /// driver's default port.
        /// </summary>
        public int ServerPort
        {
            get { return serverPort; }
            set { serverPort = value; }
        }

        public IKioskServer KioskServer
        {
            get
            {
                // Throws NullReferenceException unless a Load has succeeded.
                return ((IKioskServer)deviceInfo.DeviceDriver);
            }
        }

		/// <summary>
		/// Получает код секции клиентского устройства по его идентификатору.
		/// </summary>
		/// <param name="clientID">Идентификатор клиентского устройства.</param>
		/// <returns>Код секции клиентского устройства или NULL.</returns>
        public int? GetDeviceSArea(string clientID)
        {
            // Lower- and upper-case forms of an ID such as "ab12" and "AB12" query the same
            // upper-case value.
            clientID = clientID.ToUpper();
            // The shared prepared query gets its parameter under the lock, so two
            // concurrent callers cannot overwrite each other's client ID.
            lock (baseAccessor)
            {
                getSAreaByClientIDQuery.Parameters.SetValue(SyncConst.MDSClient.MDSClientID, clientID);
                IMPDbCommandExecuter baseCommandExecuter = (IMPDbCommandExecuter)baseAccessor;
                object objRes = baseCommandExecuter.GetScalar(getSAreaByClientIDQuery);
                // Returns null both when no client row matches and when the matching row holds a
                // database null.
                if (objRes == null ||  objRes is DBNull)
                {
                    return null;
                }
                else
                {
                    return Convert.ToInt32(objRes);
                }
                
            }

        }

		/// <summary>
		/// Возвращает установленную на KioskServer профиль-схему печати для кассовых чеков.
		/// </summary>
        public CashProfileInfo ReceiptProfileInfo
        {
            get
            {
                // With no profile chosen, no lookup is made.
                if (cashProfileID == null)
                {
                    return null;
                }
                return ReceiptProfileFactory.FindCashProfile((int)cashProfileID);
            }
        }

        public List<CashProfileInfo> GetCashProfileList()
        {
            return ReceiptProfileFactory.LoadCashProfiles();
        }

        #endregion

        #region ***Private***
        /// <summary>
        /// Загружает настройки.
        /// </summary>
        private void LoadParameters()
        {
            DataTable dirSystemSettings;
            lock (baseAccessor)
            {
                // Only the read is locked. The returned table is searched afterwards without the
                // lock.
                dirSystemSettings = baseAccessor.GetDir(SyncConst.MDSKioskTermNetCfg.TableName);
            }
            // Rows.Find searches by the table's primary key, so the key column must be that key. A
            // missing row is handled the same way as a DBNull value.
            DataRow foundRow = dirSystemSettings.Rows.Find(SyncConst.MDSKioskTermNetCfg.ServerPort);
            object val = DBNull.Value;
            if (foundRow != null)
            {
                val = foundRow[SyncConst.MDSKioskTermNetCfg.Value];
            }
            if (val is DBNull)
            {
                // With no stored port, the driver's default port number is used.
                this.serverPort = deviceInfo.DeviceDriver.DefaultPort.Number;
            }
            else
            {
                this.serverPort = Convert.ToInt32(val);
            }

            foundRow = dirSystemSettings.Rows.Find(SyncConst.MDSKioskTermNetCfg.DataServerParam);
            val = DBNull.Value;
            if (foundRow != null)
            {
                val = foundRow[SyncConst.MDSKioskTermNetCfg.Value];
            }
            if (val is DBNull)
            {
                // These defaults match the field initializers, so a missing row gives the same
                // value as a new instance.
                this.dataServerParam = "127.0.0.1:2003";
            }
            else
            {
                // Stored text is taken as it is, without the trimming or blank check that the
                // PostponeModePrefix setter applies.
                this.dataServerParam = (string)val;
            }


            foundRow = dirSystemSettings.Rows.Find(SyncConst.MDSKioskTermNetCfg.PostponeModePrefix);
            val = DBNull.Value;
            if (foundRow != null)
            {
                val = foundRow[SyncConst.MDSKioskTermNetCfg.Value];
            }
            if (val is DBNull)
            {
                this.postponeModePrefix = "$";
            }
            else
            {
                this.postponeModePrefix = (string)val;
            }


            foundRow = dirSystemSettings.Rows.Find(SyncConst.MDSKioskTermNetCfg.CashProfileID);
            val = DBNull.Value;
            if (foundRow != null)
            {
                val = foundRow[SyncConst.MDSKioskTermNetCfg.Value];
            }
            // For example, a stored "7" gives profile 7, while "" or DBNull gives null.
            if (val is DBNull || (val as string) == "")
            {
                this.cashProfileID = null;
            }
            else
            {
                // An empty value written by SetParameters for a null profile is mapped back to
                // null above, just like DBNull.
                this.cashProfileID = Convert.ToInt32(val);
            }

            // Driver parameters are read in driver order; a key with no stored row is skipped
            // and keeps its driver default, while later parameters are still read.
            foreach(QuaneRen.Globals.Parameter parameter in deviceInfo.DeviceDriver.Parameters)
            {
                foundRow = dirSystemSettings.Rows.Find(parameter.Key);
                if(foundRow == null)
                    continue;
                val = DBNull.Value;
                val = foundRow[SyncConst.MDSKioskTermNetCfg.Value];

                // IntList and Int are read as numbers, and String and StringList as text, matching
                // how SetParameters wrote them with ToString.
                switch (parameter.Type)
                {
                    case Parameter.ParametrType.IntList:
                    case Parameter.ParametrType.Int:
                        parameter.IntValue = Convert.ToInt32(val);
                        break;

                    case Parameter.ParametrType.String:
                    case Parameter.ParametrType.StringList:
                        parameter.StringValue = (string)val;
                        break;

                    default:
                        string exceptionMessage = string.Format(CultureStrings.UnknownParamType, parameter.Key, parameter.Type);
                        // An unknown type stops the loop, so later parameters are not read. Load
                        // then logs the error, clears the driver and rethrows.
                        throw new DeviceException(exceptionMessage);
                }
            }
        }
        /// <summary>
        /// Сохраняет настройки в конфигурацинной таблице.
        /// </summary>
        /// <param name="dirSettings">Таблица настроек.</param>
        private void SetParameters(DataTable dirSettings)
        {
            DataRow existRow = dirSettings.Rows.Find(SyncConst.MDSKioskTermNetCfg.ServerPort);
            if (existRow == null)
            {
                // A missing key gets a new row. Its empty value is overwritten just below.
                existRow = dirSettings.NewRow();
                existRow[SyncConst.MDSKioskTermNetCfg.Key] = SyncConst.MDSKioskTermNetCfg.ServerPort;
                existRow[SyncConst.MDSKioskTermNetCfg.Value] = "";
                dirSettings.Rows.Add(existRow);
            }
            // All values are stored as text. For example, port 2003 is saved as "2003" and read
            // back through Convert.ToInt32.
            existRow[SyncConst.MDSKioskTermNetCfg.Value] = serverPort.ToString();


            existRow = dirSettings.Rows.Find(SyncConst.MDSKioskTermNetCfg.DataServerParam);
            if (existRow == null)
            {
                existRow = dirSettings.NewRow();
                existRow[SyncConst.MDSKioskTermNetCfg.Key] = SyncConst.MDSKioskTermNetCfg.DataServerParam;
                existRow[SyncConst.MDSKioskTermNetCfg.Value] = "";
                dirSettings.Rows.Add(existRow);
            }
            existRow[SyncConst.MDSKioskTermNetCfg.Value] = dataServerParam;


            existRow = dirSettings.Rows.Find(SyncConst.MDSKioskTermNetCfg.PostponeModePrefix);
            if (existRow == null)
            {
                existRow = dirSettings.NewRow();
                existRow[SyncConst.MDSKioskTermNetCfg.Key] = SyncConst.MDSKioskTermNetCfg.PostponeModePrefix;
                existRow[SyncConst.MDSKioskTermNetCfg.Value] = "";
                dirSettings.Rows.Add(existRow);
            }
            existRow[SyncConst.MDSKioskTermNetCfg.Value] = postponeModePrefix;

            existRow = dirSettings.Rows.Find(SyncConst.MDSKioskTermNetCfg.CashProfileID);
            if (existRow == null)
            {
                existRow = dirSettings.NewRow();
                existRow[SyncConst.MDSKioskTermNetCfg.Key] = SyncConst.MDSKioskTermNetCfg.CashProfileID;
                existRow[SyncConst.MDSKioskTermNetCfg.Value] = "";
                dirSettings.Rows.Add(existRow);
            }
            if (cashProfileID != null)
            {
                existRow[SyncConst.MDSKioskTermNetCfg.Value] = cashProfileID.Value.ToString();
            }
            else
            {
                // An empty string stands for "no profile", and LoadParameters maps it back to
                // null.
                existRow[SyncConst.MDSKioskTermNetCfg.Value] = "";
            }

            // Every current driver parameter is written, in driver order, using its ToString text.
            foreach (QuaneRen.Globals.Parameter parameter in deviceInfo.DeviceDriver.Parameters)
            {
                existRow = dirSettings.Rows.Find(parameter.Key);
                if (existRow == null)
                {
                    existRow = dirSettings.NewRow();
                    existRow[SyncConst.MDSKioskTermNetCfg.Key] = parameter.Key;
                    existRow[SyncConst.MDSKioskTermNetCfg.Value] = "";
                    dirSettings.Rows.Add(existRow);
                }
                existRow[SyncConst.MDSKioskTermNetCfg.Value] = parameter.ToString();
            }
        }


        #region ***Static***

        static PrepQuery GetSAreaByClientIDQuery()
        {
            QueryParamCollection queryParams = new QueryParamCollection();

            // Slots 0 to 3 are the parameter prefix, the table, the selected column and the ID
            // column, so the parameter name is the prefix followed by the ID column name.
            string selectText = string.Format("select {2} from {1} where {3}={0}{3}",
                QueryParam.ParamsPref, SyncConst.MDSClient.TableName,
                SyncConst.MDSClient.ClientSareaID,
                SyncConst.MDSClient.MDSClientID
            );

            // One parameter, keyed by the ID column name. GetDeviceSArea sets it under the same
            // name before each query.
            queryParams.Add(new QueryParam(SyncConst.MDSClient.TableName, SyncConst.MDSClient.MDSClientID, SyncConst.MDSClient.MDSClientID));

            return new PrepQuery(selectText, queryParams);
        }
        #endregion
        #endregion
    }
}
