/*
 * Connects a controller, its presenter interface and its view through the generic
 * PCashDeskPresenter base, inside the main form, and supplies the name, description and pictures
 * shown for this controller.
 */
using System.ComponentModel;
using System.Windows.Forms;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.MainForm;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.ClosedLoop;
using CloseCreditAccountController = QuaneRen.MP2003.ProcessingCashDesk.Controllers.ClosedLoop.CloseCreditAccountController;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.ClosedLoop
{
    public class CloseCreditAccountPresenter : PCashDeskPresenter<CloseCreditAccountController, ICloseCreditAccountPresenter, CloseCreditAccountView>, ICloseCreditAccountPresenter
    {
        /// <summary>
        /// Passes both arguments straight to the base presenter; this class adds no state of its
        /// own.
        /// </summary>
        public CloseCreditAccountPresenter(MainFormView mainForm, CloseCreditAccountController controller)
            : base(mainForm, controller)
        {
        }      

        /// <summary>
        /// Builds a new ControllerInfo on every read from localized strings, and uses the same
        /// picture for both the large and the small image.
        /// </summary>
        public ControllerInfo ControllerInfo
        {
            get
            {
                return new ControllerInfo()
                {
                    Description = CultureStrings.CloseCreditLoopControllerDesc,
                    Name = CultureStrings.CloseCreditLoopControllerName,
                    Picture = PictureResources.CloseAccountPicture,
                    SmallPicture = PictureResources.CloseAccountPicture
                };
            }
        }
    }
}
