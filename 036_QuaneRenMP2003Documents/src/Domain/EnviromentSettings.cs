/*
 * Loads the session's environment parameters once, in the constructor, and exposes them as
 * read-only properties. Each value comes from its own EnviromentGateway lookup. Missing or blank
 * parameters fall back to defaults: the currency name to DefaultCurrencyName, the SArea list to
 * the single zero SArea, the prefix flag to false and the prefix to an empty string. Values are
 * not reloaded after construction.
 */
using System;
using QuaneRen.Globals;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Documents.Gateways;
using QuaneRen.MP2003.Documents.Services;


namespace QuaneRen.MP2003.Documents.Domain
{
    /// <summary>
    /// Класс настройек окружения
    /// </summary>
    public sealed class EnviromentSettings : SessionContextObject
    {

        // Название валюты по умолчанию
        private static readonly string DefaultCurrencyName = "грн";
        /// <summary>
        /// Fixed value returned by DocNumMaxLength; it is not read from the parameters.
        /// </summary>
        private static readonly int DefaultDocNumMaxLength = 10; 

        /// <summary>
        /// Инициализация объекта EnviromentSettings
        /// </summary>
        /// <param name="session">Текущая сессия менеджера документов</param> 
        internal EnviromentSettings(Session session)
            : base(session)
        {
            // If any loader throws, construction fails, so an existing object has all of its
            // settings loaded.
            LoadSettings();
        }


        /// <summary>
        /// Максимальная длина номера документа
        /// </summary>
        public int DocNumMaxLength
        {
            get
            {
                return DefaultDocNumMaxLength;
            }
        }
        

        /// <summary>
        /// Текущая валюта
        /// </summary>
        public string CurrencyName
        {
            get
            {
                return currencyName;
            }
        }


        private string currencyName = "";

        /// <summary>
        /// Replaced by LoadSettings; LoadSAreaList never returns null, so SAreaList and
        /// SupportAllSArea always have an array to work on.
        /// </summary>
        private SArea[] sareaList = new SArea[0];

        /// <summary>
        /// Системный ID
        /// </summary> 
        public int SystemID 
        { 
            get 
            { 
                return systemID; 
            } 
        }

        private int systemID;


        /// <summary>
        /// Имя ПК, вычисляется по SystemID
        /// </summary>
        public string MachineName
        {
            get
            {

                // Derived only from SystemID; for example, a SystemID of 12 gives "PDT 12".
                return "PDT " + systemID.ToString();
            }
        }


        /// <summary>
        /// Доступные СМ
        /// </summary>
        public SArea[] SAreaList
        {
            get { return sareaList; }
        }


        /// <summary>
        /// Если истина, то доступ ко всем СМ
        /// </summary>
        public bool SupportAllSArea
        {
            // True when the list holds the zero SArea, which LoadSAreaList returns alone for a
            // missing or blank parameter or one containing 0.
            get
            {
                foreach (SArea item in sareaList)
                {
                    if (item.IsZeroSArea) return true;
                }

                return false;
            }
        }


        /// <summary>
        /// Признак: использовать префикс документов, установленный в инструменте
        /// соответствующей СМ
        /// </summary>
        public bool OverrideDocNumPrefix
        {
            get { return overrideDocNumPrefix; }
        }

        private bool overrideDocNumPrefix;


        /// <summary>
        /// Префикс. Используется только в случае OverrideDocNumPrefix = false
        /// </summary>
        public string DocNumPrefix
        {
            get { return docNumPrefix; }
        }

        private string docNumPrefix = "";

        /// <summary>
        /// No loader depends on another's result, so the order only decides which failure surfaces
        /// first.
        /// </summary>
        private void LoadSettings()
        {
            currencyName = LoadCurrencyName(this.Session);
            sareaList = LoadSAreaList(this.Session);
            systemID = LoadSystemID(this.Session);
            overrideDocNumPrefix = LoadOverrideDocNumPrefix(Session);
            docNumPrefix = LoadDocNumPrefix(Session);
        }




        internal static SArea[] LoadSAreaList(Session session)
        {
            if (session == null)
                throw new ArgumentNullException(CultureStrings.SessionIsNull);

            EnviromentGateway gateway = new EnviromentGateway(session.DataProvider);

            object obj = gateway.GetMDSParameter(SyncConst.MDSCfg.SAreaKey);

            // A null, DBNull or blank parameter yields just the zero SArea.
            if (obj == null || obj is DBNull) return new SArea[] { SArea.ZeroSArea };

            string s = obj.ToString().Trim();
            if (s.Length == 0)
                return new SArea[] { SArea.ZeroSArea };

            System.Collections.Generic.List<SArea> list = new System.Collections.Generic.List<SArea>();

            string[] aSAreaStr = s.Split(DBConst.SAreaDelimiter);

            foreach (string item in aSAreaStr)
            {
                // Empty pieces, such as those left by a trailing delimiter, are skipped;
                // Convert.ToInt32 tolerates surrounding spaces but throws FormatException on
                // non-numeric text.
                if (item.Trim().Length == 0) continue;

                int sareaID = Convert.ToInt32(item);

                // A 0 anywhere overrides the whole list: areas already loaded are dropped and only
                // the zero SArea is returned. For example, pieces 5, 0 and 7 give just the zero
                // SArea.
                if (sareaID == 0)
                    return new SArea[] { SArea.ZeroSArea };

                // An ID that SArea.LoadAlive cannot find is logged as an alert and left out, so
                // the result is empty if no ID is found.
                try
                {
                    SArea area = SArea.LoadAlive(sareaID, session);
                    list.Add(area);
                }
                catch (NotFoundException ex)
                {
                    Log.Write(ex, Log.MessageType.Alert, null);
                }
            }

            return list.ToArray();
        }


        private static int LoadSystemID(Session session)
        {

            if (session == null)
                throw new ArgumentNullException(CultureStrings.SessionIsNull);

            EnviromentGateway gateway = new EnviromentGateway(session.DataProvider);

            // Convert.ToInt32 turns a null parameter into 0 and throws InvalidCastException for
            // DBNull.
            return Convert.ToInt32(gateway.GetMDSParameter(SyncConst.MDSCfg.SystemIDKey));

        }


        private static bool LoadOverrideDocNumPrefix(Session session)
        {
            if (session == null)
                throw new ArgumentNullException(CultureStrings.SessionIsNull);

            EnviromentGateway gateway = new EnviromentGateway(session.DataProvider);

            object obj = gateway.GetMDSDocManagerParameter(SyncConst.MDSDocManagerCfg.UseMDSDocPrefix);

            // DBNull and null are tested before conversion because Convert.ToInt32 throws on
            // DBNull; any nonzero value means true.
            if (obj is DBNull || obj == null || Convert.ToInt32(obj) == 0)
                return false;
            else
                return true;
        }


        private static string LoadDocNumPrefix(Session session)
        {
            if (session == null)
                throw new ArgumentNullException(CultureStrings.SessionIsNull);

            EnviromentGateway gateway = new EnviromentGateway(session.DataProvider);

            object obj = gateway.GetMDSDocManagerParameter(SyncConst.MDSDocManagerCfg.MDSDocPrefix);

            // The value is cast directly, so it must already be a string; it is returned
            // untrimmed.
            if (obj is DBNull || obj == null)
                return "";
            else
                return (string)obj;
        }


        private static string LoadCurrencyName(Session session)
        {
            if (session == null)
                throw new ArgumentNullException(CultureStrings.SessionIsNull);

            EnviromentGateway gateway = new EnviromentGateway(session.DataProvider);

            object obj = gateway.GetMDSDocManagerParameter(SyncConst.MDSDocManagerCfg.CurrencyName);

            // Null, DBNull and whitespace-only values fall back to DefaultCurrencyName; any other
            // value is returned trimmed.
            if (obj is DBNull || obj == null)
                return DefaultCurrencyName;

            string properVal = ((string)obj).Trim();

            if (properVal.Length == 0)
                properVal = DefaultCurrencyName;

            return properVal;
        }
    }

}
