/*
 * Shows the administration menu inside the main form. The constructor passes the form and
 * controller to the generic base. ControllerInfo builds the descriptor for this menu entry: its
 * localized name and description, large and small pictures, and fast key.
 */
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.MainForm;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.ExtendedMenu;
using QuaneRen.MP2003.Globals.CashDesk;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.ExtendedMenu
{
    public class AdministrationMenuPresenter : 
        PCashDeskPresenter<AdministrationMenuController, IAdministrationMenuPresenter, AdministrationMenuView>, 
        IAdministrationMenuPresenter, IGuiPresenter
    {
        public AdministrationMenuPresenter(MainFormView mainForm, AdministrationMenuController controller)
            : base(mainForm, controller)
        {
        }

        #region IGuiPresenter Members

        public ControllerInfo ControllerInfo
        {
            get
            {
                // A new ControllerInfo is built on every read, so the strings are looked up at
                // that moment. FastKey stays null until a Profile is present.
                return new ControllerInfo
                           {
                               Description = CultureStrings.AdministrationMenuControllerDesc,
                               Name = CultureStrings.AdministrationMenuControllerName,
                               Picture = PictureResources.AdministrationPicture,
                               SmallPicture = PictureResources.AdministrationPictureSmall,
                               FastKey = Profile != null ? Profile.FastKeys[FastKeys.fkAdministration] : null
                               
                           };
            }
        }

        #endregion
    }
}
