/*
 * A user control with a name label, a text box and a link button, plus two read-only string
 * properties. Those properties return fixed values and do not read any of the controls.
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
    public partial class ClientFormEditControl : System.Web.UI.UserControl 
    {
        protected System.Web.UI.WebControls.Label nameLabel;
        protected System.Web.UI.WebControls.TextBox nameTextBox;
        protected System.Web.UI.WebControls.LinkButton editButton;

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Always returns the literal text "ClientFormName", whatever has been typed into
        /// nameTextBox.
        /// </summary>
        public string ClientFormName
        {
            get
            {
                return "ClientFormName";

            }
        }

        /// <summary>
        /// A fixed app-relative path to the client forms page. The "~" is resolved against the
        /// application root.
        /// </summary>
        public string RedirectString
        {
            get
            {
                return "~/ClientForms.aspx";
            }
        }
    }
}
