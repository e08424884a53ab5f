/*
 * Keeps the restaurant cash desk's working set of receipts and drives the touch menu of groups and
 * dishes. In offline mode a fixed number of slots is restored from the local RestaurantSlot table
 * into receiptList and navigated by slot number. Otherwise the open orders of the selected hall
 * and place are fetched from the restaurant online service into orderList, and a background thread
 * is started at construction. CurrentReceipt picks from whichever list the mode uses, and the
 * current menu group is stored on that receipt, so switching slot or order also switches what the
 * menu shows. Group and article queries all go through gateways over one shared ArticleDataSet and
 * are turned into GrpInfo or ArtInfo objects straight after each load, while place statuses are
 * cached in a dictionary and turned into pens for drawing the hall plan.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.IO;
using System.Net.NetworkInformation;

using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.Globals.ServiceInterfaces;


using QuaneRen.MP2003.CashDesk.Globals;



using QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway;

using QuaneRen.MP2003.CashDesk.Globals.Exceptions;


using System.Xml.Schema;
using QuaneRen.Globals;

using QuaneRen.MP2003.CashDesk.CashDeskSys.OnlineServices;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.Domain
{
    /// <summary>
    /// Класс CashDeskDomainService, содержит доменные действия для кассы
    /// </summary>
    public sealed partial class CashDeskDomainService : IDomainCommon,
        ICashDeskRemoteControl, IRestaurantReceiptService
    {
        /// <summary>
        /// Класс управления ресторанными столиками
        /// </summary>
        public partial class RestaurantManager : ISlotManager
        {

            /// <summary>
            /// Backing field for CurrentHall; it stays null until the setter runs, and LoadOnline,
            /// AddNewReceipt and the place-status refresh all take the hall number from it.
            /// </summary>
            private CashProfile.Hall currentHall;
            /// <summary>
            /// Текущий зал
            /// </summary>
            public CashProfile.Hall CurrentHall
            {
                get
                {
                    return currentHall;
                }
                // The field is written before LoadPlacesStatus runs because that method reads
                // CurrentHall to choose which hall's statuses to fetch; selecting a hall does not
                // reload any orders.
                internal set
                {
                    currentHall = value;
                    LoadPlacesStatus();
                }
            }
            /// <summary>
            /// Backing field for CurrentPlace; SetCurrentOrder(RestaurantReceipt) writes it
            /// directly, without reloading the order list.
            /// </summary>
            private CashProfile.Place currentPlace;
            /// <summary>
            /// Текущий столик
            /// </summary>
            public CashProfile.Place CurrentPlace
            {
                get
                {
                    return currentPlace;
                }
                internal set
                {

                    // Orders are loaded for the new place before the field changes, so if
                    // LoadOnline throws, the previous place stays current. LoadOnline needs
                    // CurrentHall to be set already, because it takes the hall number from it.
                    LoadOnline(value);
                    currentPlace = value;
                }
            }

            /// <summary>
            /// Selects an order that is already in orderList and moves the current place to that
            /// order's place without reloading orders. It writes the fields directly, so no
            /// order-change events are sent and no permission is checked. A null order, a null list
            /// or an order not in the list raises MPDomainException with the
            /// PostponedReceiptNotFoundString message.
            /// </summary>
            internal void SetCurrentOrder(RestaurantReceipt order)
            {
                if (order == null || orderList == null || !orderList.Contains(order))
                {
                    throw new MPDomainException(
                        CashDeskSysStrings.GetString((int)CashDeskSysStringKeys.PostponedReceiptNotFoundString));
                }
                currentOrderNumber = orderList.IndexOf(order);
                currentPlace = order.Place;
            }

            /// <summary>
            /// Finds the first order matching all three numbers by linear search and selects it by
            /// its index; the current place is not changed, and no events or permission checks are
            /// involved. If orderList is null or nothing matches, it throws MPDomainException with
            /// the PostponedReceiptNotFoundString message.
            /// </summary>
            internal void SetCurrentOrder(int orderNumber, int hallNumber, int placeNumber)
            {
                if (orderList == null)
                {
                    throw new MPDomainException(CashDeskSysStrings.GetString((int)CashDeskSysStringKeys.PostponedReceiptNotFoundString));
                }
                foreach (RestaurantReceipt order in orderList)
                {
                    if (order.OrderNumber == orderNumber
                        && order.HallNumber == hallNumber
                        && order.PlaceNumber == placeNumber)
                    {
                        currentOrderNumber = orderList.IndexOf(order);
                        return;
                    }
                }
                throw new MPDomainException(CashDeskSysStrings.GetString((int)CashDeskSysStringKeys.PostponedReceiptNotFoundString));
            }

            /// <summary>
            /// Slot receipts for offline mode, created only by LoadOffline with exactly SlotCount
            /// entries, one per slot index; it stays null in online mode.
            /// </summary>
            private List<RestaurantReceipt> receiptList;
            /// <summary>
            /// Orders of the current place in online mode, created empty by the constructor and
            /// refilled by LoadOnline; it stays null in offline mode, which is why Orders and
            /// OrdersCount check for null.
            /// </summary>
            private List<RestaurantReceipt> orderList;
            private RestaurantReceipt orderForDevide;
            /// <summary>
            /// Single data set shared by every gateway below; the menu getters read each query's
            /// result from its GRP, EXTGRP, ART, ARTEXTGRP, PACK and binary tables right after
            /// calling a gateway.
            /// </summary>
            private ArticleDataSet articleDataSet;
            private GrpGateway grpGateway;
            private ExtGrpGateway extGrpGateway;
            private ArtExtGrpGateway artExtGrpGateway;
            private ArtGateway artGateway;
            private PackGateway packGateway;
            private BinaryDataGateway binaryDataGateway;
            private BinaryPropertyGateway binaryPropertyGateway;
            /// <summary>
            /// Last group for which GrpTreeChanged was raised; OnGrpTreeChanged compares against it
            /// to skip repeated notifications for the same group.
            /// </summary>
            private GrpInfo currentGUIGrpInfo;
            /// <summary>
            /// Index into receiptList, used in offline mode; it starts at 0.
            /// </summary>
            private int currentSlotNumber;
            /// <summary>
            /// Index into orderList, used in online mode; LoadOnline resets it to 0 and
            /// DeleteReceipt pulls it back inside the list after a removal.
            /// </summary>
            private int currentOrderNumber;
            private IRestaurantReceiptService restaurantReceiptService;
            /// <summary>
            /// Fixed at construction: true only with restaurant mode on, offline mode off and
            /// self-service mode on; it is passed to every new order created in online mode.
            /// </summary>
            private bool isSelfServiceMode;
            private IDomainCommon domainCommon;
            /// <summary>
            /// Place number to status for CurrentHall, replaced as a whole by LoadPlacesStatus;
            /// GetPlaceStatus reads it under a lock on the dictionary object.
            /// </summary>
            private Dictionary<int, PlaceStatus> placesStatus = new Dictionary<int, PlaceStatus>();
            internal RestaurantManager(IDomainCommon domainCommon, IRestaurantReceiptService restaurantReceiptService)
            {
                // All gateways are built over the same data set, then the constructor branches on
                // offline mode: offline restores the slots at once, while online starts with an
                // empty order list and runs UpdatePlaceStatusExecute on a background thread that
                // carries the caller's UI culture and does not keep the process alive. Only one of
                // receiptList and orderList is created, so members tied to the other mode find
                // their list null.
                this.domainCommon = domainCommon;
                this.restaurantReceiptService = restaurantReceiptService;
                this.articleDataSet = new ArticleDataSet();
                this.grpGateway = new GrpGateway(domainCommon.DataHolder, articleDataSet);
                this.artGateway = new ArtGateway(domainCommon.DataHolder, articleDataSet);
                this.packGateway = new PackGateway(domainCommon.DataHolder, articleDataSet);
                this.binaryDataGateway = new BinaryDataGateway(domainCommon.DataHolder, articleDataSet);
                this.binaryPropertyGateway = new BinaryPropertyGateway(domainCommon.DataHolder, articleDataSet);
                this.extGrpGateway = new ExtGrpGateway(domainCommon.DataHolder, articleDataSet);
                this.artExtGrpGateway = new ArtExtGrpGateway(domainCommon.DataHolder, articleDataSet);
                CashProfile cashProfile = this.domainCommon.CurrentCashProfile;
                this.isSelfServiceMode = cashProfile.Parameters[CashPvg.UseRestaurant]
                    && !cashProfile.Parameters[CashPvg.UseOfflineMode] && cashProfile.Parameters[CashPvg.SelfServiceMode];
                if (cashProfile.Parameters[CashPvg.UseOfflineMode])
                {
                    LoadOffline();
                }
                else
                {
                    orderList = new List<RestaurantReceipt>();

                    Thread updatePlaceStatusThread = new Thread(new ThreadStart(UpdatePlaceStatusExecute));
                    updatePlaceStatusThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                    updatePlaceStatusThread.IsBackground = true;
                    updatePlaceStatusThread.Start();
                }
            }

            /// <summary>
            /// Builds one receipt per slot index from 0 to SlotCount - 1. For each index it scans
            /// every saved row, skipping rows with no receipt data; if several rows share the
            /// index, the last matching row decides, and if its data cannot be read the slot starts
            /// empty. A slot with no row also gets a fresh empty payment receipt for that index.
            /// Example: with SlotCount 3 and a saved row only for slot 1, slots 0 and 2 start empty
            /// and slot 1 is restored.
            /// </summary>
            private void LoadOffline()
            {
                CashProfile cashProfile = domainCommon.CurrentCashProfile;
                this.receiptList = new List<RestaurantReceipt>();
                DataTable receiptTable = LoadSavedReceipt();
                for (int i = 0; i < cashProfile.Parameters.SlotCount; i++)
                {
                    RestaurantReceipt savedReceipt = null;
                    foreach (DataRow row in receiptTable.Rows)
                    {
                        if (row[Const.Tables.RestaurantSlot.Receipt] is DBNull)
                        {
                            continue;
                        }
                        if ((int)row[Const.Tables.RestaurantSlot.RestaurantSlotId] == i)
                        {
                            // Offline slots pass false for doNotCheckPrintError, whereas online
                            // orders and postponed receipts pass true.
                            savedReceipt = GetSavedReceipt((byte[])row[Const.Tables.RestaurantSlot.Receipt], false);
                        }
                    }
                    if (savedReceipt == null)
                    {
                        savedReceipt = new RestaurantReceipt(domainCommon, restaurantReceiptService, Receipt.ReceiptType.Payment, i);
                    }
                    receiptList.Add(savedReceipt);
                }
            }
            /// <summary>
            /// Обновить статусы столиков
            /// </summary>
            public void LoadPlacesStatus()
            {
                // Does nothing until a hall is chosen; otherwise it asks the online service for
                // this cash desk's statuses in CurrentHall, swaps in the returned dictionary and
                // then raises OnPlacesStatusChanged.
                if (CurrentHall != null)
                {
                    lock (placesStatus)
                    {
                        RestaurantOnlineService restaurantService = domainCommon.CashDeskOnlineService.RestaurantService;
                        CashProfile cashProfile = domainCommon.CurrentCashProfile;
                        // The returned dictionary replaces the old one instead of being merged
                        // into it, so places absent from the reply read as Empty afterwards.
                        placesStatus = restaurantService.GetPlacesStatus(cashProfile.CashDeskId, CurrentHall.HallNumber);
                        OnPlacesStatusChanged();
                    }
                }
            }
            /// <summary>
            /// Обновить заказы
            /// </summary>
            internal void RefreshOrders()
            {
                // Reloads the current place's orders from the server, which also resets the
                // selection to the first order; without a current place nothing happens.
                if (CurrentPlace != null)
                {
                    LoadOnline(CurrentPlace);
                }
            }
            private void LoadOnline(CashProfile.Place place)
            {
                // Replaces orderList with the open orders stored on the server for this cash desk,
                // CurrentHall and the given place. Each order's binary data is deserialized and
                // stamped with the server's hall, place and order numbers. Closed orders are
                // deleted on the server, while unreadable ones are skipped and left there. If
                // nothing open remains, a new empty payment order numbered 0 is added, so the list
                // is never empty afterwards and index 0, which becomes current, is valid.
                RestaurantOnlineService restaurantService = domainCommon.CashDeskOnlineService.RestaurantService;
                CashProfile cashProfile = domainCommon.CurrentCashProfile;
                Order[] orders = restaurantService.GetOrders(cashProfile.CashDeskId, CurrentHall.HallNumber, place.PlaceNumber);
                this.orderList.Clear();
                foreach (Order order in orders)
                {
                    RestaurantReceipt savedReceipt = GetSavedReceipt(order.OrderData, true);
                    if (savedReceipt != null)
                    {
                        savedReceipt.SetOrderData(order.Hall, order.Place, order.OrderNum);
                        if (savedReceipt.IsOpen)
                        {
                            this.orderList.Add(savedReceipt);
                        }
                        else
                        {
                            restaurantService.DeleteOrder(cashProfile.CashDeskId, order);
                        }
                    }
                }
                if (this.orderList.Count == 0)
                {
                    RestaurantReceipt newReceipt = new RestaurantReceipt(domainCommon, restaurantReceiptService, Receipt.ReceiptType.Payment, 0, this.isSelfServiceMode);
                    newReceipt.SetOrderData(CurrentHall.HallNumber, place.PlaceNumber, 0);
                    this.orderList.Add(newReceipt);
                }
                currentOrderNumber = 0;
                // Forces a garbage collection of all generations once the list has been rebuilt.
                GC.Collect();
            }

            internal int? GetChairNumber(Order[] orders = null)
            {
                // Asks the cashier for a chair number that no open order on the place uses yet.
                // Offline mode skips the prompt and returns 1. When orders are passed, the open
                // receipts read from them are checked instead of orderList, and closed ones are
                // neither kept nor deleted. A null entry from the keyboard ends the loop and is
                // returned as null.
                int? chairNumber;
                CashProfile cashProfile = domainCommon.CurrentCashProfile;
                if (cashProfile.Parameters[CashPvg.UseOfflineMode])
                {
                    return 1;
                }

                List<RestaurantReceipt> orderedList = null;
                if (orders != null)
                {
                    orderedList = new List<RestaurantReceipt>();
                    foreach (Order order in orders)
                    {
                        RestaurantReceipt savedReceipt = GetSavedReceipt(order.OrderData, true);
                        if (savedReceipt != null)
                        {
                            savedReceipt.SetOrderData(order.Hall, order.Place, order.OrderNum);
                            if (savedReceipt.IsOpen)
                            {
                                orderedList.Add(savedReceipt);
                            }
                        }
                    }
                }
                else
                {
                    orderedList = orderList;
                }

                chairNumber = null;
                // The offered default is one above the highest chair number in use, counted from
                // 0: with chairs 1 and 3 taken the keyboard opens with 4, and with no orders it
                // opens with 1.
                int maxChairNumber = 0;
                bool isCorrectChairNumber = false;
                foreach (RestaurantReceipt receipt in orderedList)
                {
                    if (receipt.ChairNumber > maxChairNumber)
                    {
                        maxChairNumber = receipt.ChairNumber;
                    }
                }
                while (!isCorrectChairNumber)
                {
                    chairNumber = (int?)domainCommon.RunDomainAction(DomainActions.VirtualNumberKeyboardEnter,
                        new object[] { maxChairNumber + 1, CashDeskSysStrings.GetString((int)CashDeskSysStringKeys.ChairNumberCaptionString), false })[0];
                    isCorrectChairNumber = true;
                    if (chairNumber != null)
                    {
                        // An entry of 0 becomes chair 1 before the duplicate check, so with chair
                        // 1 already taken, entering 0 shows the IncorrectChairNumber warning and
                        // prompts again.
                        if (chairNumber == 0)
                        {
                            chairNumber = 1;
                        }
                        if (orderedList.Exists(delegate (RestaurantReceipt o) { return o.ChairNumber == chairNumber; }))
                        {
                            isCorrectChairNumber = false;
                            chairNumber = null;
                            domainCommon.ShowDomainMessage(MessageType.Warning, CashDeskSysStrings.GetString((int)CashDeskSysStringKeys.IncorrectChairNumber));
                        }
                    }
                }
                return chairNumber;
            }

            private DataTable LoadSavedReceipt()
            {
                // Builds a RestaurantSlot table with an integer slot id column and a byte array
                // receipt column, wraps it in a new data set and has RestaurantSlotGateway fill it
                // with all saved rows; LoadOffline reads both columns by these same names.
                DataTable slot = new DataTable(Const.Tables.RestaurantSlot.TableName);
                slot.Columns.Add(Const.Tables.RestaurantSlot.RestaurantSlotId, typeof(int));
                slot.Columns.Add(Const.Tables.RestaurantSlot.Receipt, typeof(byte[]));
                DataSet saved = new DataSet();
                saved.Tables.Add(slot);
                RestaurantSlotGateway gateway =
                    new RestaurantSlotGateway(domainCommon.DataHolder, saved);
                gateway.LoadAllData();
                return slot;
            }

            private RestaurantReceipt GetSavedReceipt(byte[] data, bool doNotCheckPrintError)
            {
                // Turns stored bytes back into a RestaurantReceipt with BinaryFormatter, using
                // SerializedGraphBinder as the binder, then reattaches the domain and receipt
                // services through InitAfterDeserialization. Any exception, whether from reading
                // or from initialization, is logged and yields null, which the callers in this
                // class treat as unreadable data.
                RestaurantReceipt savedReceipt = null;
                try
                {
                    MemoryStream inputStream = new MemoryStream(data);
                    BinaryFormatter deserializer = new BinaryFormatter();
                    deserializer.Binder = new SerializedGraphBinder(typeof(RestaurantReceipt));
                    savedReceipt =
                            (RestaurantReceipt)deserializer.Deserialize(inputStream);
                    savedReceipt.InitAfterDeserialization(domainCommon, restaurantReceiptService, doNotCheckPrintError);
                }
                catch (Exception exception)
                {
                    Log.Write(exception, this);
                }
                return savedReceipt;
            }

            /// <summary>
            /// Номер текущего слота
            /// </summary>
            public int CurrentSlotNumber
            {
                get
                {
                    return currentSlotNumber;
                }
                // Switches the offline slot. Nothing happens when the current index is outside
                // receiptList or equals the new value. The Changing event carries both receipts
                // and is sent before the permission check, so listeners see it even when the
                // switch is then refused with a ChangeCurrentSlotDenied event. Once allowed,
                // CancelManualDiscount, CancelChoosePostponedReceipt and CancelCancelReceiptItem
                // are called on the service instance, the index changes, the Changed event goes
                // out with the same table, and a closed receipt's menu group is reset to the root.
                set
                {
                    int newValue = value;
                    if (currentSlotNumber < 0 ||
                        currentSlotNumber >= receiptList.Count)
                    {
                        return;
                    }
                    if (newValue == currentSlotNumber)
                    {
                        return;
                    }
                    Hashtable hashtable = new Hashtable();
                    hashtable.Add(CashDeskEventInfo.CurrentObject, receiptList[currentSlotNumber]);
                    hashtable.Add(CashDeskEventInfo.NewObject, receiptList[newValue]);
                    EventCenter.SendEvent(CashDeskEvents.ChangingcurrentSlotNumber, hashtable);
                    if (!domainCommon.CheckPermission(CashierPermissions.ChangeCurrentSlot))
                    {
                        hashtable.Add(CashDeskEventInfo.ErrorMessageInfo, CashDeskSysStrings.GetString((int)CashDeskSysStringKeys.Permissions_PermissionsInvalidMessage));
                        EventCenter.SendEvent(CashDeskEvents.ChangeCurrentSlotDenied, hashtable);
                        return;
                    }
                    CashDeskDomainService.GetUniqueInstance().CancelManualDiscount();
                    CashDeskDomainService.GetUniqueInstance().CancelChoosePostponedReceipt();
                    CashDeskDomainService.GetUniqueInstance().CancelCancelReceiptItem();

                    GrpInfo prevGrpInfo = CurrentReceipt.CurrentGrp;
                    currentSlotNumber = newValue;
                    EventCenter.SendEvent(CashDeskEvents.CurrentSlotNumberChanged, hashtable);
                    if (!CurrentReceipt.IsOpen)
                    {
                        CurrentReceipt.CurrentGrp = null;
                    }
                    // Raises GrpTreeChanged only if the new receipt's group differs from the one
                    // last announced.
                    OnGrpTreeChanged();
                }
            }
            /// <summary>
            /// Текущий чек
            /// </summary>
            public RestaurantReceipt CurrentReceipt
            {
                get
                {
                    // Offline mode returns the current slot's receipt and online mode the current
                    // order, so code written against CurrentReceipt works in both modes.
                    CashProfile cashProfile = domainCommon.CurrentCashProfile;
                    if (cashProfile.Parameters[CashPvg.UseOfflineMode])
                    {
                        return receiptList[currentSlotNumber];
                    }
                    else
                    {
                        return CurrentOrder;
                    }
                }
            }
            /// <summary>
            /// Перейти к следующему (по номеру) чеку
            /// </summary>
            public void NextReceipt()
            {
                // Moves one slot forward through the CurrentSlotNumber setter, so events and the
                // permission check apply; on the last slot the value stays the same and the setter
                // returns without any event, for example with 4 slots and slot 3 current.
                int slot = currentSlotNumber;
                if (CurrentSlotNumber < receiptList.Count - 1)
                {
                    slot++;
                }
                CurrentSlotNumber = slot;
            }
            /// <summary>
            /// Перейти к предыдущему (по номеру) чеку
            /// </summary>
            public void PreviousReceipt()
            {
                // Moves one slot back through the setter; at slot 0 the unchanged index makes the
                // setter return quietly.
                int slot = currentSlotNumber;
                if (CurrentSlotNumber > 0)
                {
                    slot--;
                }
                CurrentSlotNumber = slot;
            }

            /// <summary>
            /// Количество открытых чеков
            /// </summary>
            public bool[] OpenReceiptsInfo
            {
                get
                {
                    // In offline mode this returns one flag per slot, in slot order, telling
                    // whether that slot's receipt is open; in online mode it returns an empty
                    // array rather than a flag per order.
                    CashProfile cashProfile = domainCommon.CurrentCashProfile;
                    if (cashProfile.Parameters[CashPvg.UseOfflineMode])
                    {
                        bool[] isOpen = new bool[receiptList.Count];
                        for (int i = 0; i < receiptList.Count; i++)
                        {
                            isOpen[i] = receiptList[i].IsOpen;
                        }
                        return isOpen;
                    }
                    else
                    {
                        return new bool[0];
                    }
                }
            }

            /// <summary>
            /// Получить слота чека
            /// </summary>
            public int ReceiptCount
            {
                get
                {
                    // Counts slots in offline mode and orders of the current place in online mode.
                    CashProfile cashProfile = domainCommon.CurrentCashProfile;
                    if (cashProfile.Parameters[CashPvg.UseOfflineMode])
                    {
                        return receiptList.Count;
                    }
                    else
                    {
                        return orderList.Count;
                    }
                }
            }

            /// <summary>
            /// Explicit ISlotManager member that exposes the same receipt as CurrentReceipt through
            /// its Receipt base type.
            /// </summary>
            Receipt ISlotManager.CurrentReceipt
            {
                get
                {
                    return CurrentReceipt;
                }
            }

            /// <summary>
            /// Загрузить отложенный чек
            /// </summary>
            /// <param name="postponedReceiptData">Бинарные данные</param>
            /// <param name="postponedBarcode">Идентификатор чека</param>
            /// <returns>Загружен ли отложенный чек</returns>
            public bool LoadPostponedReceipt(byte[] postponedReceiptData, string postponedBarcode)
            {
                // Reads the postponed receipt bytes; if they cannot be read, an error message is
                // shown, false is returned and the slot is left as it was. Otherwise the receipt
                // is bound to the current slot number and barcode and replaces whatever receipt
                // occupied that slot, which relies on receiptList and so on offline mode.
                RestaurantReceipt savedReceipt = GetSavedReceipt(postponedReceiptData, true);
                if (savedReceipt == null)
                {
                    domainCommon.ShowDomainMessage(MessageType.Error, CashDeskSysStrings.GetString((int)CashDeskSysStringKeys.PostponedReceiptErrorString));
                    return false;
                }
                savedReceipt.InitAfterLoadPostponed(currentSlotNumber, postponedBarcode);
                receiptList[currentSlotNumber] = savedReceipt;
                return true;
            }

            /// <summary>
            /// Номер текущего заказа
            /// </summary>
            public int CurrentOrderNumber
            {
                get
                {
                    return currentOrderNumber;
                }
                // Same pattern as CurrentSlotNumber but over orderList, with the
                // ChangeCurrentOrder permission and order events; unlike the slot switch it calls
                // none of the cancel methods and neither touches the menu group nor raises
                // GrpTreeChanged.
                set
                {
                    int newValue = value;
                    if (currentOrderNumber < 0 ||
                        currentOrderNumber >= orderList.Count)
                    {
                        return;
                    }
                    if (newValue == currentOrderNumber)
                    {
                        return;
                    }
                    Hashtable hashtable = new Hashtable();
                    hashtable.Add(CashDeskEventInfo.CurrentObject, orderList[currentOrderNumber]);
                    hashtable.Add(CashDeskEventInfo.NewObject, orderList[newValue]);
                    EventCenter.SendEvent(CashDeskEvents.ChangingCurrentOrderNumber, hashtable);
                    if (!domainCommon.CheckPermission(CashierPermissions.ChangeCurrentOrder))
                    {
                        hashtable.Add(CashDeskEventInfo.ErrorMessageInfo, CashDeskSysStrings.GetString((int)CashDeskSysStringKeys.Permissions_PermissionsInvalidMessage));
                        EventCenter.SendEvent(CashDeskEvents.ChangeCurrentOrderDenied, hashtable);
                        return;
                    }

                    currentOrderNumber = newValue;
                    EventCenter.SendEvent(CashDeskEvents.CurrentOrderNumberChanged, hashtable);
                }
            }
            /// <summary>
            /// Текущий заказ
            /// </summary>
            public RestaurantReceipt CurrentOrder
            {
                get
                {
                    // Indexes orderList directly, so it needs online mode and a valid index; after
                    // the last order is deleted the index is -1.
                    return orderList[currentOrderNumber];
                }
                private set
                {
                    // The private setter replaces the order at the current index in place, leaving
                    // the index unchanged.
                    orderList[currentOrderNumber] = value;
                }
            }
            /// <summary>
            /// Список всех заказов
            /// </summary>
            public RestaurantReceipt[] Orders
            {
                get
                {
                    // Returns a new array, so adding to or removing from it does not affect
                    // orderList; in offline mode it is empty.
                    if (orderList != null)
                    {
                        return orderList.ToArray();
                    }
                    return new RestaurantReceipt[0];
                }
            }
            /// <summary>
            /// Перейти к следующему (по номеру) заказу
            /// </summary>
            public void NextOrder()
            {
                // Moves one order forward through the CurrentOrderNumber setter; on the last order
                // the unchanged value makes the setter return without events.
                int orderNumber = currentOrderNumber;
                if (CurrentOrderNumber < orderList.Count - 1)
                {
                    orderNumber++;
                }
                CurrentOrderNumber = orderNumber;
            }
            /// <summary>
            /// Перейти к предыдущему (по номеру) заказу
            /// </summary>
            public void PreviousOrder()
            {
                // Moves one order back through the setter; at index 0 nothing happens.
                int orderNumber = currentOrderNumber;
                if (CurrentOrderNumber > 0)
                {
                    orderNumber--;
                }
                CurrentOrderNumber = orderNumber;
            }
            /// <summary>
            /// Получить кол-во заказов
            /// </summary>
            public int OrdersCount
            {
                get
                {
                    // Zero in offline mode, where orderList is null.
                    if (orderList != null)
                    {
                        return orderList.Count;
                    }
                    return 0;
                }
            }

            internal RestaurantReceipt GetOrder(int slotNumber)
            {
                // Plain index into orderList; an index outside the list throws
                // ArgumentOutOfRangeException.
                return orderList[slotNumber];
            }

            /// <summary>
            /// Обновить текущую группу
            /// </summary>
            public void UpdateCurrentGroup()
            {
                // A closed receipt is sent back to the root of the menu, then GrpTreeChanged is
                // raised if the group changed.
                if (!CurrentReceipt.IsOpen)
                {
                    CurrentReceipt.CurrentGrp = null;
                }
                OnGrpTreeChanged();
            }

            /// <summary>
            /// Данные о текущей группе товаров
            /// </summary>
            public GrpInfo CurrentGroup
            {
                get
                {
                    // The group is kept on the current receipt, so each slot or order keeps its
                    // own position in the menu.
                    return CurrentReceipt.CurrentGrp;
                }
                set
                {
                    // Entering a modificator group remembers the group it was entered from, so
                    // GoParentGrp can return there; setting null or an ordinary group leaves that
                    // link alone.
                    if (value != null && value.IsModificatorGrp)
                    {
                        value.ParentModificatorGrp = CurrentReceipt.CurrentGrp;
                    }
                    CurrentReceipt.CurrentGrp = value;
                    OnGrpTreeChanged();
                }
            }
            /// <summary>
            /// Массив тарифицируемых товаров
            /// </summary>
            public ArtInfo[] CurrentTariffArticles
            {
                get
                {
                    // Tariff articles appear only at the root of the menu. The current receipt's
                    // place is looked up by its hall and place numbers, and if that place is set
                    // for tariffication, its TarifficationCode is loaded as an article id and
                    // turned into ArtInfo entries, one per pack.
                    if (CurrentGroup != null)
                    {
                        return new ArtInfo[0];
                    }
                    CashProfile cashProfile = domainCommon.CurrentCashProfile;
                    CashProfile.Place place = cashProfile.HallProfile.GetPlace(CurrentReceipt.HallNumber, CurrentReceipt.PlaceNumber);
                    if (place != null && place.IsTariffication)
                    {
                        artGateway.LoadByArtId(place.TarifficationCode);
                        return CreateArticles();
                    }
                    return new ArtInfo[0];
                }
            }
            /// <summary>
            /// Массив групп для текущей группы
            /// </summary>
            public GrpInfo[] CurrentGroups
            {
                get
                {
                    CashProfile cashProfile = domainCommon.CurrentCashProfile;
                    // A modificator group has no subgroups.
                    if (CurrentGroup != null && CurrentGroup.IsModificatorGrp)
                    {
                        return new GrpInfo[0];
                    }

                    if (CurrentGroup == null)
                    {

                        // At the root in external group mode, a configured ExtGrpId loads the root
                        // by that id and clears PARENTEXTGRPID on every loaded EXTGRP row; without
                        // it, the root groups for the cash profile's SareaId are loaded.
                        if (cashProfile.Parameters[CashPvg.UseExtGrp])
                        {
                            if (cashProfile.Parameters.ExtGrpId != null)
                            {
                                extGrpGateway.LoadRootGrp((int)cashProfile.Parameters.ExtGrpId);
                                foreach (ArticleDataSet.EXTGRPRow extGrpRow in articleDataSet.EXTGRP)
                                {
                                    extGrpRow.SetPARENTEXTGRPIDNull();
                                }
                            }
                            else
                            {
                                extGrpGateway.LoadRootGrpBySareaId(cashProfile.SareaId);
                            }
                        }
                        else
                        {
                            grpGateway.LoadRootGrp();
                        }
                    }
                    else
                    {
                        // Below the root the children of the current group are loaded; in external
                        // group mode they are filtered by SareaId only when no ExtGrpId is
                        // configured, matching how the root was chosen.
                        if (cashProfile.Parameters[CashPvg.UseExtGrp])
                        {
                            if (cashProfile.Parameters.ExtGrpId != null)
                            {
                                extGrpGateway.LoadByParentExtGrpId(CurrentGroup.GrpId);
                            }
                            else
                            {
                                extGrpGateway.LoadByParentExtGrpId(CurrentGroup.GrpId, cashProfile.SareaId);
                            }
                        }
                        else
                        {
                            grpGateway.LoadByParentGrpId(CurrentGroup.GrpId);
                        }
                    }
                    return CreateGroups();
                }
            }
            /// <summary>
            /// Массив товаров для текущей группы
            /// </summary>
            public ArtInfo[] CurrentArticles
            {
                get
                {
                    CashProfile cashProfile = domainCommon.CurrentCashProfile;
                    // The root of the menu shows no articles.
                    if (CurrentGroup == null)
                    {
                        return new ArtInfo[0];
                    }
                    // In the modificator group the list comes from the receipt instead of the
                    // database: the modificators of the current item, or of its parent item when
                    // the current item is itself a modificator, so selecting a modificator still
                    // shows its parent's full set. Nothing is shown for a closed or empty receipt
                    // or a cancelled current item.
                    if (CurrentGroup.IsModificatorGrp)
                    {
                        ArtInfo[] currentModificators = new ArtInfo[0];
                        if (CurrentReceipt.IsOpen &&
                            CurrentReceipt.ReceiptItems.Length != 0 && !CurrentReceipt.CurrentReceiptItem.IsCancel)
                        {
                            if (CurrentReceipt.CurrentReceiptItem.IsModificator)
                            {
                                currentModificators = CurrentReceipt.CurrentReceiptItem.ParentItem.Modificators;
                            }
                            else
                            {
                                currentModificators = CurrentReceipt.CurrentReceiptItem.Modificators;
                            }
                        }

                        // Modificators without a picture take the group's image and its image
                        // bytes.
                        foreach (ArtInfo info in currentModificators)
                        {
                            if (info.ArtImage == null)
                            {
                                info.ArtImage = CurrentGroup.GrpImage;
                                info.ArtImageArray = CurrentGroup.GrpImageArray;
                            }
                        }

                        return currentModificators;
                    }
                    else
                    {
                        if (cashProfile.Parameters[CashPvg.UseExtGrp])
                        {
                            // In external group mode ART is cleared first, then AddByArtId is
                            // called once for each ARTEXTGRP link row of the current group.
                            articleDataSet.ART.Clear();
                            artExtGrpGateway.LoadByExtGrpId(CurrentGroup.GrpId);
                            foreach (ArticleDataSet.ARTEXTGRPRow artExtRow in articleDataSet.ARTEXTGRP)
                            {
                                artGateway.AddByArtId(artExtRow.ARTID);
                            }
                        }
                        else
                        {
                            artGateway.LoadByGrpId(CurrentGroup.GrpId);
                        }
                    }
                    return CreateArticles();
                }
            }
            private GrpInfo[] CreateGroups()
            {
                // Turns the loaded EXTGRP or GRP rows into GrpInfo objects and sorts them with the
                // default comparer of GrpInfo. The capacity is taken from GRP even in external
                // group mode, which only affects preallocation.
                CashProfile cashProfile = domainCommon.CurrentCashProfile;
                List<GrpInfo> grpInfoList = new List<GrpInfo>(articleDataSet.GRP.Count + 1);

                if (cashProfile.Parameters[CashPvg.UseExtGrp])
                {
                    foreach (ArticleDataSet.EXTGRPRow grpRow in articleDataSet.EXTGRP)
                    {
                        grpInfoList.Add(new GrpInfo(grpRow, true));
                    }
                }
                else
                {
                    foreach (ArticleDataSet.GRPRow grpRow in articleDataSet.GRP)
                    {
                        grpInfoList.Add(new GrpInfo(grpRow));
                    }
                }


                grpInfoList.Sort();

                // The synthetic modificator group is inserted after sorting so it stands first;
                // when reached from CurrentGroups this branch is always taken, since that getter
                // returns early inside a modificator group.
                if (CurrentGroup == null || !CurrentGroup.IsModificatorGrp)
                {
                    GrpInfo modificatorGrpInfo = new GrpInfo();
                    modificatorGrpInfo.IsModificatorGrp = true;
                    modificatorGrpInfo.GrpName = CashDeskSysStrings.GetString((int)CashDeskSysStringKeys.Modificators);
                    modificatorGrpInfo.GrpImage = Resource.ModificatorGrpImage;

                    grpInfoList.Insert(0, modificatorGrpInfo);
                }
                return grpInfoList.ToArray();
            }
            private ArtInfo[] CreateArticles()
            {
                // Builds one ArtInfo per article and pack pair from the ART rows, loading each
                // article's packs into PACK before moving to the next article. With
                // ShowOnlyDefaultPack only packs with ISDEFAULT equal to 1 are used, so an article
                // with three packs, one of them default, yields one entry instead of three, and an
                // article with no default pack yields none. The picture starts as the dish image,
                // or as the current group's image when that is not the default one.
                CashProfile cashProfile = domainCommon.CurrentCashProfile;
                List<ArtInfo> artInfoList = new List<ArtInfo>();
                foreach (ArticleDataSet.ARTRow artRow in articleDataSet.ART)
                {
                    packGateway.LoadByArtId(artRow.ARTID);
                    foreach (ArticleDataSet.PACKRow packRow in articleDataSet.PACK)
                    {
                        if (cashProfile.Parameters[CashPvg.ShowOnlyDefaultPack])
                        {
                            if (packRow.ISDEFAULT != 1)
                            {
                                continue;
                            }
                        }
                        Image image = Resource.DishImage;
                        if (CurrentGroup != null && !CurrentGroup.IsDefaulImage)
                        {
                            image = CurrentGroup.GrpImage;
                        }
                        ArtInfo artInfo = new ArtInfo(image, domainCommon.CurrentCashProfile.Parameters[CashPvg.UseQuantity]);
                        artInfoList.Add(artInfo);
                        artInfo.ArtCode = artRow.ARTCODE;
                        artInfo.PackId = packRow.PACKID;
                        artInfo.GrpId = artRow.GRPID;
                        artInfo.ArtName = artRow.ARTNAME;
                        if (!artRow.IsARTSNAMENull())
                        {
                            artInfo.ArtSName = artRow.ARTSNAME;
                        }
                        if (!packRow.IsPACKNAMENull())
                        {
                            artInfo.PackName = packRow.PACKNAME;
                        }

                        // A pack with a property group takes its picture from the first binary
                        // property with key 1 and the first binary data row it points to. If
                        // decoding the bytes fails, the error is logged and the earlier picture is
                        // kept, but ArtImageArray still receives the raw bytes.
                        if (!packRow.IsPROPERTYGRPIDNull())
                        {
                            binaryPropertyGateway.LoadByPropertyGrpIdAndKey(packRow.PROPERTYGRPID, 1);
                            if (articleDataSet.BINPROPERTY.Count > 0)
                            {
                                binaryDataGateway.LoadBinaryDataId(articleDataSet.BINPROPERTY[0].BINARYDATAID);
                                if (articleDataSet.BINARYDATA.Count > 0)
                                {
                                    if (!articleDataSet.BINARYDATA[0].IsBINARYDATAVALUENull())
                                    {
                                        try
                                        {
                                            MemoryStream memoryStream = new MemoryStream(articleDataSet.BINARYDATA[0].BINARYDATAVALUE);
                                            artInfo.ArtImage = Image.FromStream(memoryStream);
                                            memoryStream.Close();
                                        }
                                        catch (Exception exception)
                                        {
                                            Log.Write(exception, this);
                                        }
                                        artInfo.ArtImageArray = articleDataSet.BINARYDATA[0].BINARYDATAVALUE;
                                    }
                                }
                            }
                        }
                    }
                }
                // Sorted with the default comparer of ArtInfo.
                artInfoList.Sort();
                return artInfoList.ToArray();
            }

            /// <summary>
            /// Вернуться на родительскую группу
            /// </summary>
            public void GoParentGrp()
            {
                CashProfile cashProfile = domainCommon.CurrentCashProfile;
                // At the root there is no parent to go back to.
                if (CurrentGroup == null)
                {
                    return;
                }
                // Leaving a modificator group returns to the group it was entered from, which is
                // null when it was entered from the root.
                if (CurrentGroup.IsModificatorGrp)
                {
                    CurrentGroup = CurrentGroup.ParentModificatorGrp;
                    return;
                }

                // Otherwise the parent is looked up by ParentId, with SareaId filtering only when
                // no ExtGrpId is configured; if no row comes back the menu goes to the root. Each
                // step goes through the CurrentGroup setter, which raises GrpTreeChanged.
                if (cashProfile.Parameters[CashPvg.UseExtGrp])
                {
                    if (cashProfile.Parameters.ExtGrpId != null)
                    {
                        extGrpGateway.LoadByExtGrpId(CurrentGroup.ParentId);
                    }
                    else
                    {
                        extGrpGateway.LoadByExtGrpId(CurrentGroup.ParentId, cashProfile.SareaId);
                    }
                    if (articleDataSet.EXTGRP.Count > 0)
                    {
                        CurrentGroup = new GrpInfo(articleDataSet.EXTGRP[0], true);
                        return;
                    }
                    CurrentGroup = null;
                }
                else
                {
                    grpGateway.LoadByGrpId(CurrentGroup.ParentId);
                    if (articleDataSet.GRP.Count > 0)
                    {
                        CurrentGroup = new GrpInfo(articleDataSet.GRP[0]);
                        return;
                    }
                    CurrentGroup = null;
                }
            }

            /// <summary>
            /// Событие переключения группы в дереве групп
            /// </summary>
            public event GrpTreeChangedEventHandler GrpTreeChanged;
            /// <summary>
            /// Запуск события переключения группы в дереве групп
            /// </summary>
            protected virtual void OnGrpTreeChanged()
            {
                // Listeners receive EventArgs.Empty and must read CurrentGroup themselves; the
                // group is remembered before raising, so a handler that triggers another
                // notification for the same group causes no repeat.
                if (currentGUIGrpInfo == CurrentGroup)
                {
                    return;
                }
                currentGUIGrpInfo = CurrentGroup;
                if (GrpTreeChanged != null)
                {
                    GrpTreeChanged(this, EventArgs.Empty);
                }
            }
            /// <summary>
            /// Получить статус столика
            /// </summary>
            /// <param name="place">Ноер столика</param>
            /// <returns>статус столика</returns>
            public PlaceStatus GetPlaceStatus(CashProfile.Place place)
            {
                lock (placesStatus)
                {
                    // A place missing from the cached statuses counts as Empty.
                    if (placesStatus.ContainsKey(place.PlaceNumber))
                    {
                        return placesStatus[place.PlaceNumber];
                    }
                    else
                    {
                        return PlaceStatus.Empty;
                    }
                }
            }
            /// <summary>
            /// Получить карандаш по статусу
            /// </summary>
            /// <param name="status">Состояние столика</param>
            /// <returns>Карандаш</returns>
            public Pen GetPenByStatus(PlaceStatus status)
            {
                CashProfile cashProfile = domainCommon.CurrentCashProfile;
                // Closed and opened places get a pen in the profile colour for that status with
                // PlaceSelectWidth; any other status gets a transparent pen of width 0. A new Pen,
                // which is disposable, is created on every call.
                switch (status)
                {
                    case PlaceStatus.Closed:
                        return new Pen(cashProfile.Colors[UserColors.PlaceClosedColor], cashProfile.Parameters.PlaceSelectWidth);
                    case PlaceStatus.Opened:
                        return new Pen(cashProfile.Colors[UserColors.PlaceOpenedColor], cashProfile.Parameters.PlaceSelectWidth);
                    default:
                        return new Pen(Color.Transparent, 0);
                }
            }
            /// <summary>
            /// Получить карандаш для вытсавления столику
            /// </summary>
            /// <param name="place">Ноер столика</param>
            /// <returns>карандаш</returns>
            public Pen GetPenByPlace(CashProfile.Place place)
            {
                // Combines the cached status lookup with the status-to-pen mapping, so a place
                // absent from the cache gets the transparent pen.
                return GetPenByStatus(GetPlaceStatus(place));
            }

            internal void AddNewReceipt()
            {
                // Appends an empty payment order for CurrentHall and CurrentPlace, numbered 0 like
                // the placeholder LoadOnline creates, and makes it current by writing the index
                // directly, so no change events or permission checks occur; both CurrentHall and
                // CurrentPlace must already be set.
                RestaurantReceipt newReceipt = new RestaurantReceipt(domainCommon, restaurantReceiptService, Receipt.ReceiptType.Payment, 0, isSelfServiceMode);
                newReceipt.SetOrderData(CurrentHall.HallNumber, CurrentPlace.PlaceNumber, 0);
                orderList.Add(newReceipt);
                currentOrderNumber = orderList.Count - 1;
            }

            internal void DeleteReceipt(RestaurantReceipt receipt)
            {
                // The position is taken before removal. An order removed at or before the current
                // position, other than at index 0, shifts the index down by one: with orders A, B,
                // C and C current at index 2, deleting B leaves C current at index 1, and deleting
                // the current order selects the one before it. The final clamp pulls an index past
                // the end back to the last order, or to -1 when the list becomes empty; an order
                // not in the list gives -1 here and changes nothing else.
                int receiptIndex = orderList.IndexOf(receipt);
                orderList.Remove(receipt);
                if (receiptIndex <= currentOrderNumber &&
                    receiptIndex > 0)
                {
                    currentOrderNumber--;
                }
                if (currentOrderNumber >= orderList.Count)
                {
                    currentOrderNumber = orderList.Count - 1;
                }
            }

            /// <summary>
            /// Plain holder for an order: readable publicly, settable only within the assembly,
            /// with no checks or side effects.
            /// </summary>
            public RestaurantReceipt OrderForDevide
            {
                get
                {
                    return orderForDevide;
                }
                internal set
                {
                    orderForDevide = value;
                }
            }
        }
    }
}
