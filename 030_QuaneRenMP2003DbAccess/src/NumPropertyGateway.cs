/*
 * Loads the numeric properties of a property group as a NumberPropertyDictionary; the class is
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
    class NumPropertyGateway : BaseDbGateway, INumPropertyGateway
    {
        private NumbersDbExecutor numPropertyDbExecutor;

        public NumPropertyGateway(IDbContextManager contextManager, IPermissionChecker permissionChecker)
            : base(contextManager, permissionChecker)
        {
            this.numPropertyDbExecutor = new NumbersDbExecutor(contextManager, false);
        }

        public NumberPropertyDictionary Load(int propertyGrpId)
        {
            // The executor's result goes straight to NumbersMapper.MapNumberProperties with no
            // empty check here, so what a group without numbers yields depends on that mapper.
            return NumbersMapper.MapNumberProperties(numPropertyDbExecutor.Load(propertyGrpId));
        }
	}
}
