/*
 * Child form tied to FormController and IFormPresenter through ChildBaseForm; its constructor adds
 * nothing to the base setup.
 */
using System.Windows.Forms;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Client;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Client
{
	public class FormView1 : ChildBaseForm<FormController, IFormPresenter>
	{
		public FormView1()
		{
		}
	}
}
