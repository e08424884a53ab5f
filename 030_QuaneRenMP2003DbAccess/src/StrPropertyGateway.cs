/*
 * Loads the string properties of a property group as a StringPropertyDictionary; the class is
 * internal and PropertyGrpGateway uses it.
 */
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.CommonUnits.GatewayManagement;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.DbExecutors;
using QuaneRen.MP2003.DbMappers;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Gateways;

namespace QuaneRen.MP2003.DbAccess
{
    class StrPropertyGateway : BaseDbGateway, IStrPropertyGateway
    {
        /// <summary>
        /// Created once in the constructor and reused for each Load.
        /// </summary>
        private StringsDbExecutor strPropertyDbExecutor;

        public StrPropertyGateway(IDbContextManager contextManager, IPermissionChecker permissionChecker)
            : base(contextManager, permissionChecker)
        {
            this.strPropertyDbExecutor = new StringsDbExecutor(contextManager, false);
        }

        public StringPropertyDictionary Load(int propertyGrpId)
        {
            // StringsMapper receives the executor's result directly, so how a group without
            // strings is handled depends on that mapper.
            return StringsMapper.MapStringProperties(strPropertyDbExecutor.Load(propertyGrpId));
        }
	}
}
