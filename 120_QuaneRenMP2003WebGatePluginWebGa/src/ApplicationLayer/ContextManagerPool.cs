/*
 * Supplies pooled database context managers. The constructor builds one connection-parameter table
 * from the database settings. Each new pooled item gets its own data provider and key holder over
 * that shared table and is connected before the base pool hands it out, and disposing an item
 * disconnects it.
 */
using System.Collections;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.CommonUnits.MonitoredPoolSupport;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ApplicationLayer
{
    internal class ContextManagerPool : MonitoredLeasePool<DbContextManager>
    {
        private Hashtable parameters;
        private string dbName;
        private string dbLocation;
        private DBType dbType;
        private string dbLogin;
        private string dbPassword;

        public ContextManagerPool(string dbName, string dbLocation, DBType dbType, string dbLogin, string dbPassword)
        {
            this.dbName = dbName;
            this.dbLocation = dbLocation;
            this.dbType = dbType;
            this.dbLogin = dbLogin;
            this.dbPassword = dbPassword;
            // The parameter table is built once here and shared by every item the pool creates
            // later.
            parameters = ConnectionParametersHelper.CreateConnectionParameters(dbName, dbLocation, dbType, dbLogin, dbPassword);
        }

        protected override DbContextManager CreateNewMonitoredItem()
        {
            DbDataProvider dataProvider = new DbDataProvider(parameters);
            DbPrimaryKeyHolder primaryKeyHolder = new DbPrimaryKeyHolder(parameters);
            DbContextManager contextManager = new DbContextManager(dataProvider, primaryKeyHolder, false);
            // The connection is opened at creation so a leased item is ready for use, and
            // DisposeMonitoredItem is the matching step that closes it.
            contextManager.ConnectionManager.Connect();

            return contextManager;
        }

        protected override void DisposeMonitoredItem(DbContextManager item)
        {
            item.ConnectionManager.Disconnect();
        }
    }
}
