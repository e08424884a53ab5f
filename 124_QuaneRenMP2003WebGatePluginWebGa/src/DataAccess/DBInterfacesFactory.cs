/*
 * Holds one process-wide set of three data-access gateways, for connections, groups and functions,
 * which code reaches through the static Instance instead of passing them around. The three-gateway
 * Initialize must run before Instance is read, and reading Instance earlier throws
 * InvalidOperationException. IsInitialized lets callers check this first without catching an
 * exception. After setup, the virtual getters only hand back the gateways stored on the single
 * instance.
 */
using System;
using QuaneRen.MP2003.WebGate.Plugin.WebGateSqlCore.DataAccess;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateSqlCore.DataAccess
{
    /// <summary>
    /// Summary description for DBInterfacesFactory.
    /// </summary>
    public class DBInterfacesFactory
    {
        #region static fields

        /// <summary>
        /// Static singleton slot that stays null until an Initialize overload assigns it. Instance
        /// and IsInitialized both test it.
        /// </summary>
        private static DBInterfacesFactory instance;
        #endregion

        #region instance props

        private IConnectionGateway connectionGateway;
        private IGroupGateway groupGateway;
        private IFunctionGateway functionGateway;

        #endregion

        #region static public methods

        /// <summary>
        /// Private, so outside code cannot construct one; the three-gateway Initialize builds the
        /// instance itself.
        /// </summary>
        private DBInterfacesFactory() {}

        public static void Initialize(DBInterfacesFactory eInstance)
        {
            if (DBInterfacesFactory.instance == null)
            {
                throw new ArgumentNullException();
            }
            DBInterfacesFactory.instance = eInstance;
        }


        public static void Initialize(IConnectionGateway eConnectionGateway, IGroupGateway eGroupGateway, IFunctionGateway eFunctionGateway)
        {
            // Only the first call succeeds, and a second call throws even if it passes the same
            // gateways.
            if (instance != null)
            {
                throw new InvalidOperationException("DBInterfacesFactoory was alredy initialize!");
            }
            if (eConnectionGateway == null)
            {
                throw new ArgumentNullException("ConnectionGateway");
            }
            if (eGroupGateway == null)
            {
                throw new ArgumentNullException("GroupGateway");
            }
            if (eFunctionGateway == null)
            {
                throw new ArgumentNullException("FunctionGateway");
            }

            // All three arguments were checked above, so once this object exists its gateway
            // fields are filled with no further way to fail.
            DBInterfacesFactory.instance = new DBInterfacesFactory();

            instance.connectionGateway = eConnectionGateway;
            instance.groupGateway = eGroupGateway;
            instance.functionGateway = eFunctionGateway;
        }

        public static DBInterfacesFactory Instance
        {
            get
            {
                if (instance == null)
                {
                    // Reading before initialization fails loudly here rather than handing out a
                    // null gateway holder.
                    throw new InvalidOperationException("Instance was not initialized!");
                }
                return instance;
            }
        }

        public static bool IsInitialized
        {
            get
            {
                return DBInterfacesFactory.instance != null;
            }
        }
        #endregion

        #region instance public methods

        public virtual IConnectionGateway ConnectionGateway
        {
            get
            {
                return this.connectionGateway;
            }
        }

        public virtual IGroupGateway GroupGateway
        {
            get
            {
                return this.groupGateway;
            }
        }

        public virtual IFunctionGateway FunctionGateway
        {
            get
            {
                return this.functionGateway;
            }
        }
        #endregion
    }
}
