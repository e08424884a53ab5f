/*
 * Keeps one process-wide profile in a static field. InitUniqueInstance stores it under a lock on
 * the type, and UniqueInstance returns null until that call has happened.
 */
using System;
using System.Runtime.CompilerServices;
using QuaneRen.Globals;

namespace QuaneRen.MP2003.Entities
{
    [Serializable]
    public class BackClientProfile
    {
        static BackClientProfile uniqueInstance;
        
        public static BackClientProfile UniqueInstance
        {
            get { return BackClientProfile.uniqueInstance; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public static void InitUniqueInstance(BackClientProfile uniqueInstance)
        {
            BackClientProfile.uniqueInstance = uniqueInstance;
        }

        /// <summary>
        /// Returns a new empty profile without registering it as the unique instance.
        /// </summary>
        public static BackClientProfile GetDefaultProfile()
        {
            return new BackClientProfile();
        }

        
    }
}
