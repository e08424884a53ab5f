/*
 * Controller for the about form; it derives from MenuController but offers no sub-items.
 */
using QuaneRen.MP2003.CommonUnits.SessionManagement;
using System.Collections.Generic;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.ExtendedMenu;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.MainForm
{
    /// <summary>
    /// Контроллер формы AboutForm.
    /// </summary>
    public class AboutFormController : MenuController<IAboutFormPresenter>
    {
        public AboutFormController(ISession session)
            : base(session)
        { }

        /// <summary>
        /// Returns a new zero-length array on each read.
        /// </summary>
        public override IGuiController[] MenuControllers
        {
            get
            {
                List<IGuiController> lstControllers = new List<IGuiController>();
                return lstControllers.ToArray();
            }
        }

    }
}
