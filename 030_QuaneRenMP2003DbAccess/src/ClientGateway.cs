/*
 * Loads and creates clients and finds a client's group. Every load reads rows through a
 * ClientDbExecutor and maps them with ClientMapper, passing this gateway into each client;
 * CreateNew passes it too. GetClentGroup delegates to a ClientGroupGateway built in the
 * constructor from the same context manager and permission checker.
 */
using System.Collections.Generic;
using System.Data;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.DbExecutors;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.Gateways;
using QuaneRen.MP2003.CommonUnits.EntityChangeProvider;
using QuaneRen.MP2003.DbMappers;
using System;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.CommonUnits.GatewayManagement;

namespace QuaneRen.MP2003.DbAccess
{
    public class ClientGateway : BaseDbGateway, IClientGateway, IClientLoader
    {
        #region  важная инфа

        ClientDbExecutor clientDbExecutor;
        ClientGroupGateway clientGroupGateway;

        #endregion

        #region   конструкторы

        public ClientGateway(IDbContextManager contextManager, IPermissionChecker permissionChecker) 
            : base(contextManager, permissionChecker)
        {
			clientDbExecutor = new ClientDbExecutor(contextManager, false);
			clientGroupGateway = new ClientGroupGateway(contextManager, permissionChecker);

        }
        #endregion

        #region IClientGateway Members

		/// <summary>
		/// Same as CreateNew(0, 0): a client with a zero id and a zero group id, not stored
		/// anywhere.
		/// </summary>
		public Client CreateNew()
		{
			return CreateNew(0, 0);
		}

        public Client CreateNew(int clientID, int clientGroupID)
        {
			return new Client(clientID, clientGroupID, this);
        }

        /// <summary>
        /// Returns null when no row matches the id; only the first row is mapped.
        /// </summary>
        public Client LoadByID(int ID)
        {
       
            DataTable table = clientDbExecutor.LoadByID(ID);

            if (table.Rows.Count == 0)
            {
                return null;
            }

			return ClientMapper.CreateFromRow(table.Rows[0], this);

        }

        /// <summary>
        /// Every client row is mapped; an empty table gives an empty array.
        /// </summary>
        public Client[] LoadAll()
        {
            var guys = new List<Client>();

            DataTable table = clientDbExecutor.LoadAll();
            foreach (DataRow row in table.Rows)
            {
				guys.Add(ClientMapper.CreateFromRow(row, this));
            }

            return guys.ToArray();

        }

        /// <summary>
        /// The count goes to the executor unchanged, so the executor's query decides how many rows
        /// come back.
        /// </summary>
        public Client[] LoadTop(int count)
        {
            var guys = new List<Client>();

            DataTable table = clientDbExecutor.LoadTop(count);
            foreach (DataRow row in table.Rows)
            {
                guys.Add(ClientMapper.CreateFromRow(row, this));
            }

            return guys.ToArray();
        }

        /// <summary>
        /// Works like LoadTop(count), but also passes the name on to the executor's query.
        /// </summary>
        public Client[] LoadTop(string name, int count)
        {
            var guys = new List<Client>();

            DataTable table = clientDbExecutor.LoadTop(name, count);
            foreach (DataRow row in table.Rows)
            {
                guys.Add(ClientMapper.CreateFromRow(row, this));
            }

            return guys.ToArray();
        }
        #endregion

		/// <summary>
		/// Throws ArgumentNullException for a null client; a group id with no row makes
		/// ClientGroupGateway.LoadByID return null.
		/// </summary>
		public ClientGroup GetClentGroup(Client client)
		{
			if (client == null) throw new ArgumentNullException("Client");

			return clientGroupGateway.LoadByID(client.ClientGroupID);
		}
	
	}
}
