/*
 * Owns the session basket and its priced view. Each change to the basket, and each new discount
 * card, calls EstimateBasket, which sends the captured packs, sales area and card to the data
 * accessor and replaces EstimatedBasket with the result. Packs that the server cannot price are
 * dropped from the basket and reported through NotEstimatedPacksController. SaveReceipt sends the
 * basket as a receipt and clears it on success, and the outcome is shown through DialogController.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuaneRen.MP2003.Web.WebSupport.Common;
using QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceEntities;
using QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.DataAccess;
using QuaneRen.Globals.Extensions;
using QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.ApplicationLayer;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceWebEditor.Properties;

namespace QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceWebEditor.Controllers
{
    class BasketController : SessionSingleton<BasketController>
    {
        Basket basket;
        /// <summary>
        /// Starts as an empty estimate, so the basket page can read Count and the totals before
        /// anything is added.
        /// </summary>
        EstimatedBasket estimatedBasket;
        /// <summary>
        /// Null means no card; Clear does not reset it, so it stays set after a saved receipt.
        /// </summary>
        DiscountCard discountCard;


        #region Constructor
        public BasketController()
        {
            basket = new Basket();
            estimatedBasket = new EstimatedBasket(new List<EstimatedArticlePack>());
        }
        #endregion Constructor

        public EstimatedBasket EstimatedBasket
        {
            get
            {
                return estimatedBasket;
            }
        }


        /// <summary>
        /// Each mutator changes basket first and then re-estimates, so EstimatedBasket follows
        /// every change.
        /// </summary>
        public void AddArticlePack(ArticlePack articlePack, Quantity quantity)
        {
            basket.AddArticlePack(articlePack, quantity);
            EstimateBasket();
        }

        public void SetArticlePackQuantity(ArticlePack articlePack, Quantity quantity)
        {
            basket.SetArticlePackQuantity(articlePack, quantity);
            EstimateBasket();
        }

        public void RemoveArticlePack(ArticlePack articlePack)
        {
            basket.RemoveArticlePack(articlePack);
            EstimateBasket();
        }

        public void SaveReceipt()
        {
            // An empty basket sends nothing and shows no message.
            if (basket.Count < 1)
                return;

            string receiptId = null;
            // The cashier password comes from application settings, not from the user.
            string cashierPassword = InvoiceWebEditor.Properties.Settings.Default.CashierPassword;
            int errorCode = 0;

            if (DataAccessor.SaveReceipt(SessionSingleton<SelectSalesAreaController>.Instance.SalesArea,
                basket.CapturedArticlePacks,
                cashierPassword,
                discountCard,
                out receiptId,
                out errorCode))
            {
                // Clear also re-estimates, which for the now empty basket makes a new empty
                // estimate without a server call.
                Clear();
                SessionSingleton<DialogController>.Instance.ShowInforamtionMessage("Чек был удачно сохранен на сервере.\nКод чека: " + receiptId);
            }
            else
            {
                string message;

                // Maps the server's error code to a user message; for example, code 13 gives the
                // wrong-cashier-password text, and any code not listed, including the initial 0,
                // gives the unknown-error text.
                switch (errorCode)
                {
                    case 1:
                        message = "В запросе отсутствует один из обязательных парметров";
                        break;
                    case 4:
                        message = "При выполнении запроса произошла внутреняя ошибка сервера";
                        break;
                    case 13:
                        message = "Неверный пароль кассира";
                        break;
                    case 15:
                        message = "Неверный код дисконтной карточки";
                        break;
                    case 16:
                        message = "Нет прав для выполнения операции (учитываются права выбранного профиля киоска)";
                        break;
                    default:
                        message = "На сервере произошла неизвестная ошибка";
                        break;
                }

                SessionSingleton<DialogController>.Instance.ShowErrorForm(message);
            }
        }

        public void Clear()
        {
            basket.Clear();
            EstimateBasket();
        }

        private void EstimateBasket()
        {
            List<EstimatedArticlePack> estimatedArticlePacks = null;
            Dictionary<CapturedArticlePack, string> problemArticlePacks = null;

            // An empty basket is never sent for estimation; it just gets a fresh empty estimate.
            if (basket.Count > 0)
            {
                bool ok = DataAccessor.EstimateCapturedArticles(SessionSingleton<SelectSalesAreaController>.Instance.SalesArea, 
                    basket.CapturedArticlePacks, 
                    discountCard, 
                    out estimatedArticlePacks, 
                    out problemArticlePacks);

                // The estimate is replaced even when ok is false, using whatever list the accessor
                // returned.
                estimatedBasket = new EstimatedBasket(estimatedArticlePacks);

                if (!ok)
                {
                    // Removal calls basket directly rather than RemoveArticlePack, so no further
                    // estimate is started from inside this one.
                    foreach (ArticlePack problemArticlePack in problemArticlePacks.Keys)
                        basket.RemoveArticlePack(problemArticlePack);

                    SessionSingleton<NotEstimatedPacksController>.Instance.ShowNotEstimatedItems(problemArticlePacks);
                }
            }
            else
                estimatedBasket = new EstimatedBasket(new List<EstimatedArticlePack>());
        }

        
        #region Properties

        public DiscountCard DiscountCard
        {
            get
            {
                return discountCard;
            }
            set
            {
                discountCard = value;
                // Setting the card, null included, re-prices the basket at once.
                EstimateBasket();
            }
        }

        public bool DiscountCardExists
        {
            get
            {
                return discountCard != null;
            }
        }
        #endregion Properties


        #region Auxilary properties
        private IDataAccess DataAccessor
        {
            get
            {
                return ServicesFactory.Instance.DataAccessor;
            }
        }
        #endregion Auxilary properties
    }
}
