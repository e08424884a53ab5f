using System;
using System.Collections.Generic;
using System.Data;
using QuaneRen.Globals;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.Entities.RequestEntities;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.SAMRequestService.RequestDataAccess;
using QuaneRen.MP2003.SAMRequestService.RequestEntities;
using QuaneRen.Tests.DbAccess;
using Xunit;

namespace QuaneRen.Tests.SAMRequestService
{
    public class RequestGatewayTests : IClassFixture<GatewayDbFixture>
    {
        private readonly DbContextManager contextManager;

        public RequestGatewayTests(GatewayDbFixture fixture)
        {
            contextManager = fixture.NewContextManager();
        }

        private void SaveRequest(int requestId, int itemsCount, params string[] values)
        {
            DataTable header = new DataTable(SyncConst.RequestSync.SAMTableName);
            foreach (string column in new[] { SyncConst.RequestSync.SAreaID, SyncConst.RequestSync.SystemID,
                SyncConst.RequestSync.RequestID, SyncConst.RequestSync.RequestType, SyncConst.RequestSync.ItemsCount,
                SyncConst.DelFlagField, SyncConst.UpdateNumField })
                header.Columns.Add(column, typeof(int));
            header.Columns.Add(SyncConst.RequestSync.RequestTime, typeof(string));
            header.Rows.Add(1, 2, requestId, 1, itemsCount, 0, 0, DateTimeHelper.ToLogDate(new DateTime(2026, 1, 2, 3, 4, requestId)));

            DataTable items = new DataTable(SyncConst.RequestItemsSync.SAMTableName);
            foreach (string column in new[] { SyncConst.RequestItemsSync.SAreaID, SyncConst.RequestItemsSync.SystemID,
                SyncConst.RequestItemsSync.RequestID, SyncConst.RequestItemsSync.RequestKey,
                SyncConst.DelFlagField, SyncConst.UpdateNumField })
                items.Columns.Add(column, typeof(int));
            items.Columns.Add(SyncConst.RequestItemsSync.RequestVal, typeof(string));
            for (int i = 0; i < values.Length; i++)
                items.Rows.Add(1, 2, requestId, i + 1, 0, 0, values[i]);

            TableWriter writer = new TableWriter(contextManager);
            writer.Save(header);
            writer.Save(items);
        }

        [Fact]
        public void ProblemRequestLeavesTheQueueWithItsLogRecord()
        {
            SaveRequest(1, 2, "a", "b");
            SaveRequest(2, 1, "c");
            RequestGateway gateway = new RequestGateway(contextManager, new CashierPermissionChecker(null, null, 0));

            List<SAMRequest> queue = new List<SAMRequest>(gateway.LoadRequests(10));
            Assert.Equal(2, queue.Count);
            SAMRequest first = queue.Find(r => r.RequestId == 1);
            Assert.Equal(2, first.Items.Count);
            Assert.True(first.IsInIntegralState);
            Assert.Single(gateway.LoadRequests(1));

            gateway.MarkRequestAsProblem(first, RequestUpdateNumberCodes.ProblemRequest,
                ProblemRequestType.RecordIsAbsent, "no such client");

            List<SAMRequest> rest = new List<SAMRequest>(gateway.LoadRequests(10));
            Assert.Single(rest);
            Assert.Equal(2, rest[0].RequestId);
            List<SAMProblemRequest> problems = new List<SAMProblemRequest>(gateway.LoadProblemRequests());
            Assert.Single(problems);
            Assert.Equal(ProblemRequestType.RecordIsAbsent, problems[0].ProblemType);
            Assert.Equal("no such client", problems[0].Message);

            gateway.DeleteRequest(problems[0]);
            Assert.Empty(gateway.LoadProblemRequests());
        }
    }
}
