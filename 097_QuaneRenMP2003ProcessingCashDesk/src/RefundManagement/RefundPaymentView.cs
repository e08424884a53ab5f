/*
 * Drives the refund payment screen: it shows the total and the amount to pay, takes an entered
 * amount from the keyboard device, passes it to the controller, and shows the change on screen and
 * on the device indicator. Setup runs on the ChildShowed event, which binds the F4, Esc and F2
 * fast keys to the OK, Cancel and Exit buttons before Init paints the view. After each payment,
 * the controller's flags decide which buttons are visible. Each keyboard message that is not
 * blocked recalculates the change.
 */
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.RefundManagement;
using System;
using System.Windows.Forms;
using QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.RefundManagement
{
    using Globals = QuaneRen.MP2003.Globals;

    public partial class RefundPaymentView : RefundPaymentView1
    {
        #region Constructors

        public RefundPaymentView()
        {
            InitializeComponent();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Recolours the change panel and removes the borders from the two read-only sums. It then
        /// fills the controls from the controller and shows the amount still to be paid on the
        /// indicator.
        /// </summary>
        void Init()
        {
            restPanel.BackColor = Profile.Colors[Globals.CashDesk.UserColors.controlSubHeader];
            labelRest.ForeColor = Profile.Colors[Globals.CashDesk.UserColors.controlBackgroundColor];
            moneyLabelRest.ForeColor = Profile.Colors[Globals.CashDesk.UserColors.controlBackgroundColor];
            moneyLabelTotalSum.BorderStyle = BorderStyle.None;
            moneyLabelRest.BorderStyle = BorderStyle.None;

            UpdateControlls();
            DeviceManager.GetUniqueInstance().IndicatorManager.ShowMessage(string.Format(CultureStrings.PaySum, Controller.RestSum.ToString("F")));
        }

        /// <summary>
        /// Cancel, Close and Payment each catch any exception from the controller and pass it to
        /// the message service. A failure is then shown and logged rather than escaping the button
        /// or fast-key handler.
        /// </summary>
        private void CancelView()
        {
            try
            {
                Controller.Cancel();
            }
            catch (Exception ex)
            {
                Controller.MessageService.ShowAndLogException(ex);
            }
        }

        private void CloseView()
        {
            try
            {
                Controller.Close();
            }
            catch (Exception ex)
            {
                Controller.MessageService.ShowAndLogException(ex);
            }
        }

        private void Payment()
        {
            try
            {
                Controller.Payment(moneyLabelSum.MoneyValue);
                // Re-reads the controller after the payment so the buttons, sums and change
                // reflect whatever the payment altered.
                UpdateControlls();
            }
            catch (Exception ex)
            {
                Controller.MessageService.ShowAndLogException(ex);
            }
        }

        /// <summary>
        /// When ShowOnlyClose is set, only Exit is shown; otherwise OK, Cancel and the entry panel
        /// are shown. The entered sum is overwritten with SumForPayment, so any amount typed
        /// earlier is replaced.
        /// </summary>
        private void UpdateControlls()
        {
            flatButtonOk.Visible = !Controller.ShowOnlyClose;
            flatButtonCancel.Visible = !Controller.ShowOnlyClose;
            flatButtonExit.Visible = Controller.ShowOnlyClose;
            pnlSum.Visible = !Controller.ShowOnlyClose;
            moneyLabelTotalSum.MoneyValue = Controller.TotalSum;
            moneyLabelSum.MoneyValue = Controller.SumForPayment;
            flatButtonKeyboard.Visible = !Controller.BlockSumEnter;
            UpdateChangeSum();
        }

        private void UpdateChangeSum()
        {
            // Change is the entered sum minus RestSum plus ChangeSum. For example, 50 entered
            // against a RestSum of 30 with a ChangeSum of 0 gives 20.
            var v = moneyLabelSum.MoneyValue - Controller.RestSum;
            v += Controller.ChangeSum;

            restPanel.Visible = v > new QuaneRen.Globals.Units.Money(0);

            moneyLabelRest.MoneyValue = v;
            DeviceManager.GetUniqueInstance().IndicatorManager.Clear();
            // A negative result hides the change panel, and the indicator shows zero instead of
            // the negative amount. For example, 20 entered against 30 gives minus 10.
            if (moneyLabelRest.MoneyValue > new QuaneRen.Globals.Units.Money(0))
                DeviceManager.GetUniqueInstance().IndicatorManager.ShowMessage(string.Format(CultureStrings.RestSum, moneyLabelRest.MoneyValue.ToString("F")));
            else DeviceManager.GetUniqueInstance().IndicatorManager.ShowMessage(string.Format(CultureStrings.RestSum, new QuaneRen.Globals.Units.Money(0).ToString("F")));

        }
        #endregion

        #region Event Handlers

        private void flatButtonCancel_Click(object sender, EventArgs e)
        {
            CancelView();
        }

        private void CardFormView_ChildShowed(object sender, EventArgs e)
        {
            InitFastButton(flatButtonOk, Globals.CashDesk.FastKeys.F4);
            InitFastButton(flatButtonCancel, Globals.CashDesk.FastKeys.Esc);
            InitFastButton(flatButtonExit, Globals.CashDesk.FastKeys.F2);
            RegisterFastKeys();

            Init();
        }

        private void CardFormView_FastKeyPressed(object sender, FastKeyPressedEventArgs e)
        {
            // Each fast key acts only while its button is visible, but the key is marked committed
            // either way.
            if (e.Key == Profile.FastKeys[Globals.CashDesk.FastKeys.Esc].Key)
            {
                if (flatButtonCancel.Visible)
                    CancelView();
                e.IsCommit = true;
            }  
            else if (e.Key == Profile.FastKeys[Globals.CashDesk.FastKeys.F4].Key)
            {
                if (flatButtonOk.Visible)
                    Payment();
                e.IsCommit = true;
            }
            else if (e.Key == Profile.FastKeys[Globals.CashDesk.FastKeys.F2].Key)
            {
                if (flatButtonExit.Visible)
                    CloseView();
                e.IsCommit = true;
            }
        }

        private void CardFormView_KeyBoardMessage(object sender, DeviceManagement.StringMessageEventArgs e)
        {
            if (Controller.BlockSumEnter)
                return;

            // A message that is not a piece of a longer one starts a fresh amount. The entered sum
            // is reset before the text is appended.
            if (!e.PieceOfMessage)
                moneyLabelSum.MoneyValue = default(QuaneRen.Globals.Units.Money);

            moneyLabelSum.AddString(e.Message);

            UpdateChangeSum();
        }

        private void flatButtonOk_Click(object sender, EventArgs e)
        {
            Payment();
        }

        private void flatButtonExit_Click(object sender, EventArgs e)
        {
            CloseView();
        }

        private void flatButtonKeyboard_Click(object sender, EventArgs e)
        {
            Controller.KeyboardService.ShowMoneyKeyboard(moneyLabelSum.MoneyValue);
        }

        #endregion
    }
}
