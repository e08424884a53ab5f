/*
 * User control base whose Page_Load first gets the session's T controller and lets it react to
 * this control loading, then runs the subclass's ProceedPageLoad, so the controller sees each load
 * before the subclass does.
 */
using System;
using QuaneRen.MP2003.Web.WebSupport.Common;
using System.Web.UI;

namespace QuaneRen.MP2003.Web.WebSupport.ControlModesManagment
{
    public abstract class BaseModeControl <T> : UserControl
        where T : BaseModesController<T>, new()
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            T state = SessionSingleton<T>.Instance;
            
            state.OnModeControlLoad(this, sender, e);
            
            ProceedPageLoad(sender, e);
        }

        public abstract IBaseModeController ControllerInterface { get; }

        protected abstract void ProceedPageLoad(object sender, EventArgs e);        
    }
}
