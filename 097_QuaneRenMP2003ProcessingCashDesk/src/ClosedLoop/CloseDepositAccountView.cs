/*
 * Shows the totals for closing a client's deposit accounts, both on screen and on the customer
 * indicator, and lets the cashier close the accounts, mark a pawn as returned or cancel. Each
 * action calls the controller, and then UpdateControls reads every displayed value back from it.
 * Errors are shown and logged. The ChildShowed handler binds the fast keys before the first
 * refresh.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ServiceModel;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.ClosedLoop;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Domain;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.BaseUnitEntity;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement;
using QuaneRen.MP2003.SystemParams;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.ClosedLoop
{
    public partial class CloseDepositAccountView : ClosedLoop.CloseDepositAccountView1
    {
        public CloseDepositAccountView() 
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// A failure on the first refresh shows the error and cancels the whole operation through
        /// the controller.
        /// </summary>
        private void InitForm()
        {
            try
            {
                UpdateControls();
            }
            catch (Exception ex)
            {
                Controller.MessageService.ShowAndLogException(ex);
                Controller.Cancel();
            }
        }

        private void Cancel()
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

        /// <summary>
        /// If CloseAccounts throws, UpdateControls is skipped and the previous totals stay on
        /// screen.
        /// </summary>
        private void SpecifyData()
        {
            try
            {
                Controller.CloseAccounts();
                UpdateControls();
            }
            catch (Exception ex)
            {
                Controller.MessageService.ShowAndLogException(ex);
            }
        }

        private void SetPawningReturned()
        {
            try
            {
                Controller.SetPawningReturned();
                UpdateControls();
            }
            catch (Exception exp)
            {
                Controller.MessageService.ShowAndLogException(exp);
            }
        }

        private void UpdateControls()
        {
            DeviceManager.GetUniqueInstance().IndicatorManager.Clear();
            DeviceManager.GetUniqueInstance().IndicatorManager.ShowMessage(string.Format(CultureStrings.PaySum, Controller.ClientDebit.ToString("F")), 0);
            labelExpense.Text = Controller.ClientCredit.ToString();
            labelIncome.Text = Controller.ClientDebit.ToString();
            labelAccountSum.Text = Controller.ChangeSum.ToString();
            // The pawn button appears only when a pawn exists. It stays crimson until the pawn is
            // marked returned, then turns transparent.
            flatButtonPawning.Visible = Controller.IsPawningExist;
            flatButtonPawning.BackColor = Controller.PawningReturned ? Color.Transparent : Color.Crimson;
            DeviceManager.GetUniqueInstance().IndicatorManager.ShowMessage(string.Format(CultureStrings.RestSum, Controller.ChangeSum.ToString("F")), 1);
        }
    
        private void flatButtonCancel_Click(object sender, EventArgs e) { Cancel(); }
    
        /// <summary>
        /// Binds F9, Cancel and CtrlR to the Ok, Cancel and pawn buttons, registers them, and then
        /// does the first refresh.
        /// </summary>
        private void CardFormView_ChildShowed(object sender, EventArgs e)
        {
            InitFastButton(flatButtonOk, FastKeys.F9, false, false, true, true);
            InitFastButton(flatButtonCancel, FastKeys.Cancel, false, false, true, true);
            InitFastButton(flatButtonPawning, FastKeys.CtrlR, false, false, true, true);

            RegisterFastKeys();

            InitForm();
        }

        private void CardFormView_FastKeyPressed(object sender, FastKeyPressedEventArgs e)
        {
            if (e.Key == Profile.FastKeys[FastKeys.Cancel].Key)
            {
                Cancel();
                e.IsCommit = true;
            }
            else if (e.Key == Profile.FastKeys[FastKeys.F9].Key)
            {
                SpecifyData();
                e.IsCommit = true;
            }
            else if (e.Key == Profile.FastKeys[FastKeys.CtrlR].Key) 
            {
                // CtrlR acts only while the pawn button is visible, but the key is marked handled
                // either way.
                if (flatButtonPawning.Visible)
                    SetPawningReturned();
                e.IsCommit = true;
            }
        }

        private void flatButtonOk_Click(object sender, EventArgs e) { SpecifyData(); }
        private void flatButtonPawning_Click(object sender, EventArgs e) { SetPawningReturned(); }
    }
}
