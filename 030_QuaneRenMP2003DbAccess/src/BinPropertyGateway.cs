/*
 * Loads a group of binary properties for code in the same assembly. The executor's result for a
 * property group id goes straight to BinaryDataMapper, which builds the BinaryPropertyDictionary.
 */
using QuaneRen.MP2003.DbExecutors;
using QuaneRen.MP2003.Gateways;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.DbMappers;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.CommonUnits.GatewayManagement;

namespace QuaneRen.MP2003.DbAccess
{
    internal class BinPropertyGateway : BaseDbGateway, IBinPropertyGateway
    {
        private BinaryDataDbExecutor binPropertyDbExecutor;

        public BinPropertyGateway(IDbContextManager contextManager, IPermissionChecker permissionChecker) : base(contextManager, permissionChecker)
        {
            binPropertyDbExecutor = new BinaryDataDbExecutor(contextManager, false);
        }

        /// <summary>
        /// No empty-result check is made here, so what an unknown group id yields is left to the
        /// mapper.
        /// </summary>
        public BinaryPropertyDictionary Load(int propertyGrpId)
        {
            return BinaryDataMapper.MapBinaryProperties(binPropertyDbExecutor.Load(propertyGrpId));
        }
    }
}
