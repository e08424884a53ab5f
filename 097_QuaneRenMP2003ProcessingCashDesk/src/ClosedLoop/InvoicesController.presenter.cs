/*
 * Presents the invoices controller through the PCashDeskPresenter base and exposes a
 * ControllerInfo with its name, description and the accounts pictures. Next to it is
 * InvoicesView1, a form that derives from ChildBaseForm over the same controller and presenter
 * interface and has an empty constructor.
 */
using System.Windows.Forms;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.ClosedLoop;
using QuaneRen.MP2003.ProcessingCashDesk.Entities;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.ClosedLoop;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Reports;
using System.ComponentModel;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.MainForm;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.ClosedLoop
{
    public class InvoicesPresenter :
        PCashDeskPresenter<global::QuaneRen.MP2003.ProcessingCashDesk.Controllers.ClosedLoop.InvoicesController, IInvoicesPresenter, InvoicesView>,
        IInvoicesPresenter
    {
        /// <summary>
        /// Forwards the main form and the controller to the base and adds no logic of its own.
        /// </summary>
        public InvoicesPresenter(global::QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.MainForm.MainFormView mainForm, global::QuaneRen.MP2003.ProcessingCashDesk.Controllers.ClosedLoop.InvoicesController controller)
            : base(mainForm, controller)
        {
        }

        public ControllerInfo ControllerInfo
        {
            get
            {
                // A new ControllerInfo is created on each read, using the large and the small
                // accounts pictures from PictureResources.
                var ret = new ControllerInfo()
                {
                    Description = CultureStrings.InvoicesControllerDesc,
                    Name = CultureStrings.InvoicesControllerName,
                    Picture = PictureResources.AccountsControllerPicture,
                    SmallPicture = PictureResources.AccountsControllerSmallPicture
                };
                return ret;
            }
        }

    }

    /// <summary>
    /// Declares only its generic base and an empty constructor, so all of its behaviour comes from
    /// ChildBaseForm.
    /// </summary>
    public class InvoicesView1 : ChildBaseForm<InvoicesController, IInvoicesPresenter>
    {
        public InvoicesView1()
        {
        }
    }
}
