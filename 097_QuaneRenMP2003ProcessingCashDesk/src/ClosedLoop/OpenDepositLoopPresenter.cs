/*
 * Presenter for opening a deposit loop: it hands the main form and controller to the generic
 * cash-desk presenter base and supplies the localized name, description and picture that describe
 * this controller.
 */
using System.Windows.Forms;

using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.MainForm;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.ClosedLoop;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.ClosedLoop
{
    /// <summary>
    /// The base is closed over the deposit-loop controller, this presenter's own interface and
    /// OpenDepositLoopView as the view type.
    /// </summary>
    public class OpenDepositLoopPresenter : PCashDeskPresenter<OpenDepositLoopController, IOpenDepositLoopPresenter, OpenDepositLoopView>, IOpenDepositLoopPresenter
    {
        public OpenDepositLoopPresenter(MainFormView mainForm, OpenDepositLoopController controller)
            : base(mainForm, controller)
        {

        }

        #region IGuiPresenter Members

        public ControllerInfo ControllerInfo
        {
            get
            {
                // A new object is built on every read, and it reuses the same open-account image
                // as the credit-loop presenter for both pictures.
                ControllerInfo controllerInfo = new ControllerInfo()
                {
                    Description = CultureStrings.OpenDepositLoopControllerDesc,
                    Name = CultureStrings.OpenDepositLoopControllerName,
                    Picture = PictureResources.OpenAccountPicture,
                    SmallPicture = PictureResources.OpenAccountPicture,
                };

                return controllerInfo;
            }
        }

        #endregion
    }
}
