/*
 * An empty dialog-box form for the CashierRisePermission controller and presenter interface; all
 * of its behaviour comes from DialogBoxBaseForm.
 */
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.CashierLogin;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.CashierLogin
{
    public class CashierRisePermissionView1 : DialogBoxBaseForm<CashierRisePermissionController, ICashierRisePermissionPresenter>
    {
        public CashierRisePermissionView1()
            : base()
        {
        }
    }
}
