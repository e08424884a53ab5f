/*
 * Keeps a pool of connected database context managers for one database. The connection parameters
 * are built once in the constructor, and every item the pool creates shares them. Each item is
 * connected on creation and disconnected on disposal.
 */
using System.Collections;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.CommonUnits.MonitoredPoolSupport;

namespace QuaneRen.MP2003.WebGate.Plugin.ClientFormsPlugin.ApplicationLayer
{
    class ContextManagerPool : MonitoredLeasePool<DbContextManager>
    {
        private Hashtable parameters;
        string dbName;
        string dbLocation;
        DBType dbType;
        string dbLogin;
        string dbPassword;

        public ContextManagerPool(string dbName, string dbLocation, DBType dbType, string dbLogin, string dbPassword)
        {
            this.dbName = dbName;
            this.dbLocation = dbLocation;
            this.dbType = dbType;
            this.dbLogin = dbLogin;
            this.dbPassword = dbPassword;
            // Computed only here and never recomputed, so every item the pool creates afterwards
            // uses these same parameters.
            parameters = ConnectionParametersHelper.CreateConnectionParameters(dbName, dbLocation, dbType, dbLogin, dbPassword);
        }

        protected override DbContextManager CreateNewMonitoredItem()
        {
            DbDataProvider dataProvider = new DbDataProvider(parameters);

            DbPrimaryKeyHolder primaryKeyHolder = new DbPrimaryKeyHolder(parameters);

            DbContextManager contextManager = new DbContextManager(dataProvider, primaryKeyHolder, false);

            // The item is connected before it is returned to the pool, and DisposeMonitoredItem
            // undoes this.
            contextManager.ConnectionManager.Connect();

            return contextManager;
        }

        protected override void DisposeMonitoredItem(DbContextManager item)
        {
            item.ConnectionManager.Disconnect();
        }
    }
}
