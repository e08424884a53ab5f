/*
 * Session-scoped controller base. OnModeControlLoad, which BaseModeControl's Page_Load calls,
 * forwards to the overridable ProceedModeControlLoad, and that method does nothing unless a
 * subclass overrides it.
 */
using System;
using QuaneRen.MP2003.Web.WebSupport.Common;
using System.Web;
using System.Web.UI;

namespace QuaneRen.MP2003.Web.WebSupport.ControlModesManagment
{
    public class BaseModesController <T> : SessionSingleton<T>
        where T : BaseModesController<T>, new()
    {
        internal void OnModeControlLoad(BaseModeControl<T> loadedMode, object sender, EventArgs e)
        {
            ProceedModeControlLoad(loadedMode, sender, e);            
        }

        protected virtual void ProceedModeControlLoad(BaseModeControl<T> loadedModeControl, object sender, EventArgs e)
        {
        }
    }
}
