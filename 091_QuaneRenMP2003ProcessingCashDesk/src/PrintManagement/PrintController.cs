/*
 * Supplies document printing with system numbers, cashier and session identity and the configured
 * service articles, and shows payment messages through its presenter. ShowPaymentQuestion sets the
 * question text and shows the form. The form answers through SetPaymentQuestionAction, which
 * stores the answer and hides the form, and ShowPaymentQuestion returns the stored answer.
 */
using System;

using QuaneRen.Globals;
using QuaneRen.MP2003.CommonUnits.ControllerManagement;
using QuaneRen.MP2003.CommonUnits.EntityBase;
using QuaneRen.MP2003.CommonUnits.SessionManagement;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.ProcessingCashDesk.DocumentPrint;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Domain;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.DocumentPrint;
using QuaneRen.MP2003.ProcessingCashDesk.Gateways;
using QuaneRen.MP2003.ProcessingCashDesk.SessionManagement;
using QuaneRen.MP2003.ProcessingCashDesk.WorkDayManagement;
using QuaneRen.MP2003.Gateways;
using QuaneRen.MP2003.Entities;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.PrintManagement
{
    public class PrintController : GuiController<IPrintPresenter>, ISystemNumbersService, IShowPaymentMessage
    {
        /// <summary>
        /// Last answer stored by SetPaymentQuestionAction. It is not reset between questions, so if
        /// no new answer is set, the previous one or the type's default is returned.
        /// </summary>
        PaymentQuestionAction paymentQuestionAction;
        string paymentQuestionText = string.Empty;

        public PrintController(ISession session)
            : base(session)
        {
        }

        #region public attributes
        public string PaymentQuestionText
        {
            get { return paymentQuestionText; }
        }
        #endregion
        
        #region ISystemNumbersService
        /// <summary>
        /// Returns the stored entry for artKey, or creates one numbered one past the current
        /// maximum and saves it. Example: with MaxArtNum at 41, a new key gets 42.
        /// </summary>
        public RPArtDirInfo GetSystemArtCode(string artKey)
        {
            IRPArtDirGateway rpArtDirGateway = GetGateway<IRPArtDirGateway>();
            RPArtDirInfo rpArtDirInfo = rpArtDirGateway.Load(artKey);
            if (rpArtDirInfo == null)
            {
                rpArtDirInfo = new RPArtDirInfo(artKey, rpArtDirGateway.MaxArtNum + 1);
                GetGateway<IRPArtDirGateway>().Save(rpArtDirInfo);
            }
            return rpArtDirInfo;
        }

        public int GetReceiptSystemNumber()
        {
            ICashReqGateway gateway = GetGateway < ICashReqGateway>();
            // Reserves one LastSRecNum key for the profile's SareaId and CashDeskId and returns it
            // as the receipt number.
            return gateway.ReserveLocalKeys(Profile.SareaId, Profile.CashDeskId, CashReqKey.LastSRecNum, 1);
        }

        public int GetSessId()
        {
            WorkDayManager Mgr = WorkDayManager.GetUniqueInstance();
            // 0 is returned when no session is open.
            return Mgr.IsSessionOpen ? Mgr.Session.SessID : 0;
        }

        public int GetCashierId()
        {
            // Reads the cashier from SessionManager's current session, not from this controller's
            // Session.
            return SessionManager.Instance.CurrentSession.Cashier.Id;
        }

        public string GetCashierName()
        {
            return SessionManager.Instance.CurrentSession.Cashier.Name;
        }

        /// <summary>
        /// The NotfoundArtId parameter must be set. The article is then loaded in full and checked,
        /// and every failure reaches the caller as an exception with its own message.
        /// </summary>
        public Article GetNotFoundArt()
        {
            Article art;
            int? artId = Profile.Parameters.GetIntParameter(CashPvg.NotfoundArtId);
            if (artId == null)
            {
                throw new MPException(CultureStrings.NotFoundArtNotSpecify);
            }
            IArticleGateway gateway = GetGateway<IArticleGateway>();
            art = gateway.LoadFullArticle(Profile.Parameters.GetIntParameter(CashPvg.NotfoundArtId).Value);
            CheckArticle(art, CultureStrings.NotFoundArtNotFound);
            return art;
        }

        /// <summary>
        /// Follows GetNotFoundArt, using the ChargeAccountArtId parameter and its own messages.
        /// </summary>
        public Article GetChargeAccountArt()
        {
            Article art;
            int? artId = Profile.Parameters.GetIntParameter(CashPvg.ChargeAccountArtId);
            if (artId == null)
            {
                throw new MPException(CultureStrings.ChargeAccountArtNotSpecify);
            }
            IArticleGateway gateway = GetGateway<IArticleGateway>();
            art = gateway.LoadFullArticle(Profile.Parameters.GetIntParameter(CashPvg.ChargeAccountArtId).Value);
            CheckArticle(art, CultureStrings.ChargeAccountArtNotFound);
            return art;
        }
        #endregion

        #region IShowPaymentMessage members
        public void ShowPaymentError(string message)
        {
            MessageService.ShowError(message);
        }

        /// <summary>
        /// The value returned is whatever SetPaymentQuestionAction has stored by the time Show
        /// returns.
        /// </summary>
        public PaymentQuestionAction ShowPaymentQuestion(string message)
        {
            paymentQuestionText = string.Format(CultureStrings.PrintPaymentQuestion, message);
            Show();
            return paymentQuestionAction;
        }
        /// <summary>
        /// Ответ кассира на вопрос формы печати: запоминается для ShowPaymentQuestion, форма закрывается
        /// </summary>
        public void SetPaymentQuestionAction(PaymentQuestionAction action)
        {
            paymentQuestionAction = action;
            Hide();
        }
        #endregion

        public bool ShowWarningQuestion(string message)
        {
            return MessageService.ShowWarningConfirm(message);
        }
        
        #region private methods
        /// <summary>
        /// A missing article fails with the given message alone. A CheckFillData failure is logged
        /// and thrown again with the given message followed by the entity's message, keeping the
        /// original exception as the inner one.
        /// </summary>
        void CheckArticle(Article article, string errorMessage)
        {
            if (article == null)
            {
                throw new MPControllerException(errorMessage);
            }
            try
            {
                article.CheckFillData();
            }
            catch (MPEntityException ex)
            {
                Log.Write(ex, this);
                throw new MPControllerException(errorMessage + Environment.NewLine + ex.Message, ex);
            }
        }
        #endregion
    }
}
