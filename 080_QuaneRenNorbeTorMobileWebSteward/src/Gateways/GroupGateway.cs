/*
 * Loads groups with one GET request, maps the rows of the result table into Group objects, and
 * wraps them in a GroupsCollection.
 */
using System.Collections.Generic;
using QuaneRen.NorbeTor.MobileWebSteward.DataAccess;
using QuaneRen.NorbeTor.MobileWebSteward.Mappers;
using System.Data;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin;

namespace QuaneRen.NorbeTor.MobileWebSteward.Gateways
{
    public class GroupGateway : BaseGateway
    {
        private GroupsMapper mapper;

        public GroupGateway(RequestExecutor eRequestExecutor)
            : base(eRequestExecutor)
        {
            mapper = new GroupsMapper();
        }

        public GroupsCollection LoadGroups()
        {
            var request = CreateRequest(LoadGroupsConstants.MethodName, RequestType.Get);
            DataTable resultTable;
            // Only the table is used. The failure codes have already thrown by this point, and any
            // other code is ignored.
            GetCommonResponseTable(request, out resultTable);
            IEnumerable<Group> groups = mapper.CreateFromTable(resultTable);
            return new GroupsCollection(groups);
        }
    }
}
