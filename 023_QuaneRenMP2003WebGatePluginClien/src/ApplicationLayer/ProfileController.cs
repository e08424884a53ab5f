/*
 * Loads a cash-desk profile from the database through a connection leased from a pool, then
 * exposes a few of its parameters as typed properties. Load must run before any parameter getter,
 * because each getter calls CheckProfile, which throws InvalidOperationException while no profile
 * is held. A failed load is only logged. The held profile stays as it was (null on a first call),
 * so the error shows up later in a getter, not in Load itself.
 */
using System;
using System.Collections.Generic;
using QuaneRen.Globals;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.CommonUnits.MonitoredPoolSupport;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.ProcessingCashDesk.DBAccess;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Profile;

namespace QuaneRen.MP2003.WebGate.Plugin.ClientFormsPlugin.ApplicationLayer
{
    using CashDesk = QuaneRen.MP2003.Globals.CashDesk;

    internal sealed class ProfileController
    {
        /// <summary>
        /// Null until a Load succeeds; every parameter getter depends on it through CheckProfile.
        /// </summary>
        private PCashProfile _profile;
        private int _profileId;

        public void Load(ContextManagerPool dbContextManagerPool, int profileId)
        {
            if (dbContextManagerPool == null)
                throw new ArgumentNullException("dbContextManagerPool");

            // Stored before the database call, so ProfileId reports the requested id even when
            // loading fails.
            _profileId = profileId;

            PCashProfile.GetDefaultProfile();


            // The using block gives the leased DbContextManager back to the pool when the load
            // finishes or throws.
            using (MonitoredLeasePoolBounder<DbContextManager> dbContextManagerBounder =
                dbContextManagerPool.CreateMonitoredLeasePoolBounder())
            {
                PCashProfileGateway pCashProfileGateway =
                    new PCashProfileGateway(
                        dbContextManagerBounder.MonitoredPooledItem,
                        new AllowAllPermissionChecker());
                try
                {
                    // Loads with an empty list of local profiles and 0 as the last argument; on
                    // success this replaces any profile loaded earlier.
                    _profile=pCashProfileGateway.Load(profileId, new List<LocalProfile>(), 0);
                }
                catch (Exception exc)
                {
                    // The exception is logged and not rethrown, leaving _profile unchanged.
                    Log.Write(exc, this);
                }
            }
        }

        /// <summary>
        /// Get profile id.
        /// </summary>
        public int ProfileId
        {
            get
            {
                return _profileId;
            }
        }

        /// <summary>
        /// Process local profile parameter LocalClientUpdate.
        /// </summary>
        public bool LocalClientUpdate
        {
            get
            {
                CheckProfile();

                return _profile.Parameters[CashDesk.CashPvg.LocalClientUpdate];
            }
        }

        /// <summary>
        /// Process local profile parameter LocalCardUpdate.
        /// </summary>
        public bool LocalCardUpdate
        {
            get
            {
                CheckProfile();

                return _profile.Parameters[CashDesk.CashPvg.LocalCardUpdate];
            }
        }

        /// <summary>
        /// Process local profile parameter RemoteServerPath.
        /// </summary>
        public string RemoteServerPath
        {
            get
            {
                CheckProfile();

                return _profile.Parameters[CashDesk.CashSPvg.WebPartServerPath];
            }
        }

        public int RemoteServerTimeout
        {
            get
            {
                CheckProfile();

                int? parameter = _profile.Parameters.GetIntParameter(CashDesk.CashPvg.RequestTimeout);
                // When the RequestTimeout parameter is missing the getter returns 5; otherwise it
                // returns the stored integer as is.
                if (!parameter.HasValue)
                    return 5;
                else
                    return parameter.Value;
            }
        }

        /// <summary>
        /// Guard shared by every parameter getter; the message comes from
        /// CultureStrings.ProfileWasNotLoaded.
        /// </summary>
        private void CheckProfile()
        {
            if (_profile == null)
                throw new InvalidOperationException(CultureStrings.ProfileWasNotLoaded);
        }
    }
}
