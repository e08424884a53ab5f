/*
 * Exposes client search as a presenter. PCashDeskPresenter ties FindClientController to a
 * FindClientView, and the main form is passed through to that base. ControllerInfo supplies the
 * text and search picture shown for this controller.
 */
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.MainForm;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Client;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Common;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Reports;
using QuaneRen.MP2003.ProcessingCashDesk.Entities;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Client
{
    /// <summary>
    /// Представитель для поиска клиента
    /// </summary>
    public class FindClientPresenter : PCashDeskPresenter
        <FindClientController, IFindClientPresenter, FindClientView>, IFindClientPresenter
    {
        /// <summary>
        /// Hands the main form and controller to the base constructor without any further setup.
        /// </summary>
        public FindClientPresenter(MainFormView mainForm, FindClientController controller)
            : base(mainForm, controller)
            {}

        public ControllerInfo ControllerInfo
        {
            get { 
                // Built afresh on each read. The description and name come from the
                // CardListController resource strings, and the search picture fills both the large
                // and small image slots.
                return new ControllerInfo 
                { 
                    Description = CultureStrings.CardListControllerDesc, 
                    Name = CultureStrings.CardListControllerName, 
                    Picture = PictureResources.SearchPicture, 
                    SmallPicture = PictureResources.SearchPicture
                }; }
        }
    }
}
