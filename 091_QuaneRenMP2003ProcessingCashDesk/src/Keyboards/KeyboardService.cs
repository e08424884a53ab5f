/*
 * Implements IKeyboardService by forwarding each call to a newly created controller of the
 * matching kind: text, money, number or quantity. Each controller is built with the stored
 * session. No controller is reused, so each prompt starts from fresh state, and the service itself
 * keeps nothing but the session. Show methods return nothing. Get methods return the controller's
 * bool and pass its out value straight through.
 */
using System.Text;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.CommonUnits.SessionManagement;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.Keyboards
{
    class KeyboardService : IKeyboardService
    {
        /// <summary>
        /// The session handed to every controller created here. It is stored as passed, with no
        /// null check.
        /// </summary>
        private ISession session;

        public KeyboardService(ISession session)
        {
            this.session = session;
        }

        public void ShowKeyboard(bool isPassword)
        {
            // A new controller per call means the password flag or text from an earlier prompt can
            // never carry into this one.
            new KeyboardController(session).ShowKeyboard(isPassword);
        }

        public void ShowKeyboard(string value)
        {
            new KeyboardController(session).ShowKeyboard(value);
        }

        public void ShowKeyboard(string value, bool isPassword)
        {
            new KeyboardController(session).ShowKeyboard(value, isPassword);
        }

        public void ShowKeyboard()
        {
            new KeyboardController(session).ShowKeyboard();
        }

        public bool GetString(out string result, bool isPassword)
        {
            return new KeyboardController(session).GetString(out result, isPassword);
        }

        public bool GetString(out string result, string value)
        {
            return new KeyboardController(session).GetString(out result, value);
        }

        public bool GetString(out string result, string value, bool isPassword)
        {
            return new KeyboardController(session).GetString(out result, value, isPassword);
        }

        /// <summary>
        /// Both optional arguments are left to KeyboardController's defaults: empty text and no
        /// password.
        /// </summary>
        public bool GetString(out string result)
        {
            return new KeyboardController(session).GetString(out result);
        }

        public void ShowMoneyKeyboard()
        {
            new MoneyKeyboardController(session).ShowMoneyKeyboard();
        }

        /// <summary>
        /// Money converts implicitly to the controller's Money? parameter, so this overload always
        /// passes a starting sum. The parameterless overload passes null instead.
        /// </summary>
        public void ShowMoneyKeyboard(Money value)
        {
            new MoneyKeyboardController(session).ShowMoneyKeyboard(value);
        }

        public bool GetSumma(out Money result)
        {
            // With no value given, the controller receives null as the starting sum.
            return new MoneyKeyboardController(session).GetSumma(out result);
        }

        /// <summary>
        /// The value becomes the starting sum. The out result comes from the presenter after the
        /// keyboard closes.
        /// </summary>
        public bool GetSumma(out Money result, Money value)
        {
            return new MoneyKeyboardController(session).GetSumma(out result, value);
        }

        public void ShowNumberKeyboard()
        {
            new NumberKeyboardController(session).ShowNumberKeyboard();
        }

        /// <summary>
        /// An int value becomes int? with maxLen null, meaning no length is given.
        /// </summary>
        public void ShowNumberKeyboard(int value)
        {
            new NumberKeyboardController(session).ShowNumberKeyboard(value);
        }

        public void ShowNumberKeyboard(int value, int maxLen)
        {
            // maxLen is forwarded unchecked. Neither this service nor NumberKeyboardController
            // compares it with value; both are only stored.
            new NumberKeyboardController(session).ShowNumberKeyboard(value, maxLen);
        }

        public bool GetNumber(out int result)
        {
            return new NumberKeyboardController(session).GetNumber(out result);
        }

        /// <summary>
        /// The value is passed as a non-null int?, and maxLen stays null.
        /// </summary>
        public bool GetNumber(out int result, int value)
        {
            return new NumberKeyboardController(session).GetNumber(out result, value);
        }

        public bool GetNumber(out int result, int value, int maxLen)
        {
            return new NumberKeyboardController(session).GetNumber(out result, value, maxLen);
        }

        public void ShowQuantityKeyboard()
        {
            new QuantityKeyboardController(session).ShowQuantityKeyboard();
        }

        /// <summary>
        /// The Quantity converts to Quantity?, and the controller's overload is called with no
        /// maximum.
        /// </summary>
        public void ShowQuantityKeyboard(Quantity value)
        {
            new QuantityKeyboardController(session).ShowQuantityKeyboard(value);
        }

        public void ShowQuantityKeyboard(Quantity value, Quantity maxQuantity)
        {
            // value is not checked against maxQuantity, either here or in
            // QuantityKeyboardController; both are only stored and exposed by getters.
            new QuantityKeyboardController(session).ShowQuantityKeyboard(value, maxQuantity);
        }

        public bool GetQuantity(out Quantity result)
        {
            return new QuantityKeyboardController(session).GetQuantity(out result);
        }

        public bool GetQuantity(out Quantity result, Quantity value)
        {
            return new QuantityKeyboardController(session).GetQuantity(out result, value);
        }

        /// <summary>
        /// The true/false result and the out quantity come from the presenter after Show, not from
        /// the value passed in.
        /// </summary>
        public bool GetQuantity(out Quantity result, Quantity value, Quantity maxQuantity)
        {
            return new QuantityKeyboardController(session).GetQuantity(out result, value, maxQuantity);
        }
    }
}
