/*
 * Drives switching between the steward screens: every mode change goes through SetMode. SetMode
 * records the controller on a history stack, makes it the single content controller and reloads
 * the main page. Load must run first, since SetMode, Reload, ShowWarning and ShowError all call
 * the stored page. The login state is read from and forwarded to the login controller rather than
 * kept here.
 */
using System;
using System.Collections.Generic;

using QuaneRen.MP2003.Web.WebSupport;
using QuaneRen.MP2003.Web.WebSupport.ContentManagment;
using QuaneRen.MP2003.Web.WebSupport.Common;
using QuaneRen.MP2003.Web.WebSupport.ControlModesManagment;

using QuaneRen.NorbeTor.MobileWebSteward.Support;
using QuaneRen.NorbeTor.MobileWebSteward.LoginMode;

namespace QuaneRen.NorbeTor.MobileWebSteward.ModesManagment
{
	public class MobileStewardModesController : BaseModesController<MobileStewardModesController>
	{
		private ContentManager contentManager;

		private IMainPage page;

        private bool isFirstCall = true;

        /// <summary>
        /// The top of the stack is the current mode; the same controller can appear many times,
        /// since each SetMode call pushes.
        /// </summary>
        private Stack<IMobileStewardController> modesHistory = new Stack<IMobileStewardController>();

		public MobileStewardModesController()
		{
			this.contentManager = new ContentManager();
		}

		public bool IsAuthenticated
		{
			get { return InternalSessionSingleton<LoginModeController>.Instance.IsAuthenticated; }
		}

		public Steward CurrentUser
		{
			get { return InternalSessionSingleton<LoginModeController>.Instance.CurrentUser; }
		}

		public void Logout()
		{
			InternalSessionSingleton<LoginModeController>.Instance.Logout();
		}

		public void Load(
			System.Web.UI.Control eParentControl, IMainPage ePage)
		{
			this.contentManager.Load(eParentControl);
			this.page = ePage;
		}

		public void SetDefaultContent()
		{
			// Only the first call starts authentication; later calls do nothing, even after a
			// logout.
			if (this.isFirstCall)
			{
				this.isFirstCall = false;
				InternalSessionSingleton<LoginModeController>.Instance.ProceedAuthentication();
			}
		}

		internal void SetMode(IMobileStewardController controller)
		{
            modesHistory.Push(controller);

			contentManager.SetSingleContentController(controller);

			page.Reload();
		}

		internal void Reload()
		{
			page.Reload();
        }

        internal void ShowWarning(string message)
        {
            page.ShowWarning(message);
        }

        internal void ShowError(Exception exception)
        {
            page.ShowError(exception);
        }

        public void GoToPreviuosMode()
        {
            // Pops the current mode and the one below it, then SetMode pushes the latter back.
            // Example: with Login, HallSelect, HallView on the stack, the result is Login,
            // HallSelect with HallSelect shown. With one entry, nothing happens.
            if (modesHistory.Count > 1)
            {
                modesHistory.Pop();
                IMobileStewardController previousMode = modesHistory.Pop();
                SetMode(previousMode);
            }
        }

		protected override void ProceedModeControlLoad(BaseModeControl<MobileStewardModesController> loadedModeControl, object sender, EventArgs e)
		{
            IMobileStewardController controller =
                (IMobileStewardController)loadedModeControl.ControllerInterface;
            // The caption is set from the mode's name before the base handling runs.
            page.SetCaption(controller.Name);
			base.ProceedModeControlLoad(loadedModeControl, sender, e);
		}
	}
}
