/*
 * Hosts the mobile steward page and implements IMainPage so that modes can set the caption, reload
 * the page and show warnings or errors. When init completes, it hands the content placeholder and
 * itself to the session's modes controller and asks it to show the default content. On load it
 * adds the shared message popup to the footer, where both warnings and errors end up.
 */
namespace QuaneRen.NorbeTor.MobileWebSteward
{
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using QuaneRen.Globals;
    using QuaneRen.MP2003.Web.WebSupport.Common;
    using ModesManagment;
    using CommonControls;
    using ServicesSupport;
    public partial class MobileSteward : System.Web.UI.Page, IMainPage
    {
        private MessageControl messageControl;

        #region IMainPage Members

        void IMainPage.SetCaption(string caption)
        {
            // The cast throws if the page runs under any master other than MobileStewardMaster.
            MobileStewardMaster masterPage = (MobileStewardMaster)Master;
            masterPage.SetCaption(caption);
        }

        void IMainPage.Reload()
        {
            // мы не можем вычитать изменения в форме остальных элементов
            Response.Redirect(UrlHelper.MobileSteward, true);
        }

        void IMainPage.ShowWarning(string message)
        {
            messageControl.ShowWarning(message);
        }

        /// <summary>
        /// Errors are shown only as text in the same warning popup; when Message is null, a fixed
        /// fallback text is used instead.
        /// </summary>
        void IMainPage.ShowError(Exception exception)
        {
            if (exception.Message != null)
                messageControl.ShowWarning(exception.Message);
            else
                messageControl.ShowWarning("В приложении произошла необработанная ошибка!");
        }

        #endregion

        protected void Page_PreInit(object sender, EventArgs e)
        {
        }

        protected void Page_InitComplete(object sender, EventArgs e)
        {
            // Load receives the placeholder and this page before SetDefaultContent, and both run
            // at InitComplete, so the mode controls are in place before the load and postback
            // event stages.
            SessionSingleton<MobileStewardModesController>.Instance.Load(mobileStewardContentPanel, this);
            SessionSingleton<MobileStewardModesController>.Instance.SetDefaultContent();
        }

        protected void Page_PreLoad(object sender, EventArgs e)
        {
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Created in the page's own Load, which runs before the child mode controls load, so
            // the popup is ready when they raise warnings during their load or event handlers.
            messageControl = (MessageControl)LoadControl(UrlHelper.MessageControl);
            mobileStewardFooterPlaceHolder.Controls.Add(messageControl);
        }
    }
}
