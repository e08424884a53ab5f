/*
 * Shows the message held by the session's DialogController, either as information or as an error,
 * and returns to the default page on OK.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceWebEditor.Controllers;
using QuaneRen.MP2003.Web.WebSupport.Common;

namespace QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceWebEditor
{
    public partial class ErrorPage : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            messageLabel.Text = SessionSingleton<DialogController>.Instance.ErrorMessage;

            // Information messages hide the main label and use the idea icon; every other message
            // keeps the label and shows the delete icon.
            if (SessionSingleton<DialogController>.Instance.IsInformationMessage)
            {
                mainLabel.Visible = false;
                imageBox.ImageUrl = "~/Images/SymbolIdea48x48.bmp ";
            }
            else
                imageBox.ImageUrl = "~/Images/Symbol Delete48_48.bmp";
        }

        protected void okButton_Click(object sender, EventArgs e)
        {
            // OK leads to the default page, not back to the page that raised the message.
            ApplicationGlobal.Instance.Redirect(UrlHelper.DefaultPage);
        }
    }
}
