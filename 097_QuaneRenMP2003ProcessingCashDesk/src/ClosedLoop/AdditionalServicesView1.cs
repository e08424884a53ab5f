/*
 * Child form tied to AdditionalServicesController and IAdditionalServicesPresenter through
 * ChildBaseForm's type arguments; its empty constructor leaves all setup to the base class.
 */
using System.Windows.Forms;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.ClosedLoop;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.ClosedLoop
{
	public class AdditionalServicesView1 : ChildBaseForm<AdditionalServicesController, IAdditionalServicesPresenter>
	{
		public AdditionalServicesView1()
		{
		}
	}
}
