/*
 * Lists the packs that could not be estimated, taken from the session's
 * NotEstimatedPacksController, with one NotEstimatedItem per entry. A button leads back to the
 * tray form.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceWebEditor
{
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using InvoiceWebEditor.Controllers;
    using InvoiceWebEditor.Controls;
    using Web.WebSupport.Common;
    using InvoiceEntities;

    public class NotEstimatedPacks : System.Web.UI.Page
    {
        protected Label Label1;
        protected Panel itemsPanel;
        protected LinkButton closeButton;

        protected void Page_Load(object sender, EventArgs e)
        {
            var packs = SessionSingleton<NotEstimatedPacksController>.Instance.NotEstimatedPacks;
            // When no list is stored, the user is sent to the default page.
            if (packs == null) 
                ApplicationGlobal.Instance.Redirect(UrlHelper.DefaultPage);
           
            foreach( var packIn in packs)
            {
                var item = (NotEstimatedItem) LoadControl(UrlHelper.NotEstimatedItemControl);
                // Each entry pairs a captured pack, the Key, with its description text, the Value.
                // The item shows them as its name and description.
                item.SetPack( packIn.Key, packIn.Value);
                itemsPanel.Controls.Add(item);
                
            }
        }

        protected void orderButton_Click(object sender, EventArgs e)
        {
            ApplicationGlobal.Instance.Redirect(UrlHelper.TrayForm);
        }
    }
}
