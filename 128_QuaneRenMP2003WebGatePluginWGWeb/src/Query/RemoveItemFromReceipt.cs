/*
 * Removes goods from the session's open receipt, either a whole item or part of its quantity.
 * ExecuteQuery requires a pack id parameter, reads an optional quantity, resolves the session and
 * finds the first receipt item with that pack id, then either lowers its quantity or cancels it.
 * Known failures are raised as WCDPluginException carrying a result code, which the catch turns
 * into the response code; any other exception becomes InternalError.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using System.Text;

using QuaneRen.Globals;
using QuaneRen.MP2003.Globals;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.Wrappers;
using QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Service;
using QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Support;

namespace QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Query
{
    public class RemoveItemFromReceipt : ReceiptProcessQuery
    {
        #region Initialize

        public RemoveItemFromReceipt()
        {
            this.QueryID = "E9491EE0-085D-4fbd-A811-C46FB2BCE7B8";
            this.Name = RemoveItemFromReceiptConst.QueryName;
            this.Description = CultureStrings.RemoveItemFromReceiptDesc;
        }

        public override void Iniialize()
        {
            base.Iniialize();

            this.IsInitialized = true;
        }

        #endregion Initialize

        #region AbstractSimpleQuery

        public override DataSet ExecuteQuery(
            NameValueCollection queryParams,
            DataProvider dataProvider,
            byte[] body,
            Encoding encoding)
        {
            if (!this.IsInitialized)
            {
                throw new MPException(CultureStrings.QueryNotInitialized);
            }

            // The pack id is checked before the session, so a malformed request is rejected with
            // WrongArgumentFormat without touching the session.
            int? packID = this.ConvertToInt32(queryParams[RemoveItemFromReceiptConst.PackID]);
            if (!packID.HasValue)
            {
                string paramErrorMessage = string.Format(CultureStrings.ArgumentError, RemoveItemFromReceiptConst.PackID);
                Log.Write(paramErrorMessage, Log.MessageType.Error);
                return this.GetResultDataSet(ResultCode.WrongArgumentFormat, paramErrorMessage);
            }

            // If this yields no value, the whole item is cancelled; if it yields a value, that
            // amount is subtracted.
            decimal? quantity = this.ConvertToDecimal(queryParams[RemoveItemFromReceiptConst.Quantity]);

            UserSessionImplementation currentSession;
            DataSet result = this.VerifyUserSession(queryParams[PluginConst.SessionGuidCookieName], out currentSession);
            if (result != null || currentSession == null)
            {
                return result;
            }

            try
            {
                SimpleReceiptItem[] receiptItems = currentSession.Receipt.GetReceiptItems();
                int? itemID = null;
                // Placeholder quantity that is used only when a matching item is found, since
                // itemID stays null otherwise.
                Quantity itemGuantity = new Quantity();
                // Only the first item with the pack id is taken; any later item with the same pack
                // is left alone.
                foreach (SimpleReceiptItem item in receiptItems)
                {
                    if (item.PackID == packID.Value)
                    {
                        itemID = item.ItemID;
                        itemGuantity = item.Quantity;

                        break;
                    }
                }

                if (itemID.HasValue)
                {
                    if (quantity.HasValue)
                    {
                        // The amount to remove borrows the item's type and partial type, so the
                        // subtraction works on like quantities.
                        Quantity quantityForCanceling = 
                            new Quantity(quantity.Value, itemGuantity.Type, itemGuantity.PartialType);
                        Quantity resultQuantity = itemGuantity - quantityForCanceling;
                        // Only a positive remainder is kept. Removing 2 from 5 sets 3, while
                        // removing 5 or more from 5 is rejected as a wrong argument instead of
                        // cancelling the item.
                        if (resultQuantity.Amount > 0)
                        {
                            currentSession.Receipt.SetItemQuantity(itemID.Value, resultQuantity);
                        }
                        else
                        {
                            throw new WCDPluginException(
                                string.Format(CultureStrings.PackQuantityIsWrong, packID.Value),
                                (int)ResultCode.WrongArgumentFormat);
                        }
                    }
                    else
                    {
                        currentSession.Receipt.CancelReceiptItem(itemID.Value);
                    }
                }
                else
                {
                    // A pack id that is not on the receipt is reported as a wrong argument, with
                    // the pack id in the message.
                    throw new WCDPluginException(
                        string.Format(CultureStrings.PackIsAbsentInReceipt, packID.Value),
                        (int)ResultCode.WrongArgumentFormat);
                }
            }
            catch (WCDPluginException excp)
            {
                Log.Write(excp.Message, Log.MessageType.Error);
                // The code carried by the exception becomes the response's result code.
                return this.GetResultDataSet((ResultCode)excp.ResultCode, excp.Message);
            }
            catch (Exception excp)
            {
                Log.Write(excp.Message, Log.MessageType.Error);
                return this.GetResultDataSet(ResultCode.InternalError, excp.Message);
            }

            return this.GetResultDataSet(ResultCode.Ok);
        }

        #endregion AbstractSimpleQuery
    }
}
