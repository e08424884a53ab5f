/*
 * Runs the discount card selection round trip for a session. SelectDiscountCard remembers where to
 * return and sends the user to the card form, which can check a number with CheckCardId.
 * SetDiscountCard then hands the card to BasketController, which re-prices the basket, and returns
 * to the remembered page; Cancel returns without setting a card.
 */
using System;
using QuaneRen.MP2003.Web.WebSupport.Common.Controllers;
using QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceEntities;
using QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.ApplicationLayer;
using QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.DataAccess;
using QuaneRen.MP2003.Web.WebSupport.Common;

namespace QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceWebEditor.Controllers
{
    class SelectDiscountCardController : SessionSingleton<SelectDiscountCardController>
    {
        DiscountCard checkedCard;
        string postBackUrl;

        public SelectDiscountCardController()
        {
        }


        public DiscountCard CheckedCard
        {
            get
            {
                return checkedCard;
            }
            set
            {
                checkedCard = value;
            }
        }

        public void SelectDiscountCard(string ePostBackUrl)
        {
            if (ePostBackUrl == null)
                throw new ArgumentNullException("ePostBackUrl");

            // Kept until the next selection; SetDiscountCard and Cancel fall back to the default
            // page only while no URL has been stored.
            postBackUrl = ePostBackUrl;

            ApplicationGlobal.Instance.Redirect(UrlHelper.DiscountCardForm);
        }

		public bool CheckCardId(int cardId, out DiscountCard discountCard)
		{
			// Only forwards to the accessor's TryGetCard.
			return DataAccessor.TryGetCard(cardId, out discountCard);
		}

		public void SetDiscountCard(DiscountCard discountCard)
		{
			if (discountCard == null)
				throw new ArgumentNullException("discountCard");

			// This assignment re-estimates the basket before the redirect.
			SessionSingleton<BasketController>.Instance.DiscountCard = discountCard;
			ApplicationGlobal.Instance.Redirect(postBackUrl != null ? postBackUrl : UrlHelper.DefaultPage);
		}

        public void Cancel()
        {
            ApplicationGlobal.Instance.Redirect(postBackUrl != null?postBackUrl:UrlHelper.DefaultPage);
        }

        private IDataAccess DataAccessor
        {
            get
            {
                return ServicesFactory.Instance.DataAccessor;
            }
        }
    }
}
