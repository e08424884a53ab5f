using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Reports;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Reports
{
	/// <summary>
	/// Query window for report Z by number 1
	/// </summary>
	public class ReportPrintZByNumberView1 : ChildBaseForm<ReportPrintZByNumberController, IReportPrintZByNumberPresenter>
	{
		#region constructors and destructors
		/// <summary>
		/// Default constructor
		/// </summary>
		public ReportPrintZByNumberView1()
		{
		}
		#endregion
	}
}
