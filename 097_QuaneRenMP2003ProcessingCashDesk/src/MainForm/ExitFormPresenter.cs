/*
 * Presents the exit-confirmation controller to the main form and describes it with a localized
 * name, description and small icon; also declares an empty dialog form bound to the same
 * controller and presenter interface.
 */
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Properties;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.MainForm;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.MainForm
{
	/// <summary>
	/// Представитель контроллера выхода из программы.
	/// </summary>
	public class ExitFormPresenter :
		CashDeskGUI.GUIForms.PCashDeskPresenter<ExitFormController, IExitFormPresenter, ExitFormView>, IExitFormPresenter
	{
		/// <summary>
		/// All setup is left to the base presenter.
		/// </summary>
		public ExitFormPresenter(MainFormView mainForm, ExitFormController controller) : base(mainForm, controller)
		{
		}

		public ControllerInfo ControllerInfo
		{
			get
			{
				// A new ControllerInfo is built on each read, so callers get separate instances.
				return new ControllerInfo
				{
					Description = CultureStrings.ExitFormControllerDescription,
					Name = CultureStrings.ExitFormControllerName,
					SmallPicture = PictureResources.ExitFormIcon
				};
			}
		}
	}

	/// <summary>
	/// Модальное окно для подтверждения выхода из программы.
	/// </summary>
	public class ExitFormView1 : CashDeskGUI.GUIForms.DialogBoxBaseForm<ExitFormController, IExitFormPresenter>
	{
	}
}
