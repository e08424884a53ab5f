/*
 * Loads a PropertyGrp with its string, number and binary properties. The group row is read and
 * mapped first. Its Id then keys three more loads through StrPropertyGateway, NumPropertyGateway
 * and BinPropertyGateway, and their results are stored on the group.
 */
using System.Data;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.CommonUnits.GatewayManagement;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.DbExecutors;
using QuaneRen.MP2003.DbMappers;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Gateways;

namespace QuaneRen.MP2003.DbAccess
{
    public class PropertyGrpGateway : BaseDbGateway, IPropertyGrpGateway
    {
        private PropertyGrpDbExecutor propertyGrpDbExecutor;
        private StrPropertyGateway strPropertyGateway;
        private BinPropertyGateway binPropertyGateway;
        /// <summary>
        /// All three property gateways are created in the constructor with this gateway's context
        /// manager and permission checker.
        /// </summary>
        private NumPropertyGateway numPropertyGateway;

		public PropertyGrpGateway(IDbContextManager contextManager, IPermissionChecker permissionChecker)
            : base(contextManager, permissionChecker)
		{
            this.propertyGrpDbExecutor = new PropertyGrpDbExecutor(contextManager, false);
            this.strPropertyGateway = new StrPropertyGateway(contextManager, permissionChecker);
            this.binPropertyGateway = new BinPropertyGateway(contextManager, permissionChecker);
            this.numPropertyGateway = new NumPropertyGateway(contextManager, permissionChecker);
        }

        #region IPropertyGrpGateway Members

        public PropertyGrp Load(int propertyGrpID)
        {
            DataTable dataTable = propertyGrpDbExecutor.Load(propertyGrpID);
            // A missing group returns null without touching the property tables.
            if (dataTable.Rows.Count == 0)
                return null;

            PropertyGrp result = PropertyGrpMapper.CreateFromRow(dataTable.Rows[0]);
            // The three property loads do not depend on each other, and each is keyed by
            // result.Id, not by the argument.
            result.StringProperties = strPropertyGateway.Load(result.Id);
            result.NumberProperties = numPropertyGateway.Load(result.Id);
            result.BinaryProperties = binPropertyGateway.Load(result.Id);

            return result;
        }

        #endregion
    }
}
