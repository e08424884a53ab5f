/*
 * Shows the signed-in client's accounts. Without a client in session it sends the user to the
 * login page and records ClientInfo.aspx as the page to return to. On the first request it fills
 * the dropdown from the loaded accounts and shows the first account's details. On a postback it
 * loads the accounts again and shows the one at the selected dropdown position.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Collections.Generic;

using QuaneRen.MP2003.Web.WebSupport.Common;
using QuaneRen.MP2003.WebGate.Plugin.ClientFormsWebEditor.ApplicationLayer;
using QuaneRen.MP2003.WebGate.Plugin.ClientFormsWebEditor.Controls;
using QuaneRen.MP2003.WebGate.Plugin.ClientFormsPluginConstants.Entities;

namespace QuaneRen.MP2003.WebGate.Plugin.ClientFormsWebEditor
{
    public partial class Accounts : System.Web.UI.Page
    {
        /// <summary>
        /// Declared by hand rather than by a designer file, so each ID must match the one in the
        /// .aspx markup.
        /// </summary>
        protected System.Web.UI.WebControls.Label loginLabel;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.DropDownList accountDropDownList;
        protected System.Web.UI.WebControls.Panel Panel1;
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // A null client means no one has signed in during this session.
            if (SessionSingleton<StateController>.Instance.Client == null)
            {
                SessionSingleton<StateController>.Instance.SourcePage = "~/ClientInfo.aspx";
                QuaneRen.MP2003.Web.WebSupport.Common.ApplicationGlobal.Instance.Redirect("~/Login.aspx");
            }
            else
            {
                if (!this.IsPostBack)
                {
                    // LoadAccounts is copied into a List so the accounts can be read by index
                    // below.
                    List<ClientAccount> accountList = new List<ClientAccount>(Global.Instance.DataAccessor.LoadAccounts());

                    // The flag is set inside the loop, so it is true only when at least one
                    // account was loaded.
                    bool flag = false;
                    foreach (ClientAccount account in accountList)
                    {
                        flag = true;
                        // The item text joins type and currency with a space. The item's position
                        // is what later selects the account.
                        accountDropDownList.Items.Add(account.AccountTypeName + " " + account.CurrencyName);
                    }
                     
                    // With no accounts, the label and dropdown are hidden and no details control
                    // is added.
                    Label1.Visible = flag;
                    accountDropDownList.Visible = flag;

                    if (flag)
                    {
                        // The control is created in code and is not rebuilt automatically on
                        // postback, so each request must add it again.
                        AccountInfoControl control =
                           (AccountInfoControl)LoadControl("~/Controls/AccountInfoControl.ascx");
                        control.SetAccount(accountList[0]);
                        Panel1.Controls.Add(control);

                    }
                }
                else
                {
                    // Selected index i is used directly as a list position. This needs
                    // LoadAccounts to return the same accounts in the same order as when the
                    // dropdown was filled. With accounts [A, B], picking the second item gives i =
                    // 1 and shows B.
                    List<ClientAccount> accountList = new List<ClientAccount>(Global.Instance.DataAccessor.LoadAccounts());
                    int i = accountDropDownList.SelectedIndex;

                    // SelectedIndex is -1 when nothing is selected, for example an empty dropdown,
                    // and then no details are shown.
                    if (i >= 0)
                    {
                        AccountInfoControl control =
                       (AccountInfoControl)LoadControl("~/Controls/AccountInfoControl.ascx");
                        control.SetAccount(accountList[i]);
                        Panel1.Controls.Add(control);
                    }
                }
            }
            this.DataBind();
        }
    }
}
