/*
 * Acts as the cash desk's central domain service: one lazily created instance holds the database
 * gateways, the logged-in cashier, the work day and the receipt slots, and the rest of the desk
 * reaches it through its interfaces. UI work leaves the class through the RunAction, ShowMessage
 * and GetRemoteState events. OnRunAction always hands back at least a one-element array, so
 * callers can read slot 0 even when no one is subscribed. Guarded operations follow one sequence:
 * send a Prepare event, check the permission (which may be raised through the UI), then either
 * send a False event with an error text or do the work and send a True event. Article queries
 * reuse one shared ArticleDataSet and clear its ART table first, and request and client-form saves
 * rebuild shared DomainDataSet tables before each save.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;

using QuaneRen.Globals;
using QuaneRen.Globals.Units;


using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.Globals.ServiceInterfaces;

using QuaneRen.Devices;
using QuaneRen.Devices.ExtReceiptSystem;

using QuaneRen.MP2003.CashDesk.Globals.Exceptions;

using QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway;
using QuaneRen.MP2003.CashDesk.CashDeskSys.OnlineServices;

using QuaneRen.MP2003.CashDesk.Globals;

using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain.Filters;

using QuaneRen.MP2003.DataProviders;

using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.DBManager.Cleaner;
using QuaneRen.Globals.License;
using CashProfile = QuaneRen.MP2003.CashDesk.Globals.CashProfile;
using Cashier = QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway.Cashier;


namespace QuaneRen.MP2003.CashDesk.CashDeskSys.Domain
{
    /// <summary>
    /// Summary description for CashDeskDomainService.
    /// </summary>
    public sealed partial class CashDeskDomainService : IDomainCommon, ICashDeskRemoteControl, IRestaurantReceiptService
    {
        #region IRestaurantReceiptService Members

        /// <summary>
        /// Changes an item's quantity. For a non-tentative restaurant order, a new quantity below
        /// RestForCanceledItemCount counts as a cancellation and must pass the guarded cancel flow
        /// first. Example: with RestForCanceledItemCount 3, a new quantity of 2 starts the flow,
        /// while 3 or more is applied directly.
        /// </summary>
        public void SetReceiptItemCount(Receipt.ReceiptItem receiptItem, Quantity quantity)
        {
            if ((RestaurantMode) && (!receiptItem.Receipt.IsTentativeOrder) && (receiptItem.RestForCanceledItemCount > quantity))
            {
                // The same Hashtable goes to all three events, so the ErrorMessage added on
                // refusal reaches only the False event.
                Hashtable param = new Hashtable();
                param.Add(CashDeskEventInfo.Receipt, receiptItem.Receipt);
                param.Add(CashDeskEventInfo.ReceiptItem, receiptItem);
                EventCenter.SendEvent(CashDeskEvents.CancelOrderPrepare, param);

                // CheckPermission may ask the UI to raise permissions through another cashier; on
                // refusal the method returns before the count is touched.
                if (!CheckPermission(CashierPermissions.CloseRestOrder))
                {
                    param.Add(CashDeskEventInfo.ErrorMessage, CashDeskSysStrings.GetString(17));
                    EventCenter.SendEvent(CashDeskEvents.CancelOrderFalse, param);
                    return;
                }

                // This stores the logged-in cashier's id even when a raised cashier granted the
                // permission. It is set before any reason is asked for, so it stays set if the
                // cashier then backs out of the reason choice.
                receiptItem.CancelCashierForRestaurant = CurrentCashierId;
                EventCenter.SendEvent(CashDeskEvents.CancelOrderTrue, param);
                // CancelOrderReasons queries the database on every read. When the sales area has
                // no cancel reasons, no reason is requested.
                if (CancelOrderReasons.Length > 0)
                {
                    // With no RunAction subscriber, slot 0 is null, which ends the method just
                    // like a dismissed reason form: the quantity stays as it was.
                    TxtBinInfo txtBinInfo = (TxtBinInfo)OnRunAction(DomainActions.CancelOrderReasonEnter)[0];
                    if (txtBinInfo == null)
                        return;
                    receiptItem.CancelReason = txtBinInfo;
                    // The count changes only if the item actually kept the chosen reason;
                    // otherwise the method returns with the quantity untouched.
                    if (receiptItem.CancelReason != txtBinInfo) return;
                }
            }
            // Reached when the threshold test fails, outside restaurant mode, for tentative
            // orders, or after a permitted cancellation. The item goes to the receipt's JoinItems,
            // and discounts are recalculated last so they see the final count.
            receiptItem.Count = quantity;
            receiptItem.Receipt.JoinItems(receiptItem);

            receiptItem.Receipt.CalcDiscount();
        }

        /// <summary>
        /// Decrements by one with the same cancel guard as SetReceiptItemCount. The guard applies
        /// only in restaurant mode, only to non-tentative orders, and only to non-weight
        /// quantities; weight items are decremented with no check.
        /// </summary>
        public void ReceiptItemMinusOne(Receipt.ReceiptItem receiptItem)
        {
            if ((RestaurantMode) && (!receiptItem.Receipt.IsTentativeOrder))
            {
                if (receiptItem.Count.Type != Quantity.QuantityTypes.Weight)
                {
                    // newQuantity holds the count one step lower so the threshold can be tested;
                    // the item itself is changed only by the final MinusOne.
                    Quantity newQuantity = receiptItem.Count;
                    newQuantity.MinusOne();
                    // Example: count 4 with RestForCanceledItemCount 4 tests 3, which is lower, so
                    // the cancel flow runs. With RestForCanceledItemCount 3, the decrement passes
                    // without it.
                    if (receiptItem.RestForCanceledItemCount > newQuantity)
                    {
                        Hashtable param = new Hashtable();
                        param.Add(CashDeskEventInfo.Receipt, receiptItem.Receipt);
                        param.Add(CashDeskEventInfo.ReceiptItem, receiptItem);
                        EventCenter.SendEvent(CashDeskEvents.CancelOrderPrepare, param);

                        if (!CheckPermission(CashierPermissions.CloseRestOrder))
                        {
                            param.Add(CashDeskEventInfo.ErrorMessage, CashDeskSysStrings.GetString(17));
                            EventCenter.SendEvent(CashDeskEvents.CancelOrderFalse, param);
                            // Refusal returns before MinusOne, so the item keeps its count.
                            return;
                        }

                        receiptItem.CancelCashierForRestaurant = CurrentCashierId;
                        EventCenter.SendEvent(CashDeskEvents.CancelOrderTrue, param);
                        if (CancelOrderReasons.Length > 0)
                        {
                            TxtBinInfo txtBinInfo = (TxtBinInfo)OnRunAction(DomainActions.CancelOrderReasonEnter)[0];
                            // A null reason stops the decrement, even though CancelOrderTrue has
                            // already been sent and the cancel cashier id recorded.
                            if (txtBinInfo == null)
                                return;
                            receiptItem.CancelReason = txtBinInfo;
                            if (receiptItem.CancelReason != txtBinInfo) return;
                        }
                    }
                }
            }
            receiptItem.MinusOne();
        }

        /// <summary>
        /// Increases never pass through the cancel guard, in either mode.
        /// </summary>
        public void ReceiptItemPlusOne(Receipt.ReceiptItem receiptItem)
        {
            receiptItem.PlusOne();
        }
        #endregion

        #region Printer's Report

		/// <summary>
		/// Shows the printer's user report under the ShowUserReportForPrinter permission, with
		/// Prepare, False or True events around it. The True event is sent only after the UI action
		/// returns.
		/// </summary>
		public void ShowUserPrinterReport()
        {
            Hashtable args = new Hashtable();
            EventCenter.SendEvent(CashDeskEvents.ShowPrinterUserReportPrepare, args);
            if (!CheckPermission(CashierPermissions.ShowUserReportForPrinter))
            {
                args.Add(CashDeskEventInfo.ErrorMessage, CashDeskSysStrings.GetString(17));
                EventCenter.SendEvent(CashDeskEvents.ShowPrinterUserReportFalse, args);
                return;
            }

            OnRunAction(DomainActions.ShowUserPrinterReport);
            EventCenter.SendEvent(CashDeskEvents.ShowPrinterUserReportTrue, args);
        }

        public bool IsUserPrinterReportLoaded
        {
            get
            {
                // A subscriber must put a bool in slot 0. Without one, the null there cannot be
                // unboxed to bool and the getter throws.
                return (bool)OnRunAction(DomainActions.IsUserPrinterReportLoaded)[0];
            }
        }

        #endregion

        #region Bank Terminal

        /// <summary>
        /// Same guarded sequence for the bank terminal user form. Here the success event is
        /// ShowBankTerminalUserForm rather than an event ending in True.
        /// </summary>
        public void ShowBankTerminalUserForm()
        {
            Hashtable args = new Hashtable();
            EventCenter.SendEvent(CashDeskEvents.ShowBankTerminalUserFormPrepare, args);
            if (!CheckPermission(CashierPermissions.ShowBankTerminalUserForm))
            {
                args.Add(CashDeskEventInfo.ErrorMessage, CashDeskSysStrings.GetString(17));
                EventCenter.SendEvent(CashDeskEvents.ShowBankTerminalUserFormFalse, args);
                return;
            }

            OnRunAction(DomainActions.ShowBankTerminalUserForm);
            EventCenter.SendEvent(CashDeskEvents.ShowBankTerminalUserForm, args);
        }

        public bool IsBankTerminalUserFormLoaded
        {
            get
            {
                // Like IsUserPrinterReportLoaded, this needs a subscriber that returns a bool in
                // slot 0.
                return (bool)(OnRunAction(DomainActions.IsBankTerminalUserFormLoaded)[0]);
            }
        }
        #endregion

        #region ICashDeskRemoteControl Members

        CashDeskRemoteState ICashDeskRemoteControl.GetState()
        {
            // The state comes from the GetRemoteState subscriber, or is a fresh default
            // CashDeskRemoteState when none supplies one.
            return OnGetRemoteState();
        }

        void ICashDeskRemoteControl.ResetState()
        {
            // Nothing is hidden while the login form is showing, so a remote reset leaves the
            // login screen in place.
            if (OnGetRemoteState().FormName == "CashierLoginForm")
                return;
            
            OnRunAction(DomainActions.HideAllForms);
        }

        void ICashDeskRemoteControl.FastKeyInput(FastKeys fastKey)
        {
            // Returns to the remote caller at once. The outer delegate runs on a thread-pool
            // thread through BeginInvoke, and it asks the UI (DoInGuidThread) to run the inner
            // delegate on the GUI thread.
            new MethodInvoker(() =>
            {
                OnRunAction(DomainActions.DoInGuidThread, new MethodInvoker(() =>
                {
                    // Comment and restaurant open/close keys go to the message form. Every other
                    // fast key is replayed as a key-down through DeviceManager, using the key the
                    // cash profile binds to it.
                    if (fastKey == FastKeys.Comment || fastKey == FastKeys.RestaurantOpen || fastKey == FastKeys.RestaurantClose)
                    {
                        GuiEnviromentService.SendFastKeyForMessageForm(CurrentCashProfile.CashFastKeys[fastKey].Key);
                    }
                    else
                    {
                        DeviceManager.GetUniqueInstance().OnFormKeyDown(new KeyEventArgs(CurrentCashProfile.CashFastKeys[fastKey].Key));
                    }
                }));
            }).BeginInvoke(null, null);
        }

        void ICashDeskRemoteControl.DataInput(string data, bool pieceOfMessage)
        {
            // Null or empty data is dropped before any thread is started. Other data is dispatched
            // like FastKeyInput: asynchronously first, then on the GUI thread.
            if (string.IsNullOrEmpty(data))
                return;

            new MethodInvoker(() =>
            {
                OnRunAction(DomainActions.DoInGuidThread, new MethodInvoker(() =>
                {
                    // A piece of a message is typed character by character after FastKeyCommited
                    // is cleared, as if it were keyboard input. A whole message is raised once as
                    // string input with a null sender. Example: "123" sent as a piece gives three
                    // OnKeyPress calls.
                    if (pieceOfMessage)
                    {
                        DeviceManager.GetUniqueInstance().FastKeyCommited = false;
                        foreach (char c in data)
                        {
                            DeviceManager.GetUniqueInstance().OnKeyPress(c);
                        }
                    }
                    else
                    {
                        DeviceManager.GetUniqueInstance().StringDataInputed(null,
                            new StringDataInputedEventArgs(data, pieceOfMessage));
                    }
                }));
            }).BeginInvoke(null, null);

        }

        Receipt ICashDeskRemoteControl.GetCurrentReceipt()
        {
            // On the market side, reading CurrentReceipt creates an empty fiscal receipt in the
            // current slot if none exists yet.
            return Slots.CurrentReceipt;
        }

        void ICashDeskRemoteControl.SetCurrentReceiptItem(int receiptItemId)
        {
            if (Slots.CurrentReceipt != null)
            {
                // Scans every item without stopping, so if two items share the id the last one
                // becomes current. An unknown id, or no current receipt, leaves the selection
                // unchanged.
                foreach (Receipt.ReceiptItem ri in Slots.CurrentReceipt.ReceiptItems)
                {
                    if (ri.ItemId == receiptItemId)
                    {
                        Slots.CurrentReceipt.CurrentReceiptItem = ri;
                    }
                }
            }
        }

        void ICashDeskRemoteControl.ShowFromTray()
        {
            OnRunAction(DomainActions.ShowFromTray);
        }

        void ICashDeskRemoteControl.HideToTray()
        {
            OnRunAction(DomainActions.HideToTray);
        }

        void ICashDeskRemoteControl.SetPaymentType(CashDeskPaymentType paymentType)
        {
            // Sets the payment type on whatever Slots returns as the current receipt; on the
            // market side that receipt is created on demand.
            Slots.CurrentReceipt.CurrentPaymentType = paymentType;
        }

        Hashtable ICashDeskRemoteControl.GetFastKeysForArt()
        {
            // Builds a map from hot key to Article for the profile's sales area, priced at that
            // area's price level.
            Hashtable results = new Hashtable();

            #region PrcLevelID
            FindArtDataSet findArtDataSet = new FindArtDataSet();
            SareaGateway sareaGateway = new SareaGateway(DataHolder.GetUniqueInstance(), findArtDataSet);
            sareaGateway.LoadBySareaId(CurrentCashProfile.SareaId);
            // A sales area missing from the database raises an error. The message is formatted
            // with the session's sales area id, not the profile's.
            if (findArtDataSet.SAREA.Count == 0)
            {
                throw new MPDomainException(String.Format(CashDeskSysStrings.GetString(1027), SessionInfo.SareaId));
            }
            int prcLevelId = findArtDataSet.SAREA[0].PRCLEVELID;
            #endregion

            ArticleHotKey artHotKey = new ArticleHotKey(DataHolder, CurrentCashProfile.SareaId);
            // Each value in this table is read both as text (the code passed to Article) and as an
            // int, so the loop expects boxed integers under string keys.
            Hashtable ht = artHotKey.LoadData(CurrentCashProfile.SareaId);

            foreach (string key in ht.Keys)
            {
                // An article that cannot be built is logged and left out, so one bad key does not
                // fail the call and the result may have fewer keys than the hot-key table.
                try
                {
                    Article article = new Article(ht[key].ToString(), prcLevelId, (int)ht[key], this, null, null);
                    results.Add(key, article);
                }
                catch (Exception ex)
                {
                    Log.Write(ex);
                }
            }

            return results;
        }
        #endregion

        #region localRequest, backRequest, localClientFormResult, clientFormResult

        public int ReserveLocalRequestPk()
        {
            // Reserves a primary key through the gateway for a LOCALREQUEST record; the other
            // three Reserve methods below do the same for their own tables.
            return localRequestGateway.ReservePK();
        }

        public void SaveLocalRequest(LocalRequest localRequest)
        {
            // Both tables of the shared DomainDataSet are cleared first so the save sends only
            // this request. Header and item rows are then added and saved together.
            domainDataSet.LOCALREQUEST.Clear();
            domainDataSet.LOCALREQUESTITEMS.Clear();

            DomainDataSet.LOCALREQUESTRow res_row = domainDataSet.LOCALREQUEST.NewLOCALREQUESTRow();
            res_row.REQUESTID = localRequest.RequestID;
            res_row.SAREAID = localRequest.SareaID;
            res_row.SYSTEMID = localRequest.SystemID;
            res_row.TARGETSYSTEM = localRequest.TargetSystem;
            res_row.REQUESTTYPE = localRequest.RequestType;
            // Times are stored as strings in the format Const.DateTimeToString produces.
            res_row.REQUESTTIME = Const.DateTimeToString(localRequest.RequestTime);
            res_row.ITEMSCOUNT = localRequest.ItemCount;
            // New rows always start with DELFLAG 0 and UPDATENUM 0, both the header and every
            // item.
            res_row.DELFLAG = 0;
            res_row.UPDATENUM = 0;

            domainDataSet.LOCALREQUEST.AddLOCALREQUESTRow(res_row);
            foreach (RequestItem reqItem in localRequest.RequestItems)
            {
                DomainDataSet.LOCALREQUESTITEMSRow row = domainDataSet.LOCALREQUESTITEMS.NewLOCALREQUESTITEMSRow();
                row.REQUESTID = reqItem.RequestID;
                row.SAREAID = reqItem.SareaID;
                row.SYSTEMID = reqItem.SystemID;
                row.REQUESTKEY = reqItem.RequestKey;
                // Request values are stored as text through ToString, whatever their type.
                row.REQUESTVAL = reqItem.RequestValue.ToString();
                row.DELFLAG = 0;
                row.UPDATENUM = 0;

                domainDataSet.LOCALREQUESTITEMS.AddLOCALREQUESTITEMSRow(row);
            }
            // The header gateway's Save receives both gateways, so header and items go in one
            // call. Item ids are copied from each RequestItem; the header's id is not applied to
            // them.
            localRequestGateway.Save(localRequestGateway, localRequestItemsGateway);
        }

        public int ReserveBackRequestPk()
        {
            return backRequestGateway.ReservePK();
        }

        /// <summary>
        /// Same clear, fill and save sequence as SaveLocalRequest, on the BACKREQUEST tables. The
        /// header sets no TARGETSYSTEM column.
        /// </summary>
        public void SaveBackRequest(BackRequest backRequest)
        {
            domainDataSet.BACKREQUEST.Clear();
            domainDataSet.BACKREQUESTITEMS.Clear();

            DomainDataSet.BACKREQUESTRow res_row = domainDataSet.BACKREQUEST.NewBACKREQUESTRow();
            res_row.REQUESTID = backRequest.RequestID;
            res_row.SAREAID = backRequest.SareaID;
            res_row.SYSTEMID = backRequest.SystemID;
            res_row.REQUESTTYPE = backRequest.RequestType;
            res_row.REQUESTTIME = Const.DateTimeToString(backRequest.RequestTime);
            res_row.ITEMSCOUNT = backRequest.ItemCount;
            res_row.DELFLAG = 0;
            res_row.UPDATENUM = 0;

            domainDataSet.BACKREQUEST.AddBACKREQUESTRow(res_row);
            foreach (RequestItem reqItem in backRequest.RequestItems)
            {
                DomainDataSet.BACKREQUESTITEMSRow row = domainDataSet.BACKREQUESTITEMS.NewBACKREQUESTITEMSRow();
                row.REQUESTID = reqItem.RequestID;
                row.SAREAID = reqItem.SareaID;
                row.SYSTEMID = reqItem.SystemID;
                row.REQUESTKEY = reqItem.RequestKey;
                row.REQUESTVAL = reqItem.RequestValue.ToString();
                row.DELFLAG = 0;
                row.UPDATENUM = 0;

                domainDataSet.BACKREQUESTITEMS.AddBACKREQUESTITEMSRow(row);
            }
            backRequestGateway.Save(backRequestGateway, backRequestItemsGateway);
        }

        public int ReserveLocalClntFormResultPk()
        {
            return localClntFormResultGateway.ReservePK();
        }

        /// <summary>
        /// Local client-form results follow the same clear, fill and save sequence, with form item
        /// ids and values per row.
        /// </summary>
        public void SaveLocalClntFormResult(LocalClientFormResult localClientFormResult)
        {
            domainDataSet.LOCALCLNTFORMRESULT.Clear();
            domainDataSet.LOCALCLNTFORMRESULTITEMS.Clear();

            DomainDataSet.LOCALCLNTFORMRESULTRow res_row = domainDataSet.LOCALCLNTFORMRESULT.NewLOCALCLNTFORMRESULTRow();
            res_row.CLNTFORMRESULTID = localClientFormResult.ClientFormResultID;
            res_row.SAREAID = localClientFormResult.SAreaID;
            res_row.SYSTEMID = localClientFormResult.SystemID;
            res_row.TARGETSYSTEM = localClientFormResult.TargetSystem;
            res_row.CLNTFORMID = localClientFormResult.ClientFormID;
            res_row.FILLTIME = Const.DateTimeToString(localClientFormResult.FillTime);
            res_row.ITEMSCOUNT = localClientFormResult.ItemsCount;
            // A result without a client is saved with CLNTID 0.
            res_row.CLNTID = localClientFormResult.ClientID.GetValueOrDefault();
            res_row.DELFLAG = 0;
            res_row.UPDATENUM = 0;

            domainDataSet.LOCALCLNTFORMRESULT.AddLOCALCLNTFORMRESULTRow(res_row);
            foreach (ClientFormResultItems clntResItems in localClientFormResult.ResultItems)
            {
                DomainDataSet.LOCALCLNTFORMRESULTITEMSRow row = domainDataSet.LOCALCLNTFORMRESULTITEMS.NewLOCALCLNTFORMRESULTITEMSRow();
                row.CLNTFORMRESULTID = clntResItems.ClientFormResultID;
                row.SAREAID = clntResItems.SAreaID;
                row.SYSTEMID = clntResItems.SystemID;
                row.CLNTFORMITEMID = clntResItems.ClientFormItemID;
                row.CLNTFORMITEMVAL = clntResItems.ClientFormItemValue;
                row.DELFLAG = 0;
                row.UPDATENUM = 0;

                domainDataSet.LOCALCLNTFORMRESULTITEMS.AddLOCALCLNTFORMRESULTITEMSRow(row);
            }
            localClntFormResultGateway.Save(localClntFormResultGateway, localClntFormResultItemsGateway);
        }

        public int ReserveClntFormResultPk()
        {
            return clntFormResultGateway.ReservePK();
        }

        /// <summary>
        /// Same as SaveLocalClntFormResult, on the CLNTFORMRESULT tables and without a target
        /// system.
        /// </summary>
        public void SaveClntFormResult(ClientFormResult clientFormResult)
        {
            domainDataSet.CLNTFORMRESULT.Clear();
            domainDataSet.CLNTFORMRESULTITEMS.Clear();

            DomainDataSet.CLNTFORMRESULTRow res_row = domainDataSet.CLNTFORMRESULT.NewCLNTFORMRESULTRow();
            res_row.CLNTFORMRESULTID = clientFormResult.ClientFormResultID;
            res_row.SAREAID = clientFormResult.SAreaID;
            res_row.SYSTEMID = clientFormResult.SystemID;
            res_row.CLNTFORMID = clientFormResult.ClientFormID;
            res_row.FILLTIME = Const.DateTimeToString(clientFormResult.FillTime);
            res_row.ITEMSCOUNT = clientFormResult.ItemsCount;
            res_row.CLNTID = clientFormResult.ClientID.GetValueOrDefault();
            res_row.DELFLAG = 0;
            res_row.UPDATENUM = 0;

            domainDataSet.CLNTFORMRESULT.AddCLNTFORMRESULTRow(res_row);
            foreach (ClientFormResultItems clntResItems in clientFormResult.ResultItems)
            {
                DomainDataSet.CLNTFORMRESULTITEMSRow row = domainDataSet.CLNTFORMRESULTITEMS.NewCLNTFORMRESULTITEMSRow();
                row.CLNTFORMRESULTID = clntResItems.ClientFormResultID;
                row.SAREAID = clntResItems.SAreaID;
                row.SYSTEMID = clntResItems.SystemID;
                row.CLNTFORMITEMID = clntResItems.ClientFormItemID;
                row.CLNTFORMITEMVAL = clntResItems.ClientFormItemValue;
                row.DELFLAG = 0;
                row.UPDATENUM = 0;

                domainDataSet.CLNTFORMRESULTITEMS.AddCLNTFORMRESULTITEMSRow(row);
            }
            clntFormResultGateway.Save(clntFormResultGateway, clntFormResultItemsGateway);
        }
        #endregion

        #region ArticlesFiltering
        public void UpdateCurrentChooseArtGroup()
        {
            // When the current receipt is not open, the chosen group is reset, so a new receipt
            // starts with no group selected. Listeners are notified through
            // OnChooseArtGrpTreeChanged in every case.
            if (!Slots.CurrentReceipt.IsOpen)
            {
                Slots.CurrentReceipt.CurrentChooseArtGrp = null;
            }
            OnChooseArtGrpTreeChanged();
        }

        public GrpInfo CurrentChooseArtGroup
        {
            get
            {
                // Both get and set go through Slots.CurrentReceipt, so the chosen group belongs to
                // the current receipt. Setting it also notifies the tree-change listeners.
                return Slots.CurrentReceipt.CurrentChooseArtGrp;
            }
            set
            {
                Slots.CurrentReceipt.CurrentChooseArtGrp = value;
                OnChooseArtGrpTreeChanged();
            }
        }
        #endregion
        #region ExtGroup

        /// <summary>
        /// Returns ext groups sorted by GrpInfo's own ordering. With an id, rows come from
        /// LoadRootGrp for that id; without one, from the root groups of the profile's sales area.
        /// isLoadImage goes to each GrpInfo, and the search path passes false.
        /// </summary>
        public GrpInfo[] GetExtGroups(int? extGrpId, bool isLoadImage = true)
        {
            if (extGrpId.HasValue)
            {
                extGrpGateway.LoadRootGrp(extGrpId.Value);
                foreach (ArticleDataSet.EXTGRPRow row in articleDataSet.EXTGRP)
                {
                    // The parent id of each loaded row is cleared before the rows are wrapped in
                    // GrpInfo.
                    row.SetPARENTEXTGRPIDNull();
                }
            }
            else
            {
                extGrpGateway.LoadRootGrpBySareaId(this.CurrentCashProfile.SareaId);
            }

            List<GrpInfo> grps = new List<GrpInfo>(articleDataSet.GRP.Count + 1);
            // Reads the whole shared EXTGRP table, so every row present there after the load is
            // returned.
            foreach (ArticleDataSet.EXTGRPRow row in articleDataSet.EXTGRP)
            {
                grps.Add(new GrpInfo(row, isLoadImage));
            }
            grps.Sort();

            return grps.ToArray();
        }
        #endregion

        #region Articles

        public ArtFullScoInfo[] GetFullArticlesFromExtGroup(int extGrpId)
        {
            // The article lookups below share one sequence. ART in the shared articleDataSet is
            // cleared so no rows from an earlier query remain, matching articles are added by id
            // or code, and CreateFullArticles or CreateArticles turns the table into result
            // objects.
            articleDataSet.ART.Clear();
            artExtGrpGateway.LoadByExtGrpId(extGrpId);
            foreach (ArticleDataSet.ARTEXTGRPRow row in articleDataSet.ARTEXTGRP)
            {
                this.artGateway.AddByArtId(row.ARTID);
            }

            return CreateFullArticles();
        }

        public ArtFullScoInfo[] GetFullArticles(int[] artCodes)
        {
            articleDataSet.ART.Clear();
            foreach (int artCode in artCodes)
            {
                // Codes are added one at a time, one gateway call per code.
                this.artGateway.AddByArtCode(artCode);
            }

            return CreateFullArticles();
        }

        public ArtFullScoInfo[] GetFullArticles(List<ArtIdInfo> arts)
        {
            articleDataSet.ART.Clear();
            foreach (ArtIdInfo id in arts)
            {
                this.artGateway.AddByArtCode(id.ArtCode);
            }

            // The list itself also goes to CreateFullArticles along with the loaded rows.
            return CreateFullArticles(arts);
        }

        public ArtInfo[] GetArtsFromExtGroup(int extGrpId)
        {
            articleDataSet.ART.Clear();
            artExtGrpGateway.LoadByExtGrpId(extGrpId);
            foreach (ArticleDataSet.ARTEXTGRPRow row in articleDataSet.ARTEXTGRP)
            {
                this.artGateway.AddByArtId(row.ARTID);
            }
            // Loads the same way as GetFullArticlesFromExtGroup, but returns ArtInfo records
            // through CreateArticles.
            return  CreateArticles();
        }

        /// <summary>
        /// Fetches an ext group's articles with a single SQL query, bypassing the article gateways
        /// and articleDataSet, at the sales area's price level. It yields one record per matching
        /// joined row, not one per article.
        /// </summary>
        public ArtFullScoInfo[] GetArtsFromExtGroupNotProperty(int extGrpId)
        {
            DataHolder dataHolder = DataHolder;

            #region PrcLevelID
            FindArtDataSet findArtDataSet = new FindArtDataSet();
            SareaGateway sareaGateway = new SareaGateway(dataHolder, findArtDataSet);
            sareaGateway.LoadBySareaId(this.CurrentCashProfile.SareaId);
            if (findArtDataSet.SAREA.Count == 0)
            {
                // Same missing-sales-area error as in GetFastKeysForArt.
                throw new MPDomainException(String.Format(CashDeskSysStrings.GetString(1027), SessionInfo.SareaId));
            }
            int prcLevelId = findArtDataSet.SAREA[0].PRCLEVELID;
            #endregion

            CashProfile cashProfile = CurrentCashProfile;

            // ART joins ARTEXTGRP, PACK and PACKPRC with inner joins, so a pack with no PACKPRC
            // row at the price level is excluded. EXBARC is a left join, so packs without an extra
            // barcode still come back, and a pack with two barcodes comes back twice. Every joined
            // row needs DELFLAG 0, and the group and price level are passed as parameters.
            string sqlQuery =
                "SELECT a." + Const.Tables.Art.ArtId + ", a." +
                Const.Tables.Art.GrpId + ", a." +
                Const.Tables.Art.ArtCode + ", a." +
                Const.Tables.Art.ArtName + ", a." +
                Const.Tables.Art.ArtSName + ", p." +
                Const.Tables.Pack.PackId + ", p." +
                Const.Tables.Pack.IsDefault + ", p." +
                Const.Tables.Pack.PackName + ", eb." +
                Const.Tables.ExBarc.ExBarcBody +
                " FROM " + Const.Tables.Art.TableName + " a" +
                " inner join " + Const.Tables.ArtExtGrp.TableName + " aeg" +
                " on aeg." + Const.Tables.ArtExtGrp.ArtId + " = a." +
                Const.Tables.Art.ArtId + 
                " inner join " + Const.Tables.Pack.TableName + " p" +
                " on p." + Const.Tables.Pack.ArtId + " = a." +
                Const.Tables.Art.ArtId +
                " inner join " + Const.Tables.PackPrc.TableName + " pprc" +
                " on pprc." + Const.Tables.PackPrc.PackId + " = p." +
                Const.Tables.Pack.PackId + 
                " left join " + Const.Tables.ExBarc.TableName + " eb" +
                " on eb." + Const.Tables.ExBarc.PackId + " = p." +
                Const.Tables.Pack.PackId +
                " and eb.DELFLAG = 0" +
                " where aeg.DELFLAG = 0" +
                " and a.DELFLAG = " + 0 +
                " and p.DELFLAG = 0" +
                " and pprc.DELFLAG = 0" +
                string.Format(" and aeg.{0} = {1}{2} ", Const.Tables.ArtExtGrp.ExtGrpId, QueryParam.ParamsPref,
                Const.Tables.ArtExtGrp.ExtGrpId) +
                string.Format("and pprc.{0} = {1}{2}", Const.Tables.PackPrc.PrcLevelId, QueryParam.ParamsPref,
                Const.Tables.PackPrc.PrcLevelId);

            QueryParamCollection qpc = new QueryParamCollection();
            qpc.Add(new QueryParam(
                Const.Tables.ArtExtGrp.TableName,
                Const.Tables.ArtExtGrp.ExtGrpId,
                Const.Tables.ArtExtGrp.ExtGrpId,
                extGrpId));
            qpc.Add(new QueryParam(
                Const.Tables.PackPrc.TableName,
                Const.Tables.PackPrc.PrcLevelId,
                Const.Tables.PackPrc.PrcLevelId,
                prcLevelId));

            DataTable artTable = dataHolder.GetData(sqlQuery, qpc, 100000);
            List<ArtFullScoInfo> retVal = new List<ArtFullScoInfo>();

            // A null table leaves the list empty, so an empty array is returned.
            if (artTable != null)
                foreach (DataRow row in artTable.Rows)
                {
                    // IsDefault must come back as a short for this cast. With
                    // JustDefaulPackavailable on, only packs with IsDefault 1 are kept.
                    short isDefault = (short)row[Const.Tables.Pack.IsDefault];
                    if (cashProfile.Parameters[CashPvg.JustDefaulPackavailable] && isDefault != 1)
                        continue;

                    ArtFullScoInfo artRec = new ArtFullScoInfo(null, CurrentCashProfile.Parameters[CashPvg.UseArtShortName]);

                    artRec.ArtCode = (int)row[Const.Tables.Art.ArtCode];
                    artRec.PackId = (int)row[Const.Tables.Pack.PackId];
                    artRec.GrpId = (int)row[Const.Tables.Art.GrpId];

                    artRec.ArtName = (string)row[Const.Tables.Art.ArtName];

                    if (row.IsNull(Const.Tables.Art.ArtSName) == false)
                    {
                        artRec.ArtSName = (string)row[Const.Tables.Art.ArtSName];
                    }

                    if (row.IsNull(Const.Tables.Pack.PackName) == false)
                    {
                        artRec.PackName = (string)row[Const.Tables.Pack.PackName];
                    }

                    if (row.IsNull(Const.Tables.ExBarc.ExBarcBody) == false)
                    {
                        artRec.BarCode = (string)row[Const.Tables.ExBarc.ExBarcBody];
                    }
                    else
                    {
                        // Without an extra barcode, the barcode is the art code as text: art code
                        // 1234 gives BarCode "1234".
                        artRec.BarCode = artRec.ArtCode.ToString();
                    }

                    retVal.Add(artRec);
                }

            // Sorted by ArtFullScoInfo's own comparison.
            retVal.Sort();
            return retVal.ToArray();
        }

        #endregion

        /// <summary>
        /// Начало поиска товаров по коду: уровень цен берется из торговой зоны кассы.
        /// </summary>
        public void BeginFindArt()
        {
            // The price level is kept in a field for later FindArtExt calls. If the sales area is
            // not found, the previous level stays: 0 before any successful call.
            this.sareaGateway.LoadBySareaId(CurrentCashProfile.SareaId);
            if (this.findArtDataSet.SAREA.Count > 0)
            {
                this.prcLevelId = this.findArtDataSet.SAREA[0].PRCLEVELID;
            }
        }

        /// <summary>
        /// Товар по коду или штрихкоду, с ценой уровня, взятого BeginFindArt.
        /// </summary>
        public Article FindArtExt(string artCode)
        {
            // Call BeginFindArt first; otherwise the price level is whatever the last call left,
            // or 0.
            return new Article(artCode, this.prcLevelId, this, null, null);
        }

        /// <summary>
        /// Appends to arts every article, in a group and in each group below it, whose ext-group
        /// link matches text. With no id, the search starts from every root group of the sales
        /// area. The caller owns arts and nothing is removed, so an article linked to several
        /// groups is added once per group.
        /// </summary>
        public void LoadFindArtsFromExtGroup(int? extGrpId, string text, List<ArtFullScoInfo> arts)
        {
            if (!extGrpId.HasValue)
            {
                GrpInfo[] grpInfos = this.GetExtGroups(null, false);
                if (grpInfos != null)
                {
                    foreach (GrpInfo grp in grpInfos)
                    {
                        articleDataSet.ART.Clear();
                        artExtGrpGateway.LoadByExtGrpId(grp.GrpId, text);
                        foreach (ArticleDataSet.ARTEXTGRPRow row in articleDataSet.ARTEXTGRP)
                        {
                            this.artGateway.AddByArtId(row.ARTID);
                        }
                        var artsInfos = CreateFullArticles();
                        if (artsInfos != null && artsInfos .Length != 0 )
                        { arts.AddRange(artsInfos); }

                        // The subgroups of each root group are recursed with their own ids, so
                        // each group's matching articles are appended only once.
                        foreach (GrpInfo child in this.GetExtGroups(grp.GrpId, false))
                        {
                            LoadFindArtsFromExtGroup(child.GrpId, text, arts);
                        }
                    }
                }

            }
            else
            {
                // ART is cleared before each group so only that group's matches are converted.
                articleDataSet.ART.Clear();
                artExtGrpGateway.LoadByExtGrpId(extGrpId.Value, text);
                foreach (ArticleDataSet.ARTEXTGRPRow row in articleDataSet.ARTEXTGRP)
                {
                    this.artGateway.AddByArtId(row.ARTID);
                }
                var artsInfos = CreateFullArticles();
                if (artsInfos != null && artsInfos.Length != 0 )
                { arts.AddRange(artsInfos); }

                // Each group returned for this id is searched in turn, and each of those recurses
                // further.
                GrpInfo[] grpInfos = this.GetExtGroups(extGrpId, false);
                if (grpInfos != null)
                {
                    foreach (GrpInfo grp in grpInfos)
                    {
                        LoadFindArtsFromExtGroup(grp.GrpId, text, arts);    
                    }
                }
            }
        }

        #region Core
        /// <summary>
        /// The single instance, created by the first GetUniqueInstance call and kept afterwards.
        /// </summary>
        private static CashDeskDomainService uniqueInstance;

        private readonly DataHolder dataHolder;
        private readonly CashProfile cashProfile;
        private readonly IPrintManager printManager;
        private CashDeskOnlineService cashDeskOnlineService;
        private Cashier currentCashier;
        private WorkDay workDay;
        private MarketManager market;
        private RestaurantManager restaurant;
        private IDiscount discountLib;
        /// <summary>
        /// Price level set by BeginFindArt and read by FindArtExt.
        /// </summary>
        private int prcLevelId;
        private GrpInfo currentGUIGrpInfo;

        /// <summary>
        /// Every article gateway built in the constructor reads and writes this one data set, so
        /// their loads share tables.
        /// </summary>
        private readonly ArticleDataSet articleDataSet = new ArticleDataSet();
        /// <summary>
        /// Only sareaGateway uses this data set.
        /// </summary>
        private readonly FindArtDataSet findArtDataSet = new FindArtDataSet();
        private readonly GrpGateway grpGateway;
        private readonly ExtGrpGateway extGrpGateway;
        private readonly ArtExtGrpGateway artExtGrpGateway;
        private readonly ArtGateway artGateway;
        private readonly PackGateway packGateway;
        private readonly BinaryDataGateway binaryDataGateway;
        private readonly BinaryPropertyGateway binaryPropertyGateway;
        private readonly TareGateway tareGateway;
        private readonly NumPropertyGateway numPropertyGateway;
        private readonly NumbersGateway numbersGateway;
        private readonly StrPropertyGateway strPropertyGateway;
        private readonly StringsGateway stringsGateway;
        private readonly PackPrcGateway packPrcGateway;
        private readonly ExBarcGateway exBarcGateway;
        private readonly SareaGateway sareaGateway;

        /// <summary>
        /// The request and client-form gateways share this data set; each Save method clears its
        /// tables before filling them.
        /// </summary>
        private readonly DomainDataSet domainDataSet = new DomainDataSet();
        private readonly LocalRequestGateway localRequestGateway;
        private readonly LocalRequestItemsGateway localRequestItemsGateway;
        private readonly BackRequestGateway backRequestGateway;
        private readonly BackRequestItemsGateway backRequestItemsGateway;
        private readonly LocalClntFormResultGateway localClntFormResultGateway;
        private readonly LocalClntFormResultItemsGateway localClntFormResultItemsGateway;
        private readonly ClntFormResultGateway clntFormResultGateway;
        private readonly ClntFormResultItemsGateway clntFormResultItemsGateway;

        /// <summary>
        /// Действия для интерфейса кассы (формы, ожидание, выбор); без подписчика ответа нет.
        /// </summary>
        public event RunActionEventHandler RunAction;
        /// <summary>
        /// Сообщения домена; без подписчика на вопрос отвечается "да".
        /// </summary>
        public event ShowMessageEventHandler ShowMessage;
        /// <summary>
        /// Supplies the remote state; without a subscriber, a default state is used.
        /// </summary>
        public event GetRemoteStateEventHandler GetRemoteState;

        /// <summary>
        /// Private, so only GetUniqueInstance builds the service. DataHolder, CashProfile and
        /// DeviceManager instances must be obtainable here, because they are fetched once and kept
        /// in readonly fields.
        /// </summary>
        private CashDeskDomainService()
        {
            dataHolder = DataHolder.GetUniqueInstance();
            cashProfile = CashProfile.GetUniqueInstance();
            printManager = DeviceManager.GetUniqueInstance().PrintManager;

            // Each gateway is bound to its data set here, which is where the sharing noted on the
            // fields begins.
            grpGateway = new GrpGateway(dataHolder, articleDataSet);
            extGrpGateway = new ExtGrpGateway(dataHolder, articleDataSet);
            artExtGrpGateway = new ArtExtGrpGateway(dataHolder, articleDataSet);
            artGateway = new ArtGateway(dataHolder, articleDataSet);
            packGateway = new PackGateway(dataHolder, articleDataSet);
            binaryDataGateway = new BinaryDataGateway(dataHolder, articleDataSet);
            binaryPropertyGateway = new BinaryPropertyGateway(dataHolder, articleDataSet);
            tareGateway = new TareGateway(dataHolder, articleDataSet);
            numPropertyGateway = new NumPropertyGateway(dataHolder, articleDataSet);
            numbersGateway = new NumbersGateway(dataHolder, articleDataSet);
            strPropertyGateway = new StrPropertyGateway(dataHolder, articleDataSet);
            stringsGateway = new StringsGateway(dataHolder, articleDataSet);
            packPrcGateway = new PackPrcGateway(dataHolder, articleDataSet);
            exBarcGateway = new ExBarcGateway(dataHolder, articleDataSet);
            sareaGateway = new SareaGateway(dataHolder, findArtDataSet);

            localRequestGateway = new LocalRequestGateway(dataHolder, domainDataSet);
            localRequestItemsGateway = new LocalRequestItemsGateway(dataHolder, domainDataSet);
            backRequestGateway = new BackRequestGateway(dataHolder, domainDataSet);
            backRequestItemsGateway = new BackRequestItemsGateway(dataHolder, domainDataSet);
            localClntFormResultGateway = new LocalClntFormResultGateway(dataHolder, domainDataSet);
            localClntFormResultItemsGateway = new LocalClntFormResultItemsGateway(dataHolder, domainDataSet);
            clntFormResultGateway = new ClntFormResultGateway(dataHolder, domainDataSet);
            clntFormResultItemsGateway = new ClntFormResultItemsGateway(dataHolder, domainDataSet);
        }

        /// <summary>
        /// Synchronized on a static method locks on the type, so two threads calling at once still
        /// get the same instance.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public static CashDeskDomainService GetUniqueInstance()
        {
            if (uniqueInstance == null)
            {
                uniqueInstance = new CashDeskDomainService();
            }
            return uniqueInstance;
        }

        #region IDomainCommon Members

        public IPrintManager PrintManager
        {
            get { return printManager; }
        }

        public DataHolder DataHolder
        {
            get { return dataHolder; }
        }

        public CashProfile CurrentCashProfile
        {
            get { return cashProfile; }
        }

        public ICashDeskOnlineService CashDeskOnlineService
        {
            get
            {
                // Created with the cash profile on first use and reused afterwards.
                if (cashDeskOnlineService == null)
                {
                    cashDeskOnlineService = new CashDeskOnlineService(cashProfile);
                }
                return cashDeskOnlineService;
            }
        }

        public string CurrentCashierName
        {
            // An empty name and an id of 0 mean no cashier is logged in.
            get { return currentCashier == null ? "" : currentCashier.CashierName; }
        }

        public int CurrentCashierId
        {
            get { return currentCashier == null ? 0 : currentCashier.CashierId; }
        }

        /// <summary>
        /// Чек не открывается, пока не открыта смена кассира.
        /// </summary>
        public bool IsBlockReceiptOpening
        {
            // With a closed work day, the session is not read at all.
            get { return !WorkDay.IsOpen || !WorkDay.CurrentSession.IsOpen; }
        }

        /// <summary>
        /// Без права у текущего кассира интерфейс может поднять права (DomainActions.RisePermissions):
        /// ответ - кассир, у которого это право есть.
        /// </summary>
        public bool CheckPermission(CashierPermissions pvg)
        {
            if (CheckPermissionNotRisePermissions(pvg))
            {
                return true;
            }
            // The raised cashier is not stored; every check asks again. Any slot 0 value that is
            // not a Cashier holding the permission counts as a refusal.
            object[] result = OnRunAction(DomainActions.RisePermissions, pvg);
            Cashier cashier = result != null && result.Length > 0 ? result[0] as Cashier : null;
            return cashier != null && cashier.ChekPermission(pvg);
        }

        public bool CheckPermissionNotRisePermissions(CashierPermissions pvg)
        {
            // With no logged-in cashier the answer is false, and no UI prompt is made.
            return currentCashier != null && currentCashier.ChekPermission(pvg);
        }

        public bool ShowDomainMessage(MessageType msgType, string message)
        {
            return ShowDomainMessage(msgType, false, message);
        }

        public bool ShowDomainMessage(MessageType msgType, bool useStackMsg, string message)
        {
            // The result is read from the event args after all subscribers have run; useStackMsg
            // is only passed through to them.
            ShowMessageEventArgs e = new ShowMessageEventArgs(msgType, useStackMsg, message);
            if (ShowMessage != null)
            {
                ShowMessage(this, e);
            }
            return e.Result;
        }

        public void CloseAllMessageForm()
        {
            OnRunAction(DomainActions.HideAllForms);
        }

        public void RunDomainAction(DomainActions action)
        {
            OnRunAction(action);
        }

        public object[] RunDomainAction(DomainActions action, object extData)
        {
            return OnRunAction(action, extData);
        }

        /// <summary>
        /// Смена кассы по её коду; для неизвестной смены код рабочего дня -1.
        /// </summary>
        public SessionInfo GetSeesionInfo(int sessionId)
        {
            WorkDayDataSet dataSet = new WorkDayDataSet();
            new SessGateway(dataHolder, dataSet).LoadBySessId(sessionId);
            if (dataSet.SESS.Count == 0)
            {
                // The other fields are 0 for an unknown session.
                return new SessionInfo(sessionId, 0, 0, 0, -1);
            }
            WorkDayDataSet.SESSRow row = dataSet.SESS[0];
            return new SessionInfo(row.SESSID, row.SYSTEMID, row.SAREAID, row.CASHIERID, row.WORKDAYID);
        }

        public SessionInfo SessionInfo
        {
            get { return WorkDay.CurrentSession.Info; }
        }

        public List<CashProfile.CurrencyInfo> AllCurrencies
        {
            get { return WorkDay.AllCurrencies; }
        }

        public void ShowWait(string message)
        {
            OnRunAction(DomainActions.ShowWait, message);
        }

        public void HideWait()
        {
            OnRunAction(DomainActions.HideWait);
        }

        /// <summary>
        /// Библиотека скидок профиля (DiscountName) из сборок рядом с программой.
        /// </summary>
        public IDiscount DiscountLib
        {
            get
            {
                // Only a library that is found gets cached. While nothing matches DiscountName,
                // the property returns null and scans the assemblies again on every read.
                if (discountLib == null)
                {
                    foreach (IDiscount discount in FactoryBase.LoadByInterface<IDiscount>())
                    {
                        // The first library whose DiscountName equals the profile's parameter is
                        // used.
                        if (discount.DiscountName == cashProfile.Parameters.DiscountName)
                        {
                            discountLib = discount;
                            break;
                        }
                    }
                }
                return discountLib;
            }
        }

        public void ReOpenWorkDay()
        {
            WorkDay.ReOpenWorkDay(currentCashier);
        }

        public void BankTerminalPayment(PaymentData paymentData)
        {
            OnRunAction(DomainActions.ChooseBankTerminalModal, paymentData);
        }

        #endregion

        private object[] OnRunAction(DomainActions action)
        {
            return OnRunAction(action, null);
        }

        private object[] OnRunAction(DomainActions action, object extData)
        {
            RunActionEventArgs e = new RunActionEventArgs(action, extData);
            if (RunAction != null)
            {
                RunAction(this, e);
            }
            // The UI answers by filling e.Result. With no subscriber, or a null Result, a
            // one-element array holding null is returned, so callers may read index 0 without a
            // length check.
            return e.Result ?? new object[] { null };
        }

        private bool OnShowMessage(MessageType msgType, string message)
        {
            return ShowDomainMessage(msgType, message);
        }

        private CashDeskRemoteState OnGetRemoteState()
        {
            GetRemoteStateEventArgs e = new GetRemoteStateEventArgs();
            if (GetRemoteState != null)
            {
                GetRemoteState(this, e);
            }
            // With no subscriber, or no state set, a new default state is returned.
            return e.State ?? new CashDeskRemoteState();
        }

        #region Cashier, work day and session

        /// <summary>
        /// Вход кассира по ключу (пароль, карта, ключ TouchMemory).
        /// </summary>
        public void CashierLogin(string cashierKey)
        {
            // The Cashier is built from the key before anything is assigned, so if building it
            // throws, the previous cashier stays logged in. Then the profile and the print manager
            // receive the new id and name, in that order.
            Cashier cashier = new Cashier(dataHolder, cashProfile, cashierKey);
            currentCashier = cashier;
            cashProfile.Cashier.Init(cashier.CashierId, cashier.CashierName);
            printManager.SetCashierName(cashier.CashierName);
        }

        public Cashier CurrentCashier
        {
            get { return currentCashier; }
        }

        internal WorkDay WorkDay
        {
            get
            {
                // Created on first use with this service and kept; all the work-day members below
                // go through it.
                if (workDay == null)
                {
                    workDay = new WorkDay(this);
                }
                return workDay;
            }
        }

        public bool IsWorkDayOpen
        {
            get { return WorkDay.IsOpen; }
        }

        public bool IsSessionOpen
        {
            // Checked in this order so the current session is read only when the work day is open.
            get { return WorkDay.IsOpen && WorkDay.CurrentSession.IsOpen; }
        }

        public int WorkDayId
        {
            get { return WorkDay.WorkDayId; }
        }

        public void OpenWorkDay()
        {
            // Open and close calls pass currentCashier as it stands, which is null if nobody has
            // logged in.
            WorkDay.OpenWorkDay(currentCashier);
        }

        public void CloseWorkDay()
        {
            WorkDay.CloseWorkDay(currentCashier, false);
        }

        public void OpenSession()
        {
            WorkDay.CurrentSession.OpenSession(currentCashier);
        }

        public void CloseSession()
        {
            WorkDay.CurrentSession.CloseSession(currentCashier, false);
        }

        public void PrintReport(ReportType reportType)
        {
            WorkDay.PrintReport(reportType);
        }

        /// <summary>
        /// Внесение (cashIn) или выплата денег из кассы с сохранением в базе.
        /// </summary>
        public void CashIO(Money sum, bool cashIn, TxtBinInfo reason)
        {
            // The direction is passed on as 1 for cash in and 0 for cash out.
            WorkDay.CurrentSession.CashIO(sum, cashIn ? 1 : 0, true, reason);
        }

        /// <summary>
        /// Смена должна быть открыта: иначе MPDomainException.
        /// </summary>
        private bool CheckOpenSession()
        {
            // Either returns true or throws; it never returns false.
            if (!IsSessionOpen)
            {
                throw new MPDomainException(CashDeskSysStrings.GetString(1043));
            }
            return true;
        }

        /// <summary>
        /// Внесение/выплата через форму интерфейса (DomainActions.CashIO): сумма, которую она вернула.
        /// </summary>
        public Money SynchroCashIO(CashIOMode cashIOMode)
        {
            object[] result = OnRunAction(DomainActions.CashIO, cashIOMode);
            // Anything other than a Money in slot 0, including an unhandled or cancelled form,
            // yields a sum of 0.
            return result.Length > 0 && result[0] is Money ? (Money)result[0] : new Money(0);
        }

        /// <summary>
        /// Очистка локальной базы от записей старше DeleteRecordPeriod дней.
        /// </summary>
        public void CleanDataBase()
        {
            int period = cashProfile.Parameters.DeleteRecordPeriod;
            DBCleaner cleaner = new DBCleaner(RoleType.CashDesk);
            // The same period value is passed as both periods.
            cleaner.Start(period, period, dataHolder.LocalDB, new ArrayList());
            // Blocks the calling thread, polling every 200 ms until the cleaner reports it has
            // stopped.
            while (cleaner.IsRunning)
            {
                System.Threading.Thread.Sleep(200);
            }
        }

        /// <summary>
        /// Дней до конца лицензии (0 - нет действующей лицензии).
        /// </summary>
        public int EndLicDay
        {
            get
            {
                int days = 0;
                // Any license without an end date ends the loop at once with int.MaxValue.
                // Otherwise the largest whole number of remaining days wins, and since days starts
                // at 0, expired licenses cannot make the result negative. Example: licenses ending
                // in 10.5 and 30.2 days give 30, because TimeSpan.Days drops the fraction.
                foreach (LicProviderEntry entry in new MPLicenseEx().GetValidLicProviders())
                {
                    if (entry.IsDateUnlimited)
                    {
                        return int.MaxValue;
                    }
                    days = Math.Max(days, (entry.ExpirationDate - DateTime.Now).Days);
                }
                return days;
            }
        }

        #endregion

        #region Receipt environment

        /// <summary>
        /// Ключ окружения чека, под которым лежит исходный отложенный чек постоплатного завершения.
        /// </summary>
        public readonly Guid PostEndReceiptOriginalInfoKey = new Guid("5D0F6A3C-2B7E-4C1A-9E55-3F0C8B1D7A21");

        /// <summary>
        /// Исходный отложенный чек (кассир продажи).
        /// </summary>
        [Serializable]
        public class PostponedReceipt
        {
            public string CashierName { get; set; }
        }

        /// <summary>
        /// Строка сообщений внизу экрана, пока подсистема запущена.
        /// </summary>
        internal MessageService.BottomLineMessageSubsystem BottomLineMessageSubsystem { get; set; }

        /// <summary>
        /// Строка сообщений внизу экрана для её показа (интерфейс кассы); null, пока подсистема не запущена.
        /// </summary>
        public QuaneRen.MP2003.Globals.CashDesk.MessageService.IShowMessage BottomLineMessages
        {
            get { return BottomLineMessageSubsystem; }
        }

        private List<IExtReceiptSystem> extReceiptSystems;

        /// <summary>
        /// Внешние чековые системы из сборок рядом с программой.
        /// </summary>
        public List<IExtReceiptSystem> ExtReceiptSystems
        {
            get
            {
                // Loaded once. An empty list is cached as well, so assemblies added later are not
                // picked up.
                if (extReceiptSystems == null)
                {
                    extReceiptSystems = new List<IExtReceiptSystem>(FactoryBase.LoadByInterface<IExtReceiptSystem>());
                }
                return extReceiptSystems;
            }
        }

        #endregion

        #region Interface modes

        /// <summary>
        /// Выход из режимов интерфейса при смене чека.
        /// </summary>
        public void CancelManualDiscount()
        {
            // This and the next two methods only ask the UI to leave the matching mode; they do
            // nothing without a RunAction subscriber.
            OnRunAction(DomainActions.ChooseManualDiscountExit);
        }

        public void CancelChoosePostponedReceipt()
        {
            OnRunAction(DomainActions.ChoosePostponedReceiptExit);
        }

        public void CancelCancelReceiptItem()
        {
            OnRunAction(DomainActions.CancelReceiptItemHide);
        }

        /// <summary>
        /// Ввод курсов валют в интерфейсе: true, если курсы введены.
        /// </summary>
        public bool SynchroEnterExchangeRates()
        {
            object[] result = OnRunAction(DomainActions.EnterExchangeRates);
            // Only a boxed true counts; no subscriber, false, or any other value gives false.
            return result.Length > 0 && result[0] is bool && (bool)result[0];
        }

        private void ShowHall(CashProfile.Hall hall)
        {
            // The hall is set on the restaurant manager before the UI is asked to enter it, so the
            // UI can read it as the current hall.
            Restaurant.CurrentHall = hall;
            OnRunAction(DomainActions.EnterHall, hall);
        }

        /// <summary>
        /// Причины отмены заказа: тексты торгового зала кассы класса CancelOrder.
        /// </summary>
        public TxtBinInfo[] CancelOrderReasons
        {
            get
            {
                // A fresh DataSet is made on every read, so each access queries the database. Both
                // gateways share it, so the TXTBIN table fills as the links are walked.
                DataSet dataSet = new DataSet();
                new SareaTxtBinGateway(dataHolder, dataSet).LoadBySareaId(cashProfile.SareaId);
                TxtBinGateway txtBinGateway = new TxtBinGateway(dataHolder, dataSet);
                List<TxtBinInfo> reasons = new List<TxtBinInfo>();
                DataTable sareaTxtBin = dataSet.Tables[Const.Tables.SareaTxtBin.TableName];
                // No link table in the data set means no reasons and an empty array.
                if (sareaTxtBin == null)
                {
                    return reasons.ToArray();
                }
                foreach (DataRow row in sareaTxtBin.Rows)
                {
                    // Each linked text is loaded only when its class is CancelOrder, so texts of
                    // other classes linked to the area are skipped.
                    txtBinGateway.AddByTxtBinIdAndTxtBinCls(Convert.ToInt32(row[Const.Tables.SareaTxtBin.TxtBinId]), (int)TxtBinCls.CancelOrder);
                }
                DataTable txtBin = dataSet.Tables[Const.Tables.TxtBin.TableName];
                if (txtBin != null)
                {
                    foreach (DataRow row in txtBin.Rows)
                    {
                        reasons.Add(new TxtBinInfo(Convert.ToInt32(row[Const.Tables.TxtBin.TxtBinId]), TxtBinCls.CancelOrder,
                            Convert.ToInt32(row[Const.Tables.TxtBin.TxtBinKey]), row[Const.Tables.TxtBin.TxtBinText].ToString()));
                    }
                }
                return reasons.ToArray();
            }
        }

        #endregion

        #region IRestaurantReceiptService Members

        /// <summary>
        /// Заказ сохраняется на сервере ресторана снимком чека; сервер возвращает номер заказа.
        /// </summary>
        public void SaveToServer(RestaurantReceipt receipt)
        {
            // The server's return value always overwrites OrderNumber on the receipt.
            receipt.OrderNumber = CashDeskOnlineService.RestaurantService.SaveOrder(cashProfile.CashDeskId, ToOrder(receipt), false);
        }

        public void DeleteFromServer(RestaurantReceipt receipt)
        {
            // Deletion sends the same full snapshot that saving does.
            CashDeskOnlineService.RestaurantService.DeleteOrder(cashProfile.CashDeskId, ToOrder(receipt));
        }

        private Order ToOrder(RestaurantReceipt receipt)
        {
            MemoryStream stream = new MemoryStream();
            // The whole receipt is serialized with BinaryFormatter, so it and everything it
            // references must be serializable. Summary fields travel with it, and the current time
            // is the last time stamp.
            new BinaryFormatter().Serialize(stream, receipt);
            return new Order(stream.ToArray(), receipt.PlaceNumber, receipt.HallNumber, receipt.OrderNumber, CurrentCashierId,
                receipt.ReceiptSum, receipt.TotalDiscount, receipt.GuestCount, receipt.PrintOrderFlag, receipt.OpenTime,
                DateTime.Now, receipt.IsTentativeOrder);
        }

        #endregion

        #region Slots

        public bool RestaurantMode
        {
            // Read from the profile on every access, so Slots follows a change of the flag
            // immediately.
            get { return cashProfile.Parameters[CashPvg.UseRestaurant]; }
        }

        /// <summary>
        /// Чеки кассы: ресторанные заказы или слоты обычных чеков.
        /// </summary>
        public ISlotManager Slots
        {
            // Both managers are created lazily and then kept, so switching the mode back finds the
            // earlier manager with its receipts.
            get { return RestaurantMode ? (ISlotManager)Restaurant : Market; }
        }

        public RestaurantManager Restaurant
        {
            get
            {
                if (restaurant == null)
                {
                    restaurant = new RestaurantManager(this, this);
                }
                return restaurant;
            }
        }

        public MarketManager Market
        {
            get
            {
                if (market == null)
                {
                    market = new MarketManager(this);
                }
                return market;
            }
        }

        /// <summary>
        /// Чек, открытый в процессе кассы другим хостом домена (обёртки 104), занимает текущий слот, если тот
        /// свободен: его видит удалённое управление. Без домена кассы (сервисы над 104) ничего не делает.
        /// </summary>
        public static void TakeOpenReceipt(Receipt receipt)
        {
            // No instance is created here. Without a domain service, or in restaurant mode, the
            // receipt is ignored.
            if (uniqueInstance != null && !uniqueInstance.RestaurantMode)
            {
                uniqueInstance.Market.Take(receipt);
            }
        }

        /// <summary>
        /// Слоты обычных (не ресторанных) чеков, SlotCount из профиля, и чеки возврата и аванса.
        /// </summary>
        public class MarketManager : ISlotManager
        {
            private readonly IDomainCommon domainCommon;
            private readonly List<Receipt> receiptList = new List<Receipt>();
            private int currentSlotNumber;

            internal MarketManager(IDomainCommon domainCommon)
            {
                this.domainCommon = domainCommon;
                // There is always at least one slot: SlotCount 0 or less gives one, and 3 gives
                // three. Slots start empty (null) and are filled on first use.
                int slotCount = Math.Max(1, domainCommon.CurrentCashProfile.Parameters.SlotCount);
                for (int i = 0; i < slotCount; i++)
                {
                    receiptList.Add(null);
                }
            }

            /// <summary>
            /// Refund and advance receipts are held apart from the slot list and are not created
            /// here.
            /// </summary>
            public Receipt RefundReceipt { get; set; }

            public Receipt AvansReceipt { get; set; }

            public int CurrentSlotNumber
            {
                get { return currentSlotNumber; }
                set
                {
                    // Out-of-range values are ignored rather than wrapped, so the current slot
                    // always stays within the list.
                    if (value >= 0 && value < receiptList.Count)
                    {
                        currentSlotNumber = value;
                    }
                }
            }

            /// <summary>
            /// Чек слота создаётся при первом обращении к нему.
            /// </summary>
            public Receipt CurrentReceipt
            {
                get
                {
                    if (receiptList[currentSlotNumber] == null)
                    {
                        // A newly created slot receipt is fiscal and carries its slot number.
                        receiptList[currentSlotNumber] = new Receipt(domainCommon, Receipt.ReceiptType.Fiscal, currentSlotNumber, false, SystemType.stCashdesk);
                    }
                    return receiptList[currentSlotNumber];
                }
            }

            internal void Take(Receipt receipt)
            {
                Receipt current = receiptList[currentSlotNumber];
                // Only an open receipt is taken, and only over an empty slot or a closed receipt;
                // an open receipt already in the slot is never replaced.
                if (receipt.IsOpen && (current == null || !current.IsOpen))
                {
                    receiptList[currentSlotNumber] = receipt;
                }
            }

            public void NextReceipt()
            {
                // Stops at the ends: with 3 slots, NextReceipt on slot 2 stays on 2, and
                // PreviousReceipt on slot 0 stays on 0.
                CurrentSlotNumber = currentSlotNumber + 1;
            }

            public void PreviousReceipt()
            {
                CurrentSlotNumber = currentSlotNumber - 1;
            }

            public bool[] OpenReceiptsInfo
            {
                // One flag per slot, in slot order; empty slots count as not open.
                get { return receiptList.ConvertAll(r => r != null && r.IsOpen).ToArray(); }
            }

            public int ReceiptCount
            {
                // Counts all slots, empty ones included, not just open receipts.
                get { return receiptList.Count; }
            }

            /// <summary>
            /// Restores a postponed receipt from serialized bytes into the current slot. If
            /// deserialization fails, the exception is logged, an error message is shown and false
            /// is returned with the slot untouched. On success the restored receipt replaces
            /// whatever the slot held, open or not, and receives the slot number and barcode.
            /// </summary>
            public bool LoadPostponedReceipt(byte[] receiptData, string postponedBarcode)
            {
                Receipt savedReceipt = null;
                try
                {
                    // The binder is built for the Receipt type, and the result is then initialized
                    // with this manager's domain service.
                    savedReceipt = (Receipt)new BinaryFormatter { Binder = new SerializedGraphBinder(typeof(Receipt)) }.Deserialize(new MemoryStream(receiptData));
                    savedReceipt.InitAfterDeserialization(domainCommon, true);
                }
                catch (Exception exception)
                {
                    Log.Write(exception, this);
                }
                if (savedReceipt == null)
                {
                    domainCommon.ShowDomainMessage(MessageType.Error, CashDeskSysStrings.GetString((int)CashDeskSysStringKeys.PostponedReceiptErrorString));
                    return false;
                }
                savedReceipt.InitAfterLoadPostponed(currentSlotNumber, postponedBarcode);
                receiptList[currentSlotNumber] = savedReceipt;
                return true;
            }
        }

        #endregion
        #endregion
    }

}
