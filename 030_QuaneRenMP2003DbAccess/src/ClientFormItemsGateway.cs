/*
 * Reads client form items through a ClientFormItemsDbExecutor and maps the rows with
 * ClientFormItemsMapper. It loads either all items of one form, or one item picked by form id and
 * item id.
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
    public class ClientFormItemsGateway : BaseDbGateway, IClientFormItemsGateway
    {
        #region  важная инфа

        ClientFormItemsDbExecutor clientFormItemsDbExecutor;

        #endregion

        #region   конструкторы

        public ClientFormItemsGateway(IDbContextManager contextManager, IPermissionChecker permissionChecker) 
            : base(contextManager, permissionChecker)
        {
            clientFormItemsDbExecutor = new ClientFormItemsDbExecutor(contextManager, false);

        }
        #endregion

        #region IClientFormItemsGateway Members

        /// <summary>
        /// Maps every row in the order returned; a form with no items gives an empty array, not
        /// null.
        /// </summary>
        public ClientFormItems[] Load(int clientFormID)
        {
            var guys = new List<ClientFormItems>();
            DataTable table = clientFormItemsDbExecutor.Load(clientFormID);
            foreach (DataRow row in table.Rows)
            {
                guys.Add(ClientFormItemsMapper.CreateFromRow(row));
            }

            return guys.ToArray();

        }

        /// <summary>
        /// Both ids go to the executor; when no row matches the result is null, and if several rows
        /// come back only the first is mapped.
        /// </summary>
        public ClientFormItems Load(int clientFormID, int clientFormItemID)
        {
       
            DataTable table = clientFormItemsDbExecutor.Load(clientFormID, clientFormItemID);

            if (table.Rows.Count == 0)
            {
                return null;
            }

            return ClientFormItemsMapper.CreateFromRow(table.Rows[0]);

        }

        #endregion


    }
}
