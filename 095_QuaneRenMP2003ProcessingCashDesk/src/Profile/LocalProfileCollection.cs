/*
 * A list of cash desk profiles that can look up a profile by its id.
 */
using System.Collections.Generic;

namespace QuaneRen.MP2003.ProcessingCashDesk.Entities.Profile
{
    /// <summary>
    /// Колекция профилей кассы
    /// </summary>
    public class LocalProfileCollection : List<LocalProfile>
    {
        /// <summary>
        /// Searches the list in order and returns the first profile with that id, or null when none
        /// has it.
        /// </summary>
        public LocalProfile GetProfile(int profileId)
        {
            foreach (LocalProfile localProfile in this)
                if (localProfile.ProfileId == profileId)
                    return localProfile;
            return null;
        }
    }
}
