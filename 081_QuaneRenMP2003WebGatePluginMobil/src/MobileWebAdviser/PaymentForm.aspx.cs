/*
 * Payment page: it shows the amount due from PaymentController, works out the change when the
 * client's amount is entered, and closes the receipt with the default payment type.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using QuaneRen.MP2003.Web.WebSupport.Common;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.Controllers;

namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser
{
    public partial class PaymentForm : System.Web.UI.Page
    {
        // Обработчики событий
        //
        protected void Page_Load(object sender, EventArgs e)
        {
            // Set on every load, postbacks included, so the amount due comes from the controller
            // rather than from posted text.
            textBoxPaySum.Text = SessionSingleton<PaymentController>.Instance.PaymentSum.ToString();
        }

        protected void applyButton_Click(object sender, EventArgs e)
        {
            SessionSingleton<PaymentController>.Instance.CloseReceipt(SessionSingleton<PaymentController>.Instance.DefaultPaymentTypeNumber);
        }

        protected void textBoxClientSum_TextChanged(object sender, EventArgs e)
        {
            double paySum;
            double clientPaySum;

            // A failed parse leaves 0; both parses use the current culture, matching the ToString
            // that filled textBoxPaySum during this request's Page_Load.
            double.TryParse(this.textBoxClientSum.Text, out clientPaySum);
            double.TryParse(this.textBoxPaySum.Text, out paySum);

            // Example: a client amount of 500 against 437.5 due gives 62.50; 400 gives a negative
            // rest, which is shown as 0.
            double rest = clientPaySum - paySum;

            if (rest > 0)
                this.textBoxRest.Text = rest.ToString("F2"); 
            else
                this.textBoxRest.Text = "0";
        }
    }
}
