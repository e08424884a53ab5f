/*
 * Supplies this plugin's services to the shared web-part core. Module executors come from
 * ModulesStorage using the launcher's web gate encoding, and session storage is the launcher's
 * single instance.
 */
using System;

using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.ApplicationLayer;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.Execution;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.Authentication;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.CommonDataAccess;
using QuaneRen.MP2003.CommonUnits.MonitoredPoolSupport;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ApplicationLayer {
    internal class ServicesFactoryImplementation:ServicesFactory {
        public override CommonModule GetModuleExecutor(string moduleName, Guid userSessionGuid) {
            return ModulesStorage.GetModuleExecutor(moduleName, userSessionGuid, ServicesLauncher.Instance.WebGateEncoding);
        }

        public override IUserSessionStorage GetUserSessionStorage() {
            return ServicesLauncher.Instance.UserSessionStorage;
        }

        /// <summary>
        /// moduleName is ignored, and every call gets a fresh ResponseBuilder.
        /// </summary>
        public override IResponseBuilder GetResponseBuilder(string moduleName) {
            return new ResponseBuilder();
        }

        /// <summary>
        /// The Obsolete error flag turns any compile-time call through this type into a build
        /// error, but a call made through the base type still reaches the throw.
        /// </summary>
        [Obsolete("This method should not be called in this plugin", true)]
        public override MonitoredLeasePoolBounder<IDbAccessor> GetPooledAccessor() {
            throw new InvalidOperationException();
        }
    }
}
