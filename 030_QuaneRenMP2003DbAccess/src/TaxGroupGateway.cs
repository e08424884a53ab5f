/*
 * Loads tax groups and attaches each group's taxes through a nested TaxGateway, both for the full
 * list and for a single group looked up by ID.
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
    public class TaxGroupGateway : BaseDbGateway, ITaxGroupGateway
    {
        TaxGroupDbExecutor taxGroupDbExecutor;
        ITaxGateway taxGateway;

        public TaxGroupGateway(IDbContextManager contextManager, IPermissionChecker permissionChecker)
            : base(contextManager, permissionChecker)
        {
            this.taxGroupDbExecutor = new TaxGroupDbExecutor(contextManager, false);
            this.taxGateway = new TaxGateway(contextManager, permissionChecker);
        }

        /// <summary>
        /// Each group triggers its own tax query, so five groups mean one group query plus five tax
        /// queries.
        /// </summary>
        public TaxGroup[] LoadAll()
        {
            List<TaxGroup> taxGroups = new List<TaxGroup>();
            foreach (DataRow dr in taxGroupDbExecutor.LoadAll().Rows)
            {
                TaxGroup taxGroup = TaxGroupMapper.CreateFromRow(dr);

                // Taxes are attached right after mapping, so every returned group already carries
                // its tax list.
                taxGroup.AddTaxes(taxGateway.LoadByGroupID(taxGroup.TaxGroupID));

                taxGroups.Add(taxGroup);
            }
            return taxGroups.ToArray();
        }

        /// <summary>
        /// Returns null for an unknown ID, and otherwise maps the first row and attaches its taxes
        /// just as LoadAll does.
        /// </summary>
        public TaxGroup Load(int taxGroupId)
        {
            System.Data.DataTable td = taxGroupDbExecutor.LoadById(taxGroupId);
            if (td.Rows.Count == 0)
                return null;
            TaxGroup taxGroup = TaxGroupMapper.CreateFromRow(td.Rows[0]);
            taxGroup.AddTaxes(taxGateway.LoadByGroupID(taxGroup.TaxGroupID));
            return taxGroup;
        }
    }
}
