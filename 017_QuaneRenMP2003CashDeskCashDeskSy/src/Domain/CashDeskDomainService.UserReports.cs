using QuaneRen.Globals.Units;
using QuaneRen.MP2003.CashDesk.Globals;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.Domain
{
    /// <summary>
    /// The domain members that the printer user report screens (099) call: the virtual keyboards of the
    /// interface and cash in/out by operation code.
    /// </summary>
    public sealed partial class CashDeskDomainService
    {
        /// <summary>
        /// Внесение/выплата по коду операции (0 - выплата, 1 - внесение, 2000/3000 + отдел - возврат
        /// суммы в отдел наличными/картой). true, если операция проведена.
        /// </summary>
        public bool CashIO(Money sum, int cashIn, TxtBinInfo reason)
        {
            WorkDay.CurrentSession.CashIO(sum, cashIn, true, reason);
            return true;
        }

        public void VirtualKeyboard(bool isPassword)
        {
            OnRunAction(DomainActions.VirtualKeyboardEnter, new object[] { isPassword });
        }

        public void VirtualNumberKeyboard(int value)
        {
            OnRunAction(DomainActions.VirtualNumberKeyboardEnter, new object[] { value });
        }

        public void VirtualMoneyKeyboard(Money value)
        {
            OnRunAction(DomainActions.VirtualMoneyKeyboardEnter, new object[] { value });
        }

        public void VirtualQuantityKeyboard(Quantity value)
        {
            OnRunAction(DomainActions.VirtualQuantityKeyboardEnter, new object[] { value });
        }
    }
}
