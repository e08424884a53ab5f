/*
 * Supplies the web-part core with the plugin's services: module executors looked up by name, a
 * response builder per call, and the user session storage. The session storage is whatever was
 * last assigned to the UserSessionStorage property. GetUserSessionStorage hands back that same
 * reference, so it must be set before requests are served or callers receive null.
 */
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.CommonUnits.MonitoredPoolSupport;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.WebGate.Plugin.ClientFormsPlugin.ModulesImplementation;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.Authentication;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.ApplicationLayer;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.CommonDataAccess;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.Execution;

namespace QuaneRen.MP2003.WebGate.Plugin.ClientFormsPlugin.ApplicationLayer
{
    internal sealed class ServicesFactoryImplementation : ServicesFactory
    {
        /// <summary>
        /// Get/set user session storage.
        /// </summary>
        public UserSessionStorage UserSessionStorage
        {
            get
            {
                return userSessionStorage;
            }
            set
            {
                userSessionStorage = value;
            }
        }
        /// <summary>
        /// Backing field shared by the UserSessionStorage property and GetUserSessionStorage; null
        /// until something assigns it.
        /// </summary>
        private UserSessionStorage userSessionStorage;

        /// <summary>
        /// Create new <see cref="ServicesFactoryImplementation"/>.
        /// </summary>
        public ServicesFactoryImplementation()
        {
        }
        /// <summary>
        /// Get module executor.
        /// </summary>
        /// <param name="moduleName">module name</param>
        /// <returns>module executor or NULL if module wasn't found</returns>
        public override CommonModule GetModuleExecutor(string moduleName, System.Guid userSessionGuid)
        {
            // Delegates to ModulesStorage, passing the session guid and the WebGate encoding taken
            // from the ServicesLauncher singleton.
            return ModulesStorage.GetModuleExecutor(moduleName, userSessionGuid, ServicesLauncher.Instance.WebGateEncoding);
        }

        /// <summary>
        /// Get response builder for specific <paramref name="moduleName"/>.
        /// </summary>
        /// <param name="moduleName">module name</param>
        /// <returns>response builder</returns>
        public override IResponseBuilder GetResponseBuilder(string moduleName)
        {
            // moduleName is ignored: every module gets a new ResponseBuilder instance, so no
            // builder state is shared between calls.
            return new ResponseBuilder();
        }

        /// <summary>
        /// Get pooled accessor for needed module.
        /// </summary>
        /// <returns>monitored bounded accessor from pool</returns>
        public override MonitoredLeasePoolBounder<IDbAccessor> GetPooledAccessor()
        {
            throw new System.Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Get user session storage.
        /// </summary>
        /// <returns>user session storage</returns>
        public override IUserSessionStorage GetUserSessionStorage()
        {
            // Returns the same object set through the UserSessionStorage property, typed as the
            // IUserSessionStorage interface.
            return userSessionStorage;
        }
    }
}
