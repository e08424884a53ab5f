/*
 * Base for menu form controllers: it adds to GuiController an abstract property listing the
 * controllers that the menu offers as its items.
 */
using QuaneRen.MP2003.CommonUnits.SessionManagement;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers
{
    public abstract class MenuController<T> : GuiController<T> where T : IGuiPresenter
    {
        public MenuController(ISession session) 
            : base(session)
        {
        }

        public abstract IGuiController[] MenuControllers
        {
            get;
        }
    }
}
