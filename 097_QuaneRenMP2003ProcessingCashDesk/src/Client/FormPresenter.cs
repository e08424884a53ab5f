/*
 * Presents the client form controller inside the cash desk main window. The constructor passes the
 * main form and controller to the generic presenter base. ControllerInfo supplies the localized
 * name, description and images shown for this controller.
 */
using System.Drawing;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.MainForm;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Client;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Client
{
	public class FormPresenter : PCashDeskPresenter<FormController, IFormPresenter, FormView>,
		IFormPresenter
	{
		public FormPresenter(MainFormView mainForm, FormController controller) : base(mainForm, controller)
		{

		}

		/// <summary>
		/// Описание контроллера.
		/// </summary>
		public ControllerInfo ControllerInfo
		{
			// Each read builds and returns a new ControllerInfo object rather than a stored
			// instance.
			get
			{
				ControllerInfo info = new ControllerInfo();
				info.Description = CultureStrings.FormControllerDesc;
				info.Name = CultureStrings.FormControllerName;
				info.Picture = (Image) PictureResources.AccountsControllerSmallPicture;
				info.SmallPicture = (Image) PictureResources.AccountsControllerSmallPicture;
				return info;
			}
		}
	}
}
