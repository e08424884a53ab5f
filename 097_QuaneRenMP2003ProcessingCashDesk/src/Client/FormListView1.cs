/*
 * Declares a Windows Forms child window bound to the form-list controller and presenter interface
 * through the generic child form base.
 */
using System.Windows.Forms;

using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Client;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.DataGridTableStyleWithVolatiles;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Client
{
    // Declarations
    using PresenterBase=PCashDeskPresenter<FormListController, IFormListPresenter, FormListView>;

    /// <summary>
    /// Summary description for FormListView.
    /// </summary>
    public class FormListView1 : ChildBaseForm<FormListController, IFormListPresenter>
    {
        /// <summary>
        /// Does no setup, so all of this view's behaviour comes from the child form base.
        /// </summary>
        public FormListView1()
        {
        }
    }
}
