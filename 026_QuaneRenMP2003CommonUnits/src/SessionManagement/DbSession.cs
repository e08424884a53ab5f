/*
 * Adds gateway lookup to the base session. GetGateway resolves a requested type to a concrete
 * class, creates it once with the context manager and permission checker as constructor arguments,
 * and caches it per resolved type. Subclasses supply ContextManager along with the base class's
 * abstract members.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.CommonUnits.Permissions;

namespace QuaneRen.MP2003.CommonUnits.SessionManagement
{
    public abstract class DbSession : BaseSession
    {
        #region Fields

        /// <summary>
        /// Stores the gateway loader
        /// </summary>
        protected IGatewayLoader gatewayLoader;

        /// <summary>
        /// Stores the gateway assemblies
        /// </summary>
        protected List<Assembly> gatewayAssemblies;

        /// <summary>
        /// Stores created gateways.
        /// </summary>
        protected Dictionary<Type, Object> gateways = new Dictionary<Type, Object>();

        #endregion

        #region Properties

        /// <summary>
        /// Database context manager.
        /// </summary>
        protected abstract IDbContextManager ContextManager { get; }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes an instance of the DbSession.
        /// </summary>
        /// <param name="user">User for which the session is being opened.</param>
        public DbSession(User user, IGatewayLoader gatewayLoader) :
            base(user)
        {
            if (gatewayLoader == null)
            {
                throw new ArgumentNullException("gatewayLoader");
            }
            this.gatewayLoader = gatewayLoader;
            // Copying the loader's list fixes, for this session, the set of assemblies searched
            // for gateway types.
            gatewayAssemblies = new List<Assembly>(gatewayLoader.GatewayAssemblies);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns instance of a requested gateway.
        /// </summary>
        /// <typeparam name="TGateway">Type of the requested gateway.</typeparam>
        /// <returns>Instance of a requested gateway.</returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public override TGateway GetGateway<TGateway>()
        {
            // Synchronized locks the whole call on this instance, so concurrent callers asking for
            // one type share a single cached gateway. Both arguments are read before the cache
            // check, even when the cache already holds the gateway.
            List<Object> parameters = new List<Object>();
            parameters.Add(ContextManager);
            parameters.Add(PermissionChecker);
            Type type = GetGatewayType(typeof(TGateway));
            // The cache is keyed by the resolved class, so two interfaces that resolve to the same
            // class share one instance.
            if (gateways.ContainsKey(type))
            {
                return (TGateway)gateways[type];
            }
            // The class needs a public constructor taking the context manager and the permission
            // checker in that order; otherwise Activator throws MissingMethodException.
            TGateway gatewayCreated = (TGateway)Activator.CreateInstance(type, parameters.ToArray());
            gateways.Add(type, gatewayCreated);
            return gatewayCreated;
        }

        private Type GetGatewayType(Type gatewayType)
        {
            if (gatewayType.IsInterface)
            {
                foreach (Assembly assembly in gatewayAssemblies)
                {
                    Type[] types = assembly.GetTypes();
                    foreach (Type type in types)
                    {
                        // GetInterface matches on the simple name, without the namespace; the
                        // first matching type in assembly order, then type order, is returned.
                        if (type.GetInterface(gatewayType.Name) != null)
                        {
                            return type;
                        }
                    }
                }
                // The exception message is the localized text followed by the interface's full
                // name.
                throw new Exception(CultureStrings.GatewayTypeNotFound + gatewayType.ToString());
            }
            return gatewayType;
        }
        #endregion
    }
}
