/*
 * Exposes a receipt's state and queries to printing, payment and UI code. This covers its type and
 * display name, the advance flag, the selected item, the refund, nulabel and cancel reasons, the
 * current payment type, and fiscal and source-receipt data for refunds. It also covers item lists
 * filtered by cancel state, Si and Ukz lookups, and the printing and tariffication checks. The
 * guarded setters follow one sequence: announce the change with an event, check a cashier
 * permission and send a failure event on denial, assign, then send a changed event. IsAvans,
 * CurrentReceiptItem and CurrentPaymentType also suspend status notifications and raise
 * OnStatusChanged once at the end.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;

using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using static QuaneRen.Globals.Log;


using QuaneRen.MP2003.CashDesk.Globals;
using QuaneRen.MP2003.CashDesk.Globals.OnlineArticleServices;
using QuaneRen.MP2003.Globals.CashDesk;

using QuaneRen.MP2003.CashDesk.Globals.Exceptions;
using QuaneRen.MP2003.Globals.CashDesk.MessageService;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.Domain
{
  [Serializable]
  public partial class Receipt : IReceiptPrint, IPayment
  {
    #region Печать

    public bool NeedPayment
    {
      get
      {
        return this.needPayment;
      }
    }

    public bool WasCanceled
    {
      get
      {
        return isCancel;
      }
    }

    #endregion	//Печать

    #region Avans

    public string AvansNumber
    {
      get
      {
        // Non-payment receipts build the number from the source receipt's area, system, session
        // and system receipt number. Payment receipts use the current session and this receipt's
        // SystemNumber, giving for example "1-2-3-45".
        if (Type != ReceiptType.Payment) return string.Format("{0}-{1}-{2}-{3}", this.refundReceiptReason.SareaId, this.refundReceiptReason.SystemId,
          this.refundReceiptReason.SessId, this.refundReceiptReason.SRecNum);
        else return string.Format("{0}-{1}-{2}-{3}", this.domainCommon.SessionInfo.SareaId, this.domainCommon.SessionInfo.SystemId,
            this.domainCommon.SessionInfo.SessId, SystemNumber);
      }
    }

    public bool IsAvans
    {
      get
      {
        return isAvans;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      set
      {
        // When this call blocked status notifications, it releases them and raises OnStatusChanged
        // once after the change. The finally block also releases them on early returns and
        // exceptions.
        bool oldStateLock = this.BlockStatusChanged();
        try
        {
        // With advances switched off in the profile, the setter does nothing and shows nothing.
        if (!this.domainCommon.CurrentCashProfile.Parameters[CashPvg.pvg_UseAvans])
          return;
        if (!this.IsOpen)
        {
          this.domainCommon.ShowDomainMessage(MessageType.Error, CashDeskSysStrings.GetString(1030));
          return;
        }
        // Each direction asks its own confirmation question. Declining leaves the flag as it was.
        if (value && !this.domainCommon.ShowDomainMessage(MessageType.Question, CashDeskSysStrings.GetString(50)))
          return;
        else if (!value && !this.domainCommon.ShowDomainMessage(MessageType.Question, CashDeskSysStrings.GetString(51)))
          return;

        Hashtable h = new Hashtable();
        h.Add(CashDeskEventInfo.Receipt, this);
        // The changing event goes out before the permission check, so listeners see the attempt
        // even when it is then denied.
        EventCenter.SendEvent(CashDeskEvents.IsAvansChanging, h);
        if (!this.domainCommon.CheckPermission(CashierPermissions.perm_ReceiptEdit))
        {
          // On denial, the same table gets an info text added and is sent with the failure event.
          h.Add(CashDeskEventInfo.Info, CashDeskSysStrings.GetString(17));
          EventCenter.SendEvent(CashDeskEvents.IsAvansSetFailedBecauseAccessDenied, h);
          return;
        }

        this.isAvans = value;
        EventCenter.SendEvent(CashDeskEvents.IsAvansChanged, h);
        if (oldStateLock)
        {
          this.ReleaseStatusChanged();
          this.OnStatusChanged();
        }

        }
        finally
        {
          if (oldStateLock)
          {
            this.ReleaseStatusChanged();
          }
        }
      }
    }

    #endregion

    #region Прочие свойства

    public string ReceiptTypeName
    {
      get
      {
        // Payment receipts get one of two names depending on the advance flag. Any type not listed
        // maps to an empty string.
        switch (Type)
        {
          case ReceiptType.Copy:
            return CashDeskSysStrings.GetString(2394);
          case ReceiptType.Payment:
            if (isAvans) return CashDeskSysStrings.GetString(2393);
            else return CashDeskSysStrings.GetString(2395);
          case ReceiptType.Refund:
            return CashDeskSysStrings.GetString(2396);
          case ReceiptType.Nulabel:
            return CashDeskSysStrings.GetString(2830);
          default:
            return "";
        }
      }
    }

    public ReceiptType Type
    {
      get
      {
        return receiptType;
      }
    }

    public int ReceiptSlot
    {
      get
      {
        return receiptSlot;
      }
    }

    public ReceiptItem CurrentReceiptItem
    {
      get
      {
        return currentReceiptItem;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      set
      {
        bool oldStateLock = this.BlockStatusChanged();
        try
        {
        // Only items already in receiptItems are accepted. Any other value is ignored, but the
        // status release below still runs.
        if (receiptItems.Contains(value))
        {
          // The indicator is refreshed only on a real change, while the changed event is sent even
          // when the same item is set again.
          if (currentReceiptItem != value)
            ShowArticleInfo(value);
          currentReceiptItem = value;
          Hashtable h = new Hashtable();
          h.Add(CashDeskEventInfo.Receipt, this);
          EventCenter.SendEvent(CashDeskEvents.CurrentReceiptItemChanged, h);
        }

        if (oldStateLock)
        {
          this.ReleaseStatusChanged();
          this.OnStatusChanged();
        }
        }
        finally
        {
          if (oldStateLock)
          {
            this.ReleaseStatusChanged();
          }
        }
      }
    }

    public TxtBinInfo RefundReason
    {
      get
      {
        return refundReason;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      set
      {
        Hashtable h = new Hashtable();
        // A null reason is reported to listeners as id 0.
        h.Add(CashDeskEventInfo.RefundReason, value != null ? value.Id : 0);
        h.Add(CashDeskEventInfo.Receipt, this);
        EventCenter.SendEvent(CashDeskEvents.BeforeRefundReasonChanging, h);
        // Unlike IsAvans, this setter does not suspend status notifications. The reason is stored
        // only after the permission check passes.
        if (!this.domainCommon.CheckPermission(CashierPermissions.perm_BeginRefundReceipt))
        {
          h.Add(CashDeskEventInfo.Info, CashDeskSysStrings.GetString(17));
          EventCenter.SendEvent(CashDeskEvents.SetRefundReasonFailedBecauseAccessDenied, h);
          return;
        }
        this.refundReason = value;
        EventCenter.SendEvent(CashDeskEvents.RefundReasonChanged, h);
      }
    }

    public TxtBinInfo NulabelReason
    {
      get
      {
        return nulabelReason;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      set
      {
        Hashtable h = new Hashtable();
        h.Add(CashDeskEventInfo.NulabelReason, value != null ? value.Id : 0);
        h.Add(CashDeskEventInfo.Receipt, this);
        EventCenter.SendEvent(CashDeskEvents.BeforeNulabelReasonChanging, h);
        // Same sequence as RefundReason, checked against the nulabel permission.
        if (!this.domainCommon.CheckPermission(CashierPermissions.perm_BeginNulabelReceipt))
        {
          h.Add(CashDeskEventInfo.Info, CashDeskSysStrings.GetString(17));
          EventCenter.SendEvent(CashDeskEvents.SetNulabelReasonFailedBecauseAccessDenied, h);
          return;
        }
        this.nulabelReason = value;
        EventCenter.SendEvent(CashDeskEvents.NulabelReasonChanged, h);
      }
    }

    public TxtBinInfo CancelReason
    {
      get
      {
        return cancelReason;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      set
      {
        Hashtable h = new Hashtable();
        h.Add(CashDeskEventInfo.Receipt, this);
        h.Add(CashDeskEventInfo.CancelReason, value != null ? value.Id : 0);
        EventCenter.SendEvent(CashDeskEvents.BeforeCnacelReasonChanging, h);
        // Same sequence, checked against perm_CancelReason.
        if (!this.domainCommon.CheckPermission(CashierPermissions.perm_CancelReason))
        {
          h.Add(CashDeskEventInfo.Info, CashDeskSysStrings.GetString(17));
          EventCenter.SendEvent(CashDeskEvents.SetCancelReasonFailedBecauseAccessDenied, h);
          return;
        }
        this.cancelReason = value;
        EventCenter.SendEvent(CashDeskEvents.CancelReasonChanged, h);
      }
    }

    public CashDeskPaymentType CurrentPaymentType
    {
      get
      {
        QuaneRen.MP2003.CashDesk.Globals.CashProfile profile = domainCommon.CurrentCashProfile;
        // For a refund whose sum is not forced to cash, the getter proposes the next payment type
        // from the source receipt. It counts the non-bonus payments already made and returns the
        // non-bonus offline payment at that position. Example: one non-bonus payment made, with
        // offline payments Bonus, Cash and Card, gives index 1. Bonus is skipped, Cash is position
        // 0, and Card is position 1 and is returned. If the offline list runs out, the stored type
        // is returned.
        if (this.Type == ReceiptType.Refund
            && !profile.Parameters[CashPvg.pvg_AlwaysCalcBackSumInCash])
        {
          int index = 0;
          int bonusINdex = 0;
          foreach (PaymentData p in this.payments)
          {
            if (this.IsBonusPaymentType(p.PaymentType)) continue;
            else index++;
          }
          foreach (PaymentData p in this.offlinePayments)
          {
            if (this.IsBonusPaymentType(p.PaymentType)) continue;
            else
            {
              if (index == bonusINdex) return p.PaymentType;
              else bonusINdex++;
            }
          }
        }
        return currentPaymentType;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      set
      {
        bool oldStateLock = this.BlockStatusChanged();
        try
        {
          // Setting the same type again is a no-op that sends no events.
          if (currentPaymentType == value) return;
          Hashtable h = new Hashtable();
          h.Add(CashDeskEventInfo.Receipt, this);
          h.Add(CashDeskEventInfo.PaymentType, value);
          EventCenter.SendEvent(CashDeskEvents.BeforeCurrentPaymentTypeChanging, h);
          if (!this.domainCommon.CheckPermission(CashierPermissions.perm_PayReceipt))
          {
            h.Add(CashDeskEventInfo.Info, CashDeskSysStrings.GetString(17));
            EventCenter.SendEvent(CashDeskEvents.SetCurrentPaymentTypeFailedBecauseAccessDenied, h);
            return;
          }
          // When refunds are forced to cash, changing the type on a refund needs an extra
          // permission.
          if (this.Type == ReceiptType.Refund
            && this.domainCommon.CurrentCashProfile.Parameters[CashPvg.pvg_AlwaysCalcBackSumInCash]
            && !this.domainCommon.CheckPermission(CashierPermissions.perm_AvoidRefundPaymentTypeRestriction))
          {
            h.Add(CashDeskEventInfo.Info, CashDeskSysStrings.GetString(17));
            EventCenter.SendEvent(CashDeskEvents.SetCurrentPaymentTypeFailedBecauseAccessDenied, h);
            return;
          }
          // Only types listed in usesPaymentTypes are allowed. This failure is also shown to the
          // cashier, unlike the permission failures.
          if (!this.usesPaymentTypes.Contains(value))
          {
            h.Add(CashDeskEventInfo.Info, CashDeskSysStrings.GetString(1036));
            EventCenter.SendEvent(CashDeskEvents.SetCurrentPaymentTypeFailedBecauseAccessDenied, h);
            domainCommon.ShowDomainMessage(MessageType.Error, CashDeskSysStrings.GetString(1036));
            return;
          }

          // If the bonus sum still to return on this refund is more than the bonus already paid,
          // the type is reset from the source receipt instead of being changed.
          if (this.Type == ReceiptType.Refund && domainCommon.CurrentCashProfile.Parameters[CashPvg.pvg_AlwaysCalcBackSumInCash]
            && this.PaymentBonusSumForRefund - this.BonusPaymentSum > new Money(0))
          {
            domainCommon.ShowDomainMessage(MessageType.Error, CashDeskSysStrings.GetString(1224));
            SetPaymentTypeFromRefund();
            return;
          }
          // если мы переходим на бонусную оплату или уходим с неё, то необходимо вывести информацию об этом и на другое табло
          if (this.IsPaymentMode)
          {
            // These tests run before the assignment, so currentPaymentType still holds the old
            // type in the second test.
            if (this.IsBonusPaymentType(value))
            {
              this.ShowBonusInfoOnPrinter();
            }
            else if (this.IsBonusPaymentType(currentPaymentType))
            {
              this.ShowPaymentInfoOnPrinter();
            }
          }
          currentPaymentType = value;

          // The status notification goes out before CurrentPaymentTypeChanged is sent.
          if (oldStateLock)
          {
            this.ReleaseStatusChanged();
            this.OnStatusChanged();
          }
          EventCenter.SendEvent(CashDeskEvents.CurrentPaymentTypeChanged, h);
        }
        finally
        {
          if (oldStateLock)
          {
            this.ReleaseStatusChanged();
          }
        }

      }
    }

    public DiscValues ReceiptDiscount
    {
      get
      {
        return receiptDiscount;
      }
    }

    /// <summary>
    /// Фискальный номер чека
    /// </summary>
    public string FiscalNumber
    {
      get
      {
        return fiscalNumber;
      }
    }

    /// <summary>
    /// Номер Z-отчета
    /// </summary>
    public string ZReportNumber
    {
      get
      {
        return zReportNumber;
      }
    }

    /// <summary>
    /// фискальный UID чека
    /// </summary>
    public string FiscalUid
    {
      get
      {
        return fiscalUid;
      }
    }

    /// <summary>
    /// Код кассового чека, к которому фискально оформляется возврат.
    /// </summary>
    public string RefundReasonReceipt
    {
      get
      {
        // Without a source receipt, the refund-source properties return an empty string or 0.
        if (this.refundReceiptReason != null)
        {
          return this.refundReceiptReason.FRecNum;
        }
        else
        {
          return "";
        }
      }
    }

    /// <summary>
    /// Дата и время кассового чека, к которому фискально оформляется возврат.
    /// </summary>
    public string RefundReasonSalesTime
    {
      get
      {
        if (this.refundReceiptReason != null)
        {
          return this.refundReceiptReason.SalesTime;
        }
        else
        {
          return "";
        }
      }
    }

    /// <summary>
    /// Код кассового чека, к которому оформлен возврат.
    /// </summary>
    public int RefundReasonSystemReceipt
    {
      get
      {
        if (this.refundReceiptReason != null)
        {
          return this.refundReceiptReason.SRecNum;
        }
        else
        {
          return 0;
        }
      }
    }

    /// <summary>
    /// Карта, по которой оформляется возврат.
    /// </summary>
    public string RefundReasonCardId
    {
      get
      {
        if (this.refundReceiptReason != null)
        {
          return this.refundReceiptReason.DCardId;
        }
        else
        {
          return "";
        }
      }
    }

    #endregion // Прочие свойства

    #region Коллекции

    /// <summary>
    /// Код торговой развязки, к которому фискально оформляется возврат.
    /// </summary>
    public int RefundReasonSareaId
    {
      get
      {
        return this.refundReceiptReason != null ? this.refundReceiptReason.SareaId : 0;
      }
    }

    /// <summary>
    /// Код системы, к которому фискально оформляется возврат.
    /// </summary>
    public int RefundReasonSystemId
    {
      get
      {
        return this.refundReceiptReason != null ? this.refundReceiptReason.SystemId : 0;
      }
    }

    /// <summary>
    /// Код сессии, к которому фискально оформляется возврат.
    /// </summary>
    public int RefundReasonSessId
    {
      get
      {
        return this.refundReceiptReason != null ? this.refundReceiptReason.SessId : 0;
      }
    }

    /// <summary>
    /// Оффлайн товарные позиции чека
    /// </summary>
    public OfflineReceiptItem[] RefundReceiptItems
    {
      get
      {
        // Returns a new array holding every offline item, whether selected or not.
        return offlineReceiptItems.ToArray();
      }
    }

    /// <summary>
    /// Товарные позиции чека
    /// </summary>
    public ReceiptItem[] ReceiptItems
    {
      get
      {
        CashProfile profile = domainCommon.CurrentCashProfile;
        // Whether cancelled items appear depends on this profile flag. Callers that must skip them
        // either check IsCancel themselves or use ReceiptItemsWithoutCancel.
        bool showCancelItems = profile.Parameters[CashPvg.pvg_ShowCanceledArticles];

        return this.GetReceiptItems(showCancelItems);
      }
    }

    /// <summary>
    /// Товарные позиции чека без модификаторов
    /// </summary>
    public ReceiptItem[] ReceiptItemsWithoutModificators
    {
      get
      {
        List<ReceiptItem> result = new List<ReceiptItem>();

        // Built from ReceiptItems, so it follows the same profile flag for cancelled items.
        foreach (ReceiptItem receiptItem in this.ReceiptItems)
        {
          if (!receiptItem.IsModificator)
          {
            result.Add(receiptItem);
          }
        }

        return result.ToArray();
      }
    }

    /// <summary>
    /// Товарные позиции чека без учета канцелированных
    /// </summary>
    public ReceiptItem[] ReceiptItemsWithoutCancel
    {
      get
      {
        return this.GetReceiptItems(false);
      }
    }

    public bool ContainsUkz(string ukz)
    {
      foreach (var receiptItem in this.ReceiptItemsWithoutCancel)
      {
        // Only items that require a Ukz, or accept either code and have a Ukz filled in, are
        // compared, using exact string equality. Returns false when no item matches or the receipt
        // is empty.
        if (receiptItem.NeedUkzEnter || (receiptItem.NeedSiOrUkzEnter && !string.IsNullOrEmpty(receiptItem.Ukz)))
        {
          if (receiptItem.Ukz == ukz)
          {
            return true;
          }
        }
      }
      return false;
    }

    /// <summary>
    /// Returns the number of active lines, and through the out values how many of them carry an Si
    /// or a Ukz. Payment receipts count non-cancelled items, while refunds count offline items with
    /// a non-empty selected count. A closed receipt or any other type gives zeros.
    /// </summary>
    public int GetQtyItems(out int qtySi, out int qtyUkz)
    {
      int result = 0;
      // The out values are set first, so every path returns them as at least 0.
      qtySi = 0;
      qtyUkz = 0;

      if (IsOpen)
      {
        if (Type == ReceiptType.Payment)
        {
          foreach (var receiptItem in this.receiptItems)
          {
            if (!receiptItem.IsCancel)
            {
              result++;
              if (!String.IsNullOrEmpty(receiptItem.Si))
              {
                qtySi++;
              }
              if (!String.IsNullOrEmpty(receiptItem.Ukz))
              {
                qtyUkz++;
              }
            }
          }
        }
        else if (Type == ReceiptType.Refund)
        {
          foreach (OfflineReceiptItem receiptItem in this.offlineReceiptItems)
          {
            if (!receiptItem.SelectedCount.IsEmpty)
            {
              result++;
              if (!String.IsNullOrEmpty(receiptItem.Si))
              {
                qtySi++;
              }
              if (!String.IsNullOrEmpty(receiptItem.Ukz))
              {
                qtyUkz++;
              }
            }
          }
        }
      }

      return result;
    }

    public bool ContainsSi(string si)
    {
      foreach (ReceiptItem receiptItem in ReceiptItemsWithoutCancel)
      {
        // Same rule as ContainsUkz, applied to the Si code.
        if (receiptItem.NeedSiEnter || (receiptItem.NeedSiOrUkzEnter && !string.IsNullOrEmpty(receiptItem.Si)))
        {
          if (receiptItem.Si == si)
          {
            return true;
          }
        }
      }
      return false;
    }

    public bool ContainsRefundSi(string si)
    {
      foreach (OfflineReceiptItem receiptItem in this.RefundReceiptItems)
      {
        // Only offline items selected for the refund are checked.
        if (!receiptItem.SelectedCount.IsEmpty)
        {
          if (receiptItem.IsNeedSi || (receiptItem.IsNeedSiOrUkz && !string.IsNullOrEmpty(receiptItem.Si)))
          {
            if (receiptItem.Si == si)
            {
              return true;
            }
          }
        }
      }
      return false;
    }

    public bool ContainsRefundUkz(string ukz)
    {
      foreach (OfflineReceiptItem receiptItem in this.RefundReceiptItems)
      {
        if (!receiptItem.SelectedCount.IsEmpty)
        {
          if (receiptItem.IsNeedUkz || (receiptItem.IsNeedSiOrUkz && !string.IsNullOrEmpty(receiptItem.Ukz)))
          {
            if (receiptItem.Ukz == ukz)
            {
              return true;
            }
          }
        }
      }
      return false;
    }

    /// <summary>
    /// Keeps list order and returns a new array each time. With showCancelItems false, cancelled
    /// items are dropped.
    /// </summary>
    protected ReceiptItem[] GetReceiptItems(bool showCancelItems)
    {
      ArrayList result = new ArrayList();

      foreach (ReceiptItem receiptItem in receiptItems)
      {
        if (showCancelItems || !receiptItem.IsCancel)
        {
          result.Add(receiptItem);
        }
      }
      return (ReceiptItem[])result.ToArray(typeof(ReceiptItem));
    }

    public int PriceLevelId
    {
      get
      {
        return priceLevelId;
      }
    }

    public PriceLevelInfo[] PriceLevels
    {
      get
      {
        // Copies the ArrayList into a typed array on each read.
        return (PriceLevelInfo[])priceLevels.ToArray(typeof(PriceLevelInfo));
      }
    }

    public string[] CouponCodes
    {
      get
      {
        return couponCodes.ToArray();
      }
    }

    #endregion	//Коллекции

    #region BankTerminal

    public bool BankTerminalIsOffline
    {
      get
      {
        // Without a terminal manager, the terminal is reported as not offline.
        if (this.bankTerminalManager == null)
        {
          return false;
        }
        return this.BankTerminalManager.BankTerminal.IsOffline;
      }
    }

    #endregion	//BankTerminal

    #region Property with local field
    private bool IsSelectItemForRefund
    {
      get
      {
        // True only for a refund receipt with at least one offline item whose selected count is
        // not empty.
        if (this.receiptType == ReceiptType.Refund)
        {
          foreach (OfflineReceiptItem item in this.offlineReceiptItems)
          {
            if (!item.SelectedCount.IsEmpty)
            {
              return true;
            }
          }
        }
        return false;
      }
    }

    private bool IsSelectItemForNulabel
    {
      get
      {
        // Same test as IsSelectItemForRefund, for nulabel receipts.
        if (this.receiptType == ReceiptType.Nulabel)
        {
          foreach (OfflineReceiptItem item in this.offlineReceiptItems)
          {
            if (!item.SelectedCount.IsEmpty)
            {
              return true;
            }
          }
        }
        return false;
      }
    }
    #endregion

    #region Property wirh only getterss

    private int OfflineReceiptItemCount
    {
      get
      {
        int result = 0;
        // Counts the selected offline items regardless of receipt type.
        foreach (OfflineReceiptItem item in this.offlineReceiptItems)
        {
          if (!item.SelectedCount.IsEmpty) result++;
        }
        return result;
      }
    }

    public int CashierId
    {
      get
      {
        return cashierId;
      }
    }

    public string CashierName
    {
      get
      {
        return cashierName;
      }
    }

    public DateTime OpenTime
    {
      get
      {
        return openTime;
      }
    }

    #endregion

    #region Printing
    /// <summary>
    /// The base class blocks operations only while printing. Subclasses may extend the condition.
    /// </summary>
    protected virtual bool OperationsBlocked
    {
      get
      {
        return IsPrinting;
      }
    }

    public bool IsPrinted
    {
      get
      {
        CashProfile profile = domainCommon.CurrentCashProfile;
        // The primary and secondary receipts count only when their printing is turned on. The
        // other checks scan items and queues and are true on an empty receipt.
        return (PrimaryReceiptPrinted || !IsPrintPrimary)
            && (SecondaryReceiptPrinted || !IsPrintSecondary)
            && OnlineArticlesPrinted
            && TicketsPrinted
            && CashIOPrinted
            && SecondaryPrintMessagePrinted ;
      }
    }

    internal bool BlockCreateCanceledItemForRestaurant
    {
      get { return this.blockCreateCanceledItemForRestaurant; }
      set { this.blockCreateCanceledItemForRestaurant = value; }
    }

    public bool IsNeedChangePaymentSum
    {
      get
      {
        // Nulabel receipts never ask to change the payment sum.
        if (Type == ReceiptType.Nulabel)
        {
          return false;
        }
        CashProfile profile = domainCommon.CurrentCashProfile;
        // Bonus refunds under the cash-only refund rule are excluded as well.
        if (Type == ReceiptType.Refund
            && profile.Parameters[CashPvg.pvg_AlwaysCalcBackSumInCash]
            && IsBonusPaymentType(CurrentPaymentType))
        {
          return false;
        }

        // Otherwise a change is needed when a rest sum remains and one of these holds: the profile
        // allows changing the total, the type is a bonus type, or it is not a bank terminal type.
        // Example: a rest of 50 with a non-bonus bank terminal type and pvg_ChangeTotal_Cash off
        // gives false.
        return RestSum != new Money(0)
               && ((profile.Parameters[CashPvg.pvg_ChangeTotal_Cash])
                   || IsBonusPaymentType(CurrentPaymentType)
                   || !IsBankTerminalPaymentType(CurrentPaymentType));
      }
    }
    
    #endregion

    #region	Tariffication
    /// <summary>
    /// Base receipts have no tariffication. Subclasses override this property and
    /// TarifficationCode.
    /// </summary>
    protected virtual bool UseTariffication
    {
      get
      {
        return false;
      }
    }

    protected virtual int? TarifficationCode
    {
      get
      {
        return 0;
      }
    }


    public ReceiptItem TarifficationItem
    {
      get
      {
        // Returns the first tariffication item that is not stopped, scanning receiptItems
        // including cancelled ones. Returns null when there is none.
        foreach (ReceiptItem item in receiptItems)
        {
          if (item.IsTariffication && item.TarifficationStatus != ReceiptItem.ReceiptItemTarifficationStatus.Stopped)
          {
            return item;
          }
        }
        return null;
      }
    }
    #endregion
  }

}
