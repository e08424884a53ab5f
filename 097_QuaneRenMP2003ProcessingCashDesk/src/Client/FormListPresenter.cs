/*
 * Connects the form-list controller to the cash desk main window through the shared presenter
 * base, and adds a read-only property that describes the controller.
 */
using QuaneRen.MP2005.FrmWrk.Notification;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.MainForm;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Client;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Client
{
	// Declarations
	using PresenterBase=PCashDeskPresenter<FormListController, IFormListPresenter, FormListView>;

    /// <summary>
    /// Summary description for FormListPresenter.
    /// </summary>
    public class FormListPresenter : PresenterBase, IFormListPresenter
    {
        /// <summary>
        /// Adds no state of its own, so the main form and controller are kept only by the base
        /// presenter.
        /// </summary>
        public FormListPresenter( MainFormView mainForm, FormListController controller )
            : base( mainForm, controller )
        {}

        // Controller description
        public ControllerInfo ControllerInfo
        {
            get 
            { 
                // A new ControllerInfo is built on every read, so each caller gets its own object
                // and changing one copy has no effect on later reads.
                return new ControllerInfo()
                {
                    Description = CultureStrings.FormListControllerDesc,
                    Name = CultureStrings.FormListControllerName,
                    Picture = PictureResources.AccountsControllerSmallPicture,
                    SmallPicture = PictureResources.AccountsControllerSmallPicture
                }; 
            }
        }
    }
}
