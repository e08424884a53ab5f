/*
 * Presents the number keyboard dialog for its controller and keeps the entered integer and
 * confirmation flag after the dialog closes. Hide copies the view's IsOk and Number into fields
 * and then calls the base Hide, and the read-only properties return those copies. Before the first
 * Hide, NumberValue is 0 and IsOk is false.
 */
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.MainForm;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Keyboards;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Keyboards
{
    public class NumberKeyboardPresenter : PCashDeskPresenter<NumberKeyboardController, INumberKeyboardPresenter, NumberKeyboardView>,
        INumberKeyboardPresenter
    {
        public NumberKeyboardPresenter(MainFormView mainForm, NumberKeyboardController controller)
            : base(mainForm, controller)
        {
        }

        /// <summary>
        /// A fresh ControllerInfo is built on each read, with localized name and description and
        /// the same keyboard picture for both sizes.
        /// </summary>
        public ControllerInfo ControllerInfo
        {
            get
            {
                var info = new ControllerInfo();

                info.Description = CultureStrings.NumberKeyboardControllerDesc;
                info.Name = CultureStrings.NumberKeyboardControllerName;
                info.Picture = PictureResources.KeyboardControllerPicture;
                info.SmallPicture = PictureResources.KeyboardControllerPicture;

                return info;
            }
        }

        private int numberValue;

        /// <summary>
        /// This copies the view's state first, then hides it through the base class.
        /// </summary>
        public override void Hide()
        {
            this.isOk = View.IsOk;
            this.numberValue = View.Number;
            base.Hide();
        }

        public int NumberValue
        {
            get { return numberValue; }
        }

        private bool isOk;

        public bool IsOk
        {
            get { return isOk; }
        }
    }
}
