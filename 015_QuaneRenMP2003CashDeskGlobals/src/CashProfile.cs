/*
 * Keeps the cash desk configuration in one CashProfileDataSet. Local profiles (profile, device,
 * device-parameter and system-type rows) come from the local database or a supplied dataset, and
 * the online profile data comes from the data source: sales area, firm, loyalty club, cash profile
 * with colors, parameters, hot keys, syslog settings, halls and places. LoadSettings must run
 * first: LoadLocalProfile merges the local tables, builds the online profile list and picks the
 * current local row, and only then LoadOnlineProfile loads everything keyed by that row's sales
 * area and online profile id and fills the sub-objects. Most properties read and write the current
 * local row directly, so they need a loaded profile. SaveSettings rewrites the local tables
 * through the database kept from the last load, and GetUniqueInstance hands out a shared instance.
 */
using System.Data; 
using System.Collections;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Collections.Generic;

using Const = QuaneRen.MP2003.CashDesk.Globals.Const; 

using QuaneRen.Globals;
using QuaneRen.Devices;
using QuaneRen.Devices.Printers;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.CashDesk.Globals.Exceptions;

namespace QuaneRen.MP2003.CashDesk.Globals {
	public sealed partial class CashProfile {
	    
	    /// <summary>
	    /// Dataset that every loaded table is merged into. LoadSettings replaces it with a new one
	    /// on each call. It is set to null when reading local tables fails, which makes
	    /// IsLocalProfileInit report false.
	    /// </summary>
	    private CashProfileDataSet profileData;
        /// <summary>
        /// Local profile row that backs most properties below. While it is null those properties
        /// throw a NullReferenceException, except ProfileId, which returns -1.
        /// </summary>
        private CashProfileDataSet.LOCALCASHPROFILERow currentProfile;

		// Профиль устройств
		private DevicesProfile devices;
		// Профиль подсистем
		private SubsystemsProfile subsystems;
		// Цветовой профиль
		private CashColor сolors = new CashColor();
		// профиль быстрых клавиш
		private CashFastKey fastKeys = new CashFastKey();
		// Профиль кассира 
		private CashierInfo cashier = new CashierInfo();
		// Профиль параметров кассы
		private CashParameters parameters = new CashParameters();
        // Возможности принтера
        private PrinterFeatures printerFeatures = new PrinterFeatures();
		// профиль зон
        private HallManager hallProfile = new HallManager();
        //профили онлайн касс
        private List<OnlineProfile> onlineProfiles = new List<OnlineProfile>();
        /// <summary>
        /// Set to true only at the end of a LoadOnlineProfile run that reached its last step
        /// without an exception.
        /// </summary>
        private bool isOnlineProfileLoad;

	    /// <summary>
	    /// Database passed to the last LoadSettings call. SaveSettings writes through it, so saving
	    /// needs a prior load.
	    /// </summary>
	    private IMPDataBase localDataBase;

        /// <summary>
        /// These ids are filled by LoadOnlineProfile from the sales area, firm and loyalty club
        /// rows. They stay null when the sales area is ignored or no value is found.
        /// </summary>
        private int? сurrencyId = null;
        private int? loyaltyClubId = null;
        private int? accumAccountTypeId = null;
        private int? bonusAccountTypeId = null;

        /// <summary>
        /// Copied from the ignoreSarea argument on each LoadSettings call.
        /// </summary>
        private bool ignoreSarea;
        private string loyaltyClubName;
        /// <summary>
        /// The self-service ids are read from file settings in LoadLocalProfile when no external
        /// dataset is given, and written back by SaveSettings.
        /// </summary>
        private int selfServiceHallId;
        private int selfServicePlaceId;

        public int CashDeskId
        {
            get { return currentProfile.CASHDESKID; }
            set { currentProfile.CASHDESKID = value; }
        }

        public string CashDeskName
        {
            get { return currentProfile.CASHDESKNAME; }
            set { currentProfile.CASHDESKNAME = value; }
        }

		public string DataServerPath {
            get { return currentProfile.DATASERVERNAME; }
            set { currentProfile.DATASERVERNAME = value; }
        }

        public bool IsTrainingMode
        {
            // Stored as a short. Only 1 reads as true; 0, 2 or any other value reads as false.
            get { return (currentProfile.TRAININGMODE == 1); }
            set { currentProfile.TRAININGMODE = (short)(value ? 1 : 0); }
        }

        public ProfileNameId[] Profiles
        {
            // Builds a name/id pair for every local profile row that is not marked Deleted. Rows
            // deleted but not yet saved are left out.
            get {
                ArrayList list = new ArrayList();
                foreach (CashProfileDataSet.LOCALCASHPROFILERow row in this.profileData.LOCALCASHPROFILE)
                {
                    if (row.RowState != DataRowState.Deleted) {
                        list.Add(new CashProfile.ProfileNameId(row.LOCALCASHPROFILENAME, row.LOCALCASHPROFILEID));
                    }
                }
                return (CashProfile.ProfileNameId[])list.ToArray(typeof(CashProfile.ProfileNameId));
            }
        }

        /// <summary>
        /// LoadSettings uses this sales area id to select the sales area row unless the sales area
        /// is ignored.
        /// </summary>
        public int SareaId
        {
            get { return currentProfile.SAREAID; }
            set
            {
                currentProfile.SAREAID = value;
            }
        }

        public int? CurrencyId
        {
            get { return this.сurrencyId; }
        }

        public int? LoyaltyClubId
        {
            get { return loyaltyClubId; }
        }

        public string LoyaltyClubName
        {
            get { return loyaltyClubName; }
        }

        public int? BonusAccountTypeId
        {
            get { return bonusAccountTypeId; }
        }

        public int? AccumAccountTypeId
        {
            get { return accumAccountTypeId; }
        }

        public string ProfileName
        {
            get { return currentProfile.LOCALCASHPROFILENAME; }
            set { currentProfile.LOCALCASHPROFILENAME = value; }
        }

        public string GUIName
        {
            // Returns a fixed constant string whatever profile is loaded; it does not read the
            // GUINAME column.
            get { return "5D8ACA8C-25FB-4b5e-B05C-A1BB58331FD6"; }
        }

        /// <summary>
        /// Данные онлайн профиля выбраного для даного локалного профиля
        /// </summary>
        public OnlineProfile OnlineProfileLocalValue
        {
            get
            {
                // The GUINAME column of the local row holds the chosen online profile id as text.
                // Text that does not parse as an integer, such as an empty string, gives -1, which
                // matches the placeholder entry with id -1 that LoadLocalProfile puts first in the
                // list.
                int profileId;
                if (!int.TryParse(currentProfile.GUINAME, out profileId))
                    profileId = -1;
        
                foreach (var onlineProfile in OnlineProfiles)
                {
                    if (profileId == onlineProfile.ProfileId)
                        return onlineProfile;
                }
                // If no id matches, the first entry is used; that is the placeholder whenever
                // LoadLocalProfile has run. A fresh placeholder is built only if the list is
                // empty.
                return OnlineProfiles.Length > 0 ? OnlineProfiles[0] : new OnlineProfile(CashDeskGlobalsStings.GetString(2600), -1);
            }
            set
            {
                // Stores the id as text in the local row; a null value throws.
                currentProfile.GUINAME = value.ProfileId.ToString();
            }
        }

        /// <summary>
        /// данные всех онлайн профилей (участвует загрузка пользователей и подразделений)
        /// </summary>
        public OnlineProfile[] OnlineProfiles
        {
            // List.ToArray returns a new array on each call, so changing the returned array does
            // not change the stored list.
            get { return this.onlineProfiles.ToArray(); }
        }

        /// <summary>
        /// Признак того, что данные локальных профилей загружены
        /// </summary>
        public bool IsLocalProfileInit
        {
            get { return this.profileData != null; }
        }

        public bool IsOnlineProfileLoad
        {
            get { return isOnlineProfileLoad; }
        }

        /// <summary>
        /// Индекс профиля из которого считываем данные
        /// </summary>	
        public int ProfileId
        {
            // -1 stands for "no current profile", so this property never dereferences a null row.
            get { return (this.currentProfile == null ? -1 : this.currentProfile.LOCALCASHPROFILEID); }
        }

		public bool AsExplorer {
            // LoadLocalProfile and SaveSettings copy this flag into
            // LocalCompManagment.StartLikeExplorer.
            get { return (currentProfile.ASEXPLORER == 1); }
            set { currentProfile.ASEXPLORER = (short)(value ? 1 : 0); }
        }

        public bool ShotDownComp
        {
            // Same 1/0 short encoding as IsTrainingMode.
            get { return (currentProfile.SHOTDOWNCOMP == 1); }
            set { currentProfile.SHOTDOWNCOMP = (short)(value ? 1 : 0); }
        }

		/// Настройки подключеных устройств
		public DevicesProfile Devices 
        {
			// Rebuilt by SetActiveProfile each time a local row is chosen. It is null before a
			// load and after a failed selection.
			get { return this.devices; }
		}

		// Настройки поключенных подсистем
		public SubsystemsProfile Subsystems 
        {
			// Built with a reference to this CashProfile as well as the dataset and the local
			// profile id.
			get { return this.subsystems; }
		}

		// цвета отображения
		public CashColor Colors 
        {
			get { return this.сolors; }
		}

		// быстрые клавиши
		public CashFastKey CashFastKeys 
        {
			get { return this.fastKeys; }
		}

		// профиль кассира
		public CashierInfo Cashier 
        {
			get { return this.cashier; }
		}

		// параметры кассы
		public CashParameters Parameters 
        {
			get { return this.parameters; }
		}

        public int CashDescExtId
        {
            get 
            { 
                // A null CASHDESKEXTID column reads as 0; the setter always writes a non-null
                // value.
                return currentProfile.IsCASHDESKEXTIDNull() ? 0 : currentProfile.CASHDESKEXTID; 
            } 
            set { currentProfile.CASHDESKEXTID = value; }
        }

        // Возможности подключенного принтера
        public PrinterFeatures PrinterFeatures
        {
            get { return this.printerFeatures; }
            // The setter replaces the whole object; the other sub-profiles have no setter.
            set { this.printerFeatures = value; }
        }

        // профиль зон
        public HallManager HallProfile
        {
            // Initialised from the HALL table in LoadOnlineProfile. Halls are present only when a
            // sales area is used and loadHall is true, so otherwise it is initialised from an
            // empty table.
            get { return this.hallProfile; }
        }

        /// <summary>
        /// Get метод указывающий на то, что при загрузке настроек
        /// не нужно обращать внимания на подразделение рабочего места
        /// </summary>
        public bool IgnoreSarea
        {
            get { return ignoreSarea; }
        }
      

        /// <summary>
        /// Идентификатор места для кассового места для самообслуживания
        /// </summary>
        public int SelfServicePlaceId
        {
            get { return selfServicePlaceId; }
            // Kept in memory and saved to file settings by SaveSettings.
            set { selfServicePlaceId = value; }
        }

        public int SelfServiceHallId
        {
            get { return selfServiceHallId; }
            set { selfServiceHallId = value; }
        }

		/// конструктор
		public CashProfile () {
		}

        public partial class CashParameters
        {
            /// <summary>
            /// References to typed tables of the shared dataset, set by Init. Before Init each
            /// lookup returns its empty result: false, "" or null.
            /// </summary>
            private CashProfileDataSet.CASHPROFILEPVGDataTable iPvgTable;
            private CashProfileDataSet.CASHPROFILESPVGDataTable sPvgTable;
            private CashProfileDataSet.CASHPROFILEBPVGDataTable bPvgTable;
            private CashProfileDataSet.SAREARow sareaRow;

            /// <summary>
            /// Second part of the composite key used in every lookup, together with the parameter
            /// code.
            /// </summary>
            private int cashProfileId;

            FastReport.TfrxReportClass warrantyTemplate;
            FastReport.TfrxReportClass avansOutTemplate;

            internal CashParameters()
            {
            }

            /// <summary>
            /// Stores the table references themselves, so rows later merged into the same tables
            /// are seen by the lookups. LoadOnlineProfile calls it again on each load with the new
            /// dataset's tables.
            /// </summary>
            internal void Init(
                CashProfileDataSet.CASHPROFILEPVGDataTable iPvgTable,
                CashProfileDataSet.CASHPROFILESPVGDataTable sPvgTable,
                CashProfileDataSet.CASHPROFILEBPVGDataTable bPvgTable,
                int cashProfileId,
                CashProfileDataSet.SAREARow sareaRow)
            {
                this.iPvgTable = iPvgTable;
                this.sPvgTable = sPvgTable;
                this.bPvgTable = bPvgTable;
                this.sareaRow = sareaRow;

                this.cashProfileId = cashProfileId;
            }


            /// <summary>
            /// Looks up the flag by (parameter code, cash profile id). A missing table or row gives
            /// false; any nonzero stored value gives true, so a stored 2 reads as true.
            /// </summary>
            public bool this[CashPvg pvg]
            {
                get
                {
                    if (iPvgTable == null) return false;
                    CashProfileDataSet.CASHPROFILEPVGRow row = iPvgTable.FindByCASHPROFILEPVGKEYCASHPROFILEID((int)pvg, cashProfileId);
                    if (row == null) return false;
                    return (row.CASHPROFILEPVGVALUE != 0);
                }
            }


            public string GetStringParameter(CashSPvg pvg)
            {
                // A missing table or row, a null value and an empty string all give "", so callers
                // never get null.
                string value = "";
                if (sPvgTable == null) return value;
                CashProfileDataSet.CASHPROFILESPVGRow row = sPvgTable.FindByCASHPROFILESPVGKEYCASHPROFILEID((int)pvg, cashProfileId);
                if (row == null || row.IsCASHPROFILESPVGVALUENull() || row.CASHPROFILESPVGVALUE.Length == 0) return value;
                return row.CASHPROFILESPVGVALUE;
            }


            /// <summary>
            /// Returns null when the table, the row or the value is missing.
            /// </summary>
            public System.Drawing.Image GetImageParameter(CashBPvg pvg)
            {
                System.Drawing.Image value = null;
                if (bPvgTable == null) return value;
                CashProfileDataSet.CASHPROFILEBPVGRow row = bPvgTable.FindByCASHPROFILEBPVGKEYCASHPROFILEID((int)pvg, cashProfileId);
                if (row == null || row.IsCASHPROFILEBPVGVALUENull()) return value;
                // The stream is left open because an Image created by Image.FromStream needs its
                // stream for as long as the image is in use.
                System.IO.MemoryStream stream = new System.IO.MemoryStream(row.CASHPROFILEBPVGVALUE);
                return System.Drawing.Image.FromStream(stream);
            }


            /// <summary>
            /// Returns null when the table, the row or the value is missing. Unlike
            /// GetImageParameter, the bytes are returned without being turned into an image.
            /// </summary>
            public byte[] GetBinaryParameter(CashBPvg pvg)
            {
                byte[] value = null;
                if (bPvgTable == null) return value;
                CashProfileDataSet.CASHPROFILEBPVGRow row = bPvgTable.FindByCASHPROFILEBPVGKEYCASHPROFILEID((int)pvg, cashProfileId);
                if (row == null || row.IsCASHPROFILEBPVGVALUENull()) return value;
                return row.CASHPROFILEBPVGVALUE;
            }
        }

        # region Методы загрузки, записи профилей пользователей - Action
        /// <summary>
        /// Loads the local row marked active and then its online profile. The order matters: the
        /// sales area id and the online profile id are both read from currentProfile, which
        /// LoadLocalProfile sets. Halls are loaded.
        /// </summary>
        public void LoadSettings(IMPDataBase dataBase, bool ignoreSarea)
        {
            this.ignoreSarea = ignoreSarea;
            this.profileData = new CashProfileDataSet();
            this.localDataBase = dataBase;
            // A null profile id makes SetActiveProfile pick the first non-deleted row with
            // ISACTIVE = 1.
            this.LoadLocalProfile(dataBase, null, null);
            // With ignoreSarea, a null sales area is passed. That skips the sales area, firm and
            // loyalty club lookups, the currency and account ids, and halls.
            this.LoadOnlineProfile(dataBase, ignoreSarea ? null : (int?)currentProfile.SAREAID, true);
        }

        public void LoadSettings(IMPDataBase dataBase, int localProfileId, bool ignoreSarea)
        {
            // Selects the local row by id instead of by the active flag; halls are loaded.
            LoadSettings(dataBase, null, localProfileId, ignoreSarea, true);
        }

        /// <summary>
        /// Full overload. When cashProfileDataSet is not null, its tables stand in for the local
        /// tables in the database. loadHall controls whether halls and places are read.
        /// </summary>
        public void LoadSettings(IMPDataBase dataBase, CashProfileDataSet cashProfileDataSet, int localProfileId, bool ignoreSarea, bool loadHall)
        {
            this.ignoreSarea = ignoreSarea;
            this.profileData = new CashProfileDataSet();
            this.localDataBase = dataBase;
            this.LoadLocalProfile(dataBase, cashProfileDataSet, localProfileId);
            this.LoadOnlineProfile(dataBase, ignoreSarea ? null : (int?)currentProfile.SAREAID, loadHall);
        }
        # endregion


        #region Методы - Save, Load
        public void LoadSettings(IMPDataBase dataBase)
        {
            // The shorter overloads pass false for ignoreSarea, so the sales area is always
            // resolved and must exist.
            LoadSettings(dataBase, false);
        }

        public void LoadSettings(IMPDataBase dataBase, int localProfileId)
        {
            LoadSettings(dataBase, localProfileId, false);
        }

        public void LoadSettings(IMPDataBase dataBase, CashProfileDataSet cashProfileDataSet, int localProfileId)
        {
            // Loads halls, the same as the two-argument id overload.
            LoadSettings(dataBase, cashProfileDataSet, localProfileId, false, true);
        }

        public void SaveSettings()
        {
            try
            {
                // Each local table is emptied in the database and then written back from the
                // dataset. The profile table is cleared after the device, parameter and
                // system-type tables and written before them; keep this order when adding tables.
                this.localDataBase.ClearDir(this.profileData.LOCALCASHSYSTYPE, true);
                this.localDataBase.ClearDir(this.profileData.LOCALCASHDEVICEPARAM, true);
                this.localDataBase.ClearDir(this.profileData.LOCALCASHDEVICE, true);
                this.localDataBase.ClearDir(this.profileData.LOCALCASHPROFILE, true);
                this.localDataBase.UpdateDir(this.profileData.LOCALCASHPROFILE);
                this.localDataBase.UpdateDir(this.profileData.LOCALCASHDEVICE);
                this.localDataBase.UpdateDir(this.profileData.LOCALCASHSYSTYPE);
                this.localDataBase.UpdateDir(this.profileData.LOCALCASHDEVICEPARAM);

                // The self-service ids go to file settings, not to the database, matching where
                // LoadLocalProfile reads them.
                QuaneRen.Globals.FileSettings.SetParameter("SelfServicePlaceId", SelfServicePlaceId);
                QuaneRen.Globals.FileSettings.SetParameter("SelfServiceHallId", SelfServiceHallId);

                // SareaId and CashDeskId read currentProfile, so the log parameters are updated
                // only when a profile is selected and a log parameter object exists.
                if (MPLogInfoHolder.LogParam != null && currentProfile != null)
                {
                    MPLogInfoHolder.LogParam.SAreaID = SareaId;
                    MPLogInfoHolder.LogParam.SystemID = CashDeskId;
                }
                if (currentProfile != null)
                {
                    LocalCompManagment.StartLikeExplorer = AsExplorer;
                }
            }
            catch (MPException e)
            {
                // Only MPException is caught, logged and wrapped; other exception types pass
                // through unchanged.
                QuaneRen.Globals.Log.Write(e, this);
                throw new MPProfileException(Globals.CashDeskGlobalsStings.GetString(1001), e, MPProfileException.ProfileExceptionType.LoadLocalProfile);
            }
        }

        private void LoadLocalProfile(IMPDataBase dataBase, CashProfileDataSet cashProfileDataSet, int? profileId)
        {
            try
            {
                // With a supplied dataset, only the cash profile table is read from the database.
                // The self-service ids are not re-read from file, so they keep their current
                // values.
                if (cashProfileDataSet != null)
                {
                    // Merge with preserveChanges false and MissingSchemaAction.Ignore drops any
                    // table or column that CashProfileDataSet does not define.
                    profileData.Merge(cashProfileDataSet, false, MissingSchemaAction.Ignore);
                    profileData.Merge(dataBase.GetDir(Const.Tables.CashProfile.TableName), false, MissingSchemaAction.Ignore);
                }
                else
                {
                    profileData.Merge(dataBase.GetDir(Const.Tables.LocalCashProfile.TableName), false, MissingSchemaAction.Ignore);
                    profileData.Merge(dataBase.GetDir(Const.Tables.LocalCashDevice.TableName), false, MissingSchemaAction.Ignore);
                    profileData.Merge(dataBase.GetDir(Const.Tables.LocalCashDeviceParam.TableName), false, MissingSchemaAction.Ignore);
                    profileData.Merge(dataBase.GetDir(Const.Tables.LocalCashSysType.TableName), false, MissingSchemaAction.Ignore);
                    profileData.Merge(dataBase.GetDir(Const.Tables.CashProfile.TableName), false, MissingSchemaAction.Ignore);
                    SelfServicePlaceId = FileSettings.GetInt("SelfServicePlaceId", 0);
                    SelfServiceHallId = FileSettings.GetInt("SelfServiceHallId", 0);
                }
                // The online list is rebuilt from scratch: a placeholder with id -1 first, then
                // each cash profile row whose DELFLAG is 0. For example, rows with id 5 (DELFLAG
                // 0) and id 7 (DELFLAG 1) give [placeholder -1, 5].
                onlineProfiles.Clear();
                onlineProfiles.Add(new OnlineProfile(CashDeskGlobalsStings.GetString(2600), -1));
                foreach (CashProfileDataSet.CASHPROFILERow cashProfileRow in this.profileData.CASHPROFILE)
                {
                    if (cashProfileRow.DELFLAG == 0)
                        onlineProfiles.Add(new OnlineProfile(cashProfileRow.CASHPROFILENAME, cashProfileRow.CASHPROFILEID));
                }
                // Cleared after the list is built, so LoadOnlineProfile's count check and its
                // CASHPROFILE[0] refer only to the profile it queries itself.
                profileData.CASHPROFILE.Clear();
            }
            catch (MPException e)
            {
                // The half-filled dataset is dropped so that IsLocalProfileInit reports false
                // after a failure.
                profileData = null;
                QuaneRen.Globals.Log.Write(e, this);
                throw new MPProfileException(Globals.CashDeskGlobalsStings.GetString(1001), e, MPProfileException.ProfileExceptionType.LoadLocalProfile);
            }
            // Runs after the try block, so an exception from the row selection is not caught or
            // wrapped by the handler above.
            SetActiveProfile(profileId);
            LocalCompManagment.StartLikeExplorer = AsExplorer;
        }

        private void LoadOnlineProfile(IMPDataBase dataBase, int? sareaId, bool loadHall)
        {
            try
            {
                // Stays null when no sales area is given; it is read again below only inside a
                // sareaId check.
                DataTable sareaDataTable = null;
                
                if (sareaId != null)
                {
                    // The filter takes the form "<sales area id column> = 12 AND <delete flag
                    // column> = 0" for sales area 12, so deleted rows are never loaded. The other
                    // queries below follow the same pattern.
                    sareaDataTable = dataBase.GetDir(Const.Tables.Sarea.TableName, string.Format("{0} = {1} AND {2} = 0",
                        Const.Tables.Sarea.SareaId, sareaId, SyncConst.DelFlagField), "", "", false);
                    if (sareaDataTable.Rows.Count == 0)
                    {
                        // A missing or deleted sales area stops the whole online load.
                        throw new MPProfileException(Globals.CashDeskGlobalsStings.GetString(1006), MPProfileException.ProfileExceptionType.DataOnlineProfile);
                    }
                    profileData.Merge(sareaDataTable, false, MissingSchemaAction.Ignore);
                    // The dataset is new for each LoadSettings call, so SAREA[0] is the row just
                    // merged, and its FIRMID selects the firm.
                    profileData.Merge(dataBase.GetDir(
                      SyncConst.Firm.TableName,
                      string.Format("{0} = {1} AND {2} = 0", 
                      SyncConst.Firm.FirmID, profileData.SAREA[0].FIRMID, SyncConst.DelFlagField), 
                      "", "", false), false, MissingSchemaAction.Ignore);
                    // The loyalty club is read only when a firm row was found and has a club id.
                    if (profileData.FIRM.Count > 0 && !profileData.FIRM[0].IsLOYALTYCLUBIDNull())
                    {
                        profileData.Merge(dataBase.GetDir(
                          SyncConst.LoyaltyClub.TableName, 
                          string.Format("{0} = {1} AND {2} = 0", 
                          SyncConst.LoyaltyClub.LoyaltyClubID, 
                          profileData.FIRM[0].LOYALTYCLUBID, SyncConst.DelFlagField), 
                          "", "", false), 
                          false, MissingSchemaAction.Ignore);
                    }
                    if (profileData.LOYALTYCLUB.Count > 0)
                    {
                        loyaltyClubId = profileData.LOYALTYCLUB[0].LOYALTYCLUBID;
                        loyaltyClubName = profileData.LOYALTYCLUB[0].LOYALTYCLUBNAME;
                    }
                    // Currency precedence is sales area, then firm, then loyalty club. For
                    // example, a sales area with null currency and a firm with currency 3 gives 3.
                    if (!profileData.SAREA[0].IsCURRENCYIDNull())
                    {
                        сurrencyId = profileData.SAREA[0].CURRENCYID;
                    }
                    else if (profileData.FIRM.Count > 0 && !profileData.FIRM[0].IsCURRENCYIDNull())
                    {
                        сurrencyId = profileData.FIRM[0].CURRENCYID;
                    }
                    else if (profileData.LOYALTYCLUB.Count > 0)
                    {
                        сurrencyId = profileData.LOYALTYCLUB[0].CURRENCYID;
                    }
                    // Both account type ids come from the loyalty club, so they stay null without
                    // one.
                    if (profileData.LOYALTYCLUB.Count > 0)
                    {
                        accumAccountTypeId = profileData.LOYALTYCLUB[0].ACCUMACCOUNTTYPEID;
                        bonusAccountTypeId = profileData.LOYALTYCLUB[0].BONUSACCOUNTTYPEID;
                    }
                }
                // Queries the online profile chosen in the local row through
                // OnlineProfileLocalValue, which relies on the list built by LoadLocalProfile.
                profileData.Merge(dataBase.GetDir(Const.Tables.CashProfile.TableName, string.Format("{0} = {1} AND {2} = 0", Const.Tables.CashProfile.CashProfileId, OnlineProfileLocalValue.ProfileId, SyncConst.DelFlagField), "", "", false), false, MissingSchemaAction.Ignore);
                // No row comes back when the chosen id does not exist or is deleted, or for the
                // placeholder -1 if no profile has that id. In that case the cash profile id
                // stored on the sales area row is tried.
                if (profileData.CASHPROFILE.Count == 0)
                {
                    if (sareaId != null)
                    {
                        // sareaDataTable is not null here because it was filled in the sareaId
                        // branch above.
                        profileData.Merge(dataBase.GetDir(Const.Tables.CashProfile.TableName, string.Format("{0} = {1} AND {2} = 0", Const.Tables.CashProfile.CashProfileId, sareaDataTable.Rows[0][Const.Tables.Sarea.CashProfileId], SyncConst.DelFlagField), "", "", false), false, MissingSchemaAction.Ignore);
                    }
                    // Without a sales area there is no fallback, so a missing profile throws at
                    // once.
                    if (profileData.CASHPROFILE.Count == 0)
                    {
                        throw new MPProfileException(CashDeskGlobalsStings.GetString(1006), MPProfileException.ProfileExceptionType.DataOnlineProfile);
                    }
                }
                // Colors, flag, string and binary parameters and hot keys are all keyed by
                // CASHPROFILE[0], the single profile row found above.
                profileData.Merge(dataBase.GetDir(Const.Tables.CashProfileColor.TableName, string.Format("{0} = {1} AND {2} = 0", Const.Tables.CashProfileColor.CashProfileId, profileData.CASHPROFILE[0].CASHPROFILEID, SyncConst.DelFlagField), "", "", false), false, MissingSchemaAction.Ignore);
                profileData.Merge(dataBase.GetDir(Const.Tables.CashProfilePvg.TableName, string.Format("{0} = {1} AND {2} = 0", Const.Tables.CashProfilePvg.CashProfileId, profileData.CASHPROFILE[0].CASHPROFILEID, SyncConst.DelFlagField), "", "", false), false, MissingSchemaAction.Ignore);
                profileData.Merge(dataBase.GetDir(Const.Tables.CashProfileSPvg.TableName, string.Format("{0} = {1} AND {2} = 0", Const.Tables.CashProfileSPvg.CashProfileId, profileData.CASHPROFILE[0].CASHPROFILEID, SyncConst.DelFlagField), "", "", false), false, MissingSchemaAction.Ignore);
                profileData.Merge(dataBase.GetDir(Const.Tables.CashProfileBPvg.TableName, string.Format("{0} = {1} AND {2} = 0", Const.Tables.CashProfileBPvg.CashProfileId, profileData.CASHPROFILE[0].CASHPROFILEID, SyncConst.DelFlagField), "", "", false), false, MissingSchemaAction.Ignore);
                profileData.Merge(dataBase.GetDir(Const.Tables.CashProfileKey.TableName, string.Format("{0} = {1} AND {2} = 0", Const.Tables.CashProfileKey.CashProfileId, profileData.CASHPROFILE[0].CASHPROFILEID, SyncConst.DelFlagField), "", "", false), false, MissingSchemaAction.Ignore);
                // The syslog profile is optional. Its events are read only if the profile row was
                // found, and NeedSysLogEvent depends on these two tables.
                if (!profileData.CASHPROFILE[0].IsSYSLOGPROFILEIDNull())
                {
                    profileData.Merge(dataBase.GetDir(Const.Tables.SysLogProfile.TableName, string.Format("{0} = {1} AND {2} = 0", Const.Tables.SysLogProfile.SysLogProfileId, profileData.CASHPROFILE[0].SYSLOGPROFILEID, SyncConst.DelFlagField), "", "", false), false, MissingSchemaAction.Ignore);
                }
                if (profileData.SYSLOGPROFILE.Count > 0)
                {
                    profileData.Merge(dataBase.GetDir(Const.Tables.SysLogEvent.TableName, string.Format("{0} = {1} AND {2} = 0", Const.Tables.SysLogEvent.SysLogProfileId, profileData.SYSLOGPROFILE[0].SYSLOGPROFILEID, SyncConst.DelFlagField), "", "", false));
                }
                if (sareaId != null)
                {
                    // Halls are read only for a known sales area and only when the caller asked
                    // for them.
                    if (loadHall)
                    {
                        profileData.Merge(dataBase.GetDir(Const.Tables.Hall.TableName, string.Format("{0} = {1} AND {2} = 0", Const.Tables.Hall.SareaId, sareaId, SyncConst.DelFlagField), Const.Tables.Hall.HallSortKey, "", false), false, MissingSchemaAction.Ignore);
                    }
                }
                
                // Place rows are fetched with one query per hall row; with no halls loaded this
                // loop does nothing.
                foreach (CashProfileDataSet.HALLRow row in profileData.HALL)
                {
                    profileData.Merge(dataBase.GetDir(Const.Tables.Place.TableName, string.Format("{0} = {1} AND {2} = 0", Const.Tables.Place.HallId, row.HALLID, SyncConst.DelFlagField), "", "", false), false, MissingSchemaAction.Ignore);
                }            
                // The sub-objects are initialised only after all merges, so each one sees complete
                // tables.
                this.hallProfile.Init(profileData.HALL);
                this.сolors.Init(profileData.CASHPROFILECOLOR);
                this.fastKeys.Init(profileData.CASHPROFILEKEY);
                this.parameters.Init(
                     profileData.CASHPROFILEPVG,
                     profileData.CASHPROFILESPVG,
                     profileData.CASHPROFILEBPVG,
                     profileData.CASHPROFILE[0].CASHPROFILEID,
                     profileData.SAREA.Count > 0 ? profileData.SAREA[0] : null);

                // Pushes the currency name, id, rounding and coin display into static Money
                // settings shared by the rest of the process. A null currency id becomes 0.
                QuaneRen.Globals.Units.Money.CurrencyName = Parameters.CurrencyName;
                QuaneRen.Globals.Units.Money.CurrencyId = CurrencyId ?? 0;
                QuaneRen.Globals.Units.Money.RoundSumma = Parameters.RoundAllSumValue;
                QuaneRen.Globals.Units.Money.DoNotShowCoins = Parameters[CashPvg.DoNotDisplayCopecks];


                this.isOnlineProfileLoad = true;
            }
            catch (MPException e)
            {
                // The MPException is logged and wrapped as a LoadOnlineProfile error;
                // isOnlineProfileLoad is not set on this path.
                QuaneRen.Globals.Log.Write(e, this);
                throw new MPProfileException(Globals.CashDeskGlobalsStings.GetString(1005), e, MPProfileException.ProfileExceptionType.LoadOnlineProfile);
            }
        }
        #endregion
        /// <summary>
        /// Selects the local row by id when one is given, otherwise by ISACTIVE = 1. Rows marked
        /// Deleted are skipped and the first match wins. With rows (id 1, inactive) and (id 2,
        /// active), null picks row 2 and 1 picks row 1.
        /// </summary>
        private void SetActiveProfile(int? profileId)
        {
            // All three are cleared first, so a failed search leaves no stale row, devices or
            // subsystems behind.
            currentProfile = null;
            devices = null;
            subsystems = null;
            foreach (CashProfileDataSet.LOCALCASHPROFILERow row in this.profileData.LOCALCASHPROFILE)
            {
                if (row.RowState != DataRowState.Deleted) {
                    if ((profileId != null && row.LOCALCASHPROFILEID == (int)profileId) || 
                        (profileId == null && row.ISACTIVE == 1))
                    {
                        currentProfile = row;
                        devices = new DevicesProfile(this.profileData, row.LOCALCASHPROFILEID);
                        subsystems = new SubsystemsProfile(this.profileData, row.LOCALCASHPROFILEID, this);
                        break;
                    }
                }
            }
            if (currentProfile == null)
            {
                // Thrown when no non-deleted row matches, for example an unknown id or no row
                // marked active.
                throw new MPProfileException(Globals.CashDeskGlobalsStings.GetString(1001), MPProfileException.ProfileExceptionType.LoadLocalProfile);
            }
        }

        /// <summary>
        /// Makes the row with the given id the only active one, then selects it by flag. An unknown
        /// id leaves every row inactive, and SetActiveProfile then throws.
        /// </summary>
        public void SetCurrentProfile(int profileId)
        {
            foreach (CashProfileDataSet.LOCALCASHPROFILERow row in this.profileData.LOCALCASHPROFILE)
            {
                if (row.RowState != DataRowState.Deleted) {
                    row.ISACTIVE = (short)((row.LOCALCASHPROFILEID == profileId) ? 1 : 0);
                }
            }
            SetActiveProfile(null);
        }

        /// <summary>
        /// Makes the first non-deleted row the active one and clears the flag on every other row.
        /// currentProfile stays null when no rows remain.
        /// </summary>
        private void SetCurrentProfile()
        {
            currentProfile = null;
            foreach (CashProfileDataSet.LOCALCASHPROFILERow row in this.profileData.LOCALCASHPROFILE)
            {
                if (row.RowState != DataRowState.Deleted) {
                    if (currentProfile == null)
                    {
                        currentProfile = row;
                        row.ISACTIVE = 1;
                    }
                    else
                    {
                        row.ISACTIVE = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Creates the dataset if no load has happened, so a profile can be built from scratch.
        /// </summary>
        public void AddNewProfile()
        {
            if (this.profileData == null)
            {
                this.profileData = new CashProfileDataSet();
            }
            string profileName = CashDeskGlobalsStings.GetString(1);
            int j = 1;
            bool nameIsFree = false;
            // Appends a counter to the base name until no non-deleted row uses it. With base name
            // N and existing N and N1: N is taken, giving N1 (j becomes 2); the scan restarts, N1
            // is taken, giving N2 (j becomes 3); the next scan finds N2 free.
            while (!nameIsFree)
            {
                nameIsFree = true;
                foreach (CashProfileDataSet.LOCALCASHPROFILERow row in this.profileData.LOCALCASHPROFILE)
                {
                    if (row.RowState != DataRowState.Deleted)
                    {
                        if (row.LOCALCASHPROFILENAME == profileName)
                        {
                            nameIsFree = false;
                            profileName = CashDeskGlobalsStings.GetString(1) + j.ToString();
                            j++;
                            break;
                        }
                    }
                }
            }
            CashProfileDataSet.LOCALCASHPROFILERow localCashProfileRow = this.profileData.LOCALCASHPROFILE.NewLOCALCASHPROFILERow();
            localCashProfileRow.LOCALCASHPROFILENAME = profileName;
            localCashProfileRow.ISACTIVE = 1;
            // With no current profile, fixed defaults are used. Otherwise the desk id, desk name,
            // sales area, data server and online profile id are copied from the current profile.
            if (this.currentProfile == null)
            {
                localCashProfileRow.CASHDESKID = 1;
                localCashProfileRow.CASHDESKNAME = "1";
                localCashProfileRow.SAREAID = 1;
                localCashProfileRow.DATASERVERNAME = "127.0.0.1:2003";
                localCashProfileRow.GUINAME = "-1";
            }
            else
            {
                localCashProfileRow.CASHDESKID = this.currentProfile.CASHDESKID;
                localCashProfileRow.CASHDESKNAME = this.currentProfile.CASHDESKNAME;
                localCashProfileRow.SAREAID = this.currentProfile.SAREAID;
                localCashProfileRow.DATASERVERNAME = this.currentProfile.DATASERVERNAME;
                localCashProfileRow.GUINAME = this.currentProfile.GUINAME;
            }
            localCashProfileRow.TRAININGMODE = 0;
            localCashProfileRow.ASEXPLORER = 1;
            localCashProfileRow.SHOTDOWNCOMP = 1;

            this.profileData.LOCALCASHPROFILE.AddLOCALCASHPROFILERow(localCashProfileRow);
            // Uses the id the row has after being added to the table. This clears ISACTIVE on
            // every other row and rebuilds devices and subsystems for the new row.
            SetCurrentProfile(localCashProfileRow.LOCALCASHPROFILEID);
        }

        public void DeleteProfile()
        {
            if (this.currentProfile != null)
            {
                // DataRow.Delete marks a stored row Deleted and removes a row still in the Added
                // state. The database changes only when SaveSettings runs.
                this.currentProfile.Delete();
                // Makes the first remaining non-deleted row current; currentProfile is null if
                // none remain.
                SetCurrentProfile();
            }
        }

        /// <summary>
        /// Decides whether an event code should be logged. No syslog profile means log everything;
        /// LogAll gives true and LogNone gives false. Any other mode needs an event row for
        /// (profile id, code) with value 1, so a missing row or a value of 0 gives false. It needs
        /// a loaded dataset.
        /// </summary>
        public bool NeedSysLogEvent(int eventCode)
        {      
            if (this.profileData.SYSLOGPROFILE.Count == 0)
            {
                return true;
            }
            if (this.profileData.SYSLOGPROFILE[0].SYSLOGPROFILETYPE == (int)SysLogMode.LogAll)
            {
                return true;
            }
            if (this.profileData.SYSLOGPROFILE[0].SYSLOGPROFILETYPE == (int)SysLogMode.LogNone)
            {
                return false;
            }
            CashProfileDataSet.SYSLOGEVENTRow eventRow = this.profileData.SYSLOGEVENT.FindBySYSLOGPROFILEIDSYSLOGEVENTCODE(
                this.profileData.SYSLOGPROFILE[0].SYSLOGPROFILEID, eventCode);

            if (eventRow == null)
            {
                return false;
            }      
            if (eventRow.SYSLOGEVENTVALUE != 1)
            {
                return false;
            }
            return true;
        }
        /// <summary>
		/// Инстанс класса
		/// </summary>
		static CashProfile uniqueInstance;

		/// <summary>
		/// Метод доступа до инстанса объекта, ипользуется для реализации шаблона 
		/// Singleton (одиночка)
		/// </summary>
		/// <returns>строго типизированный инстанс объета</returns>
		[MethodImpl( MethodImplOptions.Synchronized )]
		public static CashProfile GetUniqueInstance()
		{
			// Because of MethodImplOptions.Synchronized, this static method runs under a lock on
			// the type, so two concurrent first calls still create only one instance.
			if (uniqueInstance == null)
            {
				uniqueInstance = new CashProfile();
			}
			return uniqueInstance;
		}
	}
}
