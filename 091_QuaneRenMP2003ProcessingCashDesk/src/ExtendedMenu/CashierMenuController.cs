/*
 * Guards the cashier menu in the same way as the administration menu. A show event is sent, then
 * the cashier menu permission is checked. A denied session gets an error event with a
 * permission-denied comment, and the menu stays closed. When permitted, the menu is shown and an
 * ok event follows. The menu's items are controllers for cash in and out, opening the cash box, a
 * cash calculator and receipt copies.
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

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.ExtendedMenu
{
    /// <summary>
    /// Контроллер формы <c>ExtendedMenu</c>.
    /// </summary>
    public class CashierMenuController : MenuController<ICashierMenuPresenter>
    {
        public CashierMenuController(ISession session)
            : base(session)
        { }

        public override void Show()
        {
            Hashtable commandParams = new Hashtable();
            EventCenter.SendEvent(CashDeskEvents.CashierMenuShow, commandParams);

            // Checked after the first event, so every attempt is reported whether it is allowed or
            // not.
            if (! Session.PermissionChecker.Check(CashDeskPermissions.GetPermission(CashierPermissions.CashierМenuShow)))
            {
                commandParams.Add(CashDeskEventInfo.CommentEventInfo, CultureStrings.LogPermissionsDenied);
                EventCenter.SendEvent(CashDeskEvents.CashierMenuShowError, commandParams);
                return;
            }

            // The ok event is sent only after base.Show returns.
            base.Show();

            EventCenter.SendEvent(CashDeskEvents.CashierMenuShowOk, commandParams);
        }

        /// <summary>
        /// Builds four new controllers for the session on every read, in the order they are listed.
        /// </summary>
        public override IGuiController[] MenuControllers
        {
            get
            {
                return new List<IGuiController>
                {
                    new CashIOController(Session),
                    new OpenCashBoxController(Session),
                    new CashCalculatorController(Session),
                    new ReceiptCopyController(Session)
                }.ToArray();
            }
        }

    }
}
