/*
 * Loads, edits and saves the kiosk terminal settings: a list of kiosk connections with their
 * driver parameters, plus one common cash profile ID. Load picks the kiosk driver whose DeviceName
 * equals a fixed identifier. It then reads the settings tables and creates a new driver instance
 * for each stored kiosk to hold that kiosk's parameters. Load must succeed before CreateDevice or
 * driver creation can work, because both need deviceInfo. Save rewrites all three tables from
 * memory in one transaction, unless the caller already holds one, and every use of the database
 * accessor is locked on it.
 */
namespace QuaneRen.MP2003.MobileDataServer.Service.KioskTerm
{
    using System;
    using System.Collections.Generic;
    using System.Data;

    using QuaneRen.Globals;
    using QuaneRen.MP2003.Globals;
    using QuaneRen.MP2003.DataProviders;
    using QuaneRen.Devices;
    using QuaneRen.Devices.Kiosks;
    using QuaneRen.MP2003.Wrappers;

    internal class SettingsMain
    {
        /// <summary>
        /// Prepared queries are built once per instance and keep their parameter values between
        /// runs, so every caller sets all parameters before executing.
        /// </summary>
        PrepQuery getSAreaByClientIDQuery = GetSAreaByClientIDQuery();
        PrepQuery getDeviceParamsQuery = GetDeviceParamsQuery();
        PrepQuery deleteDevicesQuery = GetDeleteDevicesQuery();
        PrepQuery deleteCommonSettingsQuery = GetDeleteCommonSettingsQuery();

        /// <summary>
        /// Compared with DeviceDriver.DeviceName to choose the kiosk driver from all installed
        /// kiosk drivers.
        /// </summary>
        const string deviceName = "3C8F2892-1BAB-4ee4-B1B8-78AD5DDE4F4A";

        IMPDataBase baseAccessor;
        /// <summary>
        /// Driver descriptor chosen by Load. It is null until Load succeeds and is reset to null
        /// when Load fails.
        /// </summary>
        DeviceInfo deviceInfo;

        PrepQuery insertDeviceQuery = GetInsertDeviceQuery();
        PrepQuery insertCommonParamQuery = GetInsertCommonParamQuery();
        PrepQuery insertDeviceParamQuery = GetInsertDeviceParamQuery();

        /// <summary>
        /// Null means no cash profile is selected. SaveProfileSettings stores null as an empty
        /// string, and LoadSettings reads an empty string back as null.
        /// </summary>
        int? cashProfileID = null;

        /// <summary>
        /// In-memory kiosk list, filled by LoadSettings, edited by callers through Devices, and
        /// written to the database by Save.
        /// </summary>
        List<Kiosk> kioskList = new List<Kiosk>();

        public SettingsMain(IMPDataBase baseAccessor)
        {
            this.baseAccessor = baseAccessor;
        }

        /// <summary>
        /// Closes the driver found by an earlier call before searching again, so a repeated Load
        /// does not leave the previous driver open. On any failure it logs the exception, leaves
        /// deviceInfo null and rethrows.
        /// </summary>
        public void Load()
        {
            try
            {
                kioskList.Clear();

                if (deviceInfo != null)
                {
                    deviceInfo.DeviceDriver.Close();
                    deviceInfo = null;
                }

                bool found = false;
                // Only the first driver whose name matches is used.
                DeviceInfo[] fcrDrivers = DeviceInfo.GetDevices(DeviceType.Kiosk);

                foreach (DeviceInfo info in fcrDrivers)
                {
                    if (info.DeviceDriver.DeviceName == deviceName)
                    {
                        deviceInfo = info;
                        found = true;
                        break;
                    }
                }

                // LoadSettings creates drivers from deviceInfo, so loading stops here when no
                // driver matches.
                if (!found)
                    throw new DeviceException(CultureStrings.DriverNotFound);

                LoadSettings();
            }
            catch (Exception ex)
            {
                Log.Write(ex);
                deviceInfo = null;

                throw;
            }
        }

        /// <summary>
        /// Replaces all stored settings with the in-memory state. It empties the parameter and
        /// device tables, inserts one device row per kiosk and one parameter row per driver
        /// parameter, then rewrites the common settings. It begins and ends a transaction only when
        /// none is open; otherwise commit and rollback belong to the caller.
        /// </summary>
        public void Save()
        {
            bool useTransaction = false;

            lock (baseAccessor)
            {
                try
                {
                    if (!baseAccessor.InTransaction())
                    {
                        baseAccessor.BeginTransaction();
                        useTransaction = true;
                    }

                    IMPDbCommandExecuter executer = baseAccessor;

                    // Parameter rows are deleted along with device rows, so a kiosk removed from
                    // the list leaves no stored parameters behind.
                    executer.ExecuteNonQuery(new PrepQuery(
                        String.Format("delete from {0}", SyncConst.MDSKioskTermCfg.TableName),
                        new QueryParamCollection()));
                    executer.ExecuteNonQuery(deleteDevicesQuery);
                    foreach (Kiosk kiosk in kioskList)
                    {
                        // The shared insert queries get fresh values for each kiosk and each
                        // parameter before every execution.
                        insertDeviceQuery.Parameters.SetValue(
                            SyncConst.MDSKioskTerm.DeviceID, kiosk.Id);
                        insertDeviceQuery.Parameters.SetValue(
                            SyncConst.MDSKioskTerm.PortNumber, kiosk.Port.Number);

                        executer.ExecuteNonQuery(insertDeviceQuery);

                        foreach (Parameter parameter in kiosk.KioskServer.Parameters)
                        {
                            insertDeviceParamQuery.Parameters.SetValue(
                                SyncConst.MDSKioskTermCfg.DeviceID, kiosk.Id);
                            insertDeviceParamQuery.Parameters.SetValue(
                                SyncConst.MDSKioskTermCfg.Key, parameter.Key);
                            // Values are stored as text through Parameter.ToString. LoadSettings
                            // converts them back according to the parameter's type.
                            insertDeviceParamQuery.Parameters.SetValue(
                                SyncConst.MDSKioskTermCfg.Value, parameter.ToString());
                            
                            executer.ExecuteNonQuery(insertDeviceParamQuery);
                        }
                    }             

                    SaveProfileSettings(baseAccessor);
                    
                    if (useTransaction)
                        baseAccessor.EndTransaction(true);
                }
                catch (Exception)
                {
                    // Rolls back only a transaction this method started; the exception is rethrown
                    // either way.
                    if (useTransaction)
                        baseAccessor.EndTransaction(false);
                    throw;
                }
            }
        }

        public List<Kiosk> Devices
        {
            get { return kioskList; }
        }

        /// <summary>
        /// Chooses an ID one higher than the largest existing ID, or 1 for an empty list. For
        /// example, with kiosks 1 and 4, profile goes 1→2→5. The new kiosk uses serial port 1 and
        /// is not added to Devices. It needs deviceInfo from a successful Load.
        /// </summary>
        public Kiosk CreateDevice()
        {
            int profile = 1;
            foreach (Kiosk dev in kioskList)
                if (profile <= dev.Id)
                    profile = dev.Id + 1;

            IKioskServer driver = CreateDeviceDriver();

            return new Kiosk(profile, new Port(PortType.SerialPort, 1), driver);
        }

        /// <summary>
        /// Passing null for clientID throws when ToUpper is called on it. The method returns null
        /// when no row matches or the column is NULL; otherwise it returns the scalar converted to
        /// int.
        /// </summary>
        public int? GetDeviceSArea(string clientID)
        {
            clientID = clientID.ToUpper();

            lock (baseAccessor)
            {
                getSAreaByClientIDQuery.Parameters.SetValue(SyncConst.MDSClient.MDSClientID, clientID);
                IMPDbCommandExecuter queryExecuter = baseAccessor;
                object scalarValue = queryExecuter.GetScalar(getSAreaByClientIDQuery);
                if (scalarValue == null || scalarValue is DBNull)
                { 
                    return null;
                }

                return Convert.ToInt32(scalarValue);
            }
        }

        #region Общие настройки

        public int? CashProfileID
        {
            get { return cashProfileID; }
            set { cashProfileID = value; }
        }

        /// <summary>
        /// Resolves the stored ID through ReceiptProfileFactory on every read, and returns null
        /// when no ID is set.
        /// </summary>
        public CashProfileInfo ReceiptProfileInfo
        {
            get 
            {
                if (!cashProfileID.HasValue)
                    return null;

                return ReceiptProfileFactory.FindCashProfile(cashProfileID.Value); 
            }
        }

        public List<CashProfileInfo> GetCashProfileList()
        { 
            return ReceiptProfileFactory.LoadCashProfiles();
        }

        #endregion

        /// <summary>
        /// Replaces the in-memory state with the common cash profile ID and every stored kiosk.
        /// cashProfileID is reset first, so it stays null when the common row is missing or its
        /// value is empty. On failure the kiosk list is cleared and the exception rethrown.
        /// </summary>
        void LoadSettings()
        {
            try
            {
                cashProfileID = null;
                kioskList.Clear();

                lock (baseAccessor)
                {
                    DataTable comTable = baseAccessor.GetDir(SyncConst.MDSKioskTermComCfg.TableName);

                    // Rows.Find searches the table's primary key for the cash profile setting key
                    // and returns null when that setting is absent.
                    DataRow comRow = comTable.Rows.Find(SyncConst.MDSKioskTermComCfg.CashProfileIDKey);
                    if (comRow != null)
                    {
                        object value = comRow[SyncConst.MDSKioskTermComCfg.Value];
                        // The value is cast to string, and an empty string means no profile,
                        // matching what SaveProfileSettings writes for null.
                        if (value != null && !(value is DBNull) && ((string)value).Length > 0)
                            cashProfileID = Convert.ToInt32(value);
                    }

                    DataTable defTable = baseAccessor.GetDir(SyncConst.MDSKioskTerm.TableName);
                    
                    foreach (DataRow row in defTable.Rows)
                    {
                        // Each stored kiosk gets its own new driver instance. Parameters without a
                        // stored row keep the values the new driver gives them.
                        IKioskServer driver = CreateDeviceDriver();

                        int id = Convert.ToInt32(row[SyncConst.MDSKioskTerm.DeviceID]);
                        int portNumber = Convert.ToInt32(row[SyncConst.MDSKioskTerm.PortNumber]);
                        
                        // Читаем токены для конкретного драйвера
                        getDeviceParamsQuery.Parameters.SetValue(SyncConst.MDSKioskTermCfg.DeviceID, id);

                        DataTable paramTable = baseAccessor.GetDir(getDeviceParamsQuery, false);

                        // For each driver parameter, every stored row with the same key is
                        // applied. Rows whose key the driver does not declare are ignored, and
                        // when two rows share a key the later one wins.
                        foreach (Parameter parameter in driver.Parameters)
                        { 
                            foreach (DataRow paramRow in paramTable.Rows)
                            {
                                int key = Convert.ToInt32(paramRow[SyncConst.MDSKioskTermCfg.Key]);
                                if (parameter.Key != key) continue;
                                
                                // Char and Int values are parsed as integers, while Byte and
                                // String values are kept as text. Any other type aborts the whole
                                // load.
                                switch (parameter.Type)
                                {
                                    case Parameter.ParametrType.Char:
                                    case Parameter.ParametrType.Int:    
                                        parameter.IntValue = Convert.ToInt32(paramRow[SyncConst.MDSKioskTermCfg.Value]);
                                    break;
                                    
                                    case Parameter.ParametrType.Byte:
                                    case Parameter.ParametrType.String:
                                        parameter.StringValue = Convert.ToString(paramRow[SyncConst.MDSKioskTermCfg.Value]);
                                    break;

                                    default:
                                        throw new DeviceException(CultureStrings.UnknownParamType);
                                }               
                            }
                        }

                        // Stored kiosks always use a serial port with the saved number.
                        kioskList.Add(new Kiosk(id, new Port(PortType.SerialPort, portNumber), driver));                    
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Write(ex);
                kioskList.Clear();

                throw;
            }
        }

        /// <summary>
        /// Deletes the common settings, then writes back one row holding the cash profile ID
        /// through the table schema and UpdateDir. It runs inside Save's lock and transaction.
        /// </summary>
        void SaveProfileSettings(IMPDataBase baseAccessor)
        { 
            IMPDbCommandExecuter executer = baseAccessor;

            executer.ExecuteNonQuery(deleteCommonSettingsQuery);

            DataTable tbl = baseAccessor.GetDirSchema(SyncConst.MDSKioskTermComCfg.TableName);
            DataRow newRow = tbl.NewRow();

            newRow[SyncConst.MDSKioskTermComCfg.Key] = SyncConst.MDSKioskTermComCfg.CashProfileIDKey;
            if (cashProfileID == null)
                newRow[SyncConst.MDSKioskTermComCfg.Value] = "";
            else
                newRow[SyncConst.MDSKioskTermComCfg.Value] = this.cashProfileID.Value.ToString();

            tbl.Rows.Add(newRow);
            baseAccessor.UpdateDir(tbl);
        }

        /// <summary>
        /// Creates a new object of the same concrete type as the chosen driver, which needs a
        /// public parameterless constructor. deviceInfo must already be set by Load.
        /// </summary>
        IKioskServer CreateDeviceDriver()
        {
            return (IKioskServer)Activator.CreateInstance(deviceInfo.DeviceDriver.GetType());
        }

        #region Statics

        /// <summary>
        /// Yields "select ClientSareaID from client table where MDSClientID = prefix+MDSClientID".
        /// Each parameter is named after its column with QueryParam.ParamsPref in front.
        /// </summary>
        static PrepQuery GetSAreaByClientIDQuery()
        {
            QueryParamCollection queryParams = new QueryParamCollection();

            String sql =
                String.Format("select {2} from {1} where {3}={0}{3}",
                    QueryParam.ParamsPref,
                    SyncConst.MDSClient.TableName,
                    SyncConst.MDSClient.ClientSareaID,
                    SyncConst.MDSClient.MDSClientID);

            queryParams.Add(new QueryParam(
                SyncConst.MDSClient.TableName,
                SyncConst.MDSClient.MDSClientID,
                SyncConst.MDSClient.MDSClientID));

            return new PrepQuery(sql, queryParams);
        }

        /// <summary>
        /// Selects all parameter rows of one device. LoadSettings sets DeviceID before each run.
        /// </summary>
        static PrepQuery GetDeviceParamsQuery()
        {
            QueryParamCollection queryParams = new QueryParamCollection();

            string sql = String.Format("select * from {1} where {2}={0}{2}",
                QueryParam.ParamsPref,
                SyncConst.MDSKioskTermCfg.TableName,
                SyncConst.MDSKioskTermCfg.DeviceID);

            queryParams.Add(new QueryParam(
                SyncConst.MDSKioskTermCfg.TableName,
                SyncConst.MDSKioskTermCfg.DeviceID,
                SyncConst.MDSKioskTermCfg.DeviceID));

            return new PrepQuery(sql, queryParams);
        }

        /// <summary>
        /// Inserts one device row. Both parameters are named after their columns, so Save sets them
        /// by the column constants.
        /// </summary>
        static PrepQuery GetInsertDeviceQuery()
        {
            QueryParamCollection queryParams = new QueryParamCollection();

            string sql = String.Format("insert into {1}({2},{3}) values({0}{2},{0}{3})",
                QueryParam.ParamsPref,
                SyncConst.MDSKioskTerm.TableName,
                SyncConst.MDSKioskTerm.DeviceID,
                SyncConst.MDSKioskTerm.PortNumber);

            queryParams.Add(new QueryParam(
                SyncConst.MDSKioskTerm.TableName,
                SyncConst.MDSKioskTerm.DeviceID,
                SyncConst.MDSKioskTerm.DeviceID));
            queryParams.Add(new QueryParam(
                SyncConst.MDSKioskTerm.TableName,
                SyncConst.MDSKioskTerm.PortNumber,
                SyncConst.MDSKioskTerm.PortNumber));

            return new PrepQuery(sql, queryParams);
        }

        /// <summary>
        /// Inserts one parameter row holding device ID, key and text value, each parameter named
        /// after its column.
        /// </summary>
        static PrepQuery GetInsertDeviceParamQuery()
        {
            QueryParamCollection queryParams = new QueryParamCollection();

            string sql = String.Format("insert into {1}({2},{3},{4}) values({0}{2},{0}{3},{0}{4})",
                QueryParam.ParamsPref,
                SyncConst.MDSKioskTermCfg.TableName,
                SyncConst.MDSKioskTermCfg.DeviceID,
                SyncConst.MDSKioskTermCfg.Key,
                SyncConst.MDSKioskTermCfg.Value);
           
            queryParams.Add(new QueryParam(
                SyncConst.MDSKioskTermCfg.TableName,
                SyncConst.MDSKioskTermCfg.DeviceID,
                SyncConst.MDSKioskTermCfg.DeviceID));
            queryParams.Add(new QueryParam(
                SyncConst.MDSKioskTermCfg.TableName,
                SyncConst.MDSKioskTermCfg.Key,
                SyncConst.MDSKioskTermCfg.Key));
            queryParams.Add(new QueryParam(
                SyncConst.MDSKioskTermCfg.TableName,
                SyncConst.MDSKioskTermCfg.Value,
                SyncConst.MDSKioskTermCfg.Value));

            return new PrepQuery(sql, queryParams);
        }

        static PrepQuery GetInsertCommonParamQuery()
        {
            QueryParamCollection queryParams = new QueryParamCollection();

            string sql = String.Format("insert into {1}({2},{3}) values({0}{2},{0}{3})",
                QueryParam.ParamsPref,
                SyncConst.MDSKioskTermComCfg.TableName,
                SyncConst.MDSKioskTermComCfg.Key,
                SyncConst.MDSKioskTermComCfg.Value);

            queryParams.Add(new QueryParam(
                SyncConst.MDSKioskTermComCfg.TableName,
                SyncConst.MDSKioskTermComCfg.Key,
                SyncConst.MDSKioskTermComCfg.Key));
            queryParams.Add(new QueryParam(
                SyncConst.MDSKioskTermComCfg.TableName,
                SyncConst.MDSKioskTermComCfg.Value,
                SyncConst.MDSKioskTermComCfg.Value));

            return new PrepQuery(sql, queryParams);
        }

        /// <summary>
        /// Unfiltered delete that empties the whole device table.
        /// </summary>
        static PrepQuery GetDeleteDevicesQuery()
        {
            QueryParamCollection queryParams = new QueryParamCollection();
            string sql = String.Format("delete from {0}", SyncConst.MDSKioskTerm.TableName);

            return new PrepQuery(sql, queryParams);
        }

        /// <summary>
        /// Unfiltered delete that empties the whole common settings table.
        /// </summary>
        static PrepQuery GetDeleteCommonSettingsQuery()
        {
            QueryParamCollection queryParams = new QueryParamCollection();
            string sql = String.Format("delete from {0}", SyncConst.MDSKioskTermComCfg.TableName);

            return new PrepQuery(sql, queryParams);
        }

        #endregion
    }

    /// <summary>
    /// One configured kiosk connection: a fixed ID, a port that can be replaced, and the driver
    /// instance holding its parameter values.
    /// </summary>
    internal class Kiosk
    {
        int id;
        IKioskServer kioskServer;
        Port port;

        public Kiosk(int id, Port port, IKioskServer kioskServer)
        {
            this.id = id;
            this.port = port;
            this.kioskServer = kioskServer;
        }

        public int Id
        {
            get { return id; }
        }   
        
        public Port Port
        {
            get { return port; }
            set { port = value; }
        }
        
        public IKioskServer KioskServer
        {
            get { return kioskServer; }
        }

        /// <summary>
        /// Display text built from ConnectionLabelFormat with the kiosk ID filled in.
        /// </summary>
        public override string ToString()
        {
            return string.Format(CultureStrings.ConnectionLabelFormat, id);
        }
    }
}
