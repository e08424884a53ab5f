/*
 * Holds one cash desk profile: its ids, desk and server settings, mode flags and devices, plus a
 * list of online profiles shared by all instances. That list always starts with the fixed entry
 * named by CultureStrings.CashProfileForCurrentSarea, which has a null id.
 * CurrentOnlineProfileInfo looks up OnlineProfileId in the list and falls back to that first
 * entry. Clone copies every instance field and deep-copies the devices, while the shared list
 * stays shared.
 */
using System;
using System.Collections.Generic;
using QuaneRen.MP2003.CommonUnits.EntityBase;

namespace QuaneRen.MP2003.ProcessingCashDesk.Entities.Profile
{
    /// <summary>
    /// Профиль кассы
    /// </summary>
    public class LocalProfile : IClonabeTo<LocalProfile>
    {
        #region Private
        /// <summary>
        /// Set only by the constructor or by CloneTo. CloneTo calls Clone on it, so it must not be
        /// null when a profile is cloned.
        /// </summary>
        private DevicesProfile devicesProfile;
        private int profileId;
        private int cashDeskId;
        private string cashDeskName;
        private string dataServerPath;
        private bool isTrainingMode;
        private int sareaId;
        private string profileName;
        private bool asExplorer;
        private bool shotDownComp;
        private int? cashDescExtId;
        private bool isActive;
        private Int32? onlineProfileId;
        /// <summary>
        /// Static, so every LocalProfile reads and writes the same list.
        /// </summary>
        private static List<OnlineProfileInfo> onlineProfilesInfo;
        #endregion

        #region Constructors
        public LocalProfile(int profileId, DevicesProfile devicesProfile)
        {
            this.devicesProfile = devicesProfile;
            this.profileId = profileId;
        }

        private LocalProfile()
        {
            
        }

        /// <summary>
        /// The fixed first entry is added before any setter can run, so index 0 exists for the
        /// fallback in CurrentOnlineProfileInfo.
        /// </summary>
        static LocalProfile()
        {
            onlineProfilesInfo = new List<OnlineProfileInfo>();
            onlineProfilesInfo.Add(new OnlineProfileInfo(CultureStrings.CashProfileForCurrentSarea, null));
        }

        #endregion

        #region Public Props

        public bool IsActive
        {
            get { return isActive; }
            set { isActive = value; }
        }

        public int CashDeskId
        {
            get { return cashDeskId; }
            set { cashDeskId = value; }
        }

        public string CashDeskName
        {
            get { return cashDeskName; }
            set { cashDeskName = value; }
        }

        public string DataServerPath
        {
            get { return dataServerPath; }
            set { dataServerPath = value; } 
        }

        public bool IsTrainingMode
        {
            get { return isTrainingMode; }
            set { isTrainingMode = value; }
        }

        public int SareaId
        {
            get { return sareaId; }
            set { sareaId = value; }
        }

        public string ProfileName
        {
            get { return profileName; }
            set { profileName = value; }
        }

        public String GUIName
        {
            get { return @"5D8ACA8C-25FB-4b5e-B05C-A1BB58331FD6"; }
        }

        public bool AsExplorer
        {
            get { return asExplorer; }
            set { asExplorer = value; }
        }

        public bool ShotDownComp
        {
            get { return shotDownComp; }
            set { shotDownComp = value; }
        }

        public Int32? CashDescExtId
        {
            get { return cashDescExtId; }
            set { cashDescExtId = value; }
        }

        /// <summary>
        /// Read-only: fixed by the constructor and copied by CloneTo;
        /// LocalProfileCollection.GetProfile searches by it.
        /// </summary>
        public int ProfileId
        {
            get { return profileId; }
        }

        public Int32? OnlineProfileId
        {
            get { return onlineProfileId; }
            set { onlineProfileId = value; }
        }

        public static ICollection<OnlineProfileInfo> OnlineProfilesInfo
        {
            get
            {
                // Returns the live list, so adding or removing through it changes the list for
                // every profile, including the fixed first entry.
                return onlineProfilesInfo;
            }
            set
            {
                // The fixed entry is added again before the new ones so that it stays first. A
                // null value makes AddRange throw after the list has already been reset to that
                // one entry.
                onlineProfilesInfo.Clear();
                onlineProfilesInfo.Add(new OnlineProfileInfo(CultureStrings.CashProfileForCurrentSarea, null));
                onlineProfilesInfo.AddRange(value);
            }
        }

        public OnlineProfileInfo CurrentOnlineProfileInfo
        {
            get
            {
                // The first entry whose ProfileId equals OnlineProfileId wins. When none matches,
                // for example when the id is no longer in the list, the fixed first entry is
                // returned.
                foreach (OnlineProfileInfo onlineProfileInfo in onlineProfilesInfo)
                {
                    if (OnlineProfileId == onlineProfileInfo.ProfileId)
                        return onlineProfileInfo;
                }
                    return onlineProfilesInfo[0];
            }
            set
            {
                // Only the id is stored, and the getter finds the entry again by that id; a null
                // value throws NullReferenceException.
                OnlineProfileId = value.ProfileId;
            }
        }

        public DevicesProfile DevicesProfile
        {
            get { return devicesProfile; }
        }

        #endregion



        public void CloneTo(LocalProfile target)
        {
            // The devices are deep-copied, and every other field is a value or a string copied
            // directly.
            target.devicesProfile = devicesProfile.Clone();
            target.profileId = profileId;
            target.cashDeskId = cashDeskId;
            target.cashDeskName = cashDeskName;
            target.dataServerPath = dataServerPath;
            target.isTrainingMode = isTrainingMode;
            target.sareaId = sareaId;
            target.profileName = profileName;
            target.asExplorer = asExplorer;
            target.shotDownComp = shotDownComp;
            target.cashDescExtId = cashDescExtId;
            target.isActive = isActive;
            target.onlineProfileId = onlineProfileId;
        }


        public LocalProfile Clone()
        {
            LocalProfile result = new LocalProfile();
            CloneTo(result);
            return result;
        }
    }
}
