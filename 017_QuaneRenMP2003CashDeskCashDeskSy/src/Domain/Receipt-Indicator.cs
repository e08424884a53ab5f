/*
 * Drives the customer indicator's two lines from the receipt's state. ShowIndicatorInfo picks one
 * of three screens: payment totals while in payment mode, the selected item when there is one, or
 * an idle message otherwise. It then always passes the whole receipt to the additional display.
 * Money values use the "N" or "F" format string, chosen by the profile's pvg_DisplayFloatPrice
 * flag.
 */
using System.Runtime.CompilerServices;
using System.Text;

using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using static QuaneRen.Globals.Log;

using QuaneRen.MP2003.CashDesk.Globals;
using QuaneRen.MP2003.CashDesk.Globals.Exceptions;
using QuaneRen.MP2003.CashDesk.Globals.OnlineArticleServices;

using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.Globals.CashDesk.MessageService;



namespace QuaneRen.MP2003.CashDesk.CashDeskSys.Domain
{
  public partial class Receipt
  {
    private void ShowArticleInfo(ReceiptItem item)
    { 
      // Text supplied by the item wins over the generated text. A single string fills only the
      // upper line and leaves the lower line as it was.
      if (item.IndicatorStrings != null && item.IndicatorStrings.Length > 0)
      {
        DeviceManager.GetUniqueInstance().IndicatorManager.ShowMessage(
        item.IndicatorStrings[0], (int)LinePositions.Up);
        if (item.IndicatorStrings.Length > 1)
        {
          DeviceManager.GetUniqueInstance().IndicatorManager.ShowMessage(
              item.IndicatorStrings[1], (int)LinePositions.Down);
        }
      }
      else
      {
        DeviceManager.GetUniqueInstance().IndicatorManager.ShowMessage(
          item.ArticleName, (int)LinePositions.Up);

        // The "{1}x{0}" pattern swaps the arguments, so the count comes before the price: a count
        // of 2 and a price of 10 read as 2x10 in the chosen formats. The receipt total goes with
        // it as the line's second value.
        DeviceManager.GetUniqueInstance().IndicatorManager.ShowMessage(
          string.Format("{1}x{0}", item.Price.ToString(CurrentCashProfile.Parameters[CashPvg.pvg_DisplayFloatPrice] ? "N" : "F"), item.Count.ToString("F")),
          ReceiptSum.ToString(CurrentCashProfile.Parameters[CashPvg.pvg_DisplayFloatPrice] ? "N" : "F"), (int)LinePositions.Down);
      }
    }
    
    private void ShowPaymentInfo()
    {
      DeviceManager.GetUniqueInstance().IndicatorManager.ShowMessage(
        CashDeskSysStrings.GetString(85), ReceiptSum.ToString(CurrentCashProfile.Parameters[CashPvg.pvg_DisplayFloatPrice] ? "N" : "F"), (int)LinePositions.Up);
      // The lower line shows a positive change first, then a positive total discount. Otherwise it
      // is cleared, so values from an earlier screen do not stay visible.
      if (this.ChangeSum > new Money(0))
      {
        DeviceManager.GetUniqueInstance().IndicatorManager.ShowMessage(
          CashDeskSysStrings.GetString(86), this.ChangeSum.ToString(CurrentCashProfile.Parameters[CashPvg.pvg_DisplayFloatPrice] ? "N" : "F"), (int)LinePositions.Down);
      }
      else if (this.TotalDiscount > new Money(0))
      {
        DeviceManager.GetUniqueInstance().IndicatorManager.ShowMessage(
          CashDeskSysStrings.GetString(126), this.TotalDiscount.ToString(CurrentCashProfile.Parameters[CashPvg.pvg_DisplayFloatPrice] ? "N" : "F"), (int)LinePositions.Down);
      }
      else
      {
        DeviceManager.GetUniqueInstance().IndicatorManager.ShowMessage(string.Empty,
          (int)LinePositions.Down);

      }
    }

    private void ShowCashFree()
    {
      DeviceManager.GetUniqueInstance().IndicatorManager.ShowMessage(
          CashDeskSysStrings.GetString(88), (int)LinePositions.Up);
      // Clears the lower line so nothing from an item or payment screen is left behind.
      DeviceManager.GetUniqueInstance().IndicatorManager.ShowMessage(string.Empty,
          (int)LinePositions.Down);
    }

    public void ShowIndicatorInfo()
    {
      if (this.IsOpen)
      {
        if (this.IsPaymentMode)
          ShowPaymentInfo();
        else if (this.CurrentReceiptItem != null)
          ShowArticleInfo(this.CurrentReceiptItem);
        else
          ShowCashFree();
      }
      else
      {
        ShowCashFree();
      }
      // This runs on every path, including a closed receipt.
      DeviceManager.GetUniqueInstance().IndicatorManager.ShowAddDisplayReceiptInfo(this);
    }
  }
}
