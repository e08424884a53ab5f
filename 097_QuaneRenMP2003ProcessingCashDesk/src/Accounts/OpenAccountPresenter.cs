/*
 * Presenter for opening an account. It links the open-account controller to the main form by
 * passing both to the shared presenter base. Its own work is to describe that controller with a
 * localized name, a description and pictures.
 */
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Accounts;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.MainForm;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.NonfiscalLines;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.PCashDeskEntities;
using QuaneRen.MP2003.Globals.GlobalObjects;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Accounts
{
    public class OpenAccountPresenter : CashDeskGUI.GUIForms.PCashDeskPresenter<OpenAccountController,
        IOpenAccountPresenter, OpenAccountView>, IOpenAccountPresenter
    {
        public OpenAccountPresenter(MainFormView mainForm, OpenAccountController controller)
            : base(mainForm, controller)
        {
        }

        #region IViewContract Members

        /// <summary>
        /// A new ControllerInfo is built on every read, so each caller gets its own instance. The
        /// culture strings are looked up at the time of that read.
        /// </summary>
        public ControllerInfo ControllerInfo
        {
            get
            {
                // The same picture serves as both the large and the small image.
                return new ControllerInfo
                {
                    Description = CultureStrings.OpenAccountControllerDesc,
                    Name = CultureStrings.OpenAccountControllerName,
                    Picture = PictureResources.OpenAccountPicture,
                    SmallPicture = PictureResources.OpenAccountPicture
                };
            }
        }

        #endregion

    }
}
