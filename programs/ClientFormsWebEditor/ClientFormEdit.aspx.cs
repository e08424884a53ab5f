using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Web.WebSupport.Common;
using QuaneRen.MP2003.WebGate.Plugin.ClientFormsPluginConstants.Entities;
using QuaneRen.MP2003.WebGate.Plugin.ClientFormsWebEditor.ApplicationLayer;

namespace QuaneRen.MP2003.WebGate.Plugin.ClientFormsWebEditor
{
    /// <summary>
    /// Заполнение анкеты (UrlHelper.ClientFormEditForm?form=key hash): its questions with the client's
    /// answers; Save hands the answers to the plug-in (DataAccessor.SaveClientFormItems).
    /// </summary>
    public partial class ClientFormEdit : Page
    {
        protected Label formNameLabel;
        protected Repeater itemsRepeater;
        protected Button saveButton;

        private ClientForm clientForm;

        protected void Page_Load(object sender, EventArgs e)
        {
            StateController state = SessionSingleton<StateController>.Instance;
            if (state.Client == null)
            {
                state.SourcePage = UrlHelper.ClientFormsForm;
                ApplicationGlobal.Instance.Redirect(UrlHelper.LoginForm);
            }
            int hash;
            clientForm = int.TryParse(Request.QueryString["form"], out hash) ? state.GetClientFormByHash(hash) : null;
            if (clientForm == null)
            {
                ApplicationGlobal.Instance.Redirect(UrlHelper.ClientFormsForm);
            }
            formNameLabel.Text = clientForm.ClientFormName;
            if (!IsPostBack)
            {
                itemsRepeater.DataSource = state.LoadClientFormItems(clientForm.ClientFormID);
                itemsRepeater.DataBind();
            }
        }

        protected void saveButton_Click(object sender, EventArgs e)
        {
            StateController state = SessionSingleton<StateController>.Instance;
            List<ClientFormItem> items = new List<ClientFormItem>(state.LoadClientFormItems(clientForm.ClientFormID));
            foreach (RepeaterItem row in itemsRepeater.Items)
            {
                int itemId = Convert.ToInt32(((HiddenField)row.FindControl("itemIdField")).Value);
                foreach (ClientFormItem item in items)
                {
                    if (item.ClientFormItemId == itemId)
                    {
                        item.Value = ((TextBox)row.FindControl("valueTextBox")).Text;
                        state.SetItem(item);
                    }
                }
            }
            Global.Instance.DataAccessor.SaveClientFormItems(state.SAreaId, items, clientForm.ClientFormID);
        }
    }
}
