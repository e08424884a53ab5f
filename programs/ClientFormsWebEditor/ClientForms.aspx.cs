using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Web.WebSupport.Common;
using QuaneRen.MP2003.WebGate.Plugin.ClientFormsWebEditor.ApplicationLayer;

namespace QuaneRen.MP2003.WebGate.Plugin.ClientFormsWebEditor
{
    /// <summary>
    /// Анкеты торговой площадки сайта (UrlHelper.ClientFormsForm); each links to its edit page by the
    /// key hash StateController.GetClientFormByHash finds it by.
    /// </summary>
    public partial class ClientForms : Page
    {
        protected Repeater formsRepeater;
        protected Label noFormsLabel;

        protected void Page_Load(object sender, EventArgs e)
        {
            StateController state = SessionSingleton<StateController>.Instance;
            if (state.Client == null)
            {
                state.SourcePage = UrlHelper.ClientFormsForm;
                ApplicationGlobal.Instance.Redirect(UrlHelper.LoginForm);
            }
            List<ClientForm> forms = new List<ClientForm>(state.LoadClientForms());
            formsRepeater.DataSource = forms;
            formsRepeater.DataBind();
            noFormsLabel.Visible = forms.Count == 0;
        }
    }
}
