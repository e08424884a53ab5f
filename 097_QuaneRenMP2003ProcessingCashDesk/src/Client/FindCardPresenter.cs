/*
 * Exposes card search as a presenter. The generic PCashDeskPresenter base ties FindCardController
 * to a FindCardView, and the main form is passed through to that base. ControllerInfo supplies the
 * localized name and description and the card picture that describe this controller.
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
    /// Представитель для поиска по карте
    /// </summary>
    public class FindCardPresenter : PCashDeskPresenter
        <FindCardController, IFindCardPresenter, FindCardView>, IFindCardPresenter
    {
        /// <summary>
        /// Passes the main form and controller straight to the base constructor and adds no setup
        /// of its own.
        /// </summary>
        public FindCardPresenter(MainFormView mainForm, FindCardController controller)
            : base(mainForm, controller)
            {}

        public ControllerInfo ControllerInfo
        {
            get { 
                // A new ControllerInfo is built on every read, so callers never share one
                // instance. The card picture serves as both the large and the small image.
                return new ControllerInfo 
                { 
                    Description = CultureStrings.FindCardControllerDesc, 
                    Name = CultureStrings.FindCardControllerName, 
                    Picture = PictureResources.CardPicture, 
                    SmallPicture = PictureResources.CardPicture
                }; }
        }
    }
}
