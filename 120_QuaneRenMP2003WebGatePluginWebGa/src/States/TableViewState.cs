/*
 * Holds a session's view of one restaurant table. On construction it fetches the table's orders
 * from the restaurant service and copies them into a DataTable, and later it can cancel one
 * order's receipt and delete that order. Disposal asks the service to release the block on this
 * hall and place. Cash desk, cashier and session values come from the BaseState built from the
 * user session.
 */
using System;
using System.Data;

using MyC = QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Globals.ServiceInterfaces;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.Wrappers;

using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.TableHelpers;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.SupportEntities;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.SessionSupport;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.States {
	internal class TableViewState:BaseState {
        OrderInfoTableHelper orderInfoTableHelper = new OrderInfoTableHelper();

        private int hallId;
        private int tableId;

        /// <summary>
        /// Filled once in the constructor and never refreshed, so LoadTableOrders returns that
        /// snapshot.
        /// </summary>
        private DataTable tableOrders;
        
        public TableViewState(int hallId, int tableId, UserSessionImplementation userSession, IDbAccessContext context):base(userSession) {
            if(userSession == null) {
                throw new ArgumentNullException("userSession");
            }

            if(context == null) {
                throw new ArgumentNullException("context");
            }

            this.hallId = hallId;
            this.tableId = tableId;

            int cashierId = CashierId;
            int cashDeskId = CashDeskId;

            // tableId is passed as the place id, matching how GetOrder and ReleaseBlock address
            // the same table.
            Order[] tableOrdersArr = RestaurantServiceExecutor.GetOrders(cashDeskId, hallId, tableId);

            tableOrders = orderInfoTableHelper.GetOrderInfoTable();

            foreach (Order order in tableOrdersArr) {
                orderInfoTableHelper.AddOrderInfoRecord(tableOrders, order);
            }
        }

        public int HallId {
            get {
                return this.hallId;
            }
        }

        public int TableId {
            get {
                return this.tableId;
            }
        }
		
		public DataTable LoadTableOrders() {
			return tableOrders;
		}

        public void DeleteOrder(int orderNumber, CancelReasonInfo cancelReasonInfo) {
            // The permission is checked before any service call, so a cashier without RemoveOrder
            // changes nothing.
            CheckPermission(MyC.CashDesk.CashierPermissions.RemoveOrder);

            try {
                Order order = RestaurantServiceExecutor.GetOrder(CashDeskId, hallId, tableId, orderNumber);
                if(order == null) {
                    throw new StateException();
                }

                SimpleRestaurantReceipt receipt = new SimpleRestaurantReceipt(SessionId, SAreaId, CashDeskId,
                    CashierId, CashierName, WorkDayId, order.OrderData, null, SystemTypeValue, ProfileId);

                // When the order has a tariffication item, its status is refreshed first, and
                // deletion goes on only if the status is Stopped or Ongoing. The
                // InvalidOperationException thrown otherwise is turned into an OperationException
                // by the last catch below.
                if(receipt.TarifficationItem != null) {
                    if(!receipt.RefreshTarifficationStatus(receipt.TarifficationItem.ItemID)) {
                        throw new OperationException(receipt.LastMessage);
                    }

                    if(receipt.TarifficationItem != null &&
                        (receipt.TarifficationItem.TarifficationStatus != SimpleReceiptItem.ReceiptItemTarifficationStatus.Stopped &&
                        receipt.TarifficationItem.TarifficationStatus != SimpleReceiptItem.ReceiptItemTarifficationStatus.Ongoing)) {
                        throw new InvalidOperationException(CultureStrings.DeleteOrderError);
                    }
                }

                bool printProcessed = false;
                // Any failure while cancelling is reported with the receipt's LastMessage instead
                // of the original exception.
                try {
                    if(cancelReasonInfo != null) {
                        printProcessed = receipt.CancelReceipt(cancelReasonInfo.TxtBinId, cancelReasonInfo.TxtBinCls, cancelReasonInfo.TxtBinKey);
                    } else {
                        printProcessed = receipt.CancelReceipt();
                    }
                } catch {
                    throw new OperationException(receipt.LastMessage);
                }

                // The order is deleted even when printing failed, so a PrintException means the
                // order is already gone from the service.
                RestaurantServiceExecutor.DeleteOrder(CashDeskId, order);

                if(!printProcessed) {
                    throw new PrintException(CultureStrings.PrintingError);
                }
            } catch(PrintException) {
                throw;
            } catch(OperationException) {
                throw;
            } catch(RestaurantServiceSupport.RestaurantServiceException) {
                throw;
            } catch(Exception e) {
                throw new OperationException(e.Message);
            }
        }

        protected override void ProceedDispose() {
            RestaurantServiceExecutor.ReleaseBlock(CashDeskId, hallId, tableId);
        }
	}
}
