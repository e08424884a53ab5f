/*
 * Acts as the login mode and holds the session's authentication state: whether a steward is logged
 * in and which one. ProceedAuthentication and Logout both clear that state and make this
 * controller the current mode. Logout also tells the services gateway to log out. ProceedLogin
 * checks a password against the services gateway, using the store area and profile ids of the
 * services factory. On success it loads profile parameters, records the steward and moves on to
 * hall selection.
 */
using System;

using QuaneRen.MP2003.Web.WebSupport.ContentManagment;
using QuaneRen.MP2003.Web.WebSupport.ControlModesManagment;
using QuaneRen.MP2003.Web.WebSupport.Common;

using QuaneRen.NorbeTor.MobileWebSteward.ModesManagment;
using QuaneRen.NorbeTor.MobileWebSteward.ServicesAccess;
using QuaneRen.NorbeTor.MobileWebSteward.Support;
using QuaneRen.NorbeTor.MobileWebSteward.HallSelectMode;

namespace QuaneRen.NorbeTor.MobileWebSteward.LoginMode
{
    public class LoginModeController : InternalSessionSingleton<LoginModeController>, ILoginModeController, IMobileStewardController
	{
		/*=========================================
		    PRIVATE VARIABLES
		=========================================*/

		private bool isAuthenticated;
		/// <summary>
		/// Null whenever isAuthenticated is false; both fields are set and cleared together.
		/// </summary>
		private Steward authenticatedSteward;

		
		/*=========================================
		    CONSTRUCTORS
		=========================================*/
		
		public LoginModeController()
		{}

		
		/*=========================================
			PUBLIC METHODS
		=========================================*/

		public void ProceedAuthentication()
		{
			// State is cleared before the mode switch, so IsAuthenticated already reads false when
			// the page reloads.
			this.isAuthenticated = false;
			this.authenticatedSteward = null;

			SessionSingleton<MobileStewardModesController>.Instance.SetMode(this);
		}


		/*=========================================
			PUBLIC PROPERTIES
		=========================================*/

		public bool IsAuthenticated
		{
			get { return this.isAuthenticated; }
		}

		public Steward CurrentUser
		{
			get { return this.authenticatedSteward; }
		}


		public void Logout()
		{
			this.isAuthenticated = false;
			this.authenticatedSteward = null;

            // Local state is cleared first, so it ends up cleared even if the gateway call throws.
            InternalSessionSingleton<ServicesFactory>.Instance.ServicesGateway.ProceedLogout();

			SessionSingleton<MobileStewardModesController>.Instance.SetMode(this);
		}


        /*=========================================
		    IContentController implementation
		=========================================*/

        System.Web.UI.Control IContentController.CreateControl(System.Web.UI.TemplateControl parentControl)
        {
            return parentControl.LoadControl(UrlHelper.LoginModeControl);
        }

        void IContentController.SetState()
        {
        }

        void IContentController.Unload()
        {
        }


	    /*=========================================
		    IBaseModeController implementation
		=========================================*/

		Guid IBaseModeController.Guid
		{
			get { return new Guid("E7F7A1CA-5F7C-4ebe-8E45-ED52E61377DA"); }
		}

		string IBaseModeController.Name
		{
			get { return "Аутентификация"; }
        }


        /*=========================================
		    ILoginModeController implementation
		=========================================*/

        bool ILoginModeController.ProceedLogin(string stewardPassword)
        {
            if (stewardPassword == null)
                throw new ArgumentNullException("stewardPassword");

			Steward steward;

            int storeAreaId = InternalSessionSingleton<ServicesFactory>.Instance.SAreaId;
            int profileId = InternalSessionSingleton<ServicesFactory>.Instance.ProfileId;

			// On a failed check the method returns false and leaves the existing state and mode
			// unchanged; the steward out value is not used in that case.
			if (!InternalSessionSingleton<ServicesFactory>.Instance.ServicesGateway.
				ProceedLogin(stewardPassword, out steward, storeAreaId, profileId))
			{
				return false;
			}

            ProfileParameters profileParameters =
                InternalSessionSingleton<ServicesFactory>.Instance.ServicesGateway.GetProfileParameters();
            
            // Profile parameters are stored on the factory before the state flags are set, so if
            // fetching them throws, the session stays unauthenticated.
            InternalSessionSingleton<ServicesFactory>.Instance.ProfileParameters = profileParameters;

            this.isAuthenticated = true;
			this.authenticatedSteward = steward;

			// Switching to hall selection is the last step, after the steward is recorded.
			InternalSessionSingleton<HallSelectModeController>.Instance.SelectHall();

				return true;
			}
		}
}
