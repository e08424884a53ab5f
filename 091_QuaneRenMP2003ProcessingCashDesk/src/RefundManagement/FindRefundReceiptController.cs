/*
 * Finds sales receipts that can be refunded, using the search mode set by the profile parameters,
 * and hands the result to the refund body or the receipt chooser. The presenter fills the number,
 * date, area and cash-desk properties, and the Search* properties tell it which inputs the chosen
 * mode reads. FindRefundReceipt picks a number type and a source: the data server by barcode, the
 * open work day, the sales gateway, or the data server by filters. It turns the loaded SALES rows
 * into captions and opens one form depending on their count. A true result from either child form
 * closes this one too.
 */
using System;
using System.Collections;
using System.Data;
using QuaneRen.MP2003.CashDesk.CashDeskSys;
using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;
using QuaneRen.MP2003.CommonUnits.ControllerManagement;
using QuaneRen.MP2003.CommonUnits.SessionManagement;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.ProcessingCashDesk.Gateways;
using QuaneRen.MP2003.ProcessingCashDesk.OnlineServices;
using QuaneRen.MP2003.ProcessingCashDesk.WorkDayManagement;
using QuaneRen.MP2003.CommonUnits.Permissions;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.RefundManagement
{
    public class FindRefundReceiptController : GuiController<IFindRefundReceiptPresenter>
    {
        private string barCode;
        private int? systemNumber;
        private int? cashDeskNumber;
        private int? sareaNumber;
        private string fiscalNumber;
        private TxtBin refundReason;
        private RefundReasonController refundReasonController;
        private RefundBodyController refundBodyController;
        private ChooseRefundController chooseRefundController;
        /// <summary>
        /// Starts at today's date when the controller is created and is not reset between searches.
        /// </summary>
        private DateTime? receiptDate = DateTime.Today;

        public FindRefundReceiptController(ISession session)
            :base(session)
        {            
            // Both child controllers are created once here and reused for every search this
            // instance runs.
            chooseRefundController = new ChooseRefundController(session);
            refundBodyController = new RefundBodyController(session);
        }

        public override void Show()
        {
            Hashtable args = new Hashtable();
            // One Hashtable serves every event here. On denial the message is added to it before
            // the alert event is sent, and the form is never shown.
            EventCenter.SendEvent(CashDeskEvents.BeforeShowSearchRefundReceiptsForm, args);


            if (!Session.PermissionChecker.Check(CashDeskPermissions.GetPermission(CashierPermissions.FindRefundReceipt)))
            {
                args.Add(CashDeskEventInfo.Message, CultureStrings.LogPermissionsDenied);
                EventCenter.SendEvent(CashDeskEvents.BeforeShowSearchRefundReceiptsFormAlert, args);
                return;
            }

            // Clears the reason from any earlier search, so a new refund starts without one until
            // ShowReasons picks it.
            refundReason = null;
            base.Show();
            EventCenter.SendEvent(CashDeskEvents.AfterShowSearchRefundReceiptsForm, args);
        }

        /// <summary>
        /// These flags let the presenter decide which inputs to show. Each one mirrors the branch
        /// that FindRefundReceipt and the loaders take for the same parameters.
        /// </summary>
        public bool SearchByBarCode
        {
            get
            {
                return Profile.Parameters[CashPvg.FindRefundsByBarCode];
            }
        }

        public bool SearchByFiscalNumber
        {
            get
            {
                return Profile.Parameters[CashPvg.FindRefundDocsByFiscalReceiptNumber];
            }
        }        

        /// <summary>
        /// The fiscal parameter takes priority, matching FindRefundReceipt, which chooses System
        /// only when Fiscal is off. With both on, only the fiscal number is asked for.
        /// </summary>
        public bool SearchBySystemNumber
        {
            get
            {
                return !Profile.Parameters[CashPvg.FindRefundDocsByFiscalReceiptNumber] && Profile.Parameters[CashPvg.FindRefundDocsBySystemReceiptNumber];
            }
        }

        /// <summary>
        /// The cash-desk number is read only on the data-server path, which FindRefundReceipt
        /// reaches when neither the all-cash-desks flag nor the current-work-day flag is set. That
        /// path calls CashDeskNumber.Value, so the number must be filled then.
        /// </summary>
        public bool SearchByCashDeskNumber
        {
            get
            {
                return !Profile.Parameters[CashPvg.FindRefundDocsInAllCashDesks] && !Profile.Parameters[CashPvg.FindRefundDocsInCurrentWorkDay];
            }
        }

        /// <summary>
        /// True only when the data-server path will pass SAreaNumber.Value: the all-area flag is on
        /// and the two earlier branches are off.
        /// </summary>
        public bool SearchBySAreaNumber
        {
            get
            {
                return Profile.Parameters[CashPvg.FindRefundDocsInAllSAreaCashDesks] && !Profile.Parameters[CashPvg.FindRefundDocsInAllCashDesks] && !Profile.Parameters[CashPvg.FindRefundDocsInCurrentWorkDay];
            }
        }

        /// <summary>
        /// The work-day path ignores the date, so the date input is offered only outside it. The
        /// other two paths read ReceiptDate.Value whenever the by-date flag is on.
        /// </summary>
        public bool SearchReceiptDate
        {
            get
            {
                return Profile.Parameters[CashPvg.FindRefundDocsForByDate] && !Profile.Parameters[CashPvg.FindRefundDocsInCurrentWorkDay];
            }
        }

        public DateTime? ReceiptDate
        {
            get
            {
                return receiptDate;
            }
            set
            {
                receiptDate = value;
            }
        }

        public int? SAreaNumber
        {
            get
            {
                return sareaNumber;
            }
            set
            {
                sareaNumber = value;
            }
        }

        public int? CashDeskNumber
        {
            get
            {
                return cashDeskNumber;
            }
            set
            {
                cashDeskNumber = value;
            }
        }

        public int? SystemNumber
        {
            get
            {
                return systemNumber;
            }
            set
            {
                systemNumber = value;
            }
        }

        public string FiscalNumber
        {
            get
            {
                return fiscalNumber;
            }
            set
            {
                fiscalNumber = value;
            }
        }

        public string Barcode
        {
            get
            {
                return barCode;
            }
            set
            {
                barCode = value;
            }
        }

        /// <summary>
        /// If the reason dialog is cancelled, or has no reasons to show, the earlier refundReason
        /// stays as it was.
        /// </summary>
        public void ShowReasons()
        {
            // Goes through the lazily built controller, so it is created on the first call and
            // reused after that.
            bool showed = RefundReasonController.ShowModal(TxtBinCls.Refund);
            
            if (showed)
            {
                refundReason = RefundReasonController.SelectedReason;
            }
        }

        public void FindRefundReceipt()
        {                
            OfflineReceiptDataSet offlineDataSet = new OfflineReceiptDataSet();
            // Fiscal wins over System when both parameters are on. With neither on, None loads
            // every receipt in the chosen scope.
            FindNumberType findNumberType = FindNumberType.None;
            
            if (Profile.Parameters[CashPvg.FindRefundDocsByFiscalReceiptNumber])
            {
                findNumberType = FindNumberType.Fiscal;
            }
            else if (Profile.Parameters[CashPvg.FindRefundDocsBySystemReceiptNumber])
            {
                findNumberType = FindNumberType.System;
            }

            // The barcode route is taken only when it is enabled and text was entered. An empty
            // barcode falls through to the other routes, which use the number type chosen above.
            if (Profile.Parameters[CashPvg.FindRefundsByBarCode] && !String.IsNullOrEmpty(Barcode))
            {
                offlineDataSet = LoadRefundFromDataServerByBarcode(Barcode);
            }
            else if (Profile.Parameters[CashPvg.FindRefundDocsInCurrentWorkDay])
            {
                // The current work day is tested before the all-cash-desks flag, so with both set
                // the search stays within the open work day.
                offlineDataSet = LoadRefundInWorkDay(findNumberType);                                
            }
            else if (Profile.Parameters[CashPvg.FindRefundDocsInAllCashDesks])
            {                                 
                // Reached when all-cash-desks is on and current-work-day is off. It loads through
                // the sales gateway rather than through the online service.
                offlineDataSet = LoadRefundFromCurrentCashDesk(findNumberType);
            }
            else
            {                
                // The fallback asks the online refund service. It throws MPControllerException
                // when that service is not running, and the exception is not caught here.
                offlineDataSet = LoadRefundFromDataServer(findNumberType);
            }
            
            // A closed work day makes LoadRefundInWorkDay return null, and that is reported to the
            // cashier as receipt not found.
            if (offlineDataSet == null)
            {
                MessageService.ShowInfo(CultureStrings.ReceiptNotFound);
                return;
            }

            // Keeps only rows whose sales-tag column equals 2, sorted by sales time and limited to
            // current rows. For a tag column named X, the format call yields the filter "X=2".
            DataView salesView = new DataView(offlineDataSet.SALES, String.Format("{0}={1}", SyncConst.Sales.SalesTag, 2), SyncConst.Sales.SalesTime, DataViewRowState.CurrentRows);
            
            // Each caption wraps one filtered SALES row in the view's ascending time order, so the
            // chooser lists the oldest receipt first.
            RefundReceiptCaption[] refundReceiptCaptions = new RefundReceiptCaption[salesView.Count];
            for (int i = 0; i < salesView.Count; i++)
            {
                refundReceiptCaptions[i] = new RefundReceiptCaption((OfflineReceiptDataSet.SALESRow)salesView[i].Row);
            }            
            
            // Example: zero rows show the not-found message and keep this form open. One row goes
            // straight to the refund body. Three rows open the chooser with all three.
            bool needClose = false;
            if (refundReceiptCaptions.Length == 0)
            {
                MessageService.ShowInfo(CultureStrings.ReceiptNotFound);
            }
            else if (refundReceiptCaptions.Length == 1)
            {
                needClose = refundBodyController.ShowModal(offlineDataSet, refundReceiptCaptions[0], refundReason);
            }
            else
            {
                needClose = chooseRefundController.ShowModal(offlineDataSet, refundReceiptCaptions, refundReason);
            }

            // Each child returns true only when its form was closed with Hide(true); otherwise
            // this form stays open for another search.
            if (needClose)
            {
                Hide();
            }
        }

        /// <summary>
        /// Searches only within the open work day and returns null when no work day is open.
        /// </summary>
        private OfflineReceiptDataSet LoadRefundInWorkDay(FindNumberType findNumberType)
        {
            WorkDayManager workDayManager = WorkDayManager.GetUniqueInstance();
            if (!workDayManager.IsWorkDayOpen)
            {
                return null;
            }

            int workDayId = workDayManager.WorkDay.WorkDayID;
            ISalesGateway salesGateway = GetGateway<ISalesGateway>() as ISalesGateway;

            switch (findNumberType)
            {
                case FindNumberType.None:
                    return salesGateway.LoadPaymentByWorkDayId(workDayId);
                case FindNumberType.Fiscal:
                    return salesGateway.LoadPaymentByWorkDayIdAndFRecNum(workDayId, FiscalNumber);
                case FindNumberType.System:
                    // SystemNumber must hold a value here, because .Value on an empty nullable
                    // throws InvalidOperationException.
                    return salesGateway.LoadPaymentByWorkDayIdAndSRecNum(workDayId, SystemNumber.Value);
            }

            // Reached only for a number type outside the three enum members, which gives null and
            // a not-found message.
            return null;
        }

        /// <summary>
        /// Each number type splits on the by-date flag. ReceiptDate, and SystemNumber for the
        /// System case, must be set whenever they are read through .Value.
        /// </summary>
        private OfflineReceiptDataSet LoadRefundFromCurrentCashDesk(FindNumberType findNumberType)
        {
            ISalesGateway salesGateway = GetGateway<ISalesGateway>() as ISalesGateway;

            switch (findNumberType)
            {
                case FindNumberType.None:
                    if (Profile.Parameters[CashPvg.FindRefundDocsForByDate])
                    {
                        return salesGateway.LoadPaymentByDate(ReceiptDate.Value);
                    }
                    else
                    {
                        return salesGateway.LoadAllPayment();
                    }
                case FindNumberType.Fiscal:
                    if (Profile.Parameters[CashPvg.FindRefundDocsForByDate])
                    {
                        return salesGateway.LoadPaymentByFRecNumAndDate(FiscalNumber, ReceiptDate.Value);
                    }
                    else
                    {
                        return salesGateway.LoadPaymentByFRecNum(FiscalNumber);
                    }
                case FindNumberType.System:
                    if (Profile.Parameters[CashPvg.FindRefundDocsForByDate])
                    {
                        return salesGateway.LoadPaymentBySRecNumAndDate(SystemNumber.Value, ReceiptDate.Value);
                    }
                    else
                    {
                        return salesGateway.LoadPaymentBySRecNum(SystemNumber.Value);
                    }
            }

            return null;
        }

        /// <summary>
        /// Checks that the online refund service is running, then picks one of four overloads per
        /// number type: date and area, date only, area only, or neither. CashDeskNumber.Value is
        /// passed in every case, so an empty cash-desk number throws before any request is made.
        /// </summary>
        private OfflineReceiptDataSet LoadRefundFromDataServer(FindNumberType findNumberType)
        {
            RefundRecOnlineService refundrecService = OnlineServiceManager.GetUniqueInstance().RefundRec;
            if (!refundrecService.IsRunning())
            {
                throw new MPControllerException(CultureStrings.OnlineRefundNotRun);
            }
            switch (findNumberType)
            {
                case FindNumberType.None:
                    // Date-and-area must be tested first; otherwise the date-only branch would
                    // take this case and drop the area number.
                    if (Profile.Parameters[CashPvg.FindRefundDocsForByDate] && Profile.Parameters[CashPvg.FindRefundDocsInAllSAreaCashDesks])
                    {
                        return refundrecService.GetReceiptData(SystemType.CashDeskWork, ReceiptDate.Value, SAreaNumber.Value, CashDeskNumber.Value);
                    }
                    else if (Profile.Parameters[CashPvg.FindRefundDocsForByDate])
                    {
                        return refundrecService.GetReceiptData(SystemType.CashDeskWork, ReceiptDate.Value, CashDeskNumber.Value);
                    }
                    else if (Profile.Parameters[CashPvg.FindRefundDocsInAllSAreaCashDesks])
                    {
                        return refundrecService.GetReceiptData(SystemType.CashDeskWork, SAreaNumber.Value, CashDeskNumber.Value);
                    }
                    else
                    {
                        return refundrecService.GetReceiptData(SystemType.CashDeskWork, CashDeskNumber.Value);
                    }
                case FindNumberType.Fiscal:
                    if (Profile.Parameters[CashPvg.FindRefundDocsForByDate] && Profile.Parameters[CashPvg.FindRefundDocsInAllSAreaCashDesks])
                    {
                        return refundrecService.GetReceiptFData(SystemType.CashDeskWork, ReceiptDate.Value, SAreaNumber.Value, CashDeskNumber.Value, FiscalNumber);
                    }
                    else if (Profile.Parameters[CashPvg.FindRefundDocsForByDate])
                    {
                        return refundrecService.GetReceiptFData(SystemType.CashDeskWork, ReceiptDate.Value, CashDeskNumber.Value, FiscalNumber);
                    }
                    else if (Profile.Parameters[CashPvg.FindRefundDocsInAllSAreaCashDesks])
                    {
                        return refundrecService.GetReceiptFData(SystemType.CashDeskWork, SAreaNumber.Value, CashDeskNumber.Value, FiscalNumber);
                    }
                    else
                    {
                        return refundrecService.GetReceiptFData(SystemType.CashDeskWork, CashDeskNumber.Value, FiscalNumber);
                    }
                case FindNumberType.System:
                    if (Profile.Parameters[CashPvg.FindRefundDocsForByDate] && Profile.Parameters[CashPvg.FindRefundDocsInAllSAreaCashDesks])
                    {
                        return refundrecService.GetReceiptSData(SystemType.CashDeskWork, ReceiptDate.Value, SAreaNumber.Value, CashDeskNumber.Value, SystemNumber.Value);
                    }
                    else if (Profile.Parameters[CashPvg.FindRefundDocsForByDate])
                    {
                        return refundrecService.GetReceiptSData(SystemType.CashDeskWork, ReceiptDate.Value, CashDeskNumber.Value, SystemNumber.Value);
                    }
                    else if (Profile.Parameters[CashPvg.FindRefundDocsInAllSAreaCashDesks])
                    {
                        return refundrecService.GetReceiptSData(SystemType.CashDeskWork, SAreaNumber.Value, CashDeskNumber.Value, SystemNumber.Value);
                    }
                    else
                    {
                        return refundrecService.GetReceiptSData(SystemType.CashDeskWork, CashDeskNumber.Value, SystemNumber.Value);
                    }
            }
            return null;
        }

        /// <summary>
        /// The barcode search needs only a running online service; no date, area or desk filter is
        /// passed.
        /// </summary>
        private OfflineReceiptDataSet LoadRefundFromDataServerByBarcode(string barcode)
        {
            RefundRecOnlineService refundrecService = OnlineServiceManager.GetUniqueInstance().RefundRec;
            if (!refundrecService.IsRunning())
            {
                throw new MPControllerException(CultureStrings.OnlineRefundNotRun);
            }
            
            return refundrecService.GetReceiptData(SystemType.CashDeskWork, barcode );
        }

        /// <summary>
        /// Created on first use, so searches that never ask for a reason do not build it.
        /// </summary>
        private RefundReasonController RefundReasonController
        {
            get
            {
                if (refundReasonController == null)
                {
                    refundReasonController = new RefundReasonController(Session);
                }
                return refundReasonController;
            }
        }

        private RefundBodyController RefundBodyController
        {
            get
            {
                if (refundBodyController == null)
                {
                    refundBodyController = new RefundBodyController(Session);
                    refundBodyController.ControllerHide += new EventHandler<EventArgs>(OnControllerHide);
                }
                return refundBodyController;
            }
        }

        private void OnControllerHide(object sender, EventArgs args)
        {
        }

        /// <summary>
        /// Selects which receipt number FindRefundReceipt filters by; None means no number filter.
        /// </summary>
        private enum FindNumberType
        {
            None,
            Fiscal,
            System
        }
    }
}
