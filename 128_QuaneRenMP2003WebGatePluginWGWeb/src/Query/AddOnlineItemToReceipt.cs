/*
 * Adds a pack to the session's receipt together with online parameter values read from an XML
 * request body, and can also attach a discount card. ExecuteQuery checks the pack ID and quantity
 * the same way as the plain add query and verifies the session. Then, under a lock on the
 * instance's exPropertyList, it validates the body against the schema named by
 * StringConstants.AIRXmlSchema. It fills the list through SetExProperties and converts it with
 * GetPackParameters. The resulting array goes to TryAddOnlineReceiptItem, and a reported add error
 * answers NeedPayment with the receipt's last message. Iniialize must run first because it creates
 * the list that the lock and both helpers use.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Xml;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Service;
using QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Support;
using QuaneRen.MP2003.Wrappers;
using QuaneRen.Globals;

namespace QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Query
{
	public class AddOnlineItemToReceipt : ReceiptProcessQuery
	{
		/// <summary>
		/// One property ID and its raw text value, as read from a PackExProperty element of the
		/// body.
		/// </summary>
		private struct PackExProperty
		{
			public int PropertyID;
			public string Value;
		}

		/// <summary>
		/// Scratch list shared by all requests on this instance; created in Iniialize, and filled
		/// and read under its own lock in ExecuteQuery.
		/// </summary>
		private List<PackExProperty> exPropertyList;

		#region 

		public AddOnlineItemToReceipt()
		{
			QueryID = "EA618C54-1634-4b1f-B72F-2B233DCA599D";
			Name = AddOnlineItemToReceiptConst.QueryName;
			Description = CultureStrings.AddOnlineItemToReceiptDesc;
		}
        
		#endregion

		public override void Iniialize()
		{
			base.Iniialize();
			exPropertyList = new List<PackExProperty>();
			IsInitialized = true;
		}

		public override DataSet ExecuteQuery(NameValueCollection queryParams, DataProvider dataProvider,
											 byte[] body, System.Text.Encoding encoding)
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
			if (!quantity.HasValue || quantity.Value == 0m)
			{
				string errMsg = string.Format(CultureStrings.ArgumentError, AddItemToReceiptConst.Quantity);
				Log.Write(errMsg, Log.MessageType.Error);
				return GetResultDataSet((ResultCode.ArgumentError), errMsg);
			}

			string cardCode = queryParams[AddItemToReceiptConst.CardCode];

            UserSessionImplementation uSession;
			DataSet retVal = VerifyUserSession(queryParams[PluginConst.SessionGuidCookieName], out uSession);
			if (retVal != null || uSession == null)
			{
				return retVal;
			}

			// The list is shared by the instance and is reset for every request, so a request
			// without a body sends no parameters. Receipt queries of several sessions run at
			// once, so the list and the validation are taken by one request at a time.
			SimpleOnlineArticleTransactionParameter[] packParameters;
			lock (exPropertyList)
			{
				exPropertyList.Clear();
				if (body != null)
				{
					XmlDocument xmlDocument = CreateXmlDocument(StringConstants.AIRXmlSchema);
					string msg = LoadAndValidateData(xmlDocument, body, null, encoding);
					// Any text other than empty is treated as the validation message and returned
					// as ArgumentError before the receipt is touched.
					if (msg != string.Empty)
					{
						string errMsg = string.Format("{0}: {1}", CultureStrings.IncorrectParamSet, msg);
						Log.Write(errMsg, Log.MessageType.Error);
						return GetResultDataSet((ResultCode.ArgumentError), errMsg);
					}
					SetExProperties(xmlDocument);
				}
				// Converted while the lock is still held, so the array reflects this request's
				// body; with no body it is empty.
				packParameters = GetPackParameters();
			}

			try
			{
				// Only IsAddItemError is read from the result; any other outcome continues to the
				// card step.
				if (uSession.Receipt.TryAddOnlineReceiptItem(packID.Value, quantity.Value, packParameters).IsAddItemError)
				{
					return GetResultDataSet(ResultCode.NeedPayment, uSession.Receipt.LastMessage);
				}

			}
			catch (Exception ex)
			{
				Log.Write(ex.Message, Log.MessageType.Error);
				return GetResultDataSet(ResultCode.InternalError, ex.Message);
			}

            // Card handling matches the plain add query: it runs after the item is added and is
            // skipped when the code equals the current client card, ignoring case.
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

			return GetResultDataSet(ResultCode.Success);
		}

		/// <summary>
		/// Collects pairs from every PackExProperty element. Child element names are matched to
		/// PropertyID and PropertyValue ignoring case. A pair is stored once both have been seen in
		/// the same element, then the flags reset, so an element with two ID/value pairs yields two
		/// entries. Example: children PropertyValue "x" then PropertyID "7" give {7, "x"}. An ID
		/// that fails to parse leaves the ID flag unset, so no pair is added until a later parsable
		/// ID in the same element.
		/// </summary>
		private void SetExProperties(XmlDocument xmlDocument)
		{
			// Cleared again so the list holds only this document's pairs.
			exPropertyList.Clear();
			if (xmlDocument == null)
				throw new ArgumentNullException("xmlDocument");

			int propertyID = 0;
			string value = string.Empty;

			foreach (XmlNode node in xmlDocument.GetElementsByTagName(AddItemToReceiptConst.PackExProperty))
			{
				// Flags reset for each element, so an ID or value from an earlier element cannot
				// complete a pair in the next one.
				bool blPropertyID = false;
				bool blValue = false; ;
				foreach (XmlNode childNode in node.ChildNodes)
				{
					if (childNode.NodeType == XmlNodeType.Element && childNode.Name.ToLower() == AddItemToReceiptConst.PropertyID.ToLower())
					{
						blPropertyID = Int32.TryParse(childNode.InnerText, out propertyID);
					}
					if (childNode.NodeType == XmlNodeType.Element && childNode.Name.ToLower() == AddItemToReceiptConst.PropertyValue.ToLower())
					{
						blValue = true;
						value = childNode.InnerText;
					}
					if (blPropertyID && blValue)
					{
						PackExProperty pack;
						pack.PropertyID = propertyID;
						pack.Value = value;

						exPropertyList.Add(pack);
						blPropertyID = false;
						blValue = false;
					}
				}
			}
		}

		/// <summary>
		/// Builds one parameter for each stored pair, in list order; the constructor gets an empty
		/// text and Value is then set from the body. An empty list gives an empty array, not null.
		/// </summary>
		public SimpleOnlineArticleTransactionParameter[] GetPackParameters()
		{
			List<SimpleOnlineArticleTransactionParameter> retList = new List<SimpleOnlineArticleTransactionParameter>(exPropertyList.Count);
			foreach (PackExProperty item in exPropertyList)
			{
				SimpleOnlineArticleTransactionParameter parameter = new SimpleOnlineArticleTransactionParameter(item.PropertyID, string.Empty);
				parameter.Value = item.Value;
				retList.Add(parameter);
			}
			return retList.ToArray();
		}
	}
}
