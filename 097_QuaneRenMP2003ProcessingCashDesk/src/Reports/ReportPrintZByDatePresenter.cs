using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.MainForm;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Reports;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Reports
{
	/// <summary>
	/// Presenter for query Z By date
	/// </summary>
	public class ReportPrintZByDatePresenter : PCashDeskPresenter<ReportPrintZByDateController, IReportPrintZByDatePresenter, ReportPrintZByDateView>,
											   IReportPrintZByDatePresenter
	{
		/// <summary>
		/// Default constructor
		/// </summary>
		/// <param name="mainForm">Reference to <see cref="MainFormView"/> form object</param>
		/// <param name="controller">Reference to controller for this presenter</param>
		public ReportPrintZByDatePresenter(MainFormView mainForm, ReportPrintZByDateController controller)
			: base(mainForm, controller)
		{
		}

		/// <summary>
		/// Get information about this controller
		/// </summary>
		public ControllerInfo ControllerInfo
		{
			// A fresh ControllerInfo is built on each read. The hotkey is looked up from Profile
			// at the moment of the read, not cached when the presenter is created.
			get
			{
				var c = new ControllerInfo();
				c.Description = CultureStrings.ReportPrintZByDateControllerDesc;
				c.Name = CultureStrings.ReportPrintZByDateControllerName;
				// ReportPictureSmall is shared by every report presenter. Only the large picture
				// separates Z by date from the other reports.
				c.Picture = (PictureResources.ReportZByDatePicture);
				c.SmallPicture = (PictureResources.ReportPictureSmall); 
				// Without a profile, FastKey is left at the ControllerInfo default, so this report
				// has no hotkey until a profile exists.
				if (Profile != null)
				{
					// X2 is the Z by date slot. X0, X1 and X3 belong to the X report, Z by number
					// and X by article, and these slots must stay distinct.
					c.FastKey = Profile.FastKeys[FastKeys.X2];
				}
				return c;
			}
		}
	}
}
