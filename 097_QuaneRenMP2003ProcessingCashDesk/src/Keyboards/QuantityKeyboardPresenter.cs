/*
 * Presents the quantity keyboard dialog for its controller and keeps the entered Quantity and
 * confirmation flag after the dialog closes. Hide copies the view's IsOk and Count into fields
 * before calling the base Hide, so QuantityValue and IsOk report the values the view held as it
 * was closed. Before any Hide, both return their field defaults.
 */
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.MainForm;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Keyboards;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Keyboards
{
    public class QuantityKeyboardPresenter : PCashDeskPresenter<QuantityKeyboardController, IQuantityKeyboardPresenter, QuantityKeyboardView>,
        IQuantityKeyboardPresenter
    {
        public QuantityKeyboardPresenter(MainFormView mainForm, QuantityKeyboardController controller)
            : base(mainForm, controller)
        {
        }

        /// <summary>
        /// Each read builds a new ControllerInfo from localized strings and uses the one keyboard
        /// picture for both its sizes.
        /// </summary>
        public ControllerInfo ControllerInfo
        {
            get
            {
                var info = new ControllerInfo();

                info.Description = CultureStrings.QuantityKeyboardControllerDesc;
                info.Name = CultureStrings.QuantityKeyboardControllerName;
                info.Picture = PictureResources.KeyboardControllerPicture;
                info.SmallPicture = PictureResources.KeyboardControllerPicture;

                return info;
            }
        }

        private Quantity quantityValue;

        /// <summary>
        /// The view's Count becomes QuantityValue, and the copy happens before base.Hide runs.
        /// </summary>
        public override void Hide()
        {
            this.isOk = View.IsOk;
            this.quantityValue = View.Count;
            base.Hide();
        }

        public Quantity QuantityValue
        {
            get { return quantityValue; }
        }

        private bool isOk;

        public bool IsOk
        {
            get { return isOk; }
        }
    }
}
