/*
 * Keeps one restaurant order under edit at a hall table: a SimpleRestaurantReceipt wrapper
 * together with the hall, table and order number. One constructor loads a saved order from the
 * restaurant service through ReloadSavedReceipt. The other opens an empty receipt marked as new
 * with order number 0. The editing methods act on the receipt and turn its false or null results
 * into OperationException carrying receipt.LastMessage; most of them return a DataTable with one
 * row per affected item. SaveOrder serializes the receipt to the restaurant service, or deletes
 * the saved order once the receipt is empty, and CancelOrderChanges discards edits by reloading
 * the saved copy.
 */
using System.Collections.Generic;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.Globals.ServiceInterfaces;
using QuaneRen.MP2003.Wrappers;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.RestaurantServiceSupport;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.SessionSupport;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.SupportEntities;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.TableHelpers;
using System;
using System.Collections;
using System.Data;
using QuaneRen.Globals.Units;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.States
{
    /// <summary>
    /// Состояние "Редактирование заказа"
    /// </summary>
	internal class OrderEditState : BaseState
    {
        #region Members

        /// <summary>
        /// TableHelper для преобразования данных по позициям чека в DataTable
        /// </summary>
        private OrderItemTableHelper orderItemTableHelper = new OrderItemTableHelper();

        /// <summary>
        /// These helpers build the result tables for GetOrderInfo and GetItemModificators, as
        /// orderItemTableHelper does for item rows.
        /// </summary>
        private OrderInfoTableHelper orderInfoTableHelper = new OrderInfoTableHelper();
        private ArtInfoTableHelper artInfoTableHelper = new ArtInfoTableHelper();

        /// <summary>
        /// Hall, table and orderNumber together are the key that ReloadSavedReceipt uses to fetch
        /// the saved order; they are also copied into the receipt.
        /// </summary>
        private int hallId;
        private int tableId;
        /// <summary>
        /// Stays 0 for a new order until the first SaveOrder replaces it with the number the
        /// restaurant service returns.
        /// </summary>
        private int orderNumber;

        /// <summary>
        /// Обертка для чека
        /// </summary>
        private SimpleRestaurantReceipt receipt;

        /// <summary>
        /// Данные по "сохраненному" заказу
        /// </summary>
        private Order savedOrderData;

        /// <summary>
        /// Призназк того что заказ - новый
        /// </summary>
        private bool isNewOrder;

        #endregion

        #region Constructors
        /// <summary>
        /// Конструктор загрузки сохраненного заказа из REST-сервера
        /// </summary>
        /// <param name="userSession">Сессия пользователя</param>
        /// <param name="hallId">Ид.Зала</param>
        /// <param name="tableId">Ид.Стола</param>
        /// <param name="orderNumber">Номер заказа</param>
        public OrderEditState(int hallId, int tableId, int orderNumber, UserSessionImplementation userSession) : base(userSession)
        {
            // isNewOrder is still false at this point, so ReloadSavedReceipt accepts the call. If
            // loading throws, the constructor throws and no state object is produced.
            this.hallId = hallId;
            this.tableId = tableId;
            this.orderNumber = orderNumber;
            ReloadSavedReceipt();
        }

        public OrderEditState(int hallId, int tableId, UserSessionImplementation userSession) : base(userSession)
        {
            // The Operation permission is checked before the receipt is created, so a cashier
            // without it opens nothing.
            CheckPermission(CashierPermissions.Operation);

            this.hallId = hallId;
            this.tableId = tableId;

            try
            {
                // Any exception from the wrapper's constructor is replaced by an
                // OperationException with the same message.
                receipt = new SimpleRestaurantReceipt(
                    SessionId, SAreaId, CashDeskId, CashierId, CashierName, WorkDayId,
                    (Hashtable)null, SystemTypeValue, ProfileId);
            }
            catch (Exception e)
            {
                throw new OperationException(e.Message);
            }

            // Open reports failure by returning false; the reason is read from LastMessage. The
            // same pattern recurs throughout the class.
            if (!receipt.Open())
            {
                throw new OperationException(receipt.LastMessage);
            }

            receipt.SetPaymentType(CashDeskPaymentType.Money);
            receipt.HallNumber = hallId;
            receipt.PlaceNumber = tableId;
            // Order number 0 and isNewOrder = true mark the order as unsaved. SaveOrder then does
            // nothing while the receipt is still empty, and ReloadSavedReceipt refuses to run.
            orderNumber = 0;
            isNewOrder = true;
        }

        public DataTable GetOrderItems(IDbAccessContext context)
        {
            // The items are copied into a list so the tariffication entry can be swapped in place
            // without touching the array the receipt returned.
            List<SimpleReceiptItem> srvItems = new List<SimpleReceiptItem>(receipt.GetReceiptItems());

            //Обновляем таксуемую позицию, если она еще идет
            SimpleReceiptItem tariffItem = receipt.TarifficationItem;
            // When a tariffication item exists, its status is refreshed first so the returned row
            // shows current data. A false refresh throws OperationException.
            if (tariffItem != null)
            {
                if (!receipt.RefreshTarifficationStatus(tariffItem.ItemID))
                {
                    throw new OperationException(receipt.LastMessage);
                }

                // After the refresh the receipt may no longer report a tariffication item; in that
                // case the list keeps its original entries.
                if (receipt.TarifficationItem != null)
                {
                    tariffItem = receipt.TarifficationItem;
                    SimpleReceiptItem srvItem = null;
                    foreach (SimpleReceiptItem item in srvItems)
                    {
                        if (item.ItemID == tariffItem.ItemID)
                        {
                            srvItem = item;
                            break;
                        }
                    }
                    // The refreshed item must also appear among the receipt items; if it does not,
                    // an unwrapped InvalidOperationException is thrown.
                    if (srvItem == null)
                    {
                        throw new InvalidOperationException();
                    }

                    // Example: for items [A, T, B] where T is the tariffication item, the list
                    // becomes [A, T', B]. The position is kept and the refreshed object is used.
                    int index = srvItems.IndexOf(srvItem);
                    srvItems[index] = tariffItem;

                }
            }

            // Builds one row per item, in the order the receipt listed them.
            DataTable table = orderItemTableHelper.CreateOrderItemsTable();
            foreach (SimpleReceiptItem current in srvItems)
            {
                //Save item to the item table
                orderItemTableHelper.AddItem(table, current);
            }
            return table;
        }


        /// <summary>
        /// Добавление в заказ новой позиции меню
        /// </summary>
        /// <param name="pack">Добавляемый набор</param>
        /// <returns>Добавленная запись (Таблица)</returns>
        public DataTable AddOrderItem(AddedPack pack)
        {
            SimpleReceiptItem addedItem = null;
            try
            {
                // Wrapper exceptions become OperationException. A null result means the receipt
                // refused the item, and its reason is in LastMessage.
                addedItem = receipt.AddTrackedReceiptItem(pack.PackId, pack.Quantity);
            }
            catch (Exception e)
            {
                throw new OperationException(e.Message);
            }

            if (addedItem == null)
            {
                throw new OperationException(receipt.LastMessage);
            }

            try
            {
                // Whether the item is tariffed is known only after it has been added, so the
                // TarifficationStart check comes afterwards. On PermissionException the new item
                // is cancelled again and the PermissionException is rethrown unchanged.
                if (addedItem.IsTariffication)
                {
                    CheckPermission(CashierPermissions.TarifficationStart);
                }
            }
            catch (PermissionException)
            {
                receipt.CancelReceiptItem(addedItem.ItemID);
                throw;
            }
            catch (Exception e)
            {
                // For any other exception the added item stays in the receipt and only the message
                // is passed on.
                throw new OperationException(e.Message);
            }

            //Заполняем таблицу
            DataTable table = orderItemTableHelper.CreateOrderItemsTable();
            // The table holds only the newly added row, not the whole order.
            orderItemTableHelper.AddItem(table, addedItem);
            return table;
        }

        public DataTable AddModificator(int modificatorPackId, int parentItemId)
        {
            SimpleReceiptItem addedItem = null;
            try
            {
                // A modificator is always added under parentItemId with a discrete quantity of 1,
                // and no permission is checked here.
                addedItem = receipt.AddTrackedReceiptItem(parentItemId, modificatorPackId, new Quantity(1, Quantity.QuantityTypes.DISCRETE));
            }
            catch (Exception e)
            {
                throw new OperationException(e.Message);
            }

            if (addedItem == null)
            {
                throw new OperationException(receipt.LastMessage);
            }

            //Заполняем таблицу
            DataTable table = orderItemTableHelper.CreateOrderItemsTable();
            orderItemTableHelper.AddItem(table, addedItem);
            return table;
        }

        /// <summary>
        /// Обработчик запроса на удаление позиции заказа
        /// </summary>
        /// <param name="itemId">Ид. позиции</param>
        /// <param name="cancelReasonInfo">Причина аннулирования позиции</param>
        public void RemoveItem(int itemId, CancelReasonInfo cancelReasonInfo)
        {
            // CancelFromOrder is checked before anything changes.
            CheckPermission(CashierPermissions.CancelFromOrder);

            bool result;
            try
            {
                // With a reason, the four-argument cancel records the three TxtBin values; without
                // one, the plain cancel is used. Either call reports failure as false, which is
                // turned into an OperationException with LastMessage.
                if (cancelReasonInfo != null)
                {
                    result = receipt.CancelReceiptItem(itemId, cancelReasonInfo.TxtBinId, cancelReasonInfo.TxtBinCls, cancelReasonInfo.TxtBinKey);
                }
                else
                {
                    result = receipt.CancelReceiptItem(itemId);
                }
            }
            catch (Exception e)
            {
                throw new OperationException(e.Message);
            }

            if (!result)
            {
                throw new OperationException(receipt.LastMessage);
            }
        }

        /// <summary>
        /// Удаляем позицию заказа, созданную в текущей сессии
        /// </summary>
        /// <param name="itemId">Ид. позиции</param>
        public void RemoveCreatedItem(int itemId)
        {
            try
            {
                // Unlike RemoveItem, no permission is checked and no reason is recorded. The
                // OperationException raised for a false result passes through unchanged; any other
                // exception is wrapped.
                if (!receipt.CancelReceiptItem(itemId))
                {
                    throw new OperationException(receipt.LastMessage);
                }
            }
            catch (OperationException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new OperationException(e.Message);
            }
        }

        /// <summary>
        /// Сохранаяет изменения в заказе
        /// </summary>
        public void SaveOrder()
        {
            // RestEdit permission is checked before anything else, including the empty new-order
            // case that otherwise does nothing.
            CheckPermission(CashierPermissions.RestaurantEdit);
            try
            {
                bool prnSucceeded;
                //Если в чеке нет позиций, то ничего не делаем
                if (receipt.ItemsCount == 0)
                {
                    //Если новый заказ - ничего не делаем
                    if (isNewOrder)
                    {
                        // A new order that is still empty has never been saved, so there is
                        // nothing to cancel or delete.
                        return;
                    }

                    //Если загружали сохраненные данные - удаляем заказ
                    try
                    {
                        // For a loaded order that is now empty, the receipt is cancelled. The bare
                        // catch replaces any exception with the receipt's LastMessage.
                        prnSucceeded = receipt.CancelReceipt();
                    }
                    catch
                    {
                        throw new OperationException(receipt.LastMessage);
                    }

                    // The deletion uses savedOrderData from the last load, not the current
                    // receipt.
                    RestaurantServiceExecutor.DeleteOrder(CashDeskId, savedOrderData);
                }
                else
                {
                    // The online print runs first, but its result is checked only at the end. If
                    // the print fails, the order is still saved and PrintException is raised
                    // afterwards.
                    prnSucceeded = receipt.OnlinePrint();
                    // These flag and blocking calls happen before SerializeReceipt, so they
                    // precede the snapshot sent to the service.
                    receipt.NoFirstSaved = false;

                    //Блокировка модификаторов
                    receipt.BlockModificators();

                    //Данные для сохранения - используем свойства чека
                    int cashierId = receipt.OpenCashierID;
                    Money sum = receipt.ReceiptSum;
                    Money discountSum = receipt.TotalDiscount;
                    int guestCount = receipt.GuestCount;
                    bool printFlag = receipt.PrintOrderFlag;
                    DateTime openDate = receipt.OpenTime;
                    // The open time comes from the receipt; the modify time is the local time of
                    // this save.
                    DateTime modifyDate = DateTime.Now;

                    //Сериализуем описание заказа
                    Order orderToSave = new Order(
                        receipt.SerializeReceipt(), tableId, hallId, orderNumber, cashierId, sum,
                        discountSum, guestCount, printFlag, openDate, modifyDate);

                    //Сохраняем заказ на REST-сервере
                    orderNumber = RestaurantServiceExecutor.SaveOrder(CashDeskId, orderToSave, false);

                    //Устанавливаем признак сохраненного заказа
                    isNewOrder = false;
                    receipt.OrderNumber = orderNumber;
                    receipt.SetIsSaved();

                    //Запуск таксующейся позиции
                    if (receipt.TarifficationItem != null)
                    {
                        // After the save, the tariffication item is refreshed and, if it is still
                        // there in PREPARED status, started with this hall and table.
                        if (!receipt.RefreshTarifficationStatus(receipt.TarifficationItem.ItemID))
                        {
                            throw new OperationException(receipt.LastMessage);
                        }
                        if (receipt.TarifficationItem != null &&
                            receipt.TarifficationItem.TarifficationStatus == SimpleReceiptItem.ReceiptItemTarifficationStatus.PREPARED)
                        {
                            //Запуск таксовки
                            if (!receipt.TarifficationStart(receipt.TarifficationItem.ItemID, hallId, tableId))
                            {
                                throw new OperationException(receipt.LastMessage);
                            }
                        }
                    }
                }

                // prnSucceeded comes from CancelReceipt in the empty branch and from OnlinePrint
                // otherwise, so both paths end in PrintException when it is false.
                if (!prnSucceeded)
                {
                    throw new PrintException(CultureStrings.PrintingError);
                }
            }
            catch (PrintException)
            {
                // PrintException, OperationException and RestaurantServiceException pass through
                // unchanged. Every other exception becomes an OperationException.
                throw;
            }
            catch (OperationException)
            {
                throw;
            }
            catch (RestaurantServiceException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new OperationException(e.Message);
            }
        }

        /// <summary>
        /// Отменяет сделанные с чеком сделанные изменения
        /// </summary>
        public void CancelOrderChanges()
        {
            // Edits that were not saved are dropped by rebuilding the receipt from the last saved
            // data. For a new order, ReloadSavedReceipt throws InvalidOperationException.
            ReloadSavedReceipt();
        }

        protected override void ProceedDispose()
        {
            // Only the receipt reference is cleared; savedOrderData and the table helpers stay
            // assigned.
            receipt = null;
        }

        /// <summary>
        /// Подгружает существующий заказ и заполняет свойства текущим объектом
        /// </summary>
        /// <exception cref="InvalidOperationException">
        /// Исключение бросается, если свойство isNewOrder инициализировано
        /// </exception>
        private void ReloadSavedReceipt()
        {
            // A new order has no saved copy to reload.
            if (isNewOrder)
            {
                throw new InvalidOperationException();
            }

            // The restaurant service is asked for the order by cash desk, hall, table and number.
            // A null answer means the order is no longer listed and ends in StateException.
            savedOrderData = RestaurantServiceExecutor.GetOrder(CashDeskId, hallId,
                tableId, orderNumber);

            //Если заказа нет в списке - бросается исключение
            if (savedOrderData == null)
            {
                throw new StateException();
            }

            //Восстанавливаем чек
            try
            {
                // The receipt is rebuilt from the serialized OrderData of the saved order. Wrapper
                // exceptions become OperationException.
                receipt = new SimpleRestaurantReceipt(
                    SessionId, SAreaId, CashDeskId, CashierId, CashierName, WorkDayId, savedOrderData.OrderData,
                    (Hashtable)null, SystemTypeValue, ProfileId);
            }
            catch (Exception e)
            {
                throw new OperationException(e.Message);
            }

            // The receipt is given this state's hall, table and order number; a false result
            // throws with LastMessage.
            if (!receipt.SetOrderData(hallId, tableId, orderNumber))
            {
                throw new OperationException(receipt.LastMessage);
            }

            // An order opened by another cashier needs AdministrativeEdit. By the time this check
            // runs, receipt and savedOrderData have already been replaced, so a
            // PermissionException thrown from CancelOrderChanges leaves the reloaded receipt in
            // place.
            if (receipt.OpenCashierID != CashierId)
            {
                CheckPermission(CashierPermissions.AdministrativeEdit);
            }

            // A pending online print ends the load with PrintException, after the receipt has
            // already been assigned.
            if (receipt.NeedOnlinePrint)
            {
                throw new PrintException(CultureStrings.NeedToPrintOrder);
            }
        }

        /// <summary>
        /// Устанавливает количество в позиции
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="quantity"></param>
        /// <param name="cancelReasonInfo">Причина аннулирование (если количество изменяется в меньшую сторону)</param>
        public DataTable SetItemQuantity(int itemId, Quantity quantity, CancelReasonInfo cancelReasonInfo)
        {
            SimpleReceiptItem result = null;

            SimpleReceiptItem item;
            try
            {
                item = receipt.GetReceiptItem(itemId);
                // A quantity below RestForCanceledItemCount counts as a reduction and needs
                // CancelFromOrder. With a reason, DecreaseTrackedItemQuantity records it; without
                // one, SetTrackedItemQuantity is used. Example: if the rest is 3, quantity 1
                // triggers the check, while 3 or 5 goes straight to SetTrackedItemQuantity.
                if (quantity < item.RestForCanceledItemCount)
                {
                    CheckPermission(CashierPermissions.CancelFromOrder);
                    if (cancelReasonInfo != null)
                    {
                        result = receipt.DecreaseTrackedItemQuantity(itemId, quantity, cancelReasonInfo.TxtBinId,
                            cancelReasonInfo.TxtBinCls, cancelReasonInfo.TxtBinKey);
                    }
                    else
                    {
                        result = receipt.SetTrackedItemQuantity(itemId, quantity);
                    }
                }
                else
                {
                    result = receipt.SetTrackedItemQuantity(itemId, quantity);
                }
            }
            catch (PermissionException)
            {
                // PermissionException is rethrown unchanged; every other exception is wrapped as
                // OperationException.
                throw;
            }
            catch (Exception e)
            {
                throw new OperationException(e.Message);
            }

            if (result == null)
            {
                // A null result means the receipt refused the change, and its reason is in
                // LastMessage.
                throw new OperationException(receipt.LastMessage);
            }

            DataTable table = orderItemTableHelper.CreateOrderItemsTable();
            orderItemTableHelper.AddItem(table, result);
            return table;
        }

        public DataTable GetOrderInfo()
        {
            DataTable table = orderInfoTableHelper.GetOrderInfoTable();
            // Produces a single row. It uses receipt.CashierID, whereas SaveOrder stores
            // OpenCashierID, and this state's orderNumber, which is 0 for an unsaved order.
            orderInfoTableHelper.AddOrderInfoRecord(table, hallId, tableId, orderNumber, receipt.CashierID,
                receipt.ReceiptSum, receipt.TotalDiscount, receipt.GuestCount, receipt.PrintOrderFlag,
                receipt.OpenTime, receipt.ItemsCount);
            return table;
        }

        public DataTable ChangeItemItemState(int itemId, bool state)
        {
            CheckPermission(CashierPermissions.RestaurantEdit);
            try
            {
                // The served flag is set first; the item is then looked up again so the returned
                // row reflects the change.
                if (!receipt.SetItemWasServedUp(itemId, state))
                {
                    throw new OperationException(receipt.LastMessage);
                }

                SimpleReceiptItem result = FindItem(itemId);
                if (result == null)
                {
                    throw new InvalidOperationException();
                }

                //Формируем таблицу результата
                DataTable table = orderItemTableHelper.CreateOrderItemsTable();
                // After the row is built, the order is saved automatically, so each change also
                // needs RestaurantEdit in SaveOrder and may print.
                orderItemTableHelper.AddItem(table, result);

                //Автоматически сохраняем заказ
                SaveOrder();

                //Возвращаем результат
                return table;
            }
            catch (Exception e)
            {
                // Every exception, including PermissionException and PrintException from SaveOrder
                // and the InvalidOperationException above, reaches the caller as an
                // OperationException with the same message.
                throw new OperationException(e.Message);
            }
        }

        public DataTable GetItemModificators(int itemId)
        {
            try
            {
                // Builds one row for each ArtInfoWrapper that GetModificators returns for the
                // item; any exception is wrapped as OperationException.
                ArtInfoWrapper[] modifs = receipt.GetModificators(itemId);
                DataTable table = artInfoTableHelper.CreateArtInfoTable();
                foreach (ArtInfoWrapper current in modifs)
                {
                    artInfoTableHelper.AddArtInfoRow(current, table);
                }
                return table;
            }
            catch (Exception e)
            {
                throw new OperationException(e.Message);
            }
        }

        public bool HasModificators(int itemId)
        {
            // The item must first be in the receipt; otherwise the method fails with
            // CannotLoadItemById before asking for modificators.
            SimpleReceiptItem item = FindItem(itemId);
            if (item == null)
            {
                throw new OperationException(CultureStrings.CannotLoadItemById);
            }

            try
            {
                // Returns true when GetModificators returns at least one entry. The bare catch
                // reports the receipt's LastMessage instead of the exception.
                return receipt.GetModificators(itemId).Length > 0;
            }
            catch
            {
                throw new OperationException(receipt.LastMessage);
            }
        }

        public void DeleteItemModificators(int itemId)
        {
            try
            {
                SimpleReceiptItem[] items = receipt.GetReceiptItems();
                List<SimpleReceiptItem> toRemove = new List<SimpleReceiptItem>();
                // The modificators are collected first and cancelled in a second pass, so no
                // cancellation happens while the item array is being scanned.
                foreach (SimpleReceiptItem current in items)
                {
                    if (current.IsModificator)
                    {
                        var parentId = current.ParentItemID;
                        // A modificator with no parent id never matches.
                        if ((parentId == itemId) && parentId.HasValue)
                        {
                            toRemove.Add(current);
                        }
                    }
                }

                foreach (SimpleReceiptItem current in toRemove)
                {
                    // Stops at the first failed cancel; modificators cancelled before it stay
                    // cancelled. All failures surface as OperationException.
                    if (!receipt.CancelReceiptItem(current.ItemID))
                    {
                        throw new InvalidOperationException(receipt.LastMessage);
                    }
                }
            }
            catch (Exception e)
            {
                throw new OperationException(e.Message);
            }
        }

        public void SetTarifficationItemStatus(int itemId, SimpleReceiptItem.ReceiptItemTarifficationStatus status)
        {
            // Each status requires its own permission: START needs TarifficationStart, PAUSE needs
            // TarifficationPause and STOP needs TarifficationStop. Any other value throws
            // InvalidOperationException here, outside the try, so it is not wrapped.
            if (status == SimpleReceiptItem.ReceiptItemTarifficationStatus.START)
            {
                //Start
                CheckPermission(CashierPermissions.TarifficationStart);
            }
            else
            {
                if (status == SimpleReceiptItem.ReceiptItemTarifficationStatus.PAUSE)
                {
                    //Pause
                    CheckPermission(CashierPermissions.TarifficationPause);
                }
                else
                {
                    if (status == SimpleReceiptItem.ReceiptItemTarifficationStatus.STOP)
                    {
                        //Stop
                        CheckPermission(CashierPermissions.TarifficationStop);
                    }else
                    {
                        throw new InvalidOperationException(CultureStrings.InvalidTarifficationStatus);
                    }
                }
            }

            try
            {
                // The second dispatch performs the change; START uses this state's hall and table.
                // A false result becomes InvalidOperationException with LastMessage, which the
                // catch below turns into OperationException.
                if (status == SimpleReceiptItem.ReceiptItemTarifficationStatus.START)
                {
                    if (!receipt.TarifficationStart(itemId, hallId, tableId))
                    {
                        throw new InvalidOperationException(receipt.LastMessage);
                    }
                }
                else
                {
                    if (status == SimpleReceiptItem.ReceiptItemTarifficationStatus.PAUSE)
                    {
                        //Пауза таксовки
                        if (!receipt.TarifficationPause(itemId))
                        {
                            throw new InvalidOperationException(receipt.LastMessage);
                        }
                    }
                    else
                    {
                        if (status == SimpleReceiptItem.ReceiptItemTarifficationStatus.STOP)
                        {
                            if (!receipt.TarifficationStop(itemId))
                            {
                                throw new InvalidOperationException(receipt.LastMessage);
                            }
                        }
                        else
                        {
                            throw new InvalidOperationException(CultureStrings.InvalidTarifficationStatus);
                        }
                    }

                }
            }
            catch (Exception e)
            {
                throw new OperationException(e.Message);
            }
        }

        private SimpleReceiptItem FindItem(int itemId)
        {
            // Linear scan over the receipt's items that returns the first item with a matching id,
            // or null when none matches.
            SimpleReceiptItem[] items = receipt.GetReceiptItems();
            foreach (SimpleReceiptItem current in items)
            {
                if (current.ItemID == itemId)
                {
                    return current;
                }
            }

            return null;
        }

        #endregion
	}
}
