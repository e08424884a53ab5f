/*
 * Loads the client forms of a sarea that apply at a given date. DateTimeHelper.ToLogDate turns the
 * date into a string before it reaches ClientFormDbExecutor, and every returned row is mapped to a
 * ClientForm.
 */
using System;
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
using QuaneRen.Globals;

namespace QuaneRen.MP2003.DbAccess
{
    public class ClientFormGateway : BaseDbGateway, IClientFormGateway
    {
        #region  важная инфа

        ClientFormDbExecutor clientFormDbExecutor;

        #endregion

        #region   конструкторы

        public ClientFormGateway(IDbContextManager contextManager, IPermissionChecker permissionChecker) 
            : base(contextManager, permissionChecker)
        {
            clientFormDbExecutor = new ClientFormDbExecutor(contextManager, false);

        }
        #endregion

        #region IClientFormGateway Members

        /// <summary>
        /// The executor receives the formatted string, not the DateTime, so the query sees whatever
        /// text ToLogDate produces. No rows give an empty array.
        /// </summary>
        public ClientForm[] Load(int sareaID, DateTime formActualDate)
        {
            
            string dt = DateTimeHelper.ToLogDate(formActualDate);

            var guys = new List<ClientForm>();
            DataTable table = clientFormDbExecutor.Load(sareaID, dt);
            foreach (DataRow row in table.Rows)
            {
                guys.Add(ClientFormMapper.CreateFromRow(row));
            }

            return guys.ToArray();

        }

        #endregion


    }
}
