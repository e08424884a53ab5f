/*
 * Declares an empty form deriving from PCashDeskBaseForm with the main form's controller and
 * presenter types; it adds no behavior.
 */
using System.Windows.Forms;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.MainForm;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.MainForm
{
    public class MainFormView1 :
        PCashDeskBaseForm<MainFormController, IMainFormPresenter>
    {
        public MainFormView1()
        {
        }
    }
}
