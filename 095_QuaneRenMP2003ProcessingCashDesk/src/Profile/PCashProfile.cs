using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using QuaneRen.MP2003.Globals.CashDesk;

namespace QuaneRen.MP2003.ProcessingCashDesk.Entities.Profile
{
    /// <summary>
    /// Профиль.
    /// </summary>
    public class PCashProfile
    {
        #region Static

        /// <summary>
        /// This is the single shared profile for the process. It stays null until
        /// InitUniqueInstance is called, so UniqueInstance can return null before then.
        /// </summary>
        private static PCashProfile uniqueInstance;

        /// <summary>
        /// Устанавливает профиль.
        /// </summary>
        /// <param name="uniqueInstance">Профиль.</param>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static void InitUniqueInstance(PCashProfile uniqueInstance)
        {
            PCashProfile.uniqueInstance = uniqueInstance;
        }

        /// <summary>
        /// Получить экземпляр.
        /// </summary>
        public static PCashProfile UniqueInstance
        {
            get { return uniqueInstance; }
        }

        /// <summary>
        /// Получить профиль по умолчанию.
        /// </summary>
        /// <returns>Профиль.</returns>
        public static PCashProfile GetDefaultProfile()
        {
            // All dictionaries start empty and the device list has no entries. This gives a
            // profile that can be built with no server or local data.
            var cashColors = new CashColors(new Dictionary<UserColors, System.Drawing.Color>());
            var cashParameters = new CashParameters(new Dictionary<CashPvg, int>(), new Dictionary<CashSPvg, string>(),
                new Dictionary<CashBPvg, byte[]>());
            var cashFastKeys = new CashFastKeys(new Dictionary<FastKeys, int>());
            var devicesProfile = new DevicesProfile(0, new Device[0]);
            var localProfile = new LocalProfile(0, devicesProfile);
            // Profile id 1 with an empty name. Current local profile id 0 matches the single
            // LocalProfile created above with id 0.
            return new PCashProfile(1, String.Empty, cashParameters, cashColors, cashFastKeys, new LocalProfile[] { localProfile }, 0);
        }

        #endregion
        private LocalProfileCollection localProfiles = new LocalProfileCollection();
        private CashParameters parameters;
        private CashColors colors;
        private CashFastKeys fastKeys;
        private LocalProfile currentLocalProfile;
        private int? currencyId;
        /// <summary>
        /// These stay null until SetExtParameters is called. The constructor never sets them.
        /// </summary>
        private int? loyaltyClubId, accumAccountTypeId, bonusAccountTypeId;
        private int profileId;
        private string profileName;

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="profileId">Ид профиля.</param>
        /// <param name="profileName">Имя профиля.</param>
        /// <param name="parameters">Параметры.</param>
        /// <param name="colors">Цвета.</param>
        /// <param name="fastKeys">Быстрые клавиши.</param>
        /// <param name="localProfiles">Локальные профили.</param>
        /// <param name="currentLocalProfileId">Ид текущего локального профиля.</param>
        public PCashProfile(int profileId, string profileName, CashParameters parameters, CashColors colors,
            CashFastKeys fastKeys, ICollection<LocalProfile> localProfiles, int currentLocalProfileId)
        {
            this.profileId = profileId;
            this.profileName = profileName;
            this.parameters = parameters;
            this.colors = colors;
            this.fastKeys = fastKeys;
            // The local profiles must be added before the lookup on the next line, because
            // GetProfile searches this collection.
            this.localProfiles.AddRange(localProfiles);
            // What GetProfile returns when no profile has currentLocalProfileId is decided by
            // LocalProfileCollection. SareaId and CashDeskId read through this value.
            this.currentLocalProfile = this.localProfiles.GetProfile(currentLocalProfileId);
        }

        /// <summary>
        /// Текущий локальный профиль.
        /// </summary>
        public LocalProfile CurrentLocalProfile
        {
            get { return currentLocalProfile; }
            set { currentLocalProfile = value; }
        }

        /// <summary>
        /// Локальные профили.
        /// </summary>
        public LocalProfileCollection LocalProfiles
        {
            get { return localProfiles; }
        }

        /// <summary>
        /// Быстрые клавиши.
        /// </summary>
        public CashFastKeys FastKeys
        {
            get { return fastKeys; }
        }

        /// <summary>
        /// Параметры.
        /// </summary>
        public CashParameters Parameters
        {
            get { return parameters; }
        }

        /// <summary>
        /// Цвета.
        /// </summary>
        public CashColors Colors
        {
            get { return colors; }
        }

        /// <summary>
        /// Ид торговой точки.
        /// </summary>
        public int SareaId
        {
            // This is taken from the current local profile, so it changes when CurrentLocalProfile
            // is reassigned. It fails if the current local profile is null.
            get { return CurrentLocalProfile.SareaId; }
        }

        /// <summary>
        /// Ид валюты.
        /// </summary>
        public int? CurrencyId
        {
            get { return currencyId; }
        }

        /// <summary>
        /// Ид клуба лояльности.
        /// </summary>
        public int? LoyaltyClubId
        {
            get { return loyaltyClubId; }
        }

        /// <summary>
        /// Ид счета бонусных баллов.
        /// </summary>
        public int? BonusAccountTypeId
        {
            get { return bonusAccountTypeId; }
        }

        /// <summary>
        /// Ид счета накопительных баллов.
        /// </summary>
        public int? AccumAccountTypeId
        {
            get { return accumAccountTypeId; }
        }

        /// <summary>
        /// Ид кассы.
        /// </summary>
        public int CashDeskId
        {
            // Like SareaId, this follows CurrentLocalProfile and needs it to be non-null.
            get { return CurrentLocalProfile.CashDeskId; }
        }

        /// <summary>
        /// Ид профиля.
        /// </summary>
        public int ProfileId
        {
            get { return profileId; }
        }

        /// <summary>
        /// Имя профиля.
        /// </summary>
        public string ProfileName
        {
            get { return profileName; }
            set { profileName = value; }
        }

        /// <summary>
        /// Установить внешние параметры.
        /// </summary>
        /// <param name="currencyId">Ид валюты.</param>
        /// <param name="loyaltyClubId">Ид клуба лояльности.</param>
        /// <param name="accumAccountTypeId">Ид счета накопительных баллов.</param>
        /// <param name="bonusAccountTypeId">Ид счета бонусных баллов.</param>
        public void SetExtParameters(int? currencyId, int? loyaltyClubId,
                                     int? accumAccountTypeId, int? bonusAccountTypeId)
        {
            this.currencyId = currencyId;
            this.loyaltyClubId = loyaltyClubId;
            this.accumAccountTypeId = accumAccountTypeId;
            this.bonusAccountTypeId = bonusAccountTypeId;
        }
    }
}
