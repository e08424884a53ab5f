using System;
using QuaneRen.MP2003.Web.WebSupport.Common;

namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.Controllers
{
    /// <summary>
    /// Для отображения ошибочных или информационных сообщений
    /// </summary>
    class DialogController : SessionSingleton<DialogController>
    {
        /// <summary>
        /// These fields keep the last message until the next Show call; nothing clears them after
        /// the dialog is shown.
        /// </summary>
        private string errorMessage;
        private bool isInformationMessage;
        private string postBackUrl;

        /// <summary>
        /// Конструктор
        /// </summary>
        public DialogController()
        { }

        /// <summary>
        /// Сообщение об ошибке
        /// </summary>
        public string ErrorMessage
        {
            get { return errorMessage; }
        }

        /// <summary>
        /// Является ли отображаемое сообщение простым информационным сообщением
        /// </summary>
        public bool IsInformationMessage
        {
            get { return isInformationMessage; }
        }

        /// <summary>
        /// Куда вернуться по кнопке "Назад"
        /// </summary>
        public string PostBackUrl
        {
            get { return postBackUrl; }
        }

        /// <summary>
        /// Отобразить страницу сообщения об ошибке
        /// </summary>
        /// <param name="errorMessage">текст отображаемого сообщения об ошибке</param>
        public void ShowErrorForm(string errorMessage)
        {
            // An empty Back URL means the dialog shows no Back button; null is accepted here too
            // and stored as given.
            ShowErrorForm(errorMessage, string.Empty);
        }

        /// <summary>
        /// Отобразить страницу сообщения об ошибке
        /// </summary>
        /// <param name="errorMessage">текст отображаемого сообщения об ошибке</param>
        /// <param name="postBackUrl">URL куда вернуться по кнопке "Назад" (если пустой, кнопки нет)</param>
        public void ShowErrorForm(string errorMessage, string postBackUrl)
        {
            // Only the message is checked; postBackUrl may be null or empty.
            if (errorMessage == null) throw new ArgumentNullException("errorMessage");

            // All three fields are set before Redirect, because the dialog page reads them from
            // this per-session instance on the next request; setting them afterwards could leave
            // the previous message showing.
            this.postBackUrl = postBackUrl;
            this.errorMessage = errorMessage;
            isInformationMessage = false;
            ApplicationGlobal.Instance.Redirect(UrlHelper.DialogForm);
        }

        /// <summary>
        /// Отобразить страницу информационного сообщения
        /// </summary>
        /// <param name="message">сообщение</param>
        public void ShowInforamtionMessage(string message)
        {
            ShowInforamtionMessage(message, string.Empty);
        }

        /// <summary>
        /// Отобразить страницу информационного сообщения
        /// </summary>
        /// <param name="message">сообщение</param>
        /// <param name="postBackUrl">URL куда вернуться по кнопке "Назад" (если пустой, кнопки нет)</param>
        public void ShowInforamtionMessage(string message, string postBackUrl)
        {
            if (message == null) throw new ArgumentNullException("message");

            this.postBackUrl = postBackUrl;
            // Information messages share errorMessage with errors; the dialog page tells them
            // apart only by isInformationMessage, so a new field for the text would need that page
            // changed too.
            errorMessage = message;
            isInformationMessage = true;
            ApplicationGlobal.Instance.Redirect(UrlHelper.DialogForm);
        }
    }
}
