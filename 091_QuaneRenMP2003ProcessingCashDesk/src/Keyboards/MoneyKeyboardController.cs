/*
 * Runs a money-entry keyboard in two modes. ShowMoneyKeyboard stores an optional starting sum,
 * sets IsSendMessage to true and shows the presenter. GetSumma sets IsSendMessage to false, shows,
 * then returns the presenter's IsOk with its MoneyValue as the out result.
 */
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.CommonUnits.SessionManagement;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.Keyboards
{
    public class MoneyKeyboardController : GuiController<IMoneyKeyboardPresenter>
    {
        private bool isSendMessage;
        /// <summary>
        /// Null means no starting sum. The parameterless overloads pass null cast to Money? to the
        /// nullable overloads.
        /// </summary>
        private Money? summa = null;

        public MoneyKeyboardController(ISession session)
            : base(session)
        { }

        public bool IsSendMessage
        {
            get { return isSendMessage; }
        }

        public Money? Summa
        {
            get { return summa; }
        }

        public void ShowMoneyKeyboard()
        {
            ShowMoneyKeyboard(null as Money?);
        }

        public void ShowMoneyKeyboard(Money? value)
        {
            summa = value;
            isSendMessage = true;
            base.Show();
        }

        public bool GetSumma(out Money result, Money? value)
        {
            summa = value;
            isSendMessage = false;
            base.Show();
            // MoneyValue is copied even when IsOk is false, so callers must check the return value
            // first.
            result = this.Presenter.MoneyValue;
            return this.Presenter.IsOk;
        }

        public bool GetSumma(out Money result)
        {
            return GetSumma(out result, null as Money?);
        }
    }
}
