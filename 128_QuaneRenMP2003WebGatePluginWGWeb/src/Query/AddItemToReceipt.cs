/*
 * Handles a request to add a pack, given by ID and a nonzero quantity, to the receipt of the
 * caller's session, and can also attach a discount card. ExecuteQuery validates the parameters and
 * resolves the session. It then asks the receipt to add the item with no parameters and builds the
 * reply. When the receipt reports an online item, GetPropertyDataTable turns the item's parameters
 * into rows. Those rows go into a table whose schema GetPropertyTable builds once and clones for
 * each call. The card step runs only after the item add has succeeded.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using QuaneRen.Globals;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Service;
using QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Support;
using QuaneRen.MP2003.Wrappers;

namespace QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Query
{
	public class AddItemToReceipt : ReceiptProcessQuery
	{

		/// <summary>
		/// Schema-only template for the parameter table, built on first use by GetPropertyTable;
		/// rows are never added to it.
		/// </summary>
		private DataTable propertyDataTable;

		#region 

		public AddItemToReceipt()
		{
			QueryID = "1622AC78-8D88-4f75-A923-B9A664D1DF74";
			Name = AddItemToReceiptConst.QueryName;
			Description = CultureStrings.AddItemToReceiptDesc;
		}

		#endregion

		/// <summary>
		/// Adds no state beyond the base setup; ExecuteQuery throws until this has run.
		/// </summary>
		public override void Iniialize()
		{
			base.Iniialize();
			IsInitialized = true;
		}

		public override DataSet ExecuteQuery(NameValueCollection queryParams, DataProvider dataProvider, byte[] body, System.Text.Encoding encoding)
		{
			if (!IsInitialized)
			{
				throw new MPException(CultureStrings.QueryNotInitialized);
			}
			
			int? packID = ConvertToInt32(queryParams[AddItemToReceiptConst.PackID]);
			if (!packID.HasValue)
			{
				string errMsg = string.Format(CultureStrings.ArgumentError, AddItemToReceiptConst.PackID);
				Log.Write(errMsg, Log.MessageType.Error);
				return GetResultDataSet((ResultCode.ArgumentError), errMsg);
			}

			decimal? quantity = ConvertToDecimal(queryParams[AddItemToReceiptConst.Quantity]);
			// A missing or unparsable quantity and exactly zero are rejected; a negative value
			// passes this check.
			if (!quantity.HasValue || quantity.Value == 0m) 
			{
				string errMsg = string.Format(CultureStrings.ArgumentError, AddItemToReceiptConst.Quantity);
				Log.Write(errMsg, Log.MessageType.Error);
				return GetResultDataSet((ResultCode.ArgumentError), errMsg);
			}

			string cardCode = queryParams[AddItemToReceiptConst.CardCode];

            UserSessionImplementation uSession;
            DataSet retVal = VerifyUserSession(queryParams[PluginConst.SessionGuidCookieName], out uSession);
			// A non-null set from VerifyUserSession is already the error reply; a null session
			// also ends the request, returning whatever set came back.
			if (retVal != null || uSession == null) {
				return retVal;
			}

			try
			{
				// Null parameters: the receipt is asked to add the item without any online values.
				OnlineItemActionResult res = uSession.Receipt.TryAddOnlineReceiptItem(packID.Value, quantity.Value, null);

				// For an online item the reply code is ExecSetPackEx, and a second table lists the
				// pack's parameters, instead of a plain success.
				if(res.IsOnlineItem)
				{
					retVal = GetResultDataSet(ResultCode.ExecSetPackEx);
					DataTable paramTable = GetPropertyDataTable(packID.Value, res.Parameters);
					retVal.Tables.Add(paramTable);
				}

				else
				{
					retVal = GetResultDataSet(ResultCode.Success);
				}

				
			}
			catch (Exception ex)
			{
				Log.Write(ex.Message, Log.MessageType.Error);
				return GetResultDataSet(ResultCode.InternalError, ex.Message);
			}

            // The card is handled after the item add, so a failed card returns CardCodeError while
            // the item already added stays on the receipt.
            if (!String.IsNullOrEmpty(cardCode))
            {
                string currentCardCode = uSession.Receipt.ReceiptDiscount != null && uSession.Receipt.ReceiptDiscount.Client != null ? uSession.Receipt.ReceiptDiscount.Client.CardCode : String.Empty;
                // The comparison ignores case, and a code equal to the receipt's current client
                // card skips AddDiscountCard. With no discount or no client the current code is
                // empty, so any given code goes to AddDiscountCard.
                if (String.Compare(cardCode, currentCardCode, true) != 0 && !uSession.Receipt.AddDiscountCard(cardCode))
                {
                    string errMsg = string.Format(CultureStrings.ArgumentError, AddItemToReceiptConst.CardCode)  + Environment.NewLine + uSession.Receipt.LastMessage;
                    Log.Write(errMsg, Log.MessageType.Error);
                    return GetResultDataSet(ResultCode.CardCodeError, errMsg);
                }
            }
			return retVal;
		}

		private DataTable GetPropertyDataTable(int packID, SimpleOnlineArticleTransactionParameter[] parameters)
		{
			DataTable retVal = GetPropertyTable();
			// Null or empty parameters give an empty table with the full schema; null entries in
			// the array are skipped.
			if(parameters == null || parameters.Length == 0)
				return retVal;
			foreach (SimpleOnlineArticleTransactionParameter item in parameters)
			{
				if(item != null)
				{
					DataRow row = retVal.NewRow();
					row[AddItemToReceiptConst.PackID] = packID;
					row[AddItemToReceiptConst.PropertyID] = item.Id;
					row[AddItemToReceiptConst.PropertyValue] = item.Value ?? string.Empty;
					row[AddItemToReceiptConst.Description] = item.Description ?? string.Empty;
					// FormOut true gives 0 and false gives 1 in the byte column.
					row[AddItemToReceiptConst.UserControl] = item.FormOut ? 0 : 1;
					retVal.Rows.Add(row);
				}
			}
			return retVal;
		}
		private DataTable GetPropertyTable()
		{
			if (propertyDataTable == null)
			{
				propertyDataTable = new DataTable(AddItemToReceiptConst.PackExProperty);
				propertyDataTable.Columns.Add(AddItemToReceiptConst.PackID, typeof(int));
				propertyDataTable.Columns.Add(AddItemToReceiptConst.PropertyID, typeof(int));
				propertyDataTable.Columns.Add(AddItemToReceiptConst.PropertyValue, typeof(string));
				propertyDataTable.Columns.Add(AddItemToReceiptConst.Description, typeof(string));
				propertyDataTable.Columns.Add(AddItemToReceiptConst.UserControl, typeof(byte));
			}
			// Clone copies the columns only, so each reply gets a fresh empty table and the cached
			// one stays empty.
			return propertyDataTable.Clone();
		}
	}
}
