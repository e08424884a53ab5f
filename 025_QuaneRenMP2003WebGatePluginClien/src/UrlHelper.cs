/*
 * Holds the application-relative ("~/") paths of the plugin's pages and user controls as
 * constants. Callers such as StateController, which uses the login form, and
 * SessionHttpDataAccessor, which uses the error form, redirect through these shared names instead
 * of literal strings.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.ClientFormsWebEditor
{
    /// <summary>
    /// Static class for easer managment of url's
    /// </summary>
    internal static class UrlHelper
    {
        public const string DefaultForm = "~/TestForm.aspx";
        public const string LoginForm = "~/Login.aspx";
        public const string ClientInfo = "~/ClientInfo.aspx";
        public const string ErrorForm = "~/Error.aspx";
        public const string OperationCompletedForm = "~/OperationCompleted.aspx";
        /// <summary>
        /// Paths ending in .ascx are user controls, which ASP.NET loads inside pages and does not
        /// serve on their own, unlike the .aspx pages.
        /// </summary>
        public const string ClientEditControl = "~/Controls/ClientEditControl.ascx";
        public const string CardEditForm = "~/CardEdit.aspx";
        public const string CardEditControl = "~/Controls/CardEditControl.ascx";
        public const string CardInfoControl = "~/Controls/CardInfoControl.ascx";
        public const string CardsInfoForm = "~/CardsInfo.aspx";
        public const string ClientFormsForm = "~/ClientForms.aspx";
        public const string ClientFormInfoControl = "~/Controls/ClientFormInfoControl.ascx";
        public const string ClientFormEditForm = "~/ClientFormEdit.aspx";
        public const string ClientFormItemInfo = "~/Controls/ClientFormItemInfo.ascx";
        public const string AccountInfoControl = "~/Controls/AccountInfoControl.ascx";
        public const string AccountsForm = "~/Accounts.aspx";
        public const string ClientFormItemEditForm = "~/ClientFormItemEdit.aspx";
        public const string RegistrationForm = "~/Registration.aspx";
    }
}
