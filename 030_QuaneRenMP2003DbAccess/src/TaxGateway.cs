/*
 * Turns the rows returned for one tax group into an array of Tax objects, one per row, in the
 * order the executor returns them.
 */
using System.Collections.Generic;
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
    public class TaxGateway : BaseDbGateway, ITaxGateway
    {
        TaxDbExecutor taxDbExecutor;

        public TaxGateway(IDbContextManager contextManager, IPermissionChecker permissionChecker)
            : base(contextManager, permissionChecker)
        {
            this.taxDbExecutor = new TaxDbExecutor(contextManager, false);
        }

        /// <summary>
        /// A group with no tax rows gives an empty array rather than null, so callers can iterate
        /// over the result without a null check.
        /// </summary>
        public Tax[] LoadByGroupID(int taxGroupID)
        {
            List<Tax> taxes = new List<Tax>();
            foreach (DataRow dr in taxDbExecutor.LoadByGroupID(taxGroupID).Rows)
            {
                taxes.Add(TaxMapper.CreateFromRow(dr));
            }
            return taxes.ToArray();
        }
    }
}
