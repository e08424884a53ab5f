/*
 * Loads one cash profile by id: it reads through a CashProfileDbExecutor created in the
 * constructor and maps the first returned row with CashProfileMapper.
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
    public class CashProfileGateway : BaseDbGateway, ICashProfileGateway
    {
        #region Приватные данные
        CashProfileDbExecutor cashProfileDbExecutor;
        #endregion

        #region Конструктор
        public CashProfileGateway(IDbContextManager contextManager, IPermissionChecker permissionChecker)
            : base(contextManager, permissionChecker)
        {            
            cashProfileDbExecutor = new CashProfileDbExecutor(contextManager, false);
        }
        #endregion

        #region ICashProfileGateway Members

        /// <summary>
        /// A missing id yields null rather than an exception, unlike the cashier loads; rows after
        /// the first are ignored.
        /// </summary>
        public CashProfile LoadByID(int cashProfileID)
        {
       
            DataTable table = cashProfileDbExecutor.LoadByID(cashProfileID);

            if (table.Rows.Count == 0)
            {
                return null;
            }

            return CashProfileMapper.CreateFromRow(table.Rows[0]);

        }
        #endregion
    }
}
