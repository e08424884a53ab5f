/*
 * Acts as the hall-view mode, showing the tables of one hall. The hall is stored by
 * EnterHallViewModeFromHallSelectMode, or by ShowHall when coming back from a table. It must be
 * set before LoadHallTables or SetTableViewMode run, since both read it. ShowHall also tells the
 * states gateway to exit table view before switching modes. Its three-argument form queues a
 * message that is read once through NeedToShowMessage and MessageToShow.
 */
using System;
using System.Collections.Generic;

using QuaneRen.MP2003.Web.WebSupport.ContentManagment;
using QuaneRen.MP2003.Web.WebSupport.ControlModesManagment;
using QuaneRen.MP2003.Web.WebSupport.Common;
using QuaneRen.MP2003.CommonUnits.EntityBase;

using QuaneRen.NorbeTor.MobileWebSteward.ModesManagment;
using QuaneRen.NorbeTor.MobileWebSteward.ServicesAccess;
using QuaneRen.NorbeTor.MobileWebSteward.Support;
using QuaneRen.NorbeTor.MobileWebSteward.HallSelectMode;
using QuaneRen.NorbeTor.MobileWebSteward.TableViewMode;

namespace QuaneRen.NorbeTor.MobileWebSteward.HallViewMode
{
    public class HallViewModeController : InternalSessionSingleton<HallViewModeController>, IHallViewModeController, IMobileStewardController
	{
		/*=========================================
		    PRIVATE VARIABLES
		=========================================*/

		private Hall hall;
        /// <summary>
        /// Set only by the three-argument ShowHall and cleared by the first read of
        /// NeedToShowMessage.
        /// </summary>
        private bool needToShowMessage;
        /// <summary>
        /// Kept after the flag is cleared; the next messaged ShowHall overwrites it.
        /// </summary>
        private string messageToShow;


		/*=========================================
			CONSTRUCTORS
		=========================================*/

		public HallViewModeController()
		{}


		/*=========================================
			PUBLIC METHODS
		=========================================*/

		public void EnterHallViewModeFromHallSelectMode(Hall hall)
		{
			if (hall == null)
				throw new ArgumentNullException("hall");

			// The hall is stored before SetMode so it is already in place when the mode switch
			// reloads the page.
			this.hall = hall;
			
			SessionSingleton<MobileStewardModesController>.Instance.SetMode(this);
        }

        public void ShowHall(Hall hall, TablePrimaryKey tableToReleaseBlockKey)
        {
            if (tableToReleaseBlockKey == null)
                throw new ArgumentNullException("tableToReleaseBlockKey");

            // The states gateway leaves table view before the mode changes; the hall then passes
            // through the null check in the next call.
            InternalSessionSingleton<ServicesFactory>.Instance.StatesManagementGateway.ExitTableViewState();

            EnterHallViewModeFromHallSelectMode(hall);
        }

        public void ShowHall(Hall hall, TablePrimaryKey tableToReleaseBlockKey, string messageToShow)
        {
            // The flag and text are set before delegating, so they are in place when the mode
            // switch reloads the page.
            this.needToShowMessage = true;
            this.messageToShow = messageToShow;
            ShowHall(hall, tableToReleaseBlockKey);
        }

		/*=========================================
			IBaseModeController implementation
		=========================================*/

		Guid IBaseModeController.Guid
		{
			get { return new Guid("C56AC225-F0A6-44fe-8DE7-26E99AA51569"); }
		}

		string IBaseModeController.Name
		{
			get { return "Выбор стола"; }
        }


		/*=========================================
			IContentController implementation
		=========================================*/
		
		System.Web.UI.Control IContentController.CreateControl(System.Web.UI.TemplateControl parentControl)
		{
			return parentControl.LoadControl(UrlHelper.HallViewModeControl);
		}

		void IContentController.SetState()
		{
		}

		void IContentController.Unload()
		{
		}


        /*=========================================
		    IHallViewModeController implementation
		=========================================*/

        public Hall Hall
        {
            // Null until a hall has been entered.
            get { return hall; }
        }

        IEnumerable<Table> IHallViewModeController.LoadHallTables()
        {
            ServicesFactory services = InternalSessionSingleton<ServicesFactory>.Instance;

            // Reads hall.HallPrimaryKey, so it throws NullReferenceException if no hall has been
            // entered yet.
            return services.TableGateway.LoadTables(hall.HallPrimaryKey.HallId);
        }

        void IHallViewModeController.SetTableViewMode(Table table)
        {
            // The current hall is passed along with the chosen table.
            InternalSessionSingleton<TableViewModeController>.Instance.ShowTable(table, hall);
        }

        void IHallViewModeController.BackToHallSelectMode()
        {
            InternalSessionSingleton<HallSelectModeController>.Instance.SelectHall();
        }

        bool IHallViewModeController.NeedToShowMessage
        {
            get
            {
                // The flag is read once: the first read after a messaged ShowHall returns true and
                // resets it, so a second read returns false. Example: ShowHall(h, key, "x")
                // followed by two reads gives true, then false.
                if (needToShowMessage)
                {
                    needToShowMessage = false;
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        string IHallViewModeController.MessageToShow
        {
            get { return messageToShow; }
        }
    }
}
