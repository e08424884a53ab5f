/*
 * Runs a keyboard dialog for the cash desk: the presenter copies the view's entered string and OK
 * flag when the view is hidden and exposes them through read-only properties, and two empty dialog
 * forms are typed to the money and number keyboard controllers.
 */
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.MainForm;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Keyboards;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Keyboards
{
    public class KeyboardPresenter : PCashDeskPresenter<KeyboardController, IKeyboardPresenter, KeyboardView>, IKeyboardPresenter
    {
        /// <summary>
        /// Copies taken in Hide; before the first Hide they keep their defaults, null and false.
        /// </summary>
        private string stringValue;
        private bool isOk;
        public KeyboardPresenter(MainFormView mainForm, KeyboardController controller) : base(mainForm, controller) { }

        public ControllerInfo ControllerInfo
        {
            get
            {
                // Builds a new info object on every read; both pictures use the same resource.
                return new ControllerInfo
                {
                    Description = CultureStrings.KeyboardControllerDesc,
                    Name = CultureStrings.KeyboardControllerName,
                    Picture = PictureResources.KeyboardControllerPicture,
                    SmallPicture = PictureResources.KeyboardControllerPicture,
                };
            }
        }

        public override void Hide()
        {
            // Copied before the base Hide runs, so the properties keep the view's values after
            // hiding.
            isOk = View.IsOk;
            stringValue = View.StringValue;
            base.Hide();
        }


        #region IKeyboardPresenter Members

        public string StringValue
        {
            get { return stringValue; }
        }

        #endregion

        #region IKeyboardPresenter Members


        public bool IsOk
        {
            get { return isOk; }
        }

        #endregion
    }
    /// <summary>
    /// Adds nothing to its base beyond the generic arguments.
    /// </summary>
    public class MoneyKeyboardView1 : DialogBoxBaseForm<MoneyKeyboardController, IMoneyKeyboardPresenter>
    {
        public MoneyKeyboardView1()
        {
        }
    }

    public class NumberKeyboardView1 : DialogBoxBaseForm<NumberKeyboardController, INumberKeyboardPresenter>
    {
        public NumberKeyboardView1()
        {
        }
    }

}
