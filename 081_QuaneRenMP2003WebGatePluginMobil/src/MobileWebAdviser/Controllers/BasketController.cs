/*
 * Wraps receipt operations on the data accessor from ServicesFactory: adding articles, removing
 * items, clearing, putting the receipt aside, paying and reading it. Each call gets a QueryResult
 * through an out parameter, and failures go to DialogController's error form, with a fixed text
 * when no result came back. A discount card set through DCard adds its card code to the add and
 * payment calls. ReadBasket also feeds the receipt sum to PaymentController, whose PaymentSum
 * reads the basket again when no sum is held.
 */
using System;
using System.Collections.Generic;

using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.ApplicationLayer;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Entities;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Support;
using QuaneRen.MP2003.Web.WebSupport.Common;
using QuaneRen.Globals.Units;

namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.Controllers
{
	class BasketController : SessionSingleton<BasketController>
	{
		public BasketController()
		{	
		}

		public DiscountCard DCard
		{
			get
			{
				return discountCard;
			}
			set
			{
				discountCard = value;
			}
		}
		
		public bool IsDCardExisted
		{
			get
			{
				return discountCard != null;
			}
		}

		/// <summary>
		/// Sends the article's property list along with the pack and quantity. A null result,
		/// result code 5 (whose error form is also given UrlHelper.PackPropertyForm) or an
		/// unsuccessful result each show one error form; the redirect happens only on success and
		/// only with a non-empty postBackUrl.
		/// </summary>
		public void AddOnlineArticle(Article article, Quantity quantity,
			string postBackUrl)
		{
			QueryResult result;
			
			if (IsDCardExisted)
				DataAccessor.AddOnlineItemToReceipt(
					article.PackID,
					UnitsHelper.ConvertQuantityValue(quantity),
					DCard.CardCode, article.PropertyList, out result);
			else
				DataAccessor.AddOnlineItemToReceipt(
					article.PackID,
					UnitsHelper.ConvertQuantityValue(quantity),
					article.PropertyList, out result);
			
			if (result == null)
				SessionSingleton<DialogController>.Instance.ShowErrorForm(serverErrorMessage);
			else if (result.ResultCode == 5)
				SessionSingleton<DialogController>.Instance.ShowErrorForm(result.Message, UrlHelper.PackPropertyForm);
			else if (result.IsSuccessful == false)
				SessionSingleton<DialogController>.Instance.ShowErrorForm(result.Message);
			
			if ((result != null) && (result.IsSuccessful))
			{
				if (!String.IsNullOrEmpty(postBackUrl))
					ApplicationGlobal.Instance.Redirect(postBackUrl);
			}		
		}

		public void AddArticle(Article article, Quantity quantity,
			string postBackUrl)
		{
			if (article == null)
				throw new ArgumentNullException("article");

			QueryResult result;
			PackProperty[] resultProps;			
			
			if (IsDCardExisted)
				resultProps = DataAccessor.AddItemToReceipt(
					article.PackID,
					UnitsHelper.ConvertQuantityValue(quantity),
					DCard.CardCode, out result);
			else
				resultProps = DataAccessor.AddItemToReceipt(
					article.PackID,
					UnitsHelper.ConvertQuantityValue(quantity), out result);
			
			if (result == null)
				SessionSingleton<DialogController>.Instance.ShowErrorForm(serverErrorMessage);
			else if (result.ResultCode == 7)
			{
				// On result code 7 the returned properties, or none if the array is null, are
				// narrowed to those with UserControl true and stored on the article, which goes
				// with the requested quantity to the pack property form.
				List<PackProperty> allProps = new List<PackProperty>();
				
				if (resultProps != null)
					allProps.AddRange(resultProps);
				
				// Clearing first keeps properties from an earlier attempt off this same Article
				// object.
				article.PropertyList.Clear();
				article.PropertyList.AddRange(
					allProps.FindAll(property => property.UserControl == true));				
				
				article.ArtQuantity = quantity;
				
				SessionSingleton<ArticlePackInfoController>.Instance.ShowPackPropertyForm(
					article, postBackUrl);
			}
			else if (result.IsSuccessful == false)
				SessionSingleton<DialogController>.Instance.ShowErrorForm(result.Message);

			if ((result != null) && (result.IsSuccessful))
			{
				if (!String.IsNullOrEmpty(postBackUrl))
					ApplicationGlobal.Instance.Redirect(postBackUrl);
			}		
		}

		public void RemoveItem(ReceiptItem receiptItem)
		{
			QueryResult result;
			DataAccessor.RemoveItemFromReceipt(receiptItem.PackID, out result);
			ShowErrorDialogForm(result);
		}

		public void RemoveItem(ReceiptItem receiptItem, decimal quantity)
		{
			QueryResult result;
			DataAccessor.RemoveItemFromReceipt(receiptItem.PackID, quantity, out result);
			ShowErrorDialogForm(result);
		}

		/// <summary>
		/// When a total comes back with a successful result, the information message ends with the
		/// receipt's barcode.
		/// </summary>
		public void SaveReceipt()
		{
			QueryResult result;
			ReceiptTotal receiptTotal = DataAccessor.PutAsideReceipt(out result);
			ShowErrorDialogForm(result);

			if ((receiptTotal != null) && (result.IsSuccessful == true))
				SessionSingleton<DialogController>.Instance.
					ShowInforamtionMessage("Чек был удачно сохранен на сервере.\nКод чека: " +
						receiptTotal.Barcode);		
		}

		public void ExecutePayment(int paymentTypeID)
		{
			QueryResult result;
			ReceiptTotal data;
			
			if (IsDCardExisted)
				data = DataAccessor.ExecutePayment(paymentTypeID, DCard.CardCode, out result);
			else
				data = DataAccessor.ExecutePayment(paymentTypeID, out result);
			
			ShowErrorDialogForm(result);
			
			if ((data != null) && (result.IsSuccessful == true))
				SessionSingleton<DialogController>.Instance.ShowInforamtionMessage(
					"Оплата произведена успешно.\nСистемный номер чека: "
					+ data.SystemNumber.ToString());
		}

		public void ClearAll()
		{
			QueryResult result;
			DataAccessor.ClearReceipt(out result);
			ShowErrorDialogForm(result);
		}

		/// <summary>
		/// Refreshes PaymentController's held sum with the receipt sum, or with null when no
		/// receipt came back, which makes PaymentSum read the basket again on its next access.
		/// </summary>
		public ReceiptTotal ReadBasket()
		{
			QueryResult result;
			ReceiptTotal receiptTotal = DataAccessor.ReadReceipt(out result);
			ShowErrorDialogForm(result);
			SessionSingleton<PaymentController>.Instance.SetPaymentSum(
				(receiptTotal != null) ? (Money?)receiptTotal.ReceiptSum : null);
			
			return receiptTotal;
		}

		private IDataAccess DataAccessor
		{
			get
			{
				return SessionSingleton<ServicesFactory>.Instance.DataAccessor;
			}
		}

		/// <summary>
		/// Shared failure path: a null result means no reply and shows serverErrorMessage,
		/// IsSuccessful false shows the result's own Message, and success shows nothing.
		/// </summary>
		private void ShowErrorDialogForm(QueryResult result)
		{
			if (result == null)
				SessionSingleton<DialogController>.Instance.ShowErrorForm(serverErrorMessage);
			else if (result.IsSuccessful == false)
				SessionSingleton<DialogController>.Instance.ShowErrorForm(result.Message);
		}
		
		private readonly string serverErrorMessage = "Server responsing error";		
		/// <summary>
		/// Null until DCard is set; IsDCardExisted tests it to pick the accessor overloads with or
		/// without a card code.
		/// </summary>
		private DiscountCard discountCard;
	}
}
