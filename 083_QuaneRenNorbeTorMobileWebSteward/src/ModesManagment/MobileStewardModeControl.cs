/*
 * Base class for mode views handled by MobileStewardModesController. It supplies the view's
 * controller from the shared instance of T and routes page load to ProceedMobileStewardPageLoad.
 * It forwards warnings and errors to the modes controller, which passes them to the main page.
 */
using System;
using System.Web.UI;

using QuaneRen.MP2003.Web.WebSupport.ControlModesManagment;
using QuaneRen.MP2003.Web.WebSupport.Common;

using QuaneRen.NorbeTor.MobileWebSteward.Support;

namespace QuaneRen.NorbeTor.MobileWebSteward.ModesManagment
{
	public abstract class MobileStewardModeControl<T, IT> : BaseModeControl<MobileStewardModesController>
        where T : InternalSessionSingleton<T>, IT, IMobileStewardController, new()
	{
        protected IT Controller
		{
            get { return (IT)InternalSessionSingleton<T>.Instance; }
		}

		protected override void ProceedPageLoad(object sender, EventArgs e)
		{
			this.ProceedMobileStewardPageLoad(sender, e);
		}

        /// <summary>
        /// The modes controller casts this value to IMobileStewardController when the control
        /// loads, to read the mode name for the page caption.
        /// </summary>
        public override IBaseModeController ControllerInterface
        {
            get { return (IBaseModeController)InternalSessionSingleton<T>.Instance; }
        }

        internal IMobileStewardController MobileStewardControllerInterface
        {
            get { return (IMobileStewardController)InternalSessionSingleton<T>.Instance; }
        }

        protected abstract void ProceedMobileStewardPageLoad(object sender, EventArgs e);

        /// <summary>
        /// Returns an empty string unless a subclass overrides it.
        /// </summary>
        protected virtual string GetCssFileToRegister()
        {
            return string.Empty;
        }

        protected void ShowWarning(string message)
        {
            SessionSingleton<MobileStewardModesController>.Instance.ShowWarning(message);
        }

        protected void ShowError(Exception exception)
        {
            SessionSingleton<MobileStewardModesController>.Instance.ShowError(exception);
        }
	}
}
