/*
 * Loads a cash profile's parameter set from the database through a pooled context manager and
 * exposes a few of its flags as typed properties. LoadProfile must be called before
 * UseAlternativeGroups or EditQuantityForPartialTypes are read, because both index the parameters
 * it stores. ProfileId echoes the last id passed in.
 */
using System;

using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.ProcessingCashDesk.DBAccess;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Profile;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ApplicationLayer {
    internal class CashProfileHelper {
        private ContextManagerPool contextManagerPool;
        private CashParameters profileParameters;
        private int profileId;

        public CashProfileHelper(ContextManagerPool contextManagerPool) {
            if(contextManagerPool == null) {
                throw new ArgumentNullException("contextManagerPool");
            }

            this.contextManagerPool = contextManagerPool;
        }

        /// <summary>
        /// The id is recorded first, so ProfileId reports it even when the load throws. The leased
        /// manager goes back to the pool in finally whether Load succeeds or not. The null test
        /// covers a lease call that threw before dbCm was assigned.
        /// </summary>
        public void LoadProfile(int profileId) {
            this.profileId = profileId;
            DbContextManager dbCm = null;

            try {
                dbCm = contextManagerPool.LeaseMonitoredItem();

                CashParametersGateway parametersGw = new CashParametersGateway(dbCm, new AllowAllPermissionChecker());
                profileParameters = parametersGw.Load(profileId);
            } finally {
                if(dbCm != null) {
                    contextManagerPool.ReleaseMonitoredItem(dbCm);
                }
            }
        }        

        public bool UseAlternativeGroups {
            get {
                return (bool)profileParameters[CashPvg.UseAlternativeGroups];
            }
        }

        public bool EditQuantityForPartialTypes {
            get {
                return (bool)profileParameters[CashPvg.EditQuantityForPartialTypes];
            }
        }

        public int ProfileId {
            get {
                return profileId;
            }
        }

        private CashParameters ProfileParameters {
            get {
                if(profileParameters == null) {
                    throw new InvalidOperationException();
                }

                return profileParameters;
            }
        }
    }
}
