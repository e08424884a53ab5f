/*
 * Manages choosing a discount card within one session. SelectDiscountCard stores the return URL
 * and opens the card form. CheckCardCode looks up a code through the session's data accessor.
 * SetDiscountCard puts the card on the basket and goes back, while Cancel goes back without
 * changing the basket. The stored postBackUrl is the only state these steps share.
 */
using System;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Support;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Entities;

namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.Controllers
{
    using QuaneRen.MP2003.Web.WebSupport.Common;
    using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.ApplicationLayer;

    internal class SelectDiscountCardController : SessionSingleton<SelectDiscountCardController>
    {
        /// <summary>
        /// Only read and written through CheckedCard; no method in this class uses it.
        /// </summary>
        private QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Entities.DiscountCard checkedCard;

        private string postBackUrl;

        public SelectDiscountCardController()
        { }

        public QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Entities.DiscountCard CheckedCard
        {
            get { return checkedCard; }
            set { checkedCard = value; }
        }

        public void SelectDiscountCard(String ePostBackUrl)
        {
            if (ePostBackUrl == null)
                throw new ArgumentNullException("ePostBackUrl");
            
            postBackUrl = ePostBackUrl;
            ApplicationGlobal.Instance.Redirect(UrlHelper.DiscountCardForm);
        }

        /// <summary>
        /// Returns true with the found card, or false with discountCard left null when the lookup
        /// gives null, for example an unknown code.
        /// </summary>
        public Boolean CheckCardCode(string cardCode, out DiscountCard discountCard)
        {
            discountCard = DataAccessor.GetDCard(cardCode);
            if (discountCard == null)
                return false;
            return true;
        }

        public void SetDiscountCard(QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Entities.DiscountCard discountCard)
        {
            if (discountCard == null)
                throw new ArgumentNullException("discountCard");
            
            BasketController.Instance.DCard = discountCard;
            // If SelectDiscountCard was not called first in this session, postBackUrl is still
            // null and the user goes to the default page.
            ApplicationGlobal.Instance.Redirect(postBackUrl == null ? UrlHelper.DefaultPage : postBackUrl);
        }

        public void Cancel()
        {
            ApplicationGlobal.Instance.Redirect(postBackUrl == null ? UrlHelper.DefaultPage : postBackUrl);
        }

        /// <summary>
        /// Fetched again from the session's ServicesFactory on every access instead of being cached
        /// here.
        /// </summary>
        private IDataAccess DataAccessor
        {
            get
            {
                return QuaneRen.MP2003.Web.WebSupport.Common.SessionSingleton<ServicesFactory>.Instance.DataAccessor;
            }
        }
    }
}
