/*
 * Controller for the help form; it adds nothing beyond passing the session to GuiController.
 */
using QuaneRen.MP2003.CashDesk.CashDeskSys.ModuleManagement;
using QuaneRen.MP2003.CommonUnits.SessionManagement;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.MainForm
{
    public class HelpFormController : GuiController<IHelpFormPresenter>
    {
        public HelpFormController(ISession session)
            : base(session)
        { }

    }
}
