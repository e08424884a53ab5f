/*
 * Runs a whole-number keyboard in two modes. The Show overloads store an optional starting number
 * and maximum length, set IsSendMessage to true and call base.Show. The GetNumber overloads store
 * the same fields with IsSendMessage false, show, then return the presenter's IsOk with its
 * NumberValue as the out result.
 */
using QuaneRen.MP2003.CommonUnits.SessionManagement;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.Keyboards
{
    public class NumberKeyboardController : GuiController<INumberKeyboardPresenter>
    {
        private bool isSendMessage;
        private int? number = null;
        /// <summary>
        /// Null unless a caller supplies a maximum length. Neither field is validated here: for
        /// example, a value of 12345 with maxLen 3 is stored exactly as given.
        /// </summary>
        private int? maxLen;

        public NumberKeyboardController(ISession session)
            : base(session)
        {
        }

        public bool IsSendMessage
        {
            get { return isSendMessage; }
        }

        public int? MaxLen
        {
            get { return maxLen; }
        }

        public int? Number
        {
            get { return number; }
        }

        public void ShowNumberKeyboard()
        {
            ShowNumberKeyboard(null, null);
        }

        public void ShowNumberKeyboard(int value)
        {
            ShowNumberKeyboard(value, null);
        }

        /// <summary>
        /// Both fields and the flag are set before base.Show, so the getters hold them during Show.
        /// </summary>
        public void ShowNumberKeyboard(int? value, int? maxLen)
        {
            number = value;
            this.maxLen = maxLen;
            isSendMessage = true;
            base.Show();
        }

        public bool GetNumber(out int result, int? value, int? maxLen)
        {
            number = value;
            this.maxLen = maxLen;
            isSendMessage = false;
            base.Show(); 
            // NumberValue is copied whether or not IsOk is true. When IsOk is false, the out value
            // should not be used.
            result = this.Presenter.NumberValue;
            return this.Presenter.IsOk;
        }

        public bool GetNumber(out int result, int? value)
        {
            return GetNumber(out result, value, null);
        }

        public bool GetNumber(out int result)
        {
            // With no arguments, both the starting number and the maximum length are null.
            return GetNumber(out result, null, null);
        }
    }
}
