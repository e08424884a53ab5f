using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.MainForm;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Reports;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Reports
{
	/// <summary>
	/// Presenter for query X by article
	/// </summary>
	public class ReportPrintXByArticlePresenter : PCashDeskPresenter<ReportPrintXByArticleController, IReportPrintXByArticlePresenter, ChildBaseForm<ReportPrintXByArticleController, IReportPrintXByArticlePresenter>>,
												  IReportPrintXByArticlePresenter
	{
		/// <summary>
		/// Default constructor
		/// </summary>
		/// <param name="mainForm">Reference to <see cref="MainFormView"/> form object</param>
		/// <param name="controller">Reference to controller for this presenter</param>
		public ReportPrintXByArticlePresenter(MainFormView mainForm, ReportPrintXByArticleController controller)
			: base(mainForm, controller)
		{
		}

		/// <summary>
		/// Get information about this controller
		/// </summary>
		public ControllerInfo ControllerInfo
		{
			// A new ControllerInfo is built on every read. FastKey therefore follows the current
			// Profile, including a profile that is assigned after construction.
			get
			{
				var c = new ControllerInfo();
				c.Description = CultureStrings.ReportPrintXByArticleControllerDesc;
				c.Name = CultureStrings.ReportPrintXByArticleControllerName;
				// The small picture is shared by every report presenter, so only the large picture
				// tells these entries apart.
				c.Picture = (PictureResources.ReportZByArticlePicture);
				c.SmallPicture = (PictureResources.ReportPictureSmall);
				// With no profile, FastKey keeps the default that ControllerInfo gives it. Callers
				// must allow for an entry that has no hotkey.
				if (Profile != null)
				{
					// X3 belongs to the X report by article. X0 to X2 go to the X report, Z by
					// number and Z by date, so reusing a slot here would put two reports on one
					// hotkey.
					c.FastKey = Profile.FastKeys[FastKeys.X3];
				}
				return c;
			}
		}
	}
}
