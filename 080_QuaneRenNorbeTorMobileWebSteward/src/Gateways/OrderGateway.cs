/*
 * Wraps the order-related remote methods as typed calls. Each public method builds a request with
 * BaseGateway.CreateRequest for a method-name constant and adds query or body parameters. It sends
 * the request through GetCommonResponseTable and, where a result is needed, maps the returned
 * DataTable with one of the three mappers. LoadTableOrders, SaveOrder, CancelOrderChanges and
 * GetOrderInfo carry no order identifier at all. The pack mapper gets HasModificators as a
 * delegate at construction, which ties that mapper to this gateway's own request path.
 */
using System;
using System.Collections.Generic;
using System.Data;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin;
using QuaneRen.NorbeTor.MobileWebSteward.DataAccess;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.Web.WebSupport;
using HttpClient = QuaneRen.MP2003.Web.WebSupport.HttpClient;
using QuaneRen.NorbeTor.MobileWebSteward.Mappers;
using QuaneRen.NorbeTor.MobileWebSteward.LazyLoadDelegates;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.PluginParametersHelper;
using QuaneRen.MP2003.Wrappers;

namespace QuaneRen.NorbeTor.MobileWebSteward.Gateways
{
    /// <summary>
    /// Гейтвей для взаимодействий с таблицами, имеющими отношение к заказам
    /// </summary>
    public class OrderGateway : BaseGateway
    {
        #region Поля

        /// <summary>
        /// Set in the constructor rather than by a field initializer, because it needs a delegate
        /// bound to this instance's HasModificators method, and C# field initializers cannot refer
        /// to instance methods.
        /// </summary>
        OrderedArticlePackMapper orderedArticlePackMapper;
      
        /// <summary>
        /// Used by LoadTableOrders; GetOrderInfo creates its own local instance instead of using
        /// this field.
        /// </summary>
        OrderInfoMapper orderInfoMapper = new OrderInfoMapper();
        ArtInfoMapper artInfoMapper = new ArtInfoMapper();

        #endregion

        #region Конструктор

        public OrderGateway(RequestExecutor eRequestExecutor) : base(eRequestExecutor)
        {
            // The delegate is bound to this instance, so any call the mapper makes through it runs
            // HasModificators on this gateway.
            orderedArticlePackMapper = new OrderedArticlePackMapper(new ModificatorsFlagLoadDelegate(HasModificators));
        }

        #endregion

        #region Методы

        /// <summary>
        /// Sends a GET with no parameters and maps the whole response table, not just its first
        /// row, into OrderInfo objects.
        /// </summary>
        public IEnumerable<OrderInfo> LoadTableOrders()
        {
            HttpClient.HttpClientRequest request = BaseGateway.CreateRequest(LoadTableOrderInfoConstants.MethodName, RequestType.Get);

            DataTable responseTable;
            GetCommonResponseTable(request, out responseTable);

            return orderInfoMapper.CreateFromTable(responseTable);
        }

        /// <summary>
        /// Groups the flat list of ordered packs into top-level items with their modifiers. Each
        /// non-modifier pack becomes one OrderedArticlePackItem holding the modifiers whose
        /// ParentItemID equals its ItemID, in mapper order. Example: rows A (ItemID 1), M1
        /// (modifier, parent 1), B (ItemID 2) and M2 (modifier, parent 7) give A with [M1] and B
        /// with []. M2 appears nowhere, because no top-level pack has ItemID 7. The nested scan
        /// makes the work grow with the square of the row count.
        /// </summary>
        public IEnumerable<OrderedArticlePackItem> LoadOrderPackItems()
        {
            HttpClient.HttpClientRequest request = BaseGateway.CreateRequest(LoadOrderItemsConstants.MethodName, RequestType.Get);

            DataTable responseTable;
            GetCommonResponseTable(request, out responseTable);

            IEnumerable<OrderedArticlePack> oreredArticlePacks = orderedArticlePackMapper.CreateFromTable(responseTable);

            List<OrderedArticlePackItem> OrderedArticlePackItems = new List<OrderedArticlePackItem>();

            foreach (OrderedArticlePack item in oreredArticlePacks) 
            {
                // Modifiers are skipped at this level; they only appear inside their parent's
                // item.
                if (!item.IsModificator)
                {
                    IEnumerable<OrderedArticlePack> itemModificators = GetItemModificators(item, oreredArticlePacks);
                    OrderedArticlePackItem packItem = new OrderedArticlePackItem(item, itemModificators);

                    OrderedArticlePackItems.Add(packItem);
                }
            }

            return OrderedArticlePackItems;
        }

        /// <summary>
        /// Scans the whole pack list for modifiers attached to one parent. A modifier with a null
        /// ParentItemID never matches, so it is not attached to any pack.
        /// </summary>
        IEnumerable<OrderedArticlePack> GetItemModificators(OrderedArticlePack pack, IEnumerable<OrderedArticlePack> items)
        {
            List<OrderedArticlePack> retItems = new List<OrderedArticlePack>();
            foreach (OrderedArticlePack item in items) 
            {
                if (item.IsModificator)
                {
                    int? parentItemId = item.ParentItemID;
                    if (parentItemId == pack.ItemID && parentItemId != null)
                    {
                        retItems.Add(item);
                    }
                }
            }
            return retItems;
        }

        /// <summary>
        /// Serialises the captured pack with AddedPackesParameterHelper into a single body
        /// parameter. Returns the first response row mapped as the created pack; further rows are
        /// ignored, and an empty table makes Rows[0] throw.
        /// </summary>
        public OrderedArticlePack AddPackToOrder(CapturedArticlePack pack)
        {
            if (pack == null)
            {
                throw new ArgumentNullException("pack");
            }

            HttpClient.HttpClientRequest request = BaseGateway.CreateRequest(AddOrderItemConstants.MethodName, RequestType.Post);

            AddedPackesParameterHelper helper = new AddedPackesParameterHelper();
            string parameterValue = helper.CreateAddedPackParameter(pack);
            request.BodyParameters.Add(AddOrderItemConstants.PacksParameter, parameterValue);

            DataTable responseTable;
            GetCommonResponseTable(request, out responseTable);

            return orderedArticlePackMapper.CreateFromRow(responseTable.Rows[0]);
        }

        /// <summary>
        /// Sends the article id as its decimal string and maps only the first response row into the
        /// created tarification pack.
        /// </summary>
        public OrderedArticlePack AddTarificationItemToOrder(int artId)
        {
            HttpClient.HttpClientRequest request = BaseGateway.CreateRequest(AddTarificationItemConstants.MethodName, RequestType.Get);

            request.Parameters.Add(AddTarificationItemConstants.TarificationArtyIdParameter, artId.ToString());

            DataTable responseTable;
            GetCommonResponseTable(request, out responseTable);

            return orderedArticlePackMapper.CreateFromRow(responseTable.Rows[0]);
        }

        /// <summary>
        /// The response table is discarded; only GetCommonResponseTable's own handling of the reply
        /// applies here, as in CancelOrderChanges.
        /// </summary>
        public void SaveOrder()
        {
            HttpClient.HttpClientRequest request = BaseGateway.CreateRequest(SaveOrderConstants.MethodName, RequestType.Get);
            
            DataTable responseTable;
            GetCommonResponseTable(request, out responseTable);
        }

        public void CancelOrderChanges()
        {
            HttpClient.HttpClientRequest request = BaseGateway.CreateRequest(CancelOrderChangesConstants.MethodName, RequestType.Get);

            DataTable responseTable;
            GetCommonResponseTable(request, out responseTable);
        }

        /// <summary>
        /// Accepts only packs with both IsSaved and IsFirstSaved false. Any other pack is rejected
        /// with ArgumentException before a request is built. No reason parameters are sent on this
        /// path.
        /// </summary>
        public void DeleteCreatedOrderItem(OrderedArticlePack pack)
        {
            if (pack.IsSaved || pack.IsFirstSaved)
            {
                throw new ArgumentException();
            }

            HttpClient.HttpClientRequest request = BaseGateway.CreateRequest(DeleteCreatedItemConstants.MethodName, RequestType.Post);

            request.Parameters.Add(DeleteCreatedItemConstants.ItemIdParameter, pack.ItemID.ToString());
            
            DataTable responseTable;
            GetCommonResponseTable(request, out responseTable);
        }

        /// <summary>
        /// Deletes an order item by ItemID, optionally with a cancel reason. When reason is null no
        /// reason parameters are added. Otherwise its Id, Cls and Key go out as three separate
        /// parameters, e.g. Id 5, Cls 2 and Key 40 become the strings "5", "2" and "40".
        /// </summary>
        public void DeleteOrderItem(OrderedArticlePack pack, CancelReason reason)
        {
            if (pack == null)
            {
                throw new ArgumentNullException("pack");
            }

            HttpClient.HttpClientRequest request = BaseGateway.CreateRequest(DeleteOrderItemConstants.MethodName, RequestType.Post);
            
            request.Parameters.Add(DeleteOrderItemConstants.ItemIdParameter, pack.ItemID.ToString());
            if (reason != null)
            {
                int txtBinId = reason.Id;
                int txtBinCls = reason.Cls;
                int txtBinKey = reason.Key;

                request.Parameters.Add(DeleteOrderItemConstants.TxtBinIdParameter, txtBinId.ToString());
                request.Parameters.Add(DeleteOrderItemConstants.TxtBinClsParameter, txtBinCls.ToString());
                request.Parameters.Add(DeleteOrderItemConstants.TxtBinKeyParameter, txtBinKey.ToString());
            }

            DataTable responseTable;
            GetCommonResponseTable(request, out responseTable);
        }

        /// <summary>
        /// Identifies the order only by orderKey.OrderNumber; no other member of the key is sent.
        /// The optional reason follows the same three-parameter pattern as DeleteOrderItem.
        /// </summary>
        public void DeleteOrder(OrderBasePrimaryKey orderKey, CancelReason reason)
        {
            HttpClient.HttpClientRequest request = BaseGateway.CreateRequest(DeleteOrderConstants.MethodName, RequestType.Post);

            request.Parameters.Add(DeleteOrderConstants.OrderNumberParameter, orderKey.OrderNumber.ToString());
            if (reason != null)
            {
                request.Parameters.Add(DeleteOrderConstants.TxtBinIdParameter, reason.Id.ToString());
                request.Parameters.Add(DeleteOrderConstants.TxtBinClsParameter, reason.Cls.ToString());
                request.Parameters.Add(DeleteOrderConstants.TxtBinKeyParameter, reason.Key.ToString());
            }

            DataTable responseTable;
            GetCommonResponseTable(request, out responseTable);
        }

        /// <summary>
        /// Changes quantity without a cancel reason by passing null to the three-argument overload.
        /// </summary>
        public OrderedArticlePack SetItemQuantity(OrderedArticlePack pack, Quantity quantity)
        {
            return SetItemQuantity(pack, quantity, null);
        }

        /// <summary>
        /// Sends the pack and its new quantity as one body parameter built by
        /// AddedPackesParameterHelper, plus the optional reason parameters. Returns the first
        /// response row mapped as the updated pack.
        /// </summary>
        public OrderedArticlePack SetItemQuantity(OrderedArticlePack pack, Quantity quantity, CancelReason reason)
        {
            HttpClient.HttpClientRequest request = BaseGateway.CreateRequest(SetOrderItemsQuantityConstants.MethodName, RequestType.Post);

            AddedPackesParameterHelper helper = new AddedPackesParameterHelper();
            string parameterValue = helper.CreateOrderedPackParameter(pack, quantity);
            request.BodyParameters.Add(SetOrderItemsQuantityConstants.PacksParameter, parameterValue);
            if (reason != null)
            {
                request.Parameters.Add(SetOrderItemsQuantityConstants.TxtBinIdParameter, reason.Id.ToString());
                request.Parameters.Add(SetOrderItemsQuantityConstants.TxtBinClsParameter, reason.Cls.ToString());
                request.Parameters.Add(SetOrderItemsQuantityConstants.TxtBinKeyParameter, reason.Key.ToString());
            }

            DataTable responseTable;
            GetCommonResponseTable(request, out responseTable);

            return orderedArticlePackMapper.CreateFromRow(responseTable.Rows[0]);
        }

        public OrderInfo GetOrderInfo()
        {
            HttpClient.HttpClientRequest request = BaseGateway.CreateRequest(GetOrderInfoConstants.MethodName, RequestType.Post);

            DataTable responseTable;
            GetCommonResponseTable(request, out responseTable);

            // Exactly one row is required; an empty or multi-row response raises
            // InvalidOperationException instead of picking a row.
            if (responseTable.Rows.Count != 1)
            {
                throw new InvalidOperationException();
            }

            OrderInfoMapper orderInfoMapper = new OrderInfoMapper();
            return orderInfoMapper.CreateFromRow(responseTable.Rows[0]);
        }

        /// <summary>
        /// Toggles the served-up state rather than setting a given value: the request carries the
        /// inverse of the pack's current ItemWasServedUp as 1 or 0. A pack with ItemWasServedUp
        /// false sends state 1, and one with true sends 0. The passed pack is not changed here; the
        /// result is a new pack mapped from the single expected row.
        /// </summary>
        public OrderedArticlePack SetItemState(OrderedArticlePack item)
        {
            HttpClient.HttpClientRequest request = BaseGateway.CreateRequest(SetItemStatusConstants.MethodName, RequestType.Get);

            bool newStatus = !item.ItemWasServedUp;
            int newStatusValue = (newStatus) ? 1 : 0;

            request.Parameters.Add(SetItemStatusConstants.ItemIdParameter, item.ItemID.ToString());
            request.Parameters.Add(SetItemStatusConstants.StateParameter, newStatusValue.ToString());

            DataTable responseTable;
            GetCommonResponseTable(request, out responseTable);

            if (responseTable.Rows.Count != 1)
            {
                throw new InvalidOperationException();
            }

            return orderedArticlePackMapper.CreateFromRow(responseTable.Rows[0]);
        }

        /// <summary>
        /// Asks the server by ItemID and maps every response row into ArtInfoWrapper objects,
        /// unlike the private overload, which filters an in-memory list.
        /// </summary>
        public IEnumerable<ArtInfoWrapper> GetItemModificators(OrderedArticlePack item)
        {
            HttpClient.HttpClientRequest request = BaseGateway.CreateRequest(GetItemModificatorsConstants.MethodName, RequestType.Get);

            request.Parameters.Add(GetItemModificatorsConstants.ItemIdParamter, item.ItemID.ToString());

            DataTable responseTable;
            GetCommonResponseTable(request, out responseTable);

            return artInfoMapper.CreateFromTable(responseTable);
        }

        /// <summary>
        /// Sends both ids as decimal strings and returns the first response row mapped as the new
        /// modifier pack.
        /// </summary>
        public OrderedArticlePack AddModificator(int packId, int parentItemId)
        {
            HttpClient.HttpClientRequest request = BaseGateway.CreateRequest(AddModificatorConstants.MethodName, RequestType.Get);

            request.Parameters.Add(AddModificatorConstants.PackIdParameter, packId.ToString());
            request.Parameters.Add(AddModificatorConstants.ParentItemIdParameter, parentItemId.ToString());

            DataTable responseTable;
            GetCommonResponseTable(request, out responseTable);

            return orderedArticlePackMapper.CreateFromRow(responseTable.Rows[0]);
        }

        /// <summary>
        /// Sends only the item id; the response is not mapped.
        /// </summary>
        public void DeleteItemModificators(int itemId)
        {
            HttpClient.HttpClientRequest request = BaseGateway.CreateRequest(DeleteItemModificatorsConstants.MethodName, RequestType.Get);

            request.Parameters.Add(DeleteItemModificatorsConstants.ItemIdParameter, itemId.ToString());

            DataTable responseTable;
            GetCommonResponseTable(request, out responseTable);
        }

        /// <summary>
        /// The status enum is sent as its underlying integer value, so renumbering
        /// ReceiptItemTarifficationStatus changes what the server receives.
        /// </summary>
        public void SetTarifficationItemStatus(int itemId, SimpleReceiptItem.ReceiptItemTarifficationStatus status)
        {
            HttpClient.HttpClientRequest request = BaseGateway.CreateRequest(SetTarifficationItemStatusConstants.MethodName, RequestType.Get);

            request.Parameters.Add(SetTarifficationItemStatusConstants.ItemId, itemId.ToString());
            request.Parameters.Add(SetTarifficationItemStatusConstants.StatusParameter, ((int)status).ToString());

            DataTable responseTable;
            GetCommonResponseTable(request, out responseTable);
        }

        #region Для ленивых загрузок объектов

        /// <summary>
        /// Answers through the result code, not the table content: BooleanTrueResult gives true,
        /// BooleanFalseResult gives false, and any other code raises InvalidOperationException.
        /// Each call is a separate request for one item id.
        /// </summary>
        private bool HasModificators(int itemId)
        {
            HttpClient.HttpClientRequest request = BaseGateway.CreateRequest(HasModificatorsConstants.MethodName, RequestType.Get);

            request.Parameters.Add(HasModificatorsConstants.ItemIdParameter, itemId.ToString());

            DataTable responseTable;
            int resultCode = GetCommonResponseTable(request, out responseTable);

            if (resultCode == ResultCodesConstants.BooleanTrueResult)
            {
                return true;
            }
            else if (resultCode == ResultCodesConstants.BooleanFalseResult)
            {
                return false;
            }
            else 
            {
                throw new InvalidOperationException();
            }
        }

        #endregion

        #endregion
    }
}
