/*
 * Shows the administration menu only to a session that holds the administration menu permission,
 * and reports each attempt to the event center. A show event is sent first. Then either an error
 * event with a permission-denied comment follows, or the menu is shown and an ok event follows.
 * The same Hashtable is passed to every event, so the comment entry is present only on the denied
 * path. The menu's items are a profile controller and the about form controller.
 */
using System.Collections.Generic;
using System.Collections;
using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;
using QuaneRen.MP2003.CashDesk.CashDeskSys;
using QuaneRen.MP2003.CashDesk.CashDeskSys.ModuleManagement;
using QuaneRen.MP2003.CommonUnits;
using QuaneRen.MP2003.CommonUnits.Core;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.CommonUnits.SessionManagement;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Gateways;
using QuaneRen.MP2003.Globals.CashDesk;
using static QuaneRen.MP2003.Globals.CashDesk.CashDeskEventInfo;
using QuaneRen.MP2003.Globals.CommonUnits;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.AdminManagement;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.DocumentManagement;
using QuaneRen.MP2003.ProcessingCashDesk.Services.AdminShellCommandServiceManagement;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Profile;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.PrintManagement;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.SearchManagement;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.WorkDayManagement;
using QuaneRen.MP2003.ProcessingCashDesk.Services.ActionDocumentServiceManagement;
using System.Linq;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.MainForm;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.ExtendedMenu
{
    public class AdministrationMenuController : MenuController<IAdministrationMenuPresenter>
    {
        public AdministrationMenuController(ISession session)
            : base(session)
        { }

        public override void Show()
        {

            Hashtable commandParams = new Hashtable();
            EventCenter.SendEvent(CashDeskEvents.AdministrationMenuShow, commandParams);

            // On denial the method returns before base.Show, so the menu never opens.
            if (!Session.PermissionChecker.Check(CashDeskPermissions.GetPermission(CashierPermissions.AdministrationMenuShow)))
            {
                commandParams.Add(CashDeskEventInfo.CommentEventInfo, CultureStrings.LogPermissionsDenied);
                EventCenter.SendEvent(CashDeskEvents.AdministrationMenuShowError, commandParams);
                return;
            }

            // The ok event is sent only after base.Show returns.
            base.Show();

            EventCenter.SendEvent(CashDeskEvents.AdministrationMenuShowOk, commandParams);
        }

        /// <summary>
        /// Each read builds new controller instances bound to the current session, so callers get
        /// fresh controllers rather than shared ones.
        /// </summary>
        public override IGuiController[] MenuControllers
        {
            get
            {
                return new List<IGuiController>
                {
                    new PCashProfileController(Session),
                    new AboutFormController(Session)
                }.ToArray();
            }
        }
    }
}
