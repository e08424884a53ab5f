/*
 * Lets the user enter a discount card code, check it, see the card's details and apply it. On
 * first load a card already in the basket is shown. checkButton validates the code through
 * SelectDiscountCardController and stores the result as CheckedCard. applyButton passes
 * CheckedCard to SetDiscountCard, cancelButton calls Cancel, and Apply's Enabled state is
 * recomputed from CheckedCard on every postback.
 */
using System;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using QuaneRen.MP2003.Web.WebSupport.Common;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.Controllers;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Entities;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Support;

namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser
{
	public class DiscountCardForm : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Image Image1;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox cardIdTextBox;
		protected System.Web.UI.WebControls.LinkButton checkButton;
		protected System.Web.UI.WebControls.Panel PanelInfo;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox cardNameTextBox;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.TextBox clientNameTextBox;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.TextBox groupTextBox;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.TextBox birthdayTextBox;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.TextBox sumTextBox;
		protected System.Web.UI.WebControls.LinkButton applyButton;
		protected System.Web.UI.WebControls.LinkButton cancelButton;


		//**************Загрузка формы*************************
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Page_Load runs before click handlers, so on a checkButton postback the Enabled value
			// set here is then overwritten by checkButton_Click.
			if (!IsPostBack)
			{
				//если есть товар в корзине с дисконтной кратой - редактируем его
				if (SessionSingleton<BasketController>.Instance.DCard != null)
				{
					// Shows the basket's card without setting CheckedCard; this page sets
					// CheckedCard only in checkButton_Click, so on the next postback Apply stays
					// enabled only if CheckedCard has already been set.
					ReflectCard(SessionSingleton<BasketController>.Instance.DCard);
					PanelInfo.Visible = true;
				}
				else
				{
					PanelInfo.Visible = false;
					applyButton.Enabled = false; //отключаем кнопку при входе
				}

			}
			else
			{
				//обновляем состояние кнопки при каждом обращении к серверу
				applyButton.Enabled = (SessionSingleton<SelectDiscountCardController>.Instance.CheckedCard != null);
			}
		}

		/// <summary>
		/// The birthday box is always cleared, and the sum is shown with plain ToString.
		/// </summary>
		private void ReflectCard(DiscountCard discountCard)
		{
			cardNameTextBox.Text = discountCard.CardName;
			clientNameTextBox.Text = discountCard.ClientName;
			groupTextBox.Text = discountCard.GroupName;
			birthdayTextBox.Text = string.Empty;
			sumTextBox.Text = discountCard.Sum.ToString();
		}


		protected void checkButton_Click(object sender, System.EventArgs e)
		{
			DiscountCard discountCard;
			// The code is trimmed before checking; on failure the out card is ignored.
			if (! SessionSingleton<SelectDiscountCardController>.Instance.CheckCardCode(cardIdTextBox.Text.Trim(), out discountCard))
			{
				// The message replaces the entered code in the box, so checking again without
				// editing submits the message text itself.
				cardIdTextBox.Text = "Некорректный идентификатор!";
				cardIdTextBox.Focus();
				PanelInfo.Visible = false;
				applyButton.Enabled = false; //отключаем кнопку
				return;
			}

			//если все в порядке
			PanelInfo.Visible = true;
			applyButton.Enabled = true;	//включаем кнопку
			ReflectCard(discountCard);
			// Stored last so that the next postback's Page_Load finds it and keeps Apply enabled.
			SessionSingleton<SelectDiscountCardController>.Instance.CheckedCard = discountCard;
		}


		protected void cancelButton_Click(object sender, System.EventArgs e)
		{
			SessionSingleton<SelectDiscountCardController>.Instance.Cancel();
		}


		protected void applyButton_Click(object sender, System.EventArgs e)
		{
			// The handler itself does not test CheckedCard for null; it relies on Apply being
			// enabled only when it is set.
			SessionSingleton<SelectDiscountCardController>.Instance.SetDiscountCard(SessionSingleton<SelectDiscountCardController>.Instance.CheckedCard);
		}
	}
}
