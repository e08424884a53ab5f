/*
 * Displays one pack's name and its description text; NotEstimatedPacks creates one per dictionary
 * entry and fills it through SetPack.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.ApplicationLayer;
using Globals;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Entities;

namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.Controls
{
    public partial class NotEstimatedItem : System.Web.UI.UserControl
    {


        protected void Page_Load(object sender, EventArgs e)
        {

        }

        public void SetPack(CapturedArticlePack pack, string description)
        {
            // A null pack throws here; the description is shown as given.
            nameLabel.Text = pack.Name;
            descriptionTextBox.Text = description;
        }
    }
}
