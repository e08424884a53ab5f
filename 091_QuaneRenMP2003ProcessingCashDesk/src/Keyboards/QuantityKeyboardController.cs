/*
 * Runs a quantity keyboard in two modes. ShowQuantityKeyboard stores an optional starting quantity
 * and maximum, sets IsSendMessage to true and shows the presenter. GetQuantity stores the same
 * fields with IsSendMessage false, shows, and returns the presenter's IsOk, putting its
 * QuantityValue in the out result.
 */
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.CommonUnits.SessionManagement;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.Keyboards
{
    public class QuantityKeyboardController : GuiController<IQuantityKeyboardPresenter>
    {
        private bool isSendMessage;
        private Quantity? quantity = null;
        /// <summary>
        /// Null means no maximum. Nothing in this class compares quantity with maxQuantity; both
        /// are only stored for the getters.
        /// </summary>
        private Quantity? maxQuantity = null;

        public QuantityKeyboardController(ISession session)
            : base(session)
        {}

        public Quantity? MaxQuantity
        {
            get { return maxQuantity; }
        }

        public bool IsSendMessage
        {
            get { return isSendMessage; }
        }

        public Quantity? Quantity
        {
            get { return quantity; }
        }

        public void ShowQuantityKeyboard()
        {
            ShowQuantityKeyboard(null, null);
        }

        public void ShowQuantityKeyboard(Quantity? value)
        {
            ShowQuantityKeyboard(value, null);
        }

        public void ShowQuantityKeyboard(Quantity? value, Quantity? maxQuantity)
        {
            quantity = value;
            this.maxQuantity = maxQuantity;
            isSendMessage = true;
            base.Show();
        }

        public bool GetQuantity(out Quantity result)
        {
            return GetQuantity(out result, null, null);
        }

        /// <summary>
        /// The Quantity argument converts to Quantity?, so the three-argument overload runs with a
        /// starting value and a null maximum.
        /// </summary>
        public bool GetQuantity(out Quantity result, Quantity value)
        {
            return GetQuantity(out result, value, null);
        }

        public bool GetQuantity(out Quantity result, Quantity? value, Quantity? maxQuantity)
        {
            quantity = value;
            this.maxQuantity = maxQuantity;
            isSendMessage = false;
            // The state is set before Show, and the presenter is read after it returns.
            base.Show();
            // QuantityValue is read even when IsOk is false, so callers must check the bool before
            // using the result.
            result = this.Presenter.QuantityValue;
            return this.Presenter.IsOk;
        }   
    }
}
