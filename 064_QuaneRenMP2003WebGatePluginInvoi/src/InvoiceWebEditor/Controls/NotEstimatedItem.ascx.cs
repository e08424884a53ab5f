/*
 * Shows one pack that could not be estimated, with its name and a description text.
 * NotEstimatedPacks creates one of these per entry and fills it through SetPack.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceWebEditor.Controls
{
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    using InvoiceEntities;
    public class NotEstimatedItem : UserControl
    {
        protected Label causeLabel;
        protected Label nameLabel;
        protected TextBox descriptionTextBox;

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        public void SetPack( CapturedArticlePack pack, string description)
        {
            // Only the name and the description are filled; causeLabel is not set here.
            nameLabel.Text = pack.Name;
            descriptionTextBox.Text = description;
        }
    }
}
