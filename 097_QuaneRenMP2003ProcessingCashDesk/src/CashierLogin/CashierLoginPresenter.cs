/*
 * Presenter for cashier login. It passes the main form and the login controller to the generic
 * presenter base. Its only added member builds the descriptive info for that controller.
 */
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.CashierLogin;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.MainForm;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.CashierLogin
{
    public class CashierLoginPresenter : PCashDeskPresenter<CashierLoginController, ICashierLoginPresenter,
        CashierLoginView>, ICashierLoginPresenter
    {
        public CashierLoginPresenter(MainFormView mainForm, CashierLoginController controller)
            : base(mainForm, controller)
        {
        }

        #region IViewContract Members

        /// <summary>
        /// Each read builds a fresh object from the current localized strings. Changing one
        /// returned instance has no effect on later reads.
        /// </summary>
        public ControllerInfo ControllerInfo
        {
            get
            {
                // Picture and SmallPicture share one image.
                return new ControllerInfo
                {
                    Description = Globals.CultureStrings.CashierLoginControllerDescription,
                    Name = Globals.CultureStrings.CashierLoginControllerName,
                    Picture = Globals.PictureResources.CashierLoginImage,
                    SmallPicture = Globals.PictureResources.CashierLoginImage
                };
            }
        }

        #endregion

    }
}
