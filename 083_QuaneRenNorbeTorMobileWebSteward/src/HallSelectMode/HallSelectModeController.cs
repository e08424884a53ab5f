/*
 * Serves as the hall-selection mode: SelectHall makes this controller the current mode through the
 * modes controller, which then loads HallSelectModeControl.ascx through CreateControl. From that
 * mode, the interface methods fetch the list of halls from the hall gateway, hand a chosen hall on
 * to the hall-view controller, or log out through the login controller. The class keeps no state,
 * so repeated calls behave the same.
 */
using System;
using System.Collections.Generic;

using QuaneRen.MP2003.Web.WebSupport.ContentManagment;
using QuaneRen.MP2003.Web.WebSupport.ControlModesManagment;
using QuaneRen.MP2003.Web.WebSupport.Common;

using QuaneRen.NorbeTor.MobileWebSteward.ModesManagment;
using QuaneRen.NorbeTor.MobileWebSteward.ServicesAccess;
using QuaneRen.NorbeTor.MobileWebSteward.Support;
using QuaneRen.NorbeTor.MobileWebSteward.LoginMode;
using QuaneRen.NorbeTor.MobileWebSteward.HallViewMode;

namespace QuaneRen.NorbeTor.MobileWebSteward.HallSelectMode
{
    public class HallSelectModeController : InternalSessionSingleton<HallSelectModeController>, IHallSelectModeController, IMobileStewardController
	{
		/*=========================================
			CONSTRUCTORS
		=========================================*/

		public HallSelectModeController()
		{}


		/*=========================================
			PUBLIC METHODS
		=========================================*/

		public void SelectHall()
		{
			// SetMode pushes this controller onto the mode history and reloads the page, so
			// calling it twice leaves two entries in that history.
			SessionSingleton<MobileStewardModesController>.Instance.SetMode(this);
		}


		/*=========================================
			IBaseModeController implementation
		=========================================*/

		Guid IBaseModeController.Guid
		{
			get { return new Guid("50B71317-2420-429e-9A8F-E980A078ED6E"); }
		}

		string IBaseModeController.Name
		{
			get { return "Выбор зала"; }
        }


		/*=========================================
			IContentController implementation
		=========================================*/
		
		System.Web.UI.Control IContentController.CreateControl(System.Web.UI.TemplateControl parentControl)
		{
			return parentControl.LoadControl("~/HallSelectMode/HallSelectModeControl.ascx");
		}

		void IContentController.SetState()
		{
		}

		void IContentController.Unload()
		{
		}


        /*=========================================
		    IHallSelectModeController implementation
		=========================================*/

        IEnumerable<Hall> IHallSelectModeController.LoadHalls()
        {
            ServicesFactory services = InternalSessionSingleton<ServicesFactory>.Instance;

            return services.HallGateway.LoadHalls();
        }

        void IHallSelectModeController.SetHallViewMode(Hall hall)
        {
            // A null hall is rejected here, before any mode change.
            if (hall == null)
                throw new ArgumentNullException("hall");

            // Control leaves this class here: the hall-view controller stores the hall and
            // switches the current mode itself.
            InternalSessionSingleton<HallViewModeController>.Instance.EnterHallViewModeFromHallSelectMode(hall);
        }

        void IHallSelectModeController.Logout()
        {
            // Logout clears the login state and returns to the login mode.
            InternalSessionSingleton<LoginModeController>.Instance.Logout();
        }
    }
}
