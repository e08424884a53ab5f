/*
 * Shows a panel of additional services for a closed-loop client and sells a chosen service as a
 * one-item cash receipt. Show stores the client, card and account in fields that the sale methods
 * read later, so it must run before any sale. Articles builds the service list once from the
 * configured group of articles, under a wait indicator. SaleArtice(string) looks a code up in that
 * list and hands the match to SaleArtice(ArtInfo), which builds, pays and closes the receipt. It
 * reports the outcome through EventCenter: a processed-service event on completion, or an
 * open-receipt-error event before rethrowing.
 */
using Article = QuaneRen.MP2003.Entities.Article;
using ArtInfo = QuaneRen.MP2003.ProcessingCashDesk.Entities.Domain.ArtInfo;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

using QuaneRen.Globals;
using QuaneRen.Globals.Units;

using QuaneRen.MP2003.CashDesk.CashDeskSys;
using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;
using static QuaneRen.MP2003.CashDesk.Globals.CashProfile;
using QuaneRen.MP2003.CommonUnits.ControllerManagement;
using QuaneRen.MP2003.CommonUnits.SessionManagement;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Gateways;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.PrintManagement;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.ReceiptManagement;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.WorkDayManagement;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Domain;
using QuaneRen.MP2003.ProcessingCashDesk.Services.ActionDocumentServiceManagement;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.ClosedLoop
{
	using Client = QuaneRen.MP2003.Entities.Client;

    /// <summary>
	/// Контроллер панели дополнительных сервисов
	/// </summary>
	public class AdditionalServicesController : GuiController<IAdditionalServicesPresenter>
	{
        #region Constructor

        public AdditionalServicesController(ISession session)
			: base(session)
		{
		}
		
		#endregion constructor

        #region Methods

        ////////////////////////////////////////////////////////////////////////////////
        // Show
        
        public void Show(Client client, DCard clientCard, Account account)
        {
            this.client = client;
            this.account = account;
            this.clientCard = clientCard;

            // Without the additional-services group parameter the operator gets a settings warning
            // and the panel is not shown, although client, account and card have already been
            // stored.
            int? checkGrp = Profile.Parameters.GetIntParameter(CashPvg.AdditionalServicesGroup);
            if (checkGrp == null)
            {
                MessageService.ShowWarning(CultureStrings.ExtGroupNotSpecify, CultureStrings.SettingsError);
                return;
            }

            int group = Profile.Parameters.GetIntParameter(CashPvg.AdditionalServicesGroup).Value;

            Show();
        }

        #endregion
        
        #region Public Properties

        ////////////////////////////////////////////////////////////////////////////////
        // Articles

        /// <summary>
        /// Массив информации об артикулах дополнительных сервисов
        /// </summary>
        public ArtInfo[] Articles
        {
            get
            {
                // The list is loaded only on first access and reused afterwards. ToArray hands out
                // a new array each time, so callers cannot change the cached list.
                if (articles == null)
                {
                    Presenter.ShowWait(CultureStrings.LoadingArticles, delegate()
                                                                           {
                                                                               LoadArticles();
                                                                           });
                }
                return articles.ToArray();
            }
        }

        #endregion

        #region Sale Article and Service Methods

        /// <summary>
        /// Продажа дополнительного сервиса
        /// </summary>
        /// <param name="code"></param>
        public void SaleArtice(string code)
        {
            int intCode;
            // Non-numeric input returns silently, while a numeric code that matches no article
            // produces an info message below.
            if (!int.TryParse(code, out intCode))
                return;

            ArtInfo artInfo = null;
            // Linear search over the cached articles; the first article whose code matches wins.
            foreach (ArtInfo art in Articles)
            {
                if (art.ArtCode == intCode)
                {
                    artInfo = art;
                    break;
                }
            }

            if (artInfo == null)
            {
                MessageService.ShowInfo(string.Format(CultureStrings.ServiceCodeNotFound, code), CultureStrings.InfoCaption);
                return;
            }

            SaleArtice(artInfo);
        }

        /// <summary>
        /// Продажа дополнительного сервиса
        /// </summary>
        /// <param name="article">Информация о дополнительном сервисе</param>
        public void SaleArtice(ArtInfo article)
        {
            if (article == null)
                throw new ArgumentNullException("ArtInfo");

            string msg = string.Format(CultureStrings.SaleService, article.Name);
            // The operator must confirm the sale; declining returns before any receipt or event is
            // created.
            if (!MessageService.ShowQuestion(msg, CultureStrings.QuestionCaption))
                return;

            // The table starts with only the client so the error handler can still report it;
            // card, account and article are added only after payment finishes.
            Hashtable hash = new Hashtable();
            hash.Add(CashDeskEventInfo.Client, this.client);
            try
            {
                // Uses the account and card stored by Show, so a sale without a prior Show works
                // with null values.
                ClosedLoopSalesReceiptController receiptController = new ClosedLoopSalesReceiptController(Session, account, clientCard);

                Receipt receipt = new Receipt(receiptController, Receipt.ReceiptType.Sale, 0, true, QuaneRen.MP2003.Globals.SystemType.Cashdesk);

                // If the article cannot be added the method returns with no event and no message.
                bool result = receipt.AddReceiptItem(article.ArtCode.ToString(), default(Device), null, false, false);
                if (!result)
                {
                    return;
                }

                // An added item with an empty quantity is given a Quantity of 1000, keeping the
                // item's own quantity type and partial type.
                if (receipt.CurrentReceiptItem != null
                    && receipt.CurrentReceiptItem.Count.IsEmpty)
                {
                    receipt.CurrentReceiptItem.Count = new Quantity(1000, receipt.CurrentReceiptItem.Count.Type,
                                                                    receipt.CurrentReceiptItem.Count.PartialType);
                }

                // Payment is always cash; the check after the assignment stops the sale if the
                // receipt did not keep cash as its payment type.
                receipt.CurrentPaymentType = CashDeskPaymentType.Cash;

                if (receipt.CurrentPaymentType != CashDeskPaymentType.Cash)
                {
                    return;
                }

                // Pays the whole remaining sum and repeats while the receipt still reports that
                // payment is needed; the body runs at least once.
                do
                {
                    receipt.Payment(receipt.RestSum, null /* binInfo */, null, null);
                } while (receipt.NeedPayment);

                // A receipt still open after payment has its payment cancelled and the result set
                // to Cancel; otherwise the result is Ok and the panel closes. The processed event
                // is sent in both cases.
                if (receipt.IsOpen)
                {
                    receipt.CancelPayment();
                    FormResult = FormResult.Cancel;
                }
                else
                {
                    FormResult = FormResult.Ok;
                    Hide();
                }
                
                hash.Add(CashDeskEventInfo.ClosedLoopCard,this.clientCard);
                hash.Add(CashDeskEventInfo.ClosedLoopAccount, account); 
                hash.Add(CashDeskEventInfo.AddServicesArt, article);
                EventCenter.SendEvent(CashDeskEvents.AddServiceProcessed, hash);

            }
            catch (Exception ex)
            {
                // The error is sent as an event and then rethrown, so the caller still receives
                // the original exception.
                hash.Add(CashDeskEventInfo.ErrorDescription, ex.Message);
                EventCenter.SendEvent(CashDeskEvents.OpenReceiptError, hash);
                throw;
            }
        }

        #endregion

        #region GetCurrencyName

        public string GetCurrencyName()
        {
            // The name is cached once it is non-empty. If the profile has no currency, or the
            // gateway finds none, it stays empty and the lookup runs again on the next call.
            if (string.IsNullOrEmpty(currencyName))
            {
                if (Profile.CurrencyId != null)
                {
                    Currency value = Session.GetGateway<ICurrencyGateway>().LoadByID(Profile.CurrencyId.Value);
                    currencyName = value == null ? string.Empty : value.CurrencyName;
                }
            }

            return currencyName;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Загружает данные об артикулах
        /// </summary>
        private void LoadArticles()
        {
            // The list is assigned before any check, so after a missing parameter, a missing group
            // or an exception the cache keeps whatever was added and Articles does not reload it.
            articles = new List<ArtInfo>();
            System.Drawing.Image img = null;

            int? checkGrp = Profile.Parameters.GetIntParameter(CashPvg.AdditionalServicesGroup);
            if (checkGrp == null)
            {
                throw new MPControllerException(CultureStrings.ExtGroupNotSpecify);
            }

            int group = Profile.Parameters.GetIntParameter(CashPvg.AdditionalServicesGroup).Value;

            ExtGroup gr = Session.GetGateway<IExtGroupGateway>().Load(group);
            if (gr == null || gr.Articles == null)
                return;
            SArea sArea = base.GetGateway<ISAreaGateway>().Load(Profile.SareaId);

            foreach (Article article in gr.Articles)
            {
                Pack currPack = article.CurrentPack;
                // Articles with no current pack are left out of the list.
                if (currPack == null)
                {
                    continue;
                }

                img = null;
                if (currPack.PropertyGrp != null)
                {
                    // The image is taken only when the pack's property group holds an image binary
                    // property; otherwise it stays null.
                    if (currPack.PropertyGrp.BinaryProperties.ContainsKey(QuaneRen.MP2003.Globals.SyncConst.BinaryProperty.PropertyKey.Image))
                    {
                        img = currPack.PropertyGrp.BinaryProperties[QuaneRen.MP2003.Globals.SyncConst.BinaryProperty.PropertyKey.Image].Image;
                    }
                }

                // With the PreObjNames flag the code is prefixed: code 17 and name "Wash" give
                // "17-Wash".
                string artName = Profile.Parameters[CashPvg.PreObjNames]
                                                ? string.Format("{0}-{1}", article.ArtCode, article.Name)
                                                : article.Name;
                // Price falls back to zero when there is no sales area, no price level or no pack
                // price; PawningSum in the open-loop controller throws in those cases.
                Money price            =new Money(0);
                if (sArea != null && sArea.PriceLevel != null )
                {
                    PackPrc packPrice = base.GetGateway<IPackPrcGareway>().Load(currPack, sArea.PriceLevel);
                    if (packPrice != null)
                    {
                        price = packPrice.PackPrice;
                    }
                }
                articles.Add(new ArtInfo(article.ArtCode, artName, img,price));
            }
        }

        #endregion

        #region Variables

        /// <summary>
        /// Null until the first read of Articles, then the cached service list.
        /// </summary>
        private List<ArtInfo> articles;
        private string currencyName = String.Empty;
        private Client client;
        private DCard clientCard;
        private Account account;

        #endregion
    }
}
