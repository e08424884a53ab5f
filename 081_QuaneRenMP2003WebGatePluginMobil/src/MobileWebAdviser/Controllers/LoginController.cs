/*
 * Holds the login state for the mobile adviser: the chosen sales area, the cashier's credentials,
 * the authenticated flag and the return URL. TakeCashierAuthentication checks a login against the
 * server for the current sales area and records the outcome, which pages read through
 * IsAuthenticated, CashierName and CashierPassword. ProceedAuthentication is also the callback
 * HttpDataAccess receives in ServicesFactory; it clears session cookies and sends the user to the
 * login form. SetCurrentSArea stores a sales area and forwards it with postBackUrl to
 * SelectSalesAreaController, or returns to postBackUrl when given null.
 */
using System;
using QuaneRen.MP2003.Web.WebSupport.Common;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.ApplicationLayer;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Entities;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Support;

namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.Controllers
{
    internal class LoginController : SessionSingleton<LoginController>
    {
        // Переменные
        //
        private bool isAuthenticated = false;
        private SalesArea currentSArea = null;
        private string cashierName = String.Empty;
        private string cashierPassword = String.Empty;
        /// <summary>
        /// Defaults to the login form until SetPostBackUrl changes it; SetCurrentSArea uses it as
        /// the return address.
        /// </summary>
        private string postBackUrl = UrlHelper.LoginForm;

        /// <summary>
        /// Конструктор
        /// </summary>
        public LoginController()
        {
        }

        /// <summary>
        /// Доступ к флагу текущей аутентификации
        /// </summary>
        public bool IsAuthenticated
        {
            get { return this.isAuthenticated; }
            // Private setter: only ProceedAuthentication and TakeCashierAuthentication change the
            // flag.
            private set { this.isAuthenticated = value; }
        }

        /// <summary>
        /// Текущая торговая площадка
        /// </summary>
        public SalesArea CurrentSArea
        {
            get { return this.currentSArea; }
        }

        /// <summary>
        /// Установить текущую торговую площадку
        /// </summary>
        /// <param name="salesArea"></param>
        public void SetCurrentSArea(SalesArea salesArea)
        {
            // Stored before the null check, so passing null also clears the current sales area,
            // and the next TakeCashierAuthentication then fails.
            currentSArea = salesArea;

            // проанализируем переданную площадку
            //
            if (salesArea != null)
            {
                // тут просить авторизоваться
                SelectSalesAreaController.Instance.SetCurrentSalesArea(salesArea, postBackUrl);
            }
            else
            {
                // отменяем процесс и возвращемся назад
                //
                if (String.IsNullOrEmpty(postBackUrl) == false)
                    ApplicationGlobal.Instance.Redirect(postBackUrl); 
            }
        }

        // Установить адрес возвращения
        //
        public void SetPostBackUrl(string postBackUrl)
        {
            // Not checked; a null or empty value makes SetCurrentSArea skip the redirect when it
            // is given null.
            this.postBackUrl = postBackUrl;
        }

        /// <summary>
        /// Доступ к имени кассира
        /// </summary>
        public String CashierName
        {
            get { return cashierName; }
        }

        /// <summary>
        /// Доступ к паролю кассира
        /// </summary>
        public String CashierPassword
        {
            get { return cashierPassword; }
        }

        /// <summary>
        /// Проверка наличия аутентификации
        /// </summary>
        public void CheckAuthentication()
        {
            // если нет аутентификации, показываем форму
            if (IsAuthenticated == false)
                ProceedAuthentication();
        }

        /// <summary>
        /// Начать аутентификацию пользователя
        /// </summary>
        public void ProceedAuthentication()
        {
            // Also reached from HttpDataAccess through the delegate given in ServicesFactory, so a
            // data-access call can send the user back to the login form.
            SessionSingleton<ServicesFactory>.Instance.DataAccessor.ClearSessionCookies();

            IsAuthenticated = false;
            ApplicationGlobal.Instance.Redirect(UrlHelper.LoginForm);
        }

        /// <summary>
        /// Проверить параметры логина
        /// </summary>
        public bool TakeCashierAuthentication(String login, String password, out string errorMessage)
        {
            // Set first so every return path leaves a defined message.
            errorMessage = String.Empty;

            IDataAccess dataAccess = SessionSingleton<ServicesFactory>.Instance.DataAccessor;
            QueryResult actionResult;

            // нету торговой площадки - нету аутентификации
            //
            if (this.CurrentSArea == null)
            {
                // Without a sales area no server call is made, and the flag is dropped even if an
                // earlier login succeeded.
                this.IsAuthenticated = false;
                errorMessage = "Не задана торговая площадка";

                return this.IsAuthenticated;
            }

            // Each attempt takes a new slot ID from SlotHandler; the outcome comes back only
            // through actionResult.
            dataAccess.TakeUserAuthentication(this.CurrentSArea.SAreaID, SlotHandler.GetNextSlotID(), login, password, out actionResult);

            // A missing result counts as a failure, just like any code other than
            // QueryResult.Success.
            bool logonFailed = (actionResult == null) ||
                               actionResult.ResultCode != QueryResult.Success;

            this.IsAuthenticated = !logonFailed;

            if (IsAuthenticated)
            {
                // Kept so LoginForm can prefill the fields on its next first-time display.
                this.cashierName = login;
                this.cashierPassword = password;
                errorMessage = String.Empty;
            }
            else
            {
                // On failure the stored credentials are wiped, so a previous successful login's
                // name and password are not shown again.
                this.cashierName = String.Empty;
                this.cashierPassword = String.Empty;
                // Falls back to empty when the server gave no result, so LoginForm then shows no
                // error text.
                errorMessage = (actionResult != null) ? actionResult.Message : String.Empty;
            }

            return IsAuthenticated;
        }
    }
}
