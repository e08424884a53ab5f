using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Web.WebSupport.Common;
using QuaneRen.MP2003.WebGate.Plugin.ClientFormsWebEditor.ApplicationLayer;

namespace QuaneRen.MP2003.WebGate.Plugin.ClientFormsWebEditor
{
    /// <summary>
    /// Данные клиента (UrlHelper.ClientInfo), read again from the plug-in on each visit.
    /// </summary>
    public partial class ClientInfo : Page
    {
        protected Label nameLabel;
        protected Label groupLabel;
        protected Label emailLabel;
        protected Label phoneLabel;
        protected Button logOutButton;

        protected void Page_Load(object sender, EventArgs e)
        {
            StateController state = SessionSingleton<StateController>.Instance;
            if (state.Client == null)
            {
                state.SourcePage = UrlHelper.ClientInfo;
                ApplicationGlobal.Instance.Redirect(UrlHelper.LoginForm);
            }
            if (!IsPostBack)
            {
                Client client = state.ReloadClient();
                nameLabel.Text = client.ClientName;
                groupLabel.Text = client.ClientGroup.ClientGroupName;
                emailLabel.Text = client.Email;
                phoneLabel.Text = client.Phone;
            }
        }

        protected void logOutButton_Click(object sender, EventArgs e)
        {
            Global.Instance.DataAccessor.LogOut();
        }
    }
}
