/*
 * Sends every request for this page straight to the login page through ApplicationGlobal's
 * Redirect. The page declares many web controls as fields, but its only code is Page_Load, and
 * that code reads or changes none of the controls. None of the declared controls is set up or
 * bound by any code in this class.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using QuaneRen.MP2003.Web.WebSupport.Common;
using QuaneRen.MP2003.WebGate.Plugin.ClientFormsWebEditor.ApplicationLayer;

namespace ClientFormsWebEditor
{
    public partial class _Default : System.Web.UI.Page
    {
        /// <summary>
        /// These fields only take effect if controls with matching IDs exist in the page markup,
        /// since the class has no designer file.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.TextBox TextBox1;
        protected System.Web.UI.WebControls.LinkButton LinkButton1;
        protected System.Web.UI.WebControls.CheckBox CheckBox1;
        protected System.Web.UI.WebControls.ListBox ListBox1;
        protected System.Web.UI.WebControls.CheckBox CheckBox2;
        protected System.Web.UI.WebControls.RadioButton RadioButton1;
        protected System.Web.UI.WebControls.CheckBoxList CheckBoxList1;
        protected System.Web.UI.WebControls.RadioButtonList RadioButtonList1;
        protected System.Web.UI.WebControls.Image Image1;
        protected System.Web.UI.WebControls.HiddenField HiddenField1;
        protected System.Web.UI.WebControls.Calendar Calendar1;
        protected System.Web.UI.WebControls.ListBox ListBox2;
        protected System.Web.UI.WebControls.CheckBox CheckBox4;
        protected System.Web.UI.WebControls.RadioButton RadioButton2;
        protected System.Web.UI.WebControls.CheckBoxList CheckBoxList2;
        protected System.Web.UI.WebControls.CheckBox CheckBox3;
        protected System.Web.UI.WebControls.Literal Literal1;
        protected System.Web.UI.WebControls.AdRotator AdRotator1;
        protected System.Web.UI.WebControls.SiteMapPath SiteMapPath1;
        protected System.Web.UI.WebControls.Menu Menu1;
        protected System.Web.UI.WebControls.TreeView TreeView1;
        protected System.Web.UI.WebControls.MultiView MultiView2;
        protected System.Web.UI.WebControls.View View1;
        protected System.Web.UI.WebControls.View View4;
        protected System.Web.UI.WebControls.MultiView MultiView1;
        protected System.Web.UI.WebControls.View View2;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on every request, first load and postback alike, so this page never shows its
            // own content.
            ApplicationGlobal.Instance.Redirect("~/Login.aspx");
        }
    }
}
