/*
 * Presents the money keyboard dialog for its controller and keeps the user's entry after the
 * dialog closes. Hide copies the view's IsOk flag and Summa amount into fields before the base
 * Hide runs, so MoneyValue and IsOk stay readable once the view is hidden. Until Hide has run,
 * both properties return their field defaults.
 */
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.MainForm;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Keyboards;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Keyboards
{
    public class MoneyKeyboardPresenter : PCashDeskPresenter<MoneyKeyboardController, IMoneyKeyboardPresenter, MoneyKeyboardView>,
        IMoneyKeyboardPresenter
    {
        public MoneyKeyboardPresenter(MainFormView mainForm, MoneyKeyboardController controller)
            : base(mainForm, controller)
        {
        }

        /// <summary>
        /// Builds a new ControllerInfo on every read, with culture strings for its text and one
        /// keyboard picture for both its sizes.
        /// </summary>
        public ControllerInfo ControllerInfo
        {
            get
            {
                var info = new ControllerInfo();

                info.Description = CultureStrings.MoneyKeyboardControllerDesc;
                info.Name = CultureStrings.MoneyKeyboardControllerName;
                info.Picture = PictureResources.KeyboardControllerPicture;
                info.SmallPicture = PictureResources.KeyboardControllerPicture;

                return info;
            }
        }

        private Money moneyValue;

        /// <summary>
        /// The view values are read before base.Hide so they are captured while the view is still
        /// in use.
        /// </summary>
        public override void Hide()
        {
            this.isOk = View.IsOk;
            this.moneyValue = View.Summa;
            base.Hide();
        }

        public Money MoneyValue
        {
            get { return moneyValue; }
        }

        private bool isOk;

        public bool IsOk
        {
            get { return isOk; }
        }
    }
}
