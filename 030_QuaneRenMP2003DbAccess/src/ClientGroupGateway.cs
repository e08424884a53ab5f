/*
 * Loads client groups and resolves the discount and bonus a group refers to. Group rows come from
 * ClientGroupDbExecutor and are mapped by ClientGroupMapper with this gateway passed in.
 * GetDiscont and GetBonus forward to a DiscGateway and a BonusGateway created in the constructor.
 * ClientGateway builds its own instance of this class, so each ClientGateway carries its own chain
 * of these gateways.
 */
using System.Collections.Generic;
using System.Data;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.DbExecutors;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.Gateways;
using QuaneRen.MP2003.CommonUnits.EntityChangeProvider;
using QuaneRen.MP2003.DbMappers;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.CommonUnits.GatewayManagement;

namespace QuaneRen.MP2003.DbAccess
{
    public class ClientGroupGateway : BaseDbGateway, IClientGroupGateway, IClientGroupLoader
    {
        #region  важная инфа

        ClientGroupDbExecutor clientGroupDbExecutor;

        DiscGateway discGateway;

        BonusGateway bonusGateway;

        #endregion

        #region   конструкторы

        public ClientGroupGateway(IDbContextManager contextManager, IPermissionChecker permissionChecker) 
            : base(contextManager, permissionChecker)
        {
            clientGroupDbExecutor = new ClientGroupDbExecutor(contextManager, false);

            discGateway = new DiscGateway(contextManager, permissionChecker);
            bonusGateway = new BonusGateway(contextManager, permissionChecker);
        }
        #endregion

        #region IClientGroupGateway Members

        /// <summary>
        /// Returns null when no group has the id; only the first row is mapped.
        /// </summary>
        public ClientGroup LoadByID(int ID)
        {
       
            DataTable table = clientGroupDbExecutor.LoadByID(ID);

            if (table.Rows.Count == 0)
            {
                return null;
            }

            return ClientGroupMapper.CreateFromRow(table.Rows[0], this);

        }

        /// <summary>
        /// Maps every row in the order returned; an empty table gives an empty array.
        /// </summary>
        public ClientGroup[] LoadAll()
        {
            var guys = new List<ClientGroup>();

            DataTable table = clientGroupDbExecutor.LoadAll();
            foreach (DataRow row in table.Rows)
            {
                guys.Add(ClientGroupMapper.CreateFromRow(row, this));
            }

            return guys.ToArray();

        }
        #endregion

		/// <summary>
		/// The result comes straight from DiscGateway.Load for the given id.
		/// </summary>
		public Disc GetDiscont(int discID)
		{
			return discGateway.Load(discID);
		}

		/// <summary>
		/// The result comes from BonusGateway.Load, which returns null for an unknown id.
		/// </summary>
		public Bonus GetBonus(int bonusID)
		{
			return bonusGateway.Load(bonusID);
		}
    }
}
