using System.Collections.Generic;
using System.Data;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.SynchronizationProfileSupport;
using QuaneRen.MP2003.SynchronizationProfileSupport.ProfileDbAccess;
using QuaneRen.Tests.DbAccess;
using Xunit;

namespace QuaneRen.Tests.SynchronizationProfiles
{
    public class ProfileGatewayTests : IClassFixture<GatewayDbFixture>
    {
        private readonly DbContextManager contextManager;

        public ProfileGatewayTests(GatewayDbFixture fixture)
        {
            contextManager = fixture.NewContextManager();
        }

        [Fact]
        public void ActiveProfilesDecideWhatARequestMayChange()
        {
            DataTable actions = new DataTable(SyncConst.SAMgrAction.TableName);
            actions.Columns.Add(SyncConst.SAMgrAction.ActionID, typeof(int));
            actions.Columns.Add(SyncConst.SAMgrAction.ActionName, typeof(string));
            actions.Columns.Add(SyncConst.SAMgrAction.IsActive, typeof(int));
            actions.Columns.Add(SyncConst.DelFlagField, typeof(short));
            actions.Columns.Add(SyncConst.UpdateNumField, typeof(int));
            actions.Rows.Add(1, "Clients", 1, 0, 0);
            actions.Rows.Add(2, "Deleting", 0, 0, 0);
            actions.Rows.Add(3, "Removed", 1, 1, 0);

            DataTable fields = new DataTable(SyncConst.SAMgrActionFields.TableName);
            fields.Columns.Add(SyncConst.SAMgrActionFields.ActionID, typeof(int));
            fields.Columns.Add(SyncConst.SAMgrActionFields.DirName, typeof(string));
            fields.Columns.Add(SyncConst.SAMgrActionFields.FieldName, typeof(string));
            fields.Columns.Add(SyncConst.DelFlagField, typeof(short));
            fields.Columns.Add(SyncConst.UpdateNumField, typeof(int));
            fields.Rows.Add(1, "CLNT", "CLNTID", 0, 0);
            fields.Rows.Add(1, "CLNT", "CLNTNAME", 0, 0);
            fields.Rows.Add(2, "CLNT", "DELFLAG", 0, 0);
            fields.Rows.Add(3, "DCARD", "DCARDCODE", 0, 0);
            TableWriter writer = new TableWriter(contextManager);
            writer.Save(actions);
            writer.Save(fields);

            SchemaHolder schema = new SchemaHolder(contextManager);
            SynchronizationProfileGateway gateway = new SynchronizationProfileGateway(
                contextManager, new CashierPermissionChecker(null, null, 0), schema);
            List<SynchronizationProfile> profiles = new List<SynchronizationProfile>(gateway.LoadProfiles());

            Assert.Equal(2, profiles.Count);
            SynchronizationProfile clients = profiles.Find(p => p.DbId == 1);
            Assert.Equal(2, clients.Restrictions.Count);
            Assert.True(clients.CheckPermissionExistence("CLNT", "CLNTNAME"));

            SynchronizationProfileContainer container = new SynchronizationProfileContainer(profiles, schema);
            Assert.True(container.CheckRowCreation("CLNT"));
            Assert.True(container.CheckRowEditing("CLNT", "CLNTNAME"));
            Assert.False(container.CheckRowEditing("CLNT", "PRIMARYEMAIL"));
            Assert.False(container.CheckRowDeleting("CLNT"));
            Assert.False(container.CheckRowEditing("DCARD", "DCARDCODE"));
            Assert.False(container.CheckRowCreation("DCARD"));
        }
    }
}
