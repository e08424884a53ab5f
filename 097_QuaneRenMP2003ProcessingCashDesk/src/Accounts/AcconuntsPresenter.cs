/*
 * Supplies the accounts presenter, which inherits showing, hiding and wait messages from the
 * generic cash desk presenter and adds only a description of its controller, built from culture
 * strings, picture resources and the controller's profile.
 */
using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Accounts;
using QuaneRen.MP2003.ProcessingCashDesk.Entities;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Properties;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Profile;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.MainForm;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Accounts
{
    /// <summary>
    /// The generic arguments tie this presenter to AccountsController and AccountsView, so the base
    /// creates a new AccountsView on each Show.
    /// </summary>
    public class AcconuntsPresenter :
        PCashDeskPresenter<AccountsController, IAccountsPresenter, AccountsView>,
        IAccountsPresenter
    {
        public AcconuntsPresenter(MainFormView mainForm, AccountsController controller)
            : base(mainForm, controller)
        {
        }
        public ControllerInfo ControllerInfo
        {
            get
            {
                // A new ControllerInfo is built on every read, so callers never share one
                // instance.
                ControllerInfo info = new ControllerInfo();
                info.Description = CultureStrings.AccountsControllerDescription;
                info.Name = CultureStrings.AccountsControllerName;
                info.Picture = Properties.PictureResources.AccountsControllerPicture;
                info.SmallPicture = Properties.PictureResources.AccountsControllerSmallPicture;
                // Profile is read through the controller; when it is null, FastKey keeps its
                // default while the other fields are still filled.
                if (this.Profile != null)
                {
                    // The accounts entry uses the profile's accounts key.
                    info.FastKey = this.Profile.FastKeys[FastKeys.CashCloseShift];
                }
                return info;
            }
        }
    }
}
