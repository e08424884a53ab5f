using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Reports;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Reports
{
	/// <summary>
	/// Query for report Z by date 1
	/// </summary>
	public class ReportPrintZByDateView1 : ChildBaseForm<ReportPrintZByDateController, IReportPrintZByDatePresenter>
	{
		#region constructors and destructors
		/// <summary>
		/// Default constructor
		/// </summary>
		public ReportPrintZByDateView1()
		{
		}
		#endregion
	}
}
