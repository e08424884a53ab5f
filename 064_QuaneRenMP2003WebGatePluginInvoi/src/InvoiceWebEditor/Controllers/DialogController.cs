/*
 * Stores one message text and a flag marking it as an error or as information, then redirects to
 * the dialog form, which can read both through the read-only properties.
 */
using System;
using QuaneRen.MP2003.Web.WebSupport.Common;
using QuaneRen.MP2003.Web.WebSupport.Controllers;

namespace QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceWebEditor.Controllers
{
    class DialogController : SessionSingleton<DialogController>
    {
        private string errorMessage;
        /// <summary>
        /// False marks the stored text as an error, true as information.
        /// </summary>
        private bool isInformationMessage;
        public DialogController()
            : base()
        {
        }

        public string ErrorMessage
        {
            get { return this.errorMessage; }
        }
        public bool IsInformationMessage
        {
            get { return this.isInformationMessage; }
        }

        public void ShowErrorForm(string eErrorMessage)
        {
            if (eErrorMessage == null) throw new ArgumentNullException("eErrorMessage");

            // Both fields are set before redirecting, so the values are in place for the dialog
            // form.
            this.errorMessage = eErrorMessage;
            this.isInformationMessage = false;
            ApplicationGlobal.Instance.Redirect(UrlHelper.DialogForm);
        }
        public void ShowInforamtionMessage(string message)
        {
            if (message == null)
                throw new ArgumentNullException("message");

            // Information text shares the error message field; only the flag distinguishes them.
            this.errorMessage = message;
            this.isInformationMessage = true;
            ApplicationGlobal.Instance.Redirect(UrlHelper.DialogForm);
        }

    }
}
