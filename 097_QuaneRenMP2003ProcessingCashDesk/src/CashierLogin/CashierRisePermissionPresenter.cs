/*
 * Presents the CashierRisePermission controller in the cash-desk GUI. The constructor passes the
 * main form and the controller to the generic base presenter. The class then supplies only the
 * metadata that describes the controller.
 */
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.MainForm;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.CashierLogin;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.CashierLogin
{
    public class CashierRisePermissionPresenter : PCashDeskPresenter<CashierRisePermissionController, ICashierRisePermissionPresenter, CashierRisePermissionView>, ICashierRisePermissionPresenter
    {
        public CashierRisePermissionPresenter(MainFormView mainForm, CashierRisePermissionController controller)
            : base(mainForm, controller)
        {
        }

        public ControllerInfo ControllerInfo
        {
            get
            {
                // A fresh object is built on each read; the cashier login image serves as both the
                // large and the small picture.
                return new ControllerInfo
                {
                    Description = CultureStrings.CashierRisePermissionControllerDescription,
                    Name = CultureStrings.CashierRisePermissionControllerName,
                    Picture = PictureResources.CashierLoginImage,
                    SmallPicture = PictureResources.CashierLoginImage,
                };
            }
        }
    }
}
