using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.MainForm;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Reports;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Reports
{
	/// <summary>
	/// Presenter for query X
	/// </summary>
	public class ReportPrintXPresenter : PCashDeskPresenter<ReportPrintXController, IReportPrintXPresenter, ChildBaseForm<ReportPrintXController, IReportPrintXPresenter>>,
										 IReportPrintXPresenter
	{
		/// <summary>
		/// Default constructor
		/// </summary>
		/// <param name="mainForm">Reference to <see cref="MainFormView"/> form object</param>
		/// <param name="controller">Reference to controller for this presenter</param>
		public ReportPrintXPresenter(MainFormView mainForm, ReportPrintXController controller)
			: base(mainForm, controller)
		{
		}

		/// <summary>
		/// Get information about this controller
		/// </summary>
		public ControllerInfo ControllerInfo
		{
			// A new ControllerInfo is built on every read. Nothing is cached, and the hotkey
			// follows the current Profile.
			get
			{
				var c = new ControllerInfo();
				c.Description = CultureStrings.ReportPrintXControllerDesc;
				c.Name = CultureStrings.ReportPrintXControllerName;
				c.Picture = (PictureResources.ReportXPicture);
				// The small picture is the same for every report presenter. The large picture is
				// what distinguishes the X report.
				c.SmallPicture = (PictureResources.ReportPictureSmall);
				// If there is no profile, FastKey stays at the ControllerInfo default and the X
				// report has no hotkey.
				if (Profile != null)
				{
					// X0 is the X report slot. X1 to X3 go to Z by number, Z by date and X by
					// article, so each report keeps its own key.
					c.FastKey = Profile.FastKeys[FastKeys.X0];
				}
				return c;
			}
		}
	}
}
