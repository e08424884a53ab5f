/*
 * Declares a dialog view and a presenter for the form about the cash module's developers. The
 * presenter pairs the main form with AboutFormController and exposes ControllerInfo, which is
 * rebuilt on each read from localized strings and pictures, plus a fast key taken from the current
 * profile when one is loaded.
 */
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.MainForm;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.MainForm;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskServices;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.MainForm
{
    /// <summary>
    /// Представление формы, информирующей о разработчиках Кассового Модуля
    /// </summary>
    public class AboutFormView1 : DialogBoxBaseForm<AboutFormController, IAboutFormPresenter>
    {
        #region Конструкторы
        public AboutFormView1(): base() { }
        #endregion
    }

    /// <summary>
    /// Презентер формы, информирующей о разработчиках Кассового Модуля
    /// </summary>
    public class AboutFormPresenter : PCashDeskPresenter<AboutFormController, IAboutFormPresenter, AboutFormView>, IAboutFormPresenter
    {
        #region Конструктор
        public AboutFormPresenter(MainFormView mainForm, AboutFormController controller)
            : base(mainForm, controller) { }

        #endregion

        #region Реализация интерфейса IAboutFormPresenter
        /// <summary>
        /// Every read returns a new object, so changes a caller makes to it do not carry over to
        /// later reads.
        /// </summary>
        public ControllerInfo ControllerInfo
        {
            get
            {
                ControllerInfo controllerInfo = new ControllerInfo();
                controllerInfo.Description = CultureStrings.AboutFormControllerDesc;
                controllerInfo.Name = CultureStrings.AboutFormControllerName;
                controllerInfo.Picture = CashDeskGUI.GUIControlls.PictureResources.AboutPicture;
                controllerInfo.SmallPicture = CashDeskGUI.GUIControlls.PictureResources.AboutPictureSmall;
                // Without a profile FastKey is left at whatever default ControllerInfo gives it.
                if (Profile != null)
                    controllerInfo.FastKey = Profile.FastKeys[QuaneRen.MP2003.Globals.CashDesk.FastKeys.AboutForm];
                return controllerInfo;
            }
        }
        #endregion
    }
}
