/*
 * Gives a user control typed access to its mode controller: the properties cast the shared
 * instance of T to IT or to the mode interfaces, and Page_Load hands off to the subclass's
 * ProceedPageLoad.
 */
using System;
using System.Web.UI;

using QuaneRen.NorbeTor.MobileWebSteward.Support;
using QuaneRen.MP2003.Web.WebSupport.ControlModesManagment;

namespace QuaneRen.NorbeTor.MobileWebSteward.ModesManagment
{
    public abstract class MobileStewardControl<T, IT> : System.Web.UI.UserControl
        where T : InternalSessionSingleton<T>, IT, IMobileStewardController, new()
    {
        protected IT Controller
        {
            get { return (IT)InternalSessionSingleton<T>.Instance; }
        }

        public IBaseModeController ControllerInterface
        {
            get { return (IBaseModeController)InternalSessionSingleton<T>.Instance; }
        }

        public IMobileStewardController MobileStewardControllerInterface
        {
            get { return (IMobileStewardController)InternalSessionSingleton<T>.Instance; }
        }

        /// <summary>
        /// This method is private and named Page_Load, so it runs only if ASP.NET binds it to the
        /// Load event by name.
        /// </summary>
        private void Page_Load(object sender, EventArgs e)
        {
            this.ProceedPageLoad(sender, e);
        }

        protected abstract void ProceedPageLoad(object sender, EventArgs e);
    }
}
