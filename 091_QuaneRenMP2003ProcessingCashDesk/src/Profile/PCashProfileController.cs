/*
 * Loads, edits and saves the cash desk profile. LoadProfile reads the local profiles and online
 * profile info through gateways and picks the first active local profile. It loads the matching
 * online profile by its id, or by sales area when it has none, and adds currency and loyalty club
 * ids. On any failure it falls back to a built-in default. Every assignment to Profile replaces
 * the shared PCashProfile instance and applies the cursor and explorer settings. Show clones the
 * current local profile into localProfile; the device methods edit that clone, and SaveProfile
 * persists it.
 */
using System.Collections.Generic;
using QuaneRen.MP2003.CommonUnits.SessionManagement;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Profile;
using QuaneRen.MP2003.ProcessingCashDesk.Gateways;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.ProcessingCashDesk.Globals;
using System.Drawing;
using QuaneRen.MP2003.CommonUnits.ControllerManagement;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.Devices;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Entities.Domain;
using QuaneRen.MP2003.Gateways;
using QuaneRen.MP2003.DriverGlobals.PrintManagerProviders;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.Globals;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.Profile
{
    /// <summary>
    /// Контроллер профиля кассовой программы
    /// </summary>
    public class PCashProfileController : GuiController<IPCashProfilePresenter>
    {
        /// <summary>
        /// Editable copy of the current local profile, set only by Show(). AddNewDevice,
        /// DeleteDevice, AddDeviceSubsystem and SaveProfile act on it, so the live profile is
        /// untouched until it is saved and the program restarts.
        /// </summary>
        private LocalProfile localProfile;

        /// <summary>
        /// When true, SaveProfile asks whether to restart or exit after saving. Show(bool, bool)
        /// overwrites it, even when the password prompt is cancelled.
        /// </summary>
        private bool confirmSave = true;
        /// <summary>
        /// Кассвая программа
        /// </summary>
        /// <param name="session">Сессия</param>
        public PCashProfileController(ISession session)
            : base(session)
        {
        }

        /// <summary>
        /// Профиль
        /// </summary>
        public PCashProfile Profile
        {
            get { return PCashProfile.UniqueInstance; }
            // Replaces the shared unique instance before applying settings, so anything reading
            // Profile afterwards sees the new value. The value must have a current local profile.
            private set
            {
                PCashProfile.InitUniqueInstance(value);
                // The HideCursor parameter decides whether the presenter hides or shows the mouse
                // cursor.
                if (value.Parameters[CashPvg.HideCursor])
                {
                    Presenter.HideCursor();
                }
                else
                {
                    Presenter.ShowCursor();
                }
                // Copies the current local profile's AsExplorer flag into the local computer
                // management setting.
                LocalCompManagment.StartLikeExplorer = value.CurrentLocalProfile.AsExplorer;
            }
        }

        #region Loading

        /// <summary>
        /// Загружаемые параметры
        /// </summary>
        public void LoadProfile()
        {
            // The finally block runs on every exit, including every thrown MPControllerException,
            // so Profile is never left null.
            try
            {
                LocalProfile[] profiles;
                try
                {
                    profiles = Session.GetGateway<ILocalProfileGateway>().LoadProfiles();
                    // Stored statically on LocalProfile, so it is shared by every LocalProfile
                    // instance.
                    LocalProfile.OnlineProfilesInfo =
                        Session.GetGateway<IPCashProfileGateway>().LoadOnlineProfilesInfo();
                }
                catch (MPDataAccessException exp)
                {
                    Log.Write(exp, this);
                    // Wrapped as a controller exception; the finally block below still installs
                    // the default profile.
                    throw new MPControllerException(exp.Message, exp);
                }
                LocalProfile lp = null;
                // Takes the first profile with IsActive set; later active profiles are ignored.
                foreach (LocalProfile profile in profiles)
                {
                    if (!profile.IsActive) continue;
                    lp = profile;
                    break;
                }
                // With no active profile, a default profile is installed before throwing, so the
                // caller gets an error but a usable Profile.
                if (lp == null)
                {
                    if (profiles.Length == 0) this.Profile = GetDefaultProfile();
                    else
                    {
                        // Example: three profiles, none active. The first is marked active and
                        // becomes the current local profile of a default profile that holds all
                        // three.
                        lp = profiles[0];
                        lp.IsActive = true;
                        this.Profile = GetDefaultProfile(profiles, lp.ProfileId);
                    }
                    throw new MPControllerException(CultureStrings.LocalProfileNotFound);
                }
                try
                {
                    // OnlineProfileId is nullable; null means the profile is looked up by the
                    // local profile's sales area instead.
                    if (lp.OnlineProfileId != null)
                    {
                        this.Profile = Session.GetGateway<IPCashProfileGateway>().Load((int)lp.OnlineProfileId, profiles, lp.ProfileId);
                    }
                    else
                    {
                        this.Profile = Session.GetGateway<IPCashProfileGateway>().LoadBySarea(lp.SareaId, profiles, lp.ProfileId);
                    }
                    // Runs only after a successful load, on the freshly assigned shared profile.
                    LoadExtParameters(this.Profile, lp.SareaId);
                }
                catch (MPDataAccessException exp)
                {
                    Log.Write(exp, this);
                    // A data access failure here is not rethrown: the local profiles are kept with
                    // default parameters, and the user sees a warning.
                    this.Profile = GetDefaultProfile(profiles, lp.ProfileId);
                    Presenter.MessageService.ShowWarning(CultureStrings.OnlineProfileNotLoading);
                }
                // Checked after a profile has been assigned, so the missing authorization device
                // is reported with a profile already in place.
                if (lp.DevicesProfile.GetDevices(DeviceSubsystems.Authorization).Length == 0)
                {
                    throw new MPControllerException(CultureStrings.AutorizationSubsystemNotHaveDevices);
                }
            }
            finally
            {
                if (this.Profile == null) this.Profile = GetDefaultProfile();
            }
        }
        #endregion

        #region Base data processing

        public override void Show()
        {
            // Without the modify permission the method returns silently: no clone is made and
            // nothing is shown.
            if (!Session.PermissionChecker.Check(
                CashDeskPermissions.GetPermission(CashierPermissions.OpenProfileForModify))) return;

            if (Profile != null)
            {
                // Clone, so edits can be dropped by hiding the view without saving.
                localProfile = Profile.CurrentLocalProfile.Clone();
            }
            Presenter.ShowCursor();
            base.Show();
        }

        /// <summary>
        /// Редактирования профиля
        /// </summary>
        /// <param name="useAdminPassword">Необходимость ввода пароля администратора перед дейсвтиями</param>
        public void Show(bool useAdminPassword, bool confirmSave)
        {
            this.confirmSave = confirmSave;
            if (useAdminPassword && Profile != null)
            {
                // Repeats the prompt until the password equals the profile's AdminPassword string;
                // cancelling returns without showing. With no profile loaded, no password is
                // asked.
                while (true)
                {
                    string adminPassword;
                    if (!Presenter.ShowAdminPasswordView(out adminPassword)) return;
                    if (adminPassword == Profile.Parameters[CashSPvg.AdminPassword]) break;
                }
            }
            this.Show();
        }

        /// <summary>
        /// Профиль локальный
        /// </summary>
        public LocalProfile LocalProfileData
        {
            get { return localProfile; }
        }

        /// <summary>
        /// Сохранение профиля
        /// </summary>
        public void SaveProfile()
        {
            // Saves only the cloned local profile; the rest of PCashProfile is not written here.
            if (LocalProfileData != null)
                Session.GetGateway<ILocalProfileGateway>().SaveProfile(LocalProfileData);
            this.Hide();
            if (confirmSave)
            {
                // ShowQuestion returning true means the user chose Restart; any other answer exits
                // the application.
                if (Presenter.MessageService.ShowQuestion(CultureStrings.EndOrRestart, CultureStrings.EndOrRestartCaption, CultureStrings.Restart, CultureStrings.ShotDown))
                {
                    ApplicationConroller.Restart(false);
                }
                else ApplicationConroller.Exit(false);
            }
        }

        /// <summary>
        /// Новое устройство
        /// </summary>
        /// <param name="deviceInfo">Свойства нового устройства</param>
        public void AddNewDevice(DeviceInfo deviceInfo)
        {
            Device device = Session.GetGateway<IDevicesProfileGateway>().CreateNewDevice(deviceInfo);
            // Needs Show() to have run first; otherwise LocalProfileData is null.
            LocalProfileData.DevicesProfile.Devices.Add(device);
        }

        
        /// <summary>
        /// Удаление устройства
        /// </summary>
        /// <param name="device">устройства</param>
        public void DeleteDevice(Device device)
        {
            LocalProfileData.DevicesProfile.Devices.Remove(device);
        }

        /// <summary>
        /// Удаление
        /// </summary>
        public void DeleteDeviceSubsystem(Device device, DeviceSubsystems subsystem)
        {
            // A receipt print manager device carries only that subsystem (see AddDeviceSubsystem),
            // so removing the subsystem removes the whole device.
            if (subsystem == DeviceSubsystems.PrintManagerReceipt)
            {
                DeleteDevice(device);
                return;
            }
            device.Sybsystems.Remove(subsystem);
        }

        /// <summary>
        /// Добавить
        /// </summary>
        public bool AddDeviceSubsystem(Device device, DeviceSubsystems subsystem)
        {
            // These four subsystems allow only one device each; the method returns false when any
            // device in the edited profile already has one.
            if (subsystem == DeviceSubsystems.KeyboardIndicator ||
               subsystem == DeviceSubsystems.Scanner ||
               subsystem == DeviceSubsystems.Scales ||
               subsystem == DeviceSubsystems.PrintManagerReceipt)
            {
                if (LocalProfileData.DevicesProfile.GetDevices(subsystem).Length > 0)
                {
                    return false;
                }
            }
            if (subsystem == DeviceSubsystems.PrintManagerReceipt)
            {
                Device[] devices = LocalProfileData.DevicesProfile.GetDevices(subsystem);
                foreach (Device d in devices)
                {
                    this.DeleteDevice(d);
                }
                // The receipt subsystem gets a device of its own, created from the given one with
                // a parameter whose id is 1 and whose value is the device name. From here on,
                // device refers to that new device.
                device = Session.GetGateway<IDevicesProfileGateway>().CreateNewDevice(device, new Parameter[] {
                            new Parameter(1, device.DeviceName, 0, 1024, "") });
                LocalProfileData.DevicesProfile.Devices.Add(device);
            }
            // For the receipt case the subsystem goes on the new device, not the one passed in.
            device.Sybsystems.Add(subsystem);
            return true;
        }

        /// <summary>
        /// Fills the profile's currency and loyalty club ids from the sales area, its firm and the
        /// firm's loyalty club. An id not found stays null.
        /// </summary>
        private void LoadExtParameters(PCashProfile profile, int sareaId)
        {
           int? currencyId = null;
           int? lcId = null;
           int? aatId = null;
           int? batId = null;

           SArea sarea = Session.GetGateway<ISAreaGateway>().Load(sareaId);
           if (sarea != null)
           {
               // Currency precedence is sales area, then firm, then loyalty club. Example: area
               // currency null and firm currency 5 gives 5, and the club's currency is ignored.
               if (sarea.CurrencyID != null)
                   currencyId = sarea.CurrencyID;
               Firm firm = Session.GetGateway<IFirmGateway>().Load(sarea.FirmID);
               if (firm != null)
               {
                   if (currencyId == null && firm.CurrencyID != null)
                       currencyId = firm.CurrencyID;
                   // The club's own and account type ids are set only when the firm has a club and
                   // it loads.
                   if (firm.LoyaltyClubID != null)
                   {
                       LoyaltyClub loyaltyClub = Session.GetGateway<ILoyaltyClubGateway>().Load((int)firm.LoyaltyClubID);
                       if (loyaltyClub != null)
                       {
                           if (currencyId == null) currencyId = loyaltyClub.CurrencyID;
                           lcId = loyaltyClub.LoyaltyClubID;
                           aatId = loyaltyClub.AccumAccountTypeID;
                           batId = loyaltyClub.BonusAccountTypeID;
                       }
                   }
               }               
           }
           // Called even when the sales area was not found, in which case all four values are
           // null.
           profile.SetExtParameters(currencyId, lcId, aatId, batId);
        }

        /// <summary>
        /// Профиль по умолчанию
        /// </summary>
        private PCashProfile GetDefaultProfile()
        {
            // Fallback profile: one active local profile with id 1, no devices, and sales area and
            // cash desk id 1.
            DevicesProfile dp = new DevicesProfile(1, new Device[0]);
            LocalProfile lp = new LocalProfile(1, dp);
            lp.CashDeskName = "1";
            lp.DataServerPath = "127.0.0.1:2003";
            lp.IsActive = true;
            lp.ProfileName = lp.ProfileId.ToString();
            lp.SareaId = 1;
            lp.CashDeskId = 1;
            return GetDefaultProfile(new LocalProfile[] { lp }, 1);
        }

        private PCashProfile GetDefaultProfile(ICollection<LocalProfile> localProfiles, int currentLocalProfileId)
        {
            // Colors, parameters and fast keys start as empty dictionaries; the profile id is 1
            // and its name is empty.
            CashColors cashColors = new CashColors(new Dictionary<UserColors, Color>());
            CashParameters cashParameters = new CashParameters(new Dictionary<CashPvg, int>(),
                new Dictionary<CashSPvg, string>(), new Dictionary<CashBPvg, byte[]>());
            CashFastKeys fastKeys = new CashFastKeys(new Dictionary<FastKeys, int>());
            return new PCashProfile(1, "", cashParameters, cashColors, fastKeys, localProfiles, currentLocalProfileId);
        }


        #endregion
    }
}
