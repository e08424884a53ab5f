using System;
using System.Collections;
using System.Reflection;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.CommonUnits.SessionManagement;
using QuaneRen.MP2003.DbAccess;
using QuaneRen.MP2003.Gateways;
using Xunit;

namespace QuaneRen.Tests.CommonUnits
{
    public class LibraryGatewayLoader : IGatewayLoader
    {
        public Assembly[] GatewayAssemblies
        {
            get { return new[] { typeof(ClientGateway).Assembly }; }
        }
    }

    public class LibrarySession : DbSession
    {
        private readonly IDbContextManager contextManager =
            new DbContextManager(new DbDataProvider(), new DbPrimaryKeyHolder(new Hashtable()));
        private readonly IPermissionChecker checker = new CashierPermissionChecker(null, null, 0);

        public LibrarySession() : base(new User(1, "cashier"), new LibraryGatewayLoader()) { }

        protected override IDbContextManager ContextManager { get { return contextManager; } }

        public override IPermissionChecker PermissionChecker { get { return checker; } }

        protected override void OnOpening() { }

        protected override void OnClosing() { }
    }

    public class SessionGatewayTests
    {
        [Fact]
        public void SessionFindsTheGatewayThatImplementsTheRequestedInterface()
        {
            ISession session = new LibrarySession();

            IClientGateway clients = session.GetGateway<IClientGateway>();
            Assert.IsType<ClientGateway>(clients);
            Assert.Same(clients, session.GetGateway<IClientGateway>());
            Assert.IsType<CashierGroupGateway>(session.GetGateway<ICashierGroupGateway>());
            Assert.IsType<PackPrcGateway>(session.GetGateway<IPackPrcGareway>());
            Assert.NotNull(session.GetGateway<IStrPropertyGateway>());
        }
    }
}
