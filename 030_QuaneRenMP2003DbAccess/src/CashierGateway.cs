/*
 * Loads a cashier by key and fills in the cashier group and the sareas linked to the cashier. The
 * cashier row is mapped first, and then its CashierGroupId drives a CashierGroupGateway load while
 * its Id drives the sarea query, so both steps must come after the mapping. The base gateway's
 * permission checker is passed to both mappers.
 */
using System.Data;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.DbExecutors;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Gateways;
using QuaneRen.MP2003.DbMappers;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.CommonUnits.GatewayManagement;

namespace QuaneRen.MP2003.DbAccess
{
    public class CashierGateway : BaseDbGateway, ICashierGateway
    {
        #region Приватные данные
        SareaCashierDbExecutor sareaCashierDbExecutor;
        CashierDbExecutor cashierDbExecutor;
        CashierGroupGateway cashierGroupGateway;
        #endregion
        #region Конструктор
        public CashierGateway(IDbContextManager contextManager, IPermissionChecker permissionChecker)
            : base(contextManager, permissionChecker)
        {
            sareaCashierDbExecutor = new SareaCashierDbExecutor(contextManager, false);
            cashierDbExecutor = new CashierDbExecutor(contextManager, false);
            cashierGroupGateway = new CashierGroupGateway(contextManager, permissionChecker);
        }
        #endregion
        #region Реализация ICashierGateway
        /// <summary>
        /// An unknown key throws MPGatewayException instead of returning null, and a missing
        /// cashier group throws the same way from CashierGroupGateway. Sareas are added to the
        /// cashier's existing collection.
        /// </summary>
        public Cashier Load(string key)
        {
            DataTable table = cashierDbExecutor.Load(key);
            if (table.Rows.Count == 0 ) throw new MPGatewayException(CultureStrings.CashierNotFound);

            Cashier result = CashierMapper.CreateFromRow(table.Rows[0], this.PermissionChecker);

            result.CashierGroup = cashierGroupGateway.Load(result.CashierGroupId);
            result.Sareas.AddRange(SareaCashierMapper.CreateFromTable(sareaCashierDbExecutor.Load(result.Id), this.PermissionChecker));

            return result;
        }
        #endregion
    }
}
