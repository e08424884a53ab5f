/*
 * Loads a cashier group together with its permission flags. The group row and the privilege rows
 * come from two executors keyed by the same group id. The privileges are mapped first into a
 * dictionary from CashierPermissions to bool, which is then passed into the group mapper; the base
 * permission checker goes to both mappers.
 */
using System.Collections.Generic;
using System.Data;
using QuaneRen.MP2003.Gateways;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.DbExecutors;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.DbMappers;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.CommonUnits.GatewayManagement;

namespace QuaneRen.MP2003.DbAccess
{
    public class CashierGroupGateway : BaseDbGateway, ICashierGroupGateway
    {
        #region Приватные данные
        CashierPvgDbExecutor cashierPvgDbExecutor;
        CashierGrpDbExecutor cashierGrpDbExecutor;
        #endregion
        #region Конструктор
        public CashierGroupGateway(IDbContextManager contextManager, IPermissionChecker permissionChecker)
            : base(contextManager, permissionChecker)
        {
            cashierPvgDbExecutor = new CashierPvgDbExecutor(contextManager, false);
            cashierGrpDbExecutor = new CashierGrpDbExecutor(contextManager, false);
        }
        #endregion
        #region Реализация ICashierGroupGateway        
        /// <summary>
        /// An unknown id throws MPGatewayException before the privilege query runs; only the first
        /// group row is mapped.
        /// </summary>
        public CashierGroup Load(int cashierGroupId)
        {
            DataTable table = cashierGrpDbExecutor.Load(cashierGroupId);
            if (table.Rows.Count == 0) throw new MPGatewayException(CultureStrings.CashierGroupNotFound);

            Dictionary<CashierPermissions, bool> permissions = CashierPvgMapper.CreateFromTable(cashierPvgDbExecutor.Load(cashierGroupId), this.PermissionChecker);

            return CashierGrpMapper.CreateFromRow(table.Rows[0], permissions, this.PermissionChecker);
        }
        #endregion
    }
}
