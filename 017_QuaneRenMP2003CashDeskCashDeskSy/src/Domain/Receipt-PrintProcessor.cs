/*
 * Holds the print-related state of a receipt. Message queues are filled under the instance lock
 * and read by the printing side. Checks tell whether online articles, tickets and warranties still
 * need printing, and a ticket number is derived from stored counters. The "printed" checks skip
 * cancelled items, so an empty receipt counts as printed. SetOnlineArticleExtParameters repeats a
 * domain action until the entered values pass validation or the cashier stops.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using static QuaneRen.Globals.Log;


using QuaneRen.MP2003.CashDesk.Globals;
using QuaneRen.MP2003.CashDesk.Globals.Exceptions;
using QuaneRen.MP2003.CashDesk.Globals.OnlineArticleServices;

using QuaneRen.MP2003.Globals.CashDesk.MessageService;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.Domain
{
  public partial class Receipt
  {
    #region IReceiptPrint Members

    #region POST_COMMANDS

    /// <summary>
    /// Returns a new array on each call, so callers cannot change the queue through it.
    /// </summary>
    public MessageInfo[] PaymentWindowMessages { get { return this.paymentWindowMessages2.ToArray(); } }

    /// <summary>
    /// Synchronized locks on this receipt instance, so concurrent adds to the same list are
    /// serialized.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddPaymentWindowMessage(MessageInfo message)
    {
      this.paymentWindowMessages2.Add(message);
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddBottomPrintMessage(MessageInfo message)
    {
      this.bottomPrintMessages2.Add(message);
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddSecondaryPrintMessage(MessageInfo message)
    {
      this.secondaryPrintMessages2.Add(message);
    }

    /// <summary>
    /// The queue counts as printed once its list is empty, so printed messages have to be removed
    /// from the list that IReceiptPrint.SecondaryPrintMessages returns. IsPrinted depends on this.
    /// </summary>
    public bool SecondaryPrintMessagePrinted
    {
      get
      {
        return this.secondaryPrintMessages2.Count == 0;
      }
    }

    /// <summary>
    /// Hands out the live list rather than a copy, which is what lets the printing side remove
    /// entries from it.
    /// </summary>
    List<MessageInfo> IReceiptPrint.SecondaryPrintMessages
    {
      get
      {
        return this.secondaryPrintMessages2;
      }
    }

    #endregion
  

    #region OPERATORS_MESSAGES

    List<MessageInfo> IReceiptPrint.BankTerminalSlips
    {
      get
      {
        return this.bankTerminalSlips;
      }
    } 

    List<MessageInfo> IReceiptPrint.BankTerminalClientSlips
    {
      get
      {
        return this.bankTerminalClientSlips;
      }
    }

    #endregion

    #region ONLINE_ARTICLE

    private void LoadOnlineArticleInfo()
    {
      // ReceiptItems may include cancelled items depending on the profile, so IsCancel is checked
      // again here. Items whose info is already loaded are skipped.
      foreach (ReceiptItem item in ReceiptItems)
      {
        if (!item.IsCancel && item.IsOnlineArticle && !item.OnlineInfoWasLoaded)
        {
          item.LoadOnlineInfo();
        }
      }
    }

    public bool OnlineArticlesPrinted
    {
      get
      {
        foreach (ReceiptItem item in ReceiptItems)
        {
          if ((!item.IsCancel) && item.IsOnlineArticle && (!item.OnlineInfoPrinted))
          {
            return false;
          }
        }
        return true;
      }
    }

    private bool SetOnlineArticleExtParameters(ReceiptItem newItem)
    {
      OnlineArticleTransactionInfo transactionInfo;

      // Reading this property can throw. The failure is logged, shown to the cashier and treated
      // as a rejected article.
      try
      {
        transactionInfo = newItem.OnlineArticleTransactionInfo;
      }
      catch (Exception ex)
      {
        Log.Write(ex, this);
        domainCommon.ShowDomainMessage(MessageType.Error, ex.Message);
        return false;
      }

      if (transactionInfo == null)
      {
        domainCommon.ShowDomainMessage(MessageType.Error, CashDeskSysStrings.GetString(1179));
        return false;
      }

      bool needFill = false;
      if (transactionInfo.Parameters != null)
      {
        foreach (var param in transactionInfo.Parameters)
        {
          if (param.NeedFill)
          {
            needFill = true;
            break;
          }
        }
      }

      // When no parameter needs filling, the info is validated once without any dialog.
      if (!needFill)
      {
        try
        {
          newItem.CheckOnlineArticleTransactionInfo(transactionInfo);
          return true;
        }
        catch (Exception ex)
        {
          Log.Write(ex, this);
          domainCommon.ShowDomainMessage(MessageType.Error, ex.Message);
          return false;
        }
      }

      bool next = true;
      bool result = false;
     
      while (next)
      {
        // The action's first result element tells whether the cashier confirmed the entry. False
        // ends the loop with result still false.
        object[] b = domainCommon.RunDomainAction(DomainActions.OnlineArtExtParamsEnter, transactionInfo.Parameters);
        next = (bool)b[0];
        if (next)
        {
          try
          {
            newItem.CheckOnlineArticleTransactionInfo(transactionInfo);
            result = true;
          }
          catch (OnlineArticleContinueException)
          {
            continue;
          }
          catch (Exception ex)
          {
            Log.Write(ex, this);
            // Any other failure is logged and shown, except an MPDomainException with an empty
            // message, which is only logged. The dialog then opens again.
            if ((!(ex is MPDomainException)) || (!string.IsNullOrEmpty(ex.Message)))
            {
              domainCommon.ShowDomainMessage(MessageType.Error, ex.Message);
            }
            continue;
          }
          break;
        }
      }
      return result;
    }

    #endregion

    #region Гарантия

    public bool NeedPrintWarranty
    {
      get
      {
        // A missing warranty template, or a failure while reading it, means no warranty printing
        // at all.
        try
        {
          if (this.domainCommon.CurrentCashProfile.Parameters.WarrantyTemplate == null)
          {
            return false;
          }
        }
        catch (Exception ex)
        {
          Log.Write(ex, this);
          domainCommon.ShowDomainMessage(MessageType.Error, ex.Message);
          return false;
        }

        foreach (ReceiptItem item in ReceiptItems)
        {
          // Keep this filter identical to the one in ReceiptItemsForWarranty, so the flag and the
          // item list agree.
          if (!item.IsCancel && item.WarrantyPeriod > 0 && !item.NeedPrintWarranty)
            return true;
        }
        return false;
      }
    }

    public ReceiptItem[] ReceiptItemsForWarranty
    {
      get
      {
        ArrayList result = new ArrayList();
        foreach (ReceiptItem item in ReceiptItems)
        {
          if (!item.IsCancel && item.WarrantyPeriod > 0 && !item.NeedPrintWarranty)
            result.Add(item);
        }
        return (ReceiptItem[])result.ToArray(typeof(ReceiptItem));
      }
    }

    #endregion

    #region Бланки

    public bool TicketsPrinted
    {
      get
      {
        foreach (ReceiptItem item in ReceiptItems)
        {
          // True when no non-cancelled ticket item is left unprinted, and also on an empty
          // receipt.
          if (!item.IsCancel && item.IsTicket && !item.TicketPrinted)
            return false;
        }
        return true;
      }
    }

    /// <summary>
    /// Builds the number from the stored sales record counter, plus one, plus the number of
    /// payments, plus the item's 1-based position in receiptItems. Example: a stored 100, 2
    /// payments and the item third in the list give 100+1+2+3 = 106. The field list includes
    /// cancelled items. An item not in the list gets the count of all items.
    /// </summary>
    private int GetSalesNumForTicket(ReceiptItem item)
    {
      int result = 0;
      cashReqGateway.LoadAllData();
      // The requisite is looked up by its upper-cased key. A missing row starts the count from
      // zero.
      ReceiptDataSet.CASHREQRow salesNum = dataSet.CASHREQ.FindByREQKEY(CashReqKey.key_SalesRecNum.ToString().ToUpper());
      if (salesNum != null)
      {
        result = salesNum.REQVALUE;
      }
      result++;
      result += payments.Count;
      foreach (ReceiptItem rec in receiptItems)
      {
        result++;
        if (ReferenceEquals(rec, item))
          break;
      }
      return result;
    }

    #endregion

    #region Справка, если продается алкоголь

    /// <summary>
    /// Флаг необходимости печати ссылки с QR-кодом. 
    /// </summary>
    public bool IsPrintToQrLink
    {
      get
      {
        return isPrintToQrLink;
      }
      set 
      {
        isPrintToQrLink = value;
      }
    }

    public int? AgeLimit
    {
      get
      {
        return this.ageLimit;
      }
      set
      {
        this.ageLimit = value;
      }
    }

    #endregion Справка, если продается алкоголь

    public bool IsWebRestaurant
    {
      get
      {
        return this.isWebRestaurant;
      }
      set
      {
        this.isWebRestaurant = value;
      }
    }

    /// <summary>
    /// When unset, the current time is returned and read afresh on each call, so two reads can
    /// differ until a value is assigned.
    /// </summary>
    public DateTime DiscountDateTime
    {
      get
      {
        if (!this.discountDateTime.HasValue)
        {
          return DateTime.Now;
        }
        return this.discountDateTime.Value;
      }
      set
      {
        this.discountDateTime = value;
      }
    }

    public bool ReceiptDiscountActive
    {
      get
      {
        return this.receiptDiscountActive;
      }
      set
      {
        this.receiptDiscountActive = value;
      }
    }

    public bool ReceiptBonusActive
    {
      get
      {
        return this.receiptBonusActive;
      }
      set
      {
        this.receiptBonusActive = value;
      }
    }

    #endregion
  }
}
