/*
 * Loads the properties recorded for one client on one form. Rows come from a
 * ClientFormPropertyDbExecutor and each is mapped with ClientFormPropertyMapper.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.DbExecutors;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.Gateways;
using QuaneRen.MP2003.DbMappers;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.CommonUnits.GatewayManagement;

namespace QuaneRen.MP2003.DbAccess
{
    public class ClientFormPropertyGateway : BaseDbGateway, IClientFormPropertyGateway
    {
        #region  важная инфа

        ClientFormPropertyDbExecutor clientFormPropertyDbExecutor;

        #endregion

        #region   конструкторы

        public ClientFormPropertyGateway(IDbContextManager contextManager, IPermissionChecker permissionChecker) 
            : base(contextManager, permissionChecker)
        {
            clientFormPropertyDbExecutor = new ClientFormPropertyDbExecutor(contextManager, false);

        }
        #endregion

        #region IClientFormPropertyGateway Members

        /// <summary>
        /// The arguments run client id first, then form id, the same order the executor takes; an
        /// empty result gives an empty array, never null.
        /// </summary>
        public ClientFormProperty[] Load(int clientID, int clientFormID)
        {
            var guys = new List<ClientFormProperty>();
            DataTable table = clientFormPropertyDbExecutor.Load(clientID, clientFormID);
            foreach (DataRow row in table.Rows)
            {
                guys.Add(ClientFormPropertyMapper.CreateFromRow(row));
            }

            return guys.ToArray();

        }

        #endregion


    }
}
