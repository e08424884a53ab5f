/*
 * Holds the extended transaction parameters from a bank terminal for its GUI form and closes that
 * form with an explicit result.
 */
using System;
using QuaneRen.MP2003.CommonUnits.SessionManagement;
using QuaneRen.Devices.BankTerminals;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.BankTerminalManagement
{
    public class BankTerminalExtParamsController : GuiController<IBankTerminalExtParamsPresenter>
    {
        #region Ctor(s)

        public BankTerminalExtParamsController(ISession session) : 
            base(session) { }

        #endregion

        #region Public Properties

        public TransactionInfoParameter[] BankTerminalExtParameters
        {
            get 
            {
                return bankTerminalExtParameters;
            }
            // Only code in the same assembly can assign the parameters.
            internal set
            {
                bankTerminalExtParameters = value;
            }
        }

        private TransactionInfoParameter[] bankTerminalExtParameters;

        #endregion

        #region Methods

        /// <summary>
        /// Stores the result first; base.Hide calls GuiController's implementation, not the
        /// override below.
        /// </summary>
        public void Hide(FormResult formResult)
        {
            this.FormResult = formResult;
            base.Hide();
        }

        /// <summary>
        /// The parameterless override throws, so this form is closed only through Hide(FormResult).
        /// </summary>
        public override void Hide()
        {
            const string exceptMessage = "The method is not implemented.";
            throw new Exception(exceptMessage);
        }

        #endregion
    }
}
