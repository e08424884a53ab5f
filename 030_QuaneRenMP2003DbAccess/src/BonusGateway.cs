/*
 * Loads one bonus by id through a BonusDbExecutor and maps it with BonusMapper; ClientGroupGateway
 * uses this to resolve a client group's bonus.
 */
using System.Data;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.CommonUnits.EntityChangeProvider;
using QuaneRen.MP2003.DbExecutors;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Gateways;
using QuaneRen.MP2003.DbMappers;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.CommonUnits.GatewayManagement;

namespace QuaneRen.MP2003.DbAccess
{
    public class BonusGateway : BaseDbGateway, IBonusGateway
    {
        #region  важная инфа

        BonusDbExecutor bonusDbExecutor;

        #endregion

        #region   конструкторы

        public BonusGateway(IDbContextManager contextManager, IPermissionChecker permissionChecker) 
            : base(contextManager, permissionChecker)
        {
            bonusDbExecutor = new BonusDbExecutor(contextManager, false);
        }
        #endregion

        #region IBonusGateway Members

		/// <summary>
		/// Returns null when no row matches the id; if several rows come back, only the first is
		/// mapped.
		/// </summary>
		public Bonus Load(int bonusID)
        {
       
			DataTable table = bonusDbExecutor.Load(bonusID);

			if (table.Rows.Count == 0)
			{
				return null;
			}

			return BonusMapper.CreateFromRow(table.Rows[0]);
		}
        #endregion


    }
}
