/*
 * Loads packs through a database executor, maps the resulting tables to Pack objects and resolves
 * each pack's unit and optional property group through two helper gateways. Loading by article
 * fills in every pack's Unit before returning, while loading by pack ID maps one row and leaves
 * Unit unset.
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
    public sealed class PackGateway : BaseDbGateway, IPackGateway, IPackLoader
    {
        PackDbExecutor dbExecutor;
        UnitGateway unitGateway;
        PropertyGrpGateway propertyGrpGateway;

        public PackGateway(IDbContextManager contextManager, IPermissionChecker permissionChecker)
            : base(contextManager, permissionChecker)
        {
            this.dbExecutor = new PackDbExecutor(contextManager);
            // Both helper gateways receive the same context manager and permission checker that
            // this gateway was given.
            this.unitGateway = new UnitGateway(contextManager, permissionChecker);
            this.propertyGrpGateway = new PropertyGrpGateway(contextManager, permissionChecker);
        }
        public Pack[] LoadByArtId(int artId)
        {
            System.Data.DataTable dt = dbExecutor.LoadByArticleId(artId);
            Pack[] packs = PackMapper.CreateFromTable(dt, this);
            // Each pack costs one further unit load, so an article with four packs gives one
            // executor query plus four unit loads.
            foreach (Pack pack in packs)
            {
                pack.Unit = this.GetUnit(pack);
            }
            return packs;
        }
        public Pack LoadById(int packId)
        {
            System.Data.DataTable dt = dbExecutor.LoadByPackId(packId);
            // No matching row gives null, and when several rows come back only the first is
            // mapped.
            if (dt.Rows.Count > 0)
                return PackMapper.CreateFromRow(dt.Rows[0], this);
            return null;
        }
        public Unit GetUnit(Pack pack)
        {
            return unitGateway.Load(pack.UnitId);
        }
        public PropertyGrp GetPropertyGrp(Pack pack)
        {
            // A pack with no property group ID skips the lookup and yields null.
            if (pack.PropertyGrpId == null)
                return null;
            return this.propertyGrpGateway.Load(pack.PropertyGrpId.Value);
        }
    }
}
