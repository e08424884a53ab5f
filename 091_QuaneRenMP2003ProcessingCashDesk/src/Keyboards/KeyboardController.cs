/*
 * Drives a text-entry keyboard presenter in two modes. The ShowKeyboard overloads store the
 * starting text and the password flag and set IsSendMessage to true before base.Show. The
 * GetString overloads store the same state with IsSendMessage false, call base.Show, then read the
 * presenter's StringValue and IsOk. The public getters expose the state set before each Show.
 */
using QuaneRen.MP2003.CommonUnits.SessionManagement;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.Keyboards
{
    public class KeyboardController : GuiController<IKeyboardPresenter>
    {
        private bool isPassword;
        private string stringValue;
        private bool isSendMessage;

        public KeyboardController(ISession session)
            :base(session)
        {
        }

        public bool IsSendMessage
        {
            get { return isSendMessage; }
        }

        public string StringValue
        {
            get { return stringValue; }
        }

        public bool IsPassword
        {
            get { return isPassword; }
        }

        public void ShowKeyboard(bool isPassword)
        {
            ShowKeyboard(string.Empty, isPassword);
        }

        public void ShowKeyboard(string value)
        {
            ShowKeyboard(value, false);
        }

        public void ShowKeyboard()
        {
            ShowKeyboard(string.Empty, false);
        }

        /// <summary>
        /// The shorter overloads default the text to an empty string and the password flag to
        /// false.
        /// </summary>
        public void ShowKeyboard(string value, bool isPassword)
        {
            this.isPassword = isPassword;
            this.stringValue = value;
            this.isSendMessage = true;
            base.Show();
        }

        public bool GetString(out string result)
        {
            return GetString(out result, string.Empty, false);
        }

        public bool GetString(out string result, bool isPassword)
        {
            return GetString(out result, string.Empty, isPassword);
        }

        public bool GetString(out string result, string value)
        {
            return GetString(out result, value, false);
        }

        /// <summary>
        /// All three fields are set before base.Show, so they are in place during Show.
        /// </summary>
        public bool GetString(out string result, string value, bool isPassword)
        {
            this.isPassword = isPassword;
            this.stringValue = value;
            isSendMessage = false;
            base.Show();
            // The result is copied even when IsOk is false, so callers must check the return value
            // before trusting it.
            result = this.Presenter.StringValue;
            return this.Presenter.IsOk;
        }
    }
}
