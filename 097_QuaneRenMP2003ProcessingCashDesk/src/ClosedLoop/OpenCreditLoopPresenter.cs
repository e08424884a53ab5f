/*
 * Presenter for opening a credit loop: it hands the main form and controller to the generic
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
    /// The base is closed over the credit-loop controller, this presenter's own interface and
    /// OpenCreditLoopView as the view type.
    /// </summary>
    public class OpenCreditLoopPresenter : PCashDeskPresenter<OpenCreditLoopController, IOpenCreditLoopPresenter, OpenCreditLoopView>, IOpenCreditLoopPresenter
    {
        public OpenCreditLoopPresenter(MainFormView mainForm, OpenCreditLoopController controller)
            : base(mainForm, controller)
        {

        }

        #region IGuiPresenter Members

        public ControllerInfo ControllerInfo
        {
            get
            {
                // A new object is built on every read, and Picture and SmallPicture use the same
                // image.
                ControllerInfo controllerInfo = new ControllerInfo()
                {
                    Description = CultureStrings.OpenCreditLoopControllerDesc,
                    Name = CultureStrings.OpenCreditLoopControllerName,
                    Picture = PictureResources.OpenAccountPicture,
                    SmallPicture = PictureResources.OpenAccountPicture,
                };

                return controllerInfo;
            }
        }

        #endregion
    }
}
