using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using QuaneRen.MP2003.WebGate.Plugin.ClientFormsPluginConstants.Entities;

namespace QuaneRen.MP2003.WebGate.Plugin.ClientFormsWebEditor.Controls
{
    /// <summary>
    /// Сведения о счёте клиента (written from its caller, Accounts.aspx: SetAccount).
    /// </summary>
    public partial class AccountInfoControl : UserControl
    {
        protected Label numberLabel;
        protected Label typeLabel;
        protected Label sumLabel;
        protected Label currencyLabel;
        protected Label maxCreditLabel;
        protected Label openTimeLabel;
        protected CheckBox blockedCheckBox;

        private ClientAccount account;

        public void SetAccount(ClientAccount account)
        {
            this.account = account;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (account == null)
            {
                return;
            }
            numberLabel.Text = account.AccountNumber;
            typeLabel.Text = account.AccountTypeName;
            sumLabel.Text = account.AccountSum.ToString();
            currencyLabel.Text = account.CurrencyName;
            maxCreditLabel.Text = account.MaxCredit.ToString();
            openTimeLabel.Text = account.OpenTime.ToString("dd.MM.yyyy HH:mm");
            blockedCheckBox.Checked = account.IsBlocked;
        }
    }
}
