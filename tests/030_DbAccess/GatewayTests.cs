using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.DbAccess;
using QuaneRen.MP2003.DbExecutors;
using QuaneRen.MP2003.DbMappers;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Gateways;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.Tests.Firebird;
using Xunit;
using PermissionException = QuaneRen.MP2003.CommonUnits.Permissions.PermissionException;

namespace QuaneRen.Tests.DbAccess
{
    /// <summary>The test database of FirebirdDbFixture, reached through the data-access stack.</summary>
    public class GatewayDbFixture : FirebirdDbFixture
    {
        public DbContextManager NewContextManager()
        {
            return new DbContextManager(new DbDataProvider(Params), new DbPrimaryKeyHolder(Params));
        }
    }

    /// <summary>Writes rows prepared by a test through the executors' common Save.</summary>
    public class TableWriter : DbExecutor
    {
        public TableWriter(IDbContextManager contextManager) : base(contextManager, false) { }
    }

    public class GatewayTests : IClassFixture<GatewayDbFixture>
    {
        private readonly DbContextManager contextManager;
        private readonly IPermissionChecker noRights = new CashierPermissionChecker(null, null, 0);

        public GatewayTests(GatewayDbFixture fixture)
        {
            contextManager = fixture.NewContextManager();
        }

        private DataTable Select(string table, string keyField, int key)
        {
            QueryParamCollection pars = new QueryParamCollection();
            pars.Add(new QueryParam(table, keyField, keyField, key));
            using (IDbAccessContext context = contextManager.CreateContext())
            {
                return context.ExecSql(new PrepQuery(
                    string.Format("select * from {0} where {1}={2}{1}", table, keyField, QueryParam.ParamsPref), pars));
            }
        }

        private void SaveClient(Client client, int delFlag)
        {
            new ClientDbExecutor(contextManager, false).Save(ClientMapper.CreateTable(client, delFlag));
        }

        private static Client NewClient(int id, string name)
        {
            Client client = new Client(id, 1, null);
            client.ClientName = name;
            return client;
        }

        [Fact]
        public void LocalRequestGatewayReservesKeysAndSavesRequestWithItems()
        {
            ILocalRequestGateway gateway = new LocalRequestGateway(contextManager, noRights);

            LocalRequest first = gateway.CreateNew(3, 5);
            LocalRequest request = gateway.CreateNew(3, 5);
            Assert.NotEqual(first.RequestID, request.RequestID);

            request.RequestType = 2;
            request.AddRequestItem(new RequestItem(10, "card 0042"));
            request.AddRequestItem(new RequestItem(11, "7"));
            gateway.Save(request);

            DataTable header = Select(SyncConst.LocalRequest.TableName, SyncConst.LocalRequest.RequestID, request.RequestID);
            Assert.Single(header.Rows);
            Assert.Equal(2, Convert.ToInt32(header.Rows[0][SyncConst.LocalRequest.RequestType]));
            Assert.Equal(2, Convert.ToInt32(header.Rows[0][SyncConst.LocalRequest.ItemsCount]));
            Assert.Equal(3, Convert.ToInt32(header.Rows[0][SyncConst.LocalRequest.SAreaID]));

            DataTable items = Select(SyncConst.LocalRequestItems.TableName, SyncConst.LocalRequestItems.RequestID, request.RequestID);
            Assert.Equal(2, items.Rows.Count);
            Assert.Contains(items.Select(), r => (string)r[SyncConst.LocalRequestItems.RequestVal] == "card 0042");
        }

        [Fact]
        public void ClientSavedThroughMapperIsReadBackByGatewayAndUpdatedInPlace()
        {
            Client client = NewClient(101, "Ann Smith");
            client.Email = "ann@example.org";
            client.ClientBirthday = new DateTime(1980, 4, 17);
            client.Locked = true;
            SaveClient(client, 0);

            IClientGateway gateway = new ClientGateway(contextManager, noRights);
            Client loaded = gateway.LoadByID(101);
            Assert.Equal("Ann Smith", loaded.ClientName);
            Assert.Equal("ann@example.org", loaded.Email);
            Assert.Equal(new DateTime(1980, 4, 17), loaded.ClientBirthday);
            Assert.True(loaded.Locked);
            Assert.Null(loaded.CompanyId);

            int count = gateway.LoadAll().Length;
            loaded.ClientName = "Ann Jones";
            SaveClient(loaded, 0);
            Assert.Equal("Ann Jones", gateway.LoadByID(101).ClientName);
            Assert.Equal(count, gateway.LoadAll().Length);
            Assert.Null(gateway.LoadByID(999));
        }

        [Fact]
        public void DeleteFlagHidesClientFromEveryLoad()
        {
            SaveClient(NewClient(201, "Bob Deleted"), 0);
            SaveClient(NewClient(202, "Bob Kept"), 0);
            IClientGateway gateway = new ClientGateway(contextManager, noRights);
            Assert.Equal(2, gateway.LoadTop("Bob", 10).Length);
            Assert.Single(gateway.LoadTop("Bob", 1));

            SaveClient(NewClient(201, "Bob Deleted"), 1);

            Assert.Null(gateway.LoadByID(201));
            Assert.DoesNotContain(gateway.LoadAll(), c => c.ClientID == 201);
            Client[] found = gateway.LoadTop("Bob", 10);
            Assert.Single(found);
            Assert.Equal(202, found[0].ClientID);
        }

        private void SaveCashierGroup(int groupId, Dictionary<int, int[]> privileges)
        {
            DataTable group = CashierGrpMapper.CreateTable();
            group.Columns.Add(SyncConst.DelFlagField, typeof(short));
            group.Columns.Add(SyncConst.UpdateNumField, typeof(int));
            group.Rows.Add(groupId, "Cashiers " + groupId, 0, 0, 0);
            new CashierGrpDbExecutor(contextManager, false).Save(group);

            // value[0]: granted flag, value[1]: delete flag
            DataTable pvg = CashierPvgMapper.CreateTable();
            pvg.Columns.Add(SyncConst.DelFlagField, typeof(short));
            pvg.Columns.Add(SyncConst.UpdateNumField, typeof(int));
            foreach (KeyValuePair<int, int[]> p in privileges)
                pvg.Rows.Add(groupId, p.Key, p.Value[0], p.Value[1], 0);
            new CashierPvgDbExecutor(contextManager, false).Save(pvg);
        }

        [Fact]
        public void PermissionCheckRefusesCashierWithoutTheRight()
        {
            Array all = Enum.GetValues(typeof(CashierPermissions));
            CashierPermissions granted = (CashierPermissions)all.GetValue(0);
            CashierPermissions denied = (CashierPermissions)all.GetValue(1);
            CashierPermissions deleted = (CashierPermissions)all.GetValue(2);
            CashierPermissions absent = (CashierPermissions)all.GetValue(3);
            Dictionary<int, int[]> rows = new Dictionary<int, int[]>();
            rows[(int)granted] = new[] { 1, 0 };
            rows[(int)denied] = new[] { 0, 0 };
            rows[(int)deleted] = new[] { 1, 1 };
            SaveCashierGroup(7, rows);

            ICashierGroupGateway gateway = new CashierGroupGateway(contextManager, noRights);
            CashierGroup group = gateway.Load(7);
            Assert.Equal("Cashiers 7", group.Name);
            IPermissionChecker checker = new CashierPermissionChecker(group.Permissions, null, 1);

            Assert.True(checker.Check(CashDeskPermissions.GetPermission(granted)));
            Assert.False(checker.Check(CashDeskPermissions.GetPermission(denied)));
            Assert.False(checker.Check(CashDeskPermissions.GetPermission(deleted)));
            Assert.False(checker.Check(CashDeskPermissions.GetPermission(absent)));
            PermissionException ex = Assert.Throws<PermissionException>(
                () => checker.DemandPermission(CashDeskPermissions.GetPermission(denied)));
            Assert.Equal((int)denied, ex.Permission.Id);

            Assert.Throws<MPGatewayException>(() => gateway.Load(8));
        }

        [Fact]
        public void PackWhoseUnitRowIsMissingIsStillLoadedForItsArticle()
        {
            DataTable packs = new DataTable(SyncConst.Pack.TableName);
            foreach (string column in new[] { SyncConst.Pack.PackID, SyncConst.Pack.ArtID, SyncConst.Pack.BarcID, SyncConst.Pack.TareID, "OFFERID",
                SyncConst.Pack.UnitID, SyncConst.Pack.PropertyGrpID, SyncConst.Pack.PackQuant, SyncConst.Pack.QuantMask,
                SyncConst.Pack.PackDType, SyncConst.Pack.IsDefault, SyncConst.Pack.PackShelfLife, SyncConst.DelFlagField, SyncConst.UpdateNumField })
                packs.Columns.Add(column, typeof(int));
            packs.Columns.Add(SyncConst.Pack.PackName, typeof(string));
            packs.Rows.Add(501, 51, null, null, null, 99, null, 1, 0, 0, 1, 0, 0, 0, "box");  // no unit 99 in UNIT
            new TableWriter(contextManager).Save(packs);

            Pack[] loaded = new PackGateway(contextManager, noRights).LoadByArtId(51);
            Assert.Single(loaded);
            Assert.Equal(99, loaded[0].UnitId);
        }

        [Fact]
        public void BinaryPropertiesMappedFromTheirRowsComeBackThroughBinarySerialization()
        {
            DataTable rows = new DataTable();
            rows.Columns.Add(SyncConst.BinaryProperty.BinPropertyKey, typeof(int));
            rows.Columns.Add(SyncConst.BinaryData.BinaryDataId, typeof(int));
            rows.Columns.Add(SyncConst.BinaryData.BinaryDataName, typeof(string));
            rows.Columns.Add(SyncConst.BinaryData.BinaryDataVal, typeof(byte[]));
            rows.Rows.Add((int)SyncConst.BinaryProperty.PropertyKey.keyImage, 7, "logo", new byte[] { 1, 2, 3 });
            BinaryFormatter formatter = new BinaryFormatter();
            MemoryStream stream = new MemoryStream();
            formatter.Serialize(stream, BinaryDataMapper.MapBinaryProperties(rows));
            stream.Position = 0;

            BinaryPropertyDictionary copy = (BinaryPropertyDictionary)formatter.Deserialize(stream);
            Assert.Equal(new byte[] { 1, 2, 3 }, copy[SyncConst.BinaryProperty.PropertyKey.keyImage].Value);
        }

        [Fact]
        public void FailureInNestedContextRollsBackTheRootContext()
        {
            using (IDbAccessContext root = contextManager.CreateContext())
            {
                SaveClient(NewClient(301, "Rolled Back"), 0);
                using (IDbAccessContext inner = contextManager.CreateContext())
                {
                    Assert.ThrowsAny<Exception>(() => inner.ExecSql(
                        new PrepQuery("select * from NO_SUCH_TABLE", new QueryParamCollection())));
                }
            }

            Assert.Null(new ClientGateway(contextManager, noRights).LoadByID(301));
        }
    }
}
