/*
 * Pays the whole sum of the session's receipt with a chosen payment type and replies with a
 * one-row table identifying the paid receipt. ExecuteQuery validates the type and verifies the
 * session. It then attaches a discount card if one is given, sets the payment type, pays, builds
 * the row through GetReceiptTable and closes the receipt. Iniialize builds the reply table's
 * schema in receiptDataTable, which GetReceiptTable clones for each call, so Iniialize must run
 * before any request.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using QuaneRen.Globals;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Service;
using QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Support;
using QuaneRen.MP2003.Wrappers;

namespace QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Query
{
	public class ExecutePayment : ReceiptProcessQuery
	{
		/// <summary>
		/// Schema template with system number, sales area, system and session columns; rows are
		/// never added to it.
		/// </summary>
		private DataTable receiptDataTable;

		public ExecutePayment() 
		{
			QueryID = "D4629130-150A-4b79-B716-6FD465C452E8";
			Name = ExecutePaymentConst.QueryName;
			Description = CultureStrings.ExecutePaymentDesc;
		}

		public override void Iniialize()
		{
			base.Iniialize();
			receiptDataTable = new DataTable(ExecutePaymentConst.ReceiptTableName);
			receiptDataTable.Columns.Add(ExecutePaymentConst.SystemNumber, typeof(int));
			receiptDataTable.Columns.Add(ExecutePaymentConst.SAreaID, typeof(int));
			receiptDataTable.Columns.Add(ExecutePaymentConst.SystemID, typeof(int));
			receiptDataTable.Columns.Add(ExecutePaymentConst.SessionID, typeof(int));
			IsInitialized = true;
		}

		public override DataSet ExecuteQuery(NameValueCollection queryParams, DataProvider dataProvider, byte[] body, System.Text.Encoding encoding)
		{
			if (!IsInitialized)
			{
				throw new MPException(CultureStrings.QueryNotInitialized);
			}
			
			CashDeskPaymentType paymentType = CashDeskPaymentType.Unknown;
			int? iPaymentType = ConvertToInt32(queryParams[ExecutePaymentConst.PaymentType]);
            // A number that is not a defined CashDeskPaymentType leaves the type Unknown. A
            // missing parameter, a number naming no member, and an explicit Unknown value all end
            // in ArgumentError below.
            if (iPaymentType.HasValue && Enum.IsDefined(typeof(CashDeskPaymentType), iPaymentType.Value))
			{
				paymentType = (CashDeskPaymentType) iPaymentType.Value;
			}
			if (!iPaymentType.HasValue || paymentType == CashDeskPaymentType.Unknown)
			{
				string errMsg = string.Format(CultureStrings.ArgumentError, ExecutePaymentConst.PaymentType);
				Log.Write(errMsg, Log.MessageType.Error);
				return GetResultDataSet(ResultCode.ArgumentError, errMsg);
			}

		    string cardCode = queryParams[ExecutePaymentConst.CardCode];

            UserSessionImplementation uSession;
            DataSet retVal = VerifyUserSession(queryParams[PluginConst.SessionGuidCookieName], out uSession);
			if (retVal != null || uSession == null) {
				return retVal;
			}

			DataTable resultTable = null;
			try
			{
                // Unlike the add queries, the card is applied before payment, so a card failure
                // returns CardCodeError with nothing paid.
                if (!String.IsNullOrEmpty(cardCode))
                {
                    string currentCardCode = uSession.Receipt.ReceiptDiscount != null && uSession.Receipt.ReceiptDiscount.Client != null ? uSession.Receipt.ReceiptDiscount.Client.CardCode : String.Empty;
                    if (String.Compare(cardCode, currentCardCode, true) != 0 && !uSession.Receipt.AddDiscountCard(cardCode))
                    {
                        string errMsg = string.Format(CultureStrings.ArgumentError, AddItemToReceiptConst.CardCode) + Environment.NewLine + uSession.Receipt.LastMessage;
                        Log.Write(errMsg, Log.MessageType.Error);
                        return GetResultDataSet(ResultCode.CardCodeError, errMsg);
                    }
                }

                // A type the receipt refuses returns PaymentTypeError with the receipt's message,
                // before any payment.
                if (!uSession.Receipt.SetPaymentType(paymentType))
                {
                    Log.Write(uSession.Receipt.LastMessage, Log.MessageType.Error);
                    return GetResultDataSet(ResultCode.PaymentTypeError, uSession.Receipt.LastMessage);
                }

				// The system number is read before Payment and CloseReceipt run, and the row is
				// built before closing, so the reply describes the paid receipt.
				int sysNumber = uSession.Receipt.SystemNumber;
				// The amount passed is the receipt's full ReceiptSum.
				uSession.Receipt.Payment(uSession.Receipt.ReceiptSum);
				// A filled clone is built for this reply; the field keeps only the schema.
				resultTable = GetReceiptTable(sysNumber, uSession.Receipt);
				// Closing happens inside the try, so a throw here gives InternalError even though
				// Payment has already run.
				CloseReceipt(uSession.Receipt);
			}
			catch (Exception ex)
			{
				Log.Write(ex.Message, Log.MessageType.Error);
				return GetResultDataSet(ResultCode.InternalError, ex.Message);
			}
			// The one-row receipt table is appended to the success set.
			DataSet resultDataSet = GetResultDataSet(ResultCode.Success);
			resultDataSet.Tables.Add(resultTable);
			return resultDataSet;
		}

		/// <summary>
		/// receiptNumber is the system number taken before payment; the other three values are read
		/// from the receipt at call time.
		/// </summary>
		private DataTable GetReceiptTable(int receiptNumber, SimpleReceipt receipt)
		{
			DataTable retVal = receiptDataTable.Clone();
			DataRow row = retVal.NewRow();
			row[ExecutePaymentConst.SystemNumber] = receiptNumber;
			row[ExecutePaymentConst.SAreaID] = receipt.SAreaID;
			row[ExecutePaymentConst.SystemID] = receipt.SystemID;
			row[ExecutePaymentConst.SessionID] = receipt.SessID;
			retVal.Rows.Add(row);
			return retVal;
		}
	}
}
