/*
 * A user control that holds name, group and blocking-flag text boxes, each with a label. It has no
 * logic of its own.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace QuaneRen.MP2003.WebGate.Plugin.ClientFormsWebEditor.Controls
{
    public partial class TestControl : System.Web.UI.UserControl 
    {
        protected System.Web.UI.WebControls.Label nameLabel;
        protected System.Web.UI.WebControls.TextBox nameTextBox;
        protected System.Web.UI.WebControls.Label groupLabel;
        protected System.Web.UI.WebControls.TextBox groupTextBox;
        protected System.Web.UI.WebControls.Label blockingFlagLabel;
        protected System.Web.UI.WebControls.TextBox blockingFlagTextBox;

        /// <summary>
        /// Empty, so the boxes keep whatever the markup or the hosting page puts in them.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
