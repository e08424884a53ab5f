/*
 * Ties a CardFormController to a CardFormView through the generic PCashDeskPresenter base, handing
 * it the main form and controller, and supplies the name, description and pictures that describe
 * the card controller.
 */
using System.Windows.Forms;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.MainForm;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Client;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Delayed;
using QuaneRen.MP2003.ProcessingCashDesk.Entities;
using QuaneRen.MP2003.ProcessingCashDesk.SystemWrappers;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Client;
namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Client
{
	public class CardFormPresenter : PCashDeskPresenter<CardFormController, ICardFormPresenter, CardFormView>, ICardFormPresenter
	{
		public CardFormPresenter(MainFormView mainForm, CardFormController controller) : base(mainForm, controller)
		{

		}

		/// <summary>
		/// Вернуть информацию о контроллере
		/// </summary>
		public ControllerInfo ControllerInfo
		{
			get
			{
				// Builds a new ControllerInfo on every read from localized strings, using the same
				// card picture for both the large and the small image.
				return new ControllerInfo
				{
					Description = CultureStrings.CardFormControllerDesc,
					Name = CultureStrings.CardFormControllerName,
					Picture = PictureResources.CardPicture,
					SmallPicture = PictureResources.CardPicture
				};
			}
		}
	}
}
