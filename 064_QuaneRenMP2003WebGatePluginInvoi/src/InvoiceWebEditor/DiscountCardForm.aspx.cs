/*
 * Lets the user look up a discount card by its numeric ID, view its details and attach it to the
 * basket or cancel. The card found by a check is kept in the session's
 * SelectDiscountCardController as CheckedCard; the apply and cancel buttons pass control to that
 * controller. On the first load a card already in the basket is shown, and on postbacks the apply
 * button is enabled only while a checked card exists.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceWebEditor
{
	using System;
	using System.Drawing;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	using QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceEntities;
	using QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceWebEditor.Controllers;
	using QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.DataAccess;	

	using QuaneRen.MP2003.Web.WebSupport.Common;

	/// <summary>
	/// Форма выбора карты
	/// </summary>
	public class DiscountCardForm : System.Web.UI.Page
	{
		/// <summary>
		/// Controls declared in the page markup; Panel1 holds the card detail boxes filled by
		/// ReflectCard.
		/// </summary>
		protected System.Web.UI.WebControls.Image Image1;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox cardIdTextBox;
		protected System.Web.UI.WebControls.LinkButton checkButton;
		protected System.Web.UI.WebControls.Panel Panel1;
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

		/// <summary>
		/// Обработчик события Load страницы
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			if (!this.IsPostBack)
			{
				if (SessionSingleton<BasketController>.Instance.DiscountCard != null)
				{
					this.ReflectCard(SessionSingleton<BasketController>.Instance.DiscountCard);

					this.Panel1.Visible = true;
				}
				else
				{
					// With no card in the basket there is nothing to show or apply yet.
					this.Panel1.Visible = false;

					this.applyButton.Enabled = false;
				}
			}
			else
			{
				// Page_Load runs before click handlers, so checkButton_Click can still change this
				// state on the same postback.
				this.applyButton.Enabled = (SessionSingleton<SelectDiscountCardController>.Instance.CheckedCard != null);
			}
		}

		/// <summary>
		/// Выводит информацию о карте
		/// </summary>
		private void ReflectCard(DiscountCard discountCard)
		{
			this.cardNameTextBox.Text = discountCard.CardName;
			this.clientNameTextBox.Text = discountCard.ClientName;
			this.groupTextBox.Text = discountCard.GroupName;
			this.birthdayTextBox.Text = discountCard.Birthday.ToString();
			this.sumTextBox.Text = discountCard.Sum.ToString();
		}

		/// <summary>
		/// Обработчик события Click кнопки проверки карты по идентификатору
		/// </summary>
		protected void checkButton_Click(object sender, System.EventArgs e)
		{
			int cardId;

			// если идентификатор некорректен
			if (!int.TryParse(this.cardIdTextBox.Text, out cardId))
			{
				this.cardIdTextBox.Text = "Требуется целочисленное значение!";
				this.cardIdTextBox.Focus();
				return;
			}

			// ищем карту по идентификатору
			DiscountCard card;
			// On a failed lookup the details are hidden and apply is disabled; CheckedCard keeps
			// whatever it held before.
			if (!SessionSingleton<SelectDiscountCardController>.Instance.CheckCardId(cardId, out card))
			{
				this.cardIdTextBox.Text = "Некорректный идентификатор!";
				this.cardIdTextBox.Focus();
				this.Panel1.Visible = false;
				this.applyButton.Enabled = false;
				return;
			}

			// если карта найдена
			this.Panel1.Visible = true;
			this.applyButton.Enabled = true;
			this.ReflectCard(card);

			// если карта найдена, то присваиваем ее текущей
			SessionSingleton<SelectDiscountCardController>.Instance.CheckedCard = card;
		}

		protected void cancelButton_Click(object sender, System.EventArgs e)
		{
			// если нажата кнопка отмены, то вызываем одноименный метод
			// контроллера SessionSingleton<SelectDiscountCardController>
			SessionSingleton<SelectDiscountCardController>.Instance.Cancel();
		}
		protected void applyButton_Click(object sender, System.EventArgs e)
		{
			// если нажата кнопка подтверждения, то передаем проверенную карту
			// контроллеру SessionSingleton<SelectDiscountCardController>
			SessionSingleton<SelectDiscountCardController>.Instance.SetDiscountCard(SessionSingleton<SelectDiscountCardController>.Instance.CheckedCard);
		}
	}
}
