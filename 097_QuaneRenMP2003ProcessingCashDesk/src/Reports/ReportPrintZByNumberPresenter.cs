using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.MainForm;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Reports;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Reports
{
	/// <summary>
	/// Presenter for query Z by special number
	/// </summary>
	public class ReportPrintZByNumberPresenter : PCashDeskPresenter<ReportPrintZByNumberController, IReportPrintZByNumberPresenter, ReportPrintZByNumberView>,
												 IReportPrintZByNumberPresenter
	{
		/// <summary>
		/// Default constructor
		/// </summary>
		/// <param name="mainForm">Reference to <see cref="MainFormView"/> form object</param>
		/// <param name="controller">Reference to controller for this presenter</param>
		public ReportPrintZByNumberPresenter(MainFormView mainForm, ReportPrintZByNumberController controller)
			: base(mainForm, controller)
		{
		}

		/// <summary>
		/// Get information about this controller
		/// </summary>
		public ControllerInfo ControllerInfo
		{
			// Each read returns a new ControllerInfo, so the hotkey always reflects the Profile
			// present at that moment.
			get
			{
				var c = new ControllerInfo();
				c.Description = CultureStrings.ReportPrintZByNumberControllerDesc;
				c.Name = CultureStrings.ReportPrintZByNumberControllerName;
				c.Picture = (PictureResources.ReportZByNumberPicture);
				// The small picture is shared by all the report presenters. ReportZByNumberPicture
				// is what identifies this entry.
				c.SmallPicture = (PictureResources.ReportPictureSmall);
				// When Profile is null, the FastKey lookup is skipped and FastKey keeps its
				// ControllerInfo default, which means no hotkey for Z by number.
				if (Profile != null)
				{
					// X1 is the Z by number slot. X0, X2 and X3 belong to the X report, Z by date
					// and X by article, so changing this key can clash with them.
					c.FastKey = Profile.FastKeys[FastKeys.X1];
				}
				return c;
			}
		}
	}
}
