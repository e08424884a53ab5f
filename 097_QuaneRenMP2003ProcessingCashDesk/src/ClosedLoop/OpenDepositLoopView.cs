/*
 * Runs a cash-desk screen where the operator enters a sum, a comment and a payment type to open
 * deposit accounts; for cash and voucher payments it also takes the amount received and shows the
 * change. ChildShowed binds the fast keys and then calls Init. Init loads the enabled payment
 * types and the default mode from the Controller. Key presses, button clicks and keyboard messages
 * then go to SaveData, Cancel, Exit, the payment-type stepping or the selected input panel. Edits
 * to the sum or income recompute the change and refresh the indicator. The shared state is the
 * selected panel, the chosen payment mode and a flag that clears the income on its first
 * keystroke.
 */
using System;
using System.Windows.Forms;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.ClosedLoop;
using QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.DocumentPrint;
using QuaneRen.MP2003.ProcessingCashDesk.Globals;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.ClosedLoop
{
	/// <summary>View for view open deposit account loops for user</summary>
	public partial class OpenDepositLoopView: OpenDepositLoopView1
	{
		/// <summary>
		/// The panel that receives keyboard messages; it is only changed through CurrentPanel, so
		/// just one panel carries IsSelect at a time.
		/// </summary>
		SelectingPanel currentPanel;

		/// <summary>
		/// Starts from Controller.PaymentMode and is then set by payment-type clicks; it decides
		/// whether the income and change fields show and is passed to OpenAccounts.
		/// </summary>
		PaymentType paymentMode;

		/// <summary>
		/// Set when the income panel gets selected, so the next keyboard message first zeroes the
		/// income (which holds a copy of the sum) instead of appending to it.
		/// </summary>
		bool isNewValue;

		/// <summary>Construct view</summary>
		public OpenDepositLoopView()
		{
			InitializeComponent();
		}

		#region Private properties

		/// <summary>Current selecting panel</summary>
		private SelectingPanel CurrentPanel
		{
			get
			{
				return currentPanel;
			}
			set
			{
				// Deselects the old panel first so the highlight moves rather than spreads; the
				// new value is used without a null check, so callers must pass a panel.
				if (currentPanel != null)
				{
					currentPanel.IsSelect = false;
				}
				currentPanel = value;
				currentPanel.IsSelect = true;
			}
		}
		#endregion

		#region Private methods

		/// <summary>Init objects</summary>
		private void Init()
		{
			// Puts the buttons in input state: OK and Cancel shown, Exit hidden until a save
			// succeeds.
			flatButtonOk.Visible = true;
			flatButtonCancel.Visible = true;
			flatButtonExit.Visible = false;
			paymentMode = Controller.PaymentMode;
			ShowRest();
			paymentTypeControl.ChoiceColor = Profile.Colors[MP2003.Globals.CashDesk.UserColors.PaymentModeSelection];
			// Hides payment buttons the controller has not enabled and stores each shown button as
			// that type's entry in EnabledPaymentList, so the lookup below can cast the entry to
			// FlatButton.
			foreach (Control ctl in paymentTypeControl.panelMain.Controls)
			{
				FlatButton fb = ctl as FlatButton;
				if (fb != null && fb.Tag is PaymentType)
				{
					PaymentType paymentType = (PaymentType)fb.Tag;
					fb.Visible = (Controller.EnabledPaymentList.ContainsKey(paymentType));
					if (fb.Visible)
					{
						Controller.EnabledPaymentList[paymentType] = fb;
					}
				}
			}
			FlatButton defaultButton = null;
			if (Controller.EnabledPaymentList.ContainsKey(paymentMode))
			{
				defaultButton = (FlatButton)Controller.EnabledPaymentList[paymentMode];
			}
			if (defaultButton != null)
			{
				// Clicks the default mode's button as if the operator had, so the control's own
				// click handling runs; if that mode is not enabled, nothing is clicked.
				InvokeOnClick(defaultButton, EventArgs.Empty);
			}
			paymentTypeControl.CheckPermissionMethod = new EmptyPredicateDelegate(Controller.IsPaymentTypeChangeEnabled);
			// The sum panel starts selected.
			CurrentPanel = moneyParamPanelSum;
			moneyLabelIncome.MoneyValue = Controller.PaymentedSum;
			moneyParamPanelSum.ShowVirtualKeyboard = Controller.IsEnterEnabled;
			moneyParamPanelIncome.ShowVirtualKeyboard = Controller.IsEnterEnabled;
			DeviceManager.GetUniqueInstance().IndicatorManager.Clear();
			DeviceManager.GetUniqueInstance().IndicatorManager.ShowMessage(string.Format(CultureStrings.PaySum, Controller.PaymentedSum.ToString("F")), 0);
		}

		/// <summary>Select prior payment type</summary>
		private void PreviousType()
		{
			// Finds the current mode among the visible buttons in order and clicks the one before
			// it; at the first position, or if the mode is not visible, nothing happens. With
			// buttons [Cash, Card, Voucher] and mode Card, Cash is clicked.
			FlatButton[] buttonArray = paymentTypeControl.GetOrderedVisibleButtons();
			for (int i = 0; i < buttonArray.Length; i++)
			{
				if ((PaymentType)buttonArray[i].Tag == paymentMode && i > 0)
				{
					InvokeOnClick(buttonArray[i - 1], EventArgs.Empty);
					break;
				}
			}
		}

		/// <summary>Select next payment type</summary>
		private void NextType()
		{
			// Mirror of PreviousType: clicks the next button, and does nothing at the last one.
			FlatButton[] buttonArray = paymentTypeControl.GetOrderedVisibleButtons();
			for (int i = 0; i < buttonArray.Length; i++)
			{
				if ((PaymentType)buttonArray[i].Tag == paymentMode && i < buttonArray.Length - 1)
				{
					InvokeOnClick(buttonArray[i + 1], EventArgs.Empty);
					break;
				}
			}
		}

		/// <summary>Check input and save data if it's correct</summary>
		private void SaveData()
		{
			try
			{
				// If OpenAccounts throws, the catch shows and logs the error and the form stays in
				// input state so the operator can retry.
				Controller.OpenAccounts(
					moneyParamPanelSum.MoneyValue,
					stringParamPanelComment.StringValue,
					paymentMode
					);
				// On success the inputs are cleared and hidden and only Exit remains, so a second
				// save cannot start from OK or its fast key, which both require OK to be visible.
				moneyParamPanelSum.MoneyValue = default(QuaneRen.Globals.Units.Money);
				moneyParamPanelIncome.MoneyValue = default(QuaneRen.Globals.Units.Money);
				moneyParamPanelSum.Visible = false;
				stringParamPanelComment.Visible = false;
				moneyParamPanelIncome.Visible = false;
				moneyLabelRest.Visible = false;
				labelRest.Visible = moneyLabelRest.Visible;
				flatButtonOk.Visible = false;
				flatButtonCancel.Visible = false;
				flatButtonExit.Visible = true;
				DeviceManager.GetUniqueInstance().IndicatorManager.Clear();
			}
			catch(Exception exception)
			{
				Controller.MessageService.ShowAndLogException(exception);
			}
			finally
			{
				// Runs after both success and failure, refreshing the keyboard setting and the
				// paid sum from the controller.
				moneyParamPanelSum.ShowVirtualKeyboard = Controller.IsEnterEnabled;
				moneyParamPanelIncome.ShowVirtualKeyboard = Controller.IsEnterEnabled;
				moneyLabelIncome.MoneyValue = Controller.PaymentedSum;
			}
		}

		/// <summary>Show/hide "change" fields</summary>
		private void ShowRest()
		{
			// Change fields apply only to Cash and VoucherPayment, and the change label shows only
			// for a positive amount.
			bool fl = paymentMode == PaymentType.Cash || paymentMode == PaymentType.VoucherPayment;
			moneyParamPanelIncome.Visible = fl;
			moneyLabelRest.Visible =
				fl && moneyLabelRest.MoneyValue > new QuaneRen.Globals.Units.Money(0);
			labelRest.Visible = moneyLabelRest.Visible;
			// Moves the selection back to the sum when the income panel is selected but now
			// hidden, so keyboard input never goes to an invisible panel.
			if (moneyParamPanelIncome.IsSelect && !fl)
			{
				CurrentPanel = moneyParamPanelSum;
			}
		}

		/// <summary>Indication update</summary>
		private void UpdateMoneyPanels()
		{
			moneyLabelRest.MoneyValue = moneyParamPanelIncome.MoneyValue - moneyParamPanelSum.MoneyValue;
			ShowRest();
			DeviceManager.GetUniqueInstance().IndicatorManager.Clear();
			DeviceManager.GetUniqueInstance().IndicatorManager.ShowMessage(string.Format(CultureStrings.PaySum, moneyParamPanelSum.MoneyValue.ToString("F")), 0);
			if (moneyLabelRest.MoneyValue > new QuaneRen.Globals.Units.Money(0))
			{
				DeviceManager.GetUniqueInstance().IndicatorManager.ShowMessage(string.Format(CultureStrings.RestSum, moneyLabelRest.MoneyValue.ToString("F")), 1);
			}
			else
			{
				DeviceManager.GetUniqueInstance().IndicatorManager.ShowMessage(string.Format(CultureStrings.RestSum, new QuaneRen.Globals.Units.Money(0).ToString("F")), 1);
			}
		}

		/// <summary>Cancel operation</summary>
		private void Cancel()
		{
			try
			{
				// Errors are shown and logged here rather than passed up into the click or key
				// event.
				Controller.Cancel();
			}
			catch (Exception exception)
			{
				Controller.MessageService.ShowAndLogException(exception);
			}
		}

		/// <summary>Execute "exit" operation.</summary>
		private void Exit()
		{
			try
			{
				Controller.Exit();
			}
			catch (Exception exception)
			{
				Controller.MessageService.ShowAndLogException(exception);
			}
		}

		/// <summary>Change panel to up in panel's map</summary>
		private void PreviousParameter()
		{
			// Moves up only to a visible neighbour; the designer chain is comment, sum, income, so
			// from the sum it reaches the comment.
			if (CurrentPanel != null
				&& CurrentPanel.UpPanel != null
				&& CurrentPanel.UpPanel.Visible)
			{
				CurrentPanel = CurrentPanel.UpPanel;
			}
		}

		/// <summary>Change panel to down in panel's map</summary>
		private void NextParameter()
		{
			// Moving down from the sum stops there when the income panel is hidden for non-cash
			// modes.
			if (CurrentPanel != null
				&& CurrentPanel.DownPanel != null
				&& CurrentPanel.DownPanel.Visible)
			{
				CurrentPanel = CurrentPanel.DownPanel;
			}
		}
		#endregion

		#region Event handlers

		/// <summary>Handler button Cancel pressed</summary>
		/// <param name="sender">Button</param>
		/// <param name="e">EventArgs</param>
		private void flatButtonCancel_Click(object sender, EventArgs e)
		{
			Cancel();
		}

		/// <summary>Construct view</summary>
		/// <param name="sender">Object generates this event</param>
		/// <param name="e">Not using</param>
		private void View_ChildShowed(object sender, EventArgs e)
		{
			// Binds OK, Cancel and Exit to their keys and enables four keys that have no buttons.
			// The keys are registered before Init runs.
			InitFastButton(flatButtonOk, MP2003.Globals.CashDesk.FastKeys.CashTransaction, false, false, true, true);
			InitFastButton(flatButtonCancel, MP2003.Globals.CashDesk.FastKeys.Escape, false, false, true, true);
			InitFastButton(flatButtonExit, MP2003.Globals.CashDesk.FastKeys.Exit, false, false, true, true);
			InitFastButton(MP2003.Globals.CashDesk.FastKeys.CashPayment, false);
			InitFastButton(MP2003.Globals.CashDesk.FastKeys.FreePayment, false);
			InitFastButton(MP2003.Globals.CashDesk.FastKeys.NextParameter, false);
			InitFastButton(MP2003.Globals.CashDesk.FastKeys.PreviousParameter, false);
			this.RegisterFastKeys();
			Init();
		}

		/// <summary>Handler fast menu item menu pressed</summary>
		/// <param name="sender">View</param>
		/// <param name="e">FastKeyPressedEventArgs</param>
		private void View_FastKeyPressed(object sender, FastKeyPressedEventArgs e)
		{
			// Each branch marks the key as handled even when its action is skipped because the
			// button is hidden. FreePayment steps to the next payment type and CashPayment to the
			// previous one.
			if (e.Key == Profile.FastKeys[MP2003.Globals.CashDesk.FastKeys.Escape].Key)
			{
				// "Escape" pressed
				if (flatButtonCancel.Visible)
				{
					Cancel();
				}
				e.IsCommit = true;
			}
			else if (e.Key == Profile.FastKeys[MP2003.Globals.CashDesk.FastKeys.CashTransaction].Key)
			{
				// "Payment" pressed
				if (flatButtonOk.Visible)
				{
					SaveData();
				}
				e.IsCommit = true;
			}
			else if (e.Key == Profile.FastKeys[MP2003.Globals.CashDesk.FastKeys.FreePayment].Key)
			{
				// "Payment in free" pressed
				NextType();
				e.IsCommit = true;
			}
			else if (e.Key == Profile.FastKeys[MP2003.Globals.CashDesk.FastKeys.CashPayment].Key)
			{
				// "Payment in cash" pressed
				PreviousType();
				e.IsCommit = true;
			}
			else if (e.Key == Profile.FastKeys[MP2003.Globals.CashDesk.FastKeys.Exit].Key)
			{
				// "Exit" pressed
				if (flatButtonExit.Visible)
				{
					Exit();
				}
				e.IsCommit = true;
			}
			else if (e.Key == Profile.FastKeys[MP2003.Globals.CashDesk.FastKeys.NextParameter].Key)
			{
				// "Next parameter" pressed
				NextParameter();
				e.IsCommit = true;
			}
			else if (e.Key == Profile.FastKeys[MP2003.Globals.CashDesk.FastKeys.PreviousParameter].Key)
			{
				// "Previous parameter" pressed
				PreviousParameter();
				e.IsCommit = true;
			}
		}

		/// <summary>Handler KeyBoardMessage</summary>
		/// <param name="sender">View</param>
		/// <param name="e">StringMessageEventArgs</param>
		private void View_KeyBoardMessage(object sender, StringMessageEventArgs e)
		{
			// Input is ignored when no panel is selected, the panel is disabled, or the controller
			// disallows entry.
			if (CurrentPanel != null && CurrentPanel.Enabled && Controller.IsEnterEnabled)
			{
				if (CurrentPanel is StringParamPanel)
				{
					// A piece of a message is appended; a whole message replaces the text.
					if (e.PieceOfMessage)
					{
						((StringParamPanel)CurrentPanel).AddString(e.Message);
					}
					else
					{
						((StringParamPanel)CurrentPanel).StringValue = e.Message;
					}
				}
				if (CurrentPanel is MoneyParamPanel)
				{
					// The first message after the income panel is selected wipes the copied sum,
					// so typed digits become a new amount.
					if (moneyParamPanelIncome.IsSelect && isNewValue)
					{
						moneyParamPanelIncome.MoneyValue = new QuaneRen.Globals.Units.Money(0);
						isNewValue = false;
					}
					// A whole message replaces the value: it is zeroed and then the text is
					// appended.
					if (!e.PieceOfMessage)
					{
						((MoneyParamPanel)CurrentPanel).MoneyValue = new QuaneRen.Globals.Units.Money(0);
					}
					((MoneyParamPanel)CurrentPanel).AddString(e.Message);
				}
			}
		}

		/// <summary>Handler OnMouseDown on "SelectingPanel"</summary>
		/// <param name="sender">SelectingPanel</param>
		/// <param name="e">EventArgs</param>
		private void SelectingPanel_SelectPanelMouseDown(object sender, EventArgs e)
		{
			// A mouse-down on any input panel makes it the selected one; other senders are
			// ignored.
			SelectingPanel panel = sender as SelectingPanel;
			if (panel == null)
			{
				return;
			}
			CurrentPanel = panel;
		}

		/// <summary>Click on "Ok"</summary>
		/// <param name="sender">Button</param>
		/// <param name="e">EventArgs</param>
		private void flatButtonOk_Click(object sender, EventArgs e)
		{
			SaveData();
		}

		/// <summary>Click on "Exit"</summary>
		/// <param name="sender">Button</param>
		/// <param name="e">EventArgs</param>
		private void flatButtonExit_Click(object sender, EventArgs e)
		{
			Exit();
		}

		/// <summary>Click on "Payment type"</summary>
		/// <param name="sender">PaymentTypeControl</param>
		/// <param name="e">Not using</param>
		private void paymentTypeControl_ChangePaymentType(object sender, EventArgs e)
		{
			// Only FlatButton senders are accepted, and their Tag is cast to PaymentType.
			FlatButton fb = sender as FlatButton;
			if (fb == null)
			{
				return;
			}
			paymentMode = (PaymentType)fb.Tag;
			ShowRest();
		}

		/// <summary>ValueChanged at MoneyParamPanel "Sum"</summary>
		/// <param name="sender">Object generates this event</param>
		/// <param name="e">Not using</param>
		private void moneyParamPanelSum_ValueChanged(object sender, EventArgs e)
		{
			// Copying the sum into the income brings the change back to zero until the operator
			// types a different received amount.
			moneyParamPanelIncome.MoneyValue = moneyParamPanelSum.MoneyValue;
			UpdateMoneyPanels();
		}

		/// <summary>ValueChanged at MoneyParamPanel "Income"</summary>
		/// <param name="sender">Object generates this event</param>
		/// <param name="e">Not using</param>
		private void moneyParamPanelIncome_ValueChanged(object sender, EventArgs e)
		{
			UpdateMoneyPanels();
		}

		/// <summary>Change select mode of panel "Income"</summary>
		/// <param name="sender">Object generates this event</param>
		/// <param name="e">Not using</param>
		private void moneyParamPanelIncome_SelectModeChanged(object sender, EventArgs e)
		{
			// Arms the clear-on-first-key flag when the income panel gains selection; it is not
			// reset on deselection.
			if (moneyParamPanelIncome.IsSelect)
			{
				isNewValue = true;
			}
		}
		#endregion
	}
}
