using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.MainForm;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Reports;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Reports
{
	/// <summary>
	/// Base class for Fast Report presenter
	/// </summary>
	public class FastReportPrintPresenter : PCashDeskPresenter<FastReportPrintController, IFastReportPrintPresenter, FastReportPrintView>, IFastReportPrintPresenter
	{
		/// <summary>
		/// Default constructor
		/// </summary>
		/// <param name="mainForm">Reference to <see cref="MainFormView"/> form object</param>
		/// <param name="controller">Reference to controller for this presenter</param>
		public FastReportPrintPresenter(MainFormView mainForm, FastReportPrintController controller)
			: base(mainForm, controller)
		{
		}

		/// <summary>
		/// Get information about this controller
		/// </summary>
		public ControllerInfo ControllerInfo
		{
			// A new ControllerInfo is built on every read, so changes a caller makes to the
			// returned object do not carry over to the next read.
			get
			{
				// Unlike the other report presenters, this one never sets FastKey, so the custom
				// report gets no hotkey from the user profile. Whatever default ControllerInfo
				// gives FastKey is what callers see.
				var c = new ControllerInfo
				        {
					        	Description = CultureStrings.FastReportPrintControllerDesc,
					        	Name = CultureStrings.FastReportPrintControllerName,
					        	Picture = (PictureResources.FastReportPicture),
					        	SmallPicture = (PictureResources.ReportPictureSmall)
				        };
				return c;
			}
		}
	}
}
