/*
 * Binds the account-search controller to its view and the main form through a generic presenter
 * base, and describes that controller with localized text and a picture.
 */
using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Accounts;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.MainForm;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Accounts
{
    /// <summary>
    /// Окно списка базовых аккаунтов
    /// </summary>
    public class FindAccountPresenter :
        PCashDeskPresenter<FindAccountController, IFindAccountPresenter, FindAccountView>,
        IFindAccountPresenter
    {
        /// <summary>
        /// Passes the main form and controller straight to the base; no further setup happens here.
        /// </summary>
        public FindAccountPresenter(MainFormView mainForm, FindAccountController controller) : base(mainForm, controller)
        {
        }

        public ControllerInfo ControllerInfo
        {
            // Builds a new ControllerInfo on every read, so changes to a returned instance do not
            // carry over; the same search picture serves as both the large and small image.
            get
            {
                return new ControllerInfo
                    {
                        Description = CultureStrings.ClientAccountListControllerDesc,
                        Name = CultureStrings.ClientAccountListControllerName,
                        Picture = PictureResources.AccountSearchPicture,
                        SmallPicture = PictureResources.AccountSearchPicture,
                    };
            }
        }
    }

    /// <summary>
    /// Child form typed on the same controller and presenter interface as the presenter, adding
    /// nothing to ChildBaseForm.
    /// </summary>
    public class FindAccountView1 : ChildBaseForm<FindAccountController, IFindAccountPresenter>
    {
        public FindAccountView1()
        {
        }
    }
}
