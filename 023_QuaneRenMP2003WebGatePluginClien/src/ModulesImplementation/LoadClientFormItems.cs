/*
 * Returns the items of one client form together with the session client's stored value for each
 * item. The form's item definitions and the client's saved properties are loaded separately.
 * CreateFromLists then joins them in memory, and the joined items are mapped into the result
 * table.
 */
using System.Collections.Generic;
using System.Data;
using QuaneRen.MP2003.DbExecutors;
using QuaneRen.MP2003.DbMappers;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.WebGate.Plugin.ClientFormsPluginConstants;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.WebGate.Plugin.ClientFormsPluginConstants.Entities;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.EntityUnits;

namespace QuaneRen.MP2003.WebGate.Plugin.ClientFormsPlugin.ModulesImplementation
{
	internal sealed class LoadClientFormItems : BaseModule
	{
        public LoadClientFormItems()
            : base(LoadClientFormItemsConstants.ModuleName, false)
		{
		}

        public override ParameterSet GetParameterSet()
        {
            List<RequestParameter> parameters = new List<RequestParameter>();
            // The form id is the only input; the client id comes from the session.
            parameters.Add(new IntegerParameter(LoadClientFormItemsConstants.ClientFormIdParameterName, RequestSet.All, true, true));
            return new ParameterSet(parameters);
        }

		/// <summary>
		/// An unregistered session gets AuthenticationIsNeeded before any loading. Otherwise the
		/// item definitions are loaded by form id, and the property values by both client id and
		/// form id.
		/// </summary>
		public override DataSet ExecuteModule(ParameterSet parameterSet, IDbContextManager dbContextManager)
		{
            if (!IsSessionRegistered)
            {
                return PrepareDataSet(GlobalConstants.AuthenticationIsNeeded);
            }
            int clientId = UserIdentifier;
            int clientFormId = parameterSet[LoadClientFormItemsConstants.ClientFormIdParameterName].AsInteger.IntValue;
            ClientFormItemsDbExecutor executor = new ClientFormItemsDbExecutor(dbContextManager, false);
            DataTable dt = executor.Load(clientFormId);
            IEnumerable<ClientFormItems> formItems = ClientFormItemsMapper.CreateFromTable(dt);

            ClientFormPropertyDbExecutor clientFormPropertyExecutor = new ClientFormPropertyDbExecutor(dbContextManager, false);
            DataTable propTable = clientFormPropertyExecutor.Load(clientId, clientFormId);
            IEnumerable<ClientFormProperty> properties = ClientFormPropertyMapper.CreateFromTable(propTable);
            // Each form item appears exactly once in the result, whether or not the client has
            // saved a value for it.
            IEnumerable<ClientFormItem> clientFormItems = CreateFromLists(clientId, formItems, properties);
            DataTable items = ClientFormItemMapper.CreateClientFormItemTable(clientFormItems);

            return PrepareDataSet(GlobalConstants.SuccessCode, items);
		}


        /// <summary>
        /// Builds the result by checking every property against every form item, so the cost grows
        /// with items times properties. A property matches when both its form id and its item id
        /// match the item's. If several match, the last one wins. With no match, the value stays
        /// null. Example: three items and one property for item 2 give three results, with values
        /// null, the stored value and null, in the order of formItems.
        /// </summary>
        private IEnumerable<ClientFormItem> CreateFromLists(int clientId,
            IEnumerable<ClientFormItems> formItems, IEnumerable<ClientFormProperty> properties)
        {
            List<ClientFormItem> clientFormItems = new List<ClientFormItem>();
            foreach (ClientFormItems item in formItems)
            {
                string itemValue = null;
                foreach (ClientFormProperty property in properties)
                {
                    if (property.ClientFormID == item.ClientFormID && property.ClientFormItemID == item.ClientFormItemID)
                    {
                        itemValue = property.ClientPropertyValue;
                    }
                }
                ClientFormItem clientFormItem = new ClientFormItem(clientId,
                    item.ClientFormID, item.ClientFormItemID, item.OrderNumber, item.ClientFormItem, item.IsRequired, itemValue);
                clientFormItems.Add(clientFormItem);
            }
            return clientFormItems;
        }
    }
}
