/*
 * A cash-desk form for settling a credit account. It shows the receipt sum, the amount already
 * paid, the remaining sum, the sum entered by the cashier and the change, and sends the chosen
 * payment type and entered sum to its controller. When ChildShowed fires, the form binds its fast
 * keys and runs Init, which matches payment-type buttons to the controller's enabled list. After
 * that, buttons, fast keys and keyboard messages route to Payment, Cancel, Exit, pawning or
 * payment-type cycling. Every controller action is wrapped so that its exception goes to the
 * message service, and UpdateControlls re-reads all sums from the controller before
 * UpdateChangeSum recomputes the change and rewrites the indicator.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.ClosedLoop;
using QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.DocumentPrint;
using QuaneRen.MP2003.ProcessingCashDesk.Globals;
using QuaneRen.Globals.Units;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.ClosedLoop
{
    /// <exclude/>
    public class CloseCreditAccountView : CloseCreditAccountView1
    {
        /// <summary>
        /// Payment type passed to Controller.Payment. Init sets it from Controller.PaymentMode, and
        /// paymentTypeControl_ChangePaymentType overwrites it later from the sender button's Tag.
        /// PreviousType and NextType locate the current button by this value.
        /// </summary>
        private PaymentType paymentMode;

        public CloseCreditAccountView()
        {
            InitializeComponent();
        }

        #region Event Handler

        /// <exclude/>
        private void flatButtonCancel_Click(object sender, EventArgs e)
        {
            Cancel();
        }

        /// <exclude/>
        private void CardFormView_ChildShowed(object sender, EventArgs e)
        {
            // OK, Cancel, Exit and pawning bind to their buttons; the two payment-type keys bind
            // without a button, and all are registered before Init runs.
            InitFastButton(flatButtonOk, FastKeys.Insert, false, false, true, true);
            InitFastButton(flatButtonCancel, FastKeys.Delete, false, false, true, true);
            InitFastButton(flatButtonExit, FastKeys.Esc, false, false, true, true);
            InitFastButton(flatButtonPawning, FastKeys.PawningReturned, false, false, true, true);
            InitFastButton(FastKeys.PreviousPaymentType, false);
            InitFastButton(FastKeys.NextPaymentType, false);
            RegisterFastKeys();
            Init();
        }

        /// <exclude/>
        private void CardFormView_FastKeyPressed(object sender, FastKeyPressedEventArgs e)
        {
            // A key that matches any of the six sets e.IsCommit even when its button is hidden and
            // the action is skipped; a key matching none leaves e.IsCommit unchanged.
            if (e.Key == Profile.FastKeys[FastKeys.Delete].Key)
            {
                if (flatButtonCancel.Visible)
                    Cancel();
                e.IsCommit = true;
            }
            else if (e.Key == Profile.FastKeys[FastKeys.Insert].Key)
            {
                if (flatButtonOk.Visible)
                    Payment();
                e.IsCommit = true;
            }
            else if (e.Key == Profile.FastKeys[FastKeys.Esc].Key)
            {
                if (flatButtonExit.Visible)
                    Exit();
                e.IsCommit = true;
            }
            else if (e.Key == Profile.FastKeys[FastKeys.NextPaymentType].Key)
            {
                NextType();
                e.IsCommit = true;
            }
            else if (e.Key == Profile.FastKeys[FastKeys.PreviousPaymentType].Key)
            {
                PreviousType();
                e.IsCommit = true;
            }
            else if (e.Key == Profile.FastKeys[FastKeys.PawningReturned].Key)
            {
                if (flatButtonPawning.Visible)
                    SetPawningReturned();
                e.IsCommit = true;
            }
        }

        /// <exclude/>
        private void CardFormView_KeyBoardMessage(object sender, StringMessageEventArgs e)
        {
            // A disabled sum label ignores input entirely, so the change is not recalculated
            // either.
            if (!moneyLabelSum.Enabled)
                return;
            // A message that is not a piece first resets the sum to an empty Money, so it replaces
            // the value instead of appending to it.
            if (!e.PieceOfMessage)
                moneyLabelSum.MoneyValue = new Money();
            moneyLabelSum.AddString(e.Message);
            UpdateChangeSum();
        }

        /// <exclude/>
        private void flatButtonOk_Click(object sender, EventArgs e)
        {
            Payment();
        }

        /// <exclude/>
        private void flatButtonExit_Click(object sender, EventArgs e)
        {
            Exit();
        }

        /// <exclude/>
        private void paymentTypeControl_ChangePaymentType(object sender, EventArgs e)
        {
            FlatButton button = sender as FlatButton;
            if (button == null)
                return;
            // The cast assumes the sender's Tag holds a PaymentType; a sender that is not a
            // FlatButton is ignored.
            paymentMode = (PaymentType)button.Tag;
        }

        /// <exclude/>
        private void flatButtonKeyboard_Click(object sender, EventArgs e)
        {
            Controller.KeyboardService.ShowMoneyKeyboard(moneyLabelSum.MoneyValue);
        }

        /// <exclude/>
        private void flatButtonPawning_Click(object sender, EventArgs e)
        {
            SetPawningReturned();
        }

        /// <exclude/>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Methods

        private void Init()
        {
            flatButtonOk.Visible = true;
            flatButtonCancel.Visible = true;
            flatButtonExit.Visible = false;

            // Seeded from the controller so that Payment has a mode even if no button click
            // follows below.
            paymentMode = Controller.PaymentMode;

            paymentTypeControl.ChoiceColor = Profile.Colors[UserColors.ClusterCellEditedCell];
            FlatButton button;
            // A button is shown only if its PaymentType is a key of EnabledPaymentList; each shown
            // button is then stored as that key's value, which the FlatButton cast below relies
            // on.
            foreach (Control c in paymentTypeControl.panelMain.Controls)
            {
                button = c as FlatButton;
                if (button != null && button.Tag is PaymentType)
                {
                    PaymentType paymentType = (PaymentType)button.Tag;
                    button.Visible = Controller.EnabledPaymentList.ContainsKey(paymentType);
                    if (button.Visible)
                        Controller.EnabledPaymentList[paymentType] = button;
                }
            }

            FlatButton but = null;
            // Only an enabled mode's button is clicked; otherwise nothing is clicked and
            // paymentMode keeps the controller's value.
            if (Controller.EnabledPaymentList.ContainsKey(paymentMode))
                but = (FlatButton)Controller.EnabledPaymentList[paymentMode];
            if (but != null)
                InvokeOnClick(but, EventArgs.Empty);
            // Set after the click above, so the initial selection is made before this permission
            // check is attached.
            paymentTypeControl.CheckPermissionMethod = Controller.IsPaymentTypeChangeEnabled;

            flatButtonPawning.Visible = Controller.IsPawningExist;

            UpdateControlls();
            // Runs after UpdateControlls has already written the same receipt sum to the second
            // line, formatted with "F".
            DeviceManager.GetUniqueInstance().IndicatorManager.ShowMessage(string.Format(CultureStrings.PaySum, Controller.ReceiptSum.ToString("F")), IndicatorLine.SecondLine);
        }

        private void Exit()
        {
            try
            {
                Controller.Exit();
            }
            catch (Exception ex)
            {
                Controller.MessageService.ShowAndLogException(ex);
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

        private void Payment()
        {
            try
            {
                // A false result refreshes the labels from the controller; a true result does no
                // refresh here.
                bool ok = Controller.Payment(paymentMode, moneyLabelSum.MoneyValue);
                if(!ok)
                    UpdateControlls();
            }
            catch (Exception ex)
            {
                // Labels are refreshed after an exception too, so they match whatever state the
                // controller was left in.
                Controller.MessageService.ShowAndLogException(ex);
                UpdateControlls();
            }

        }

        private void SetPawningReturned()
        {
            try
            {
                Controller.SetPawningReturned();
                // Refreshed only on success; this recolours the pawning button from
                // Controller.PawningReturned.
                UpdateControlls();
            }
            catch (Exception ex)
            {
                Controller.MessageService.ShowAndLogException(ex);
            }
        }

        private void UpdateControlls()
        {
            moneyLabelDept.MoneyValue = Controller.ReceiptSum;
            // The entered sum starts at the remaining sum, so the change computed below starts at
            // zero.
            moneyLabelSum.MoneyValue = Controller.RestSum;
            moneyLabelIncome.MoneyValue = Controller.PaymentedSum;
            // Crimson marks pawning as not yet returned; transparent once it has been.
            flatButtonPawning.BackColor = Controller.PawningReturned ? Color.Transparent : Color.Crimson;
            flatButtonKeyboard.Visible = Controller.IsSumEnterEnabled;
            lblFiscalSum.MoneyValue = Controller.FiscalSum;
            lblNoFiscalSum.MoneyValue = Controller.NoFiscalSum;
            pnlFiscalNoFiscalSum.Visible = Controller.FiscalNoFiscalSumVisible;
            UpdateChangeSum();
        }

        private void UpdateChangeSum()
        {
            // Change is the entered sum minus the remaining sum. For example, with 70.00 remaining
            // and 100.00 entered, 30.00 is shown; with 50.00 entered the result is -20.00, so the
            // label is hidden and the indicator shows 0.00.
            moneyLabelRest.MoneyValue = (moneyLabelSum.MoneyValue - Controller.RestSum);
            moneyLabelRest.Visible = moneyLabelRest.MoneyValue > new Money(0);
            labelRest.Visible = moneyLabelRest.Visible;
            // Both indicator lines are cleared and rewritten on every call: the second line gets
            // the receipt sum and the first line gets the change.
            DeviceManager.GetUniqueInstance().IndicatorManager.Clear();
            DeviceManager.GetUniqueInstance().IndicatorManager.ShowMessage(string.Format(CultureStrings.PaySum, moneyLabelDept.MoneyValue.ToString("F")), IndicatorLine.SecondLine);
            if (moneyLabelRest.MoneyValue > new Money(0))
                DeviceManager.GetUniqueInstance().IndicatorManager.ShowMessage(string.Format(CultureStrings.RestSum, moneyLabelRest.MoneyValue.ToString("F")), IndicatorLine.FirstLine);
            else
                DeviceManager.GetUniqueInstance().IndicatorManager.ShowMessage(string.Format(CultureStrings.RestSum, new Money(0).ToString("F")), IndicatorLine.FirstLine);
        }

        private void PreviousType()
        {
            // There is no wrap-around: if the current mode is on the first visible button, or on
            // none of them, nothing is clicked.
            FlatButton[] buttons = paymentTypeControl.GetOrderedVisibleButtons();
            for (int i = 0; i < buttons.Length; i++)
            {
                if ((PaymentType)buttons[i].Tag == paymentMode && i > 0)
                {
                    InvokeOnClick(buttons[i - 1], EventArgs.Empty);
                    break;
                }
            }
        }

        private void NextType()
        {
            FlatButton[] buttons = paymentTypeControl.GetOrderedVisibleButtons();
            for (int i = 0; i < buttons.Length; i++)
            {
                // Mirrors PreviousType; nothing happens on the last visible button, and the loop
                // stops after the first match.
                if ((PaymentType)buttons[i].Tag == paymentMode && i < buttons.Length - 1)
                {
                    InvokeOnClick(buttons[i + 1], EventArgs.Empty);
                    break;
                }
            }
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Builds the layout from resources and wires the button clicks, the ChangePaymentType
        /// handler and the form's FastKeyPressed, ChildShowed and KeyBoardMessage events to the
        /// handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CloseCreditAccountView));
            this.flatButtonExit = new FlatButton();
            this.flatButtonOk = new FlatButton();
            this.flatButtonCancel = new FlatButton();
            this.paymentTypeControl = new PaymentTypeControl();
            this.groupBoxSum = new System.Windows.Forms.GroupBox();
            this.pnlFiscalNoFiscalSum = new System.Windows.Forms.Panel();
            this.lblFiscalSum = new MoneyLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.lblNoFiscalSum = new MoneyLabel();
            this.label7 = new System.Windows.Forms.Label();
            this.flatButtonPawning = new FlatButton();
            this.flatButtonKeyboard = new FlatButton();
            this.moneyLabelSum = new MoneyLabel();
            this.labelSum = new System.Windows.Forms.Label();
            this.moneyLabelRest = new MoneyLabel();
            this.moneyLabelIncome = new MoneyLabel();
            this.labelIncome = new System.Windows.Forms.Label();
            this.moneyLabelDept = new MoneyLabel();
            this.labelDept = new System.Windows.Forms.Label();
            this.labelRest = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.formIcon)).BeginInit();
            this.infoPanel.SuspendLayout();
            this.captionPanel.SuspendLayout();
            this.groupBoxSum.SuspendLayout();
            this.pnlFiscalNoFiscalSum.SuspendLayout();
            this.SuspendLayout();
            // 
            // captionLabel
            // 
            resources.ApplyResources(this.captionLabel, "captionLabel");
            // 
            // formIcon
            // 
            resources.ApplyResources(this.formIcon, "formIcon");
            // 
            // levelIcon
            // 
            resources.ApplyResources(this.levelIcon, "levelIcon");
            // 
            // bottomPanel
            // 
            resources.ApplyResources(this.bottomPanel, "bottomPanel");
            // 
            // infoPanel
            // 
            this.infoPanel.Controls.Add(this.flatButtonExit);
            this.infoPanel.Controls.Add(this.flatButtonOk);
            this.infoPanel.Controls.Add(this.flatButtonCancel);
            resources.ApplyResources(this.infoPanel, "infoPanel");
            // 
            // topPanel
            // 
            resources.ApplyResources(this.topPanel, "topPanel");
            // 
            // captionPanel
            // 
            resources.ApplyResources(this.captionPanel, "captionPanel");
            // 
            // topButtonPanel
            // 
            resources.ApplyResources(this.topButtonPanel, "topButtonPanel");
            // 
            // rightIndentPanel
            // 
            resources.ApplyResources(this.rightIndentPanel, "rightIndentPanel");
            // 
            // flatButtonExit
            // 
            resources.ApplyResources(this.flatButtonExit, "flatButtonExit");
            this.flatButtonExit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.flatButtonExit.Image = PictureResources.ExitFormIcon;
            this.flatButtonExit.Name = "flatButtonExit";
            this.flatButtonExit.TabStop = false;
            this.flatButtonExit.UseVisualStyleBackColor = true;
            this.flatButtonExit.Click += new System.EventHandler(this.flatButtonExit_Click);
            // 
            // flatButtonOk
            // 
            resources.ApplyResources(this.flatButtonOk, "flatButtonOk");
            this.flatButtonOk.Cursor = System.Windows.Forms.Cursors.Hand;
            this.flatButtonOk.Image = PictureResources.GreenButton;
            this.flatButtonOk.Name = "flatButtonOk";
            this.flatButtonOk.TabStop = false;
            this.flatButtonOk.UseVisualStyleBackColor = true;
            this.flatButtonOk.Click += new System.EventHandler(this.flatButtonOk_Click);
            // 
            // flatButtonCancel
            // 
            resources.ApplyResources(this.flatButtonCancel, "flatButtonCancel");
            this.flatButtonCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.flatButtonCancel.Image = PictureResources.RedButton;
            this.flatButtonCancel.Name = "flatButtonCancel";
            this.flatButtonCancel.TabStop = false;
            this.flatButtonCancel.UseVisualStyleBackColor = true;
            this.flatButtonCancel.Click += new System.EventHandler(this.flatButtonCancel_Click);
            // 
            // paymentTypeControl
            // 
            this.paymentTypeControl.CheckPermissionMethod = null;
            this.paymentTypeControl.ChoiceColor = System.Drawing.SystemColors.MenuBar;
            resources.ApplyResources(this.paymentTypeControl, "paymentTypeControl");
            this.paymentTypeControl.Name = "paymentTypeControl";
            this.paymentTypeControl.ChangePaymentType += new System.EventHandler<System.EventArgs>(this.paymentTypeControl_ChangePaymentType);
            // 
            // groupBoxSum
            // 
            this.groupBoxSum.Controls.Add(this.pnlFiscalNoFiscalSum);
            this.groupBoxSum.Controls.Add(this.flatButtonPawning);
            this.groupBoxSum.Controls.Add(this.flatButtonKeyboard);
            this.groupBoxSum.Controls.Add(this.moneyLabelSum);
            this.groupBoxSum.Controls.Add(this.labelSum);
            this.groupBoxSum.Controls.Add(this.moneyLabelRest);
            this.groupBoxSum.Controls.Add(this.moneyLabelIncome);
            this.groupBoxSum.Controls.Add(this.labelIncome);
            this.groupBoxSum.Controls.Add(this.moneyLabelDept);
            this.groupBoxSum.Controls.Add(this.labelDept);
            this.groupBoxSum.Controls.Add(this.labelRest);
            resources.ApplyResources(this.groupBoxSum, "groupBoxSum");
            this.groupBoxSum.Name = "groupBoxSum";
            this.groupBoxSum.TabStop = false;
            // 
            // pnlFiscalNoFiscalSum
            // 
            resources.ApplyResources(this.pnlFiscalNoFiscalSum, "pnlFiscalNoFiscalSum");
            this.pnlFiscalNoFiscalSum.Controls.Add(this.lblFiscalSum);
            this.pnlFiscalNoFiscalSum.Controls.Add(this.label1);
            this.pnlFiscalNoFiscalSum.Controls.Add(this.lblNoFiscalSum);
            this.pnlFiscalNoFiscalSum.Controls.Add(this.label7);
            this.pnlFiscalNoFiscalSum.Name = "pnlFiscalNoFiscalSum";
            // 
            // lblFiscalSum
            // 
            this.lblFiscalSum.BackColor = System.Drawing.Color.Transparent;
            this.lblFiscalSum.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lblFiscalSum, "lblFiscalSum");
            this.lblFiscalSum.MaxMoneyValue = ((Money)(resources.GetObject("lblFiscalSum.MaxMoneyValue")));
            this.lblFiscalSum.Name = "lblFiscalSum";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lblNoFiscalSum
            // 
            this.lblNoFiscalSum.BackColor = System.Drawing.Color.Transparent;
            this.lblNoFiscalSum.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lblNoFiscalSum, "lblNoFiscalSum");
            this.lblNoFiscalSum.MaxMoneyValue = ((Money)(resources.GetObject("lblNoFiscalSum.MaxMoneyValue")));
            this.lblNoFiscalSum.Name = "lblNoFiscalSum";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // flatButtonPawning
            // 
            resources.ApplyResources(this.flatButtonPawning, "flatButtonPawning");
            this.flatButtonPawning.BackColor = System.Drawing.Color.Crimson;
            this.flatButtonPawning.Cursor = System.Windows.Forms.Cursors.Hand;
            this.flatButtonPawning.Image = PictureResources.PaymentButton;
            this.flatButtonPawning.Name = "flatButtonPawning";
            this.flatButtonPawning.TabStop = false;
            this.flatButtonPawning.UseVisualStyleBackColor = false;
            this.flatButtonPawning.Click += new System.EventHandler(this.flatButtonPawning_Click);
            // 
            // flatButtonKeyboard
            // 
            resources.ApplyResources(this.flatButtonKeyboard, "flatButtonKeyboard");
            this.flatButtonKeyboard.Cursor = System.Windows.Forms.Cursors.Hand;
            this.flatButtonKeyboard.Image = PictureResources.keybrd;
            this.flatButtonKeyboard.Name = "flatButtonKeyboard";
            this.flatButtonKeyboard.TabStop = false;
            this.flatButtonKeyboard.UseVisualStyleBackColor = false;
            this.flatButtonKeyboard.Click += new System.EventHandler(this.flatButtonKeyboard_Click);
            // 
            // moneyLabelSum
            // 
            resources.ApplyResources(this.moneyLabelSum, "moneyLabelSum");
            this.moneyLabelSum.BackColor = System.Drawing.Color.White;
            this.moneyLabelSum.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.moneyLabelSum.MaxMoneyValue = ((Money)(resources.GetObject("moneyLabelSum.MaxMoneyValue")));
            this.moneyLabelSum.Name = "moneyLabelSum";
            // 
            // labelSum
            // 
            resources.ApplyResources(this.labelSum, "labelSum");
            this.labelSum.Name = "labelSum";
            // 
            // moneyLabelRest
            // 
            resources.ApplyResources(this.moneyLabelRest, "moneyLabelRest");
            this.moneyLabelRest.BackColor = System.Drawing.Color.Transparent;
            this.moneyLabelRest.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.moneyLabelRest.ForeColor = System.Drawing.Color.DarkGreen;
            this.moneyLabelRest.MaxMoneyValue = ((Money)(resources.GetObject("moneyLabelRest.MaxMoneyValue")));
            this.moneyLabelRest.Name = "moneyLabelRest";
            // 
            // moneyLabelIncome
            // 
            resources.ApplyResources(this.moneyLabelIncome, "moneyLabelIncome");
            this.moneyLabelIncome.BackColor = System.Drawing.Color.Transparent;
            this.moneyLabelIncome.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.moneyLabelIncome.MaxMoneyValue = ((Money)(resources.GetObject("moneyLabelIncome.MaxMoneyValue")));
            this.moneyLabelIncome.Name = "moneyLabelIncome";
            // 
            // labelIncome
            // 
            resources.ApplyResources(this.labelIncome, "labelIncome");
            this.labelIncome.Name = "labelIncome";
            // 
            // moneyLabelDept
            // 
            resources.ApplyResources(this.moneyLabelDept, "moneyLabelDept");
            this.moneyLabelDept.BackColor = System.Drawing.Color.Transparent;
            this.moneyLabelDept.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.moneyLabelDept.MaxMoneyValue = ((Money)(resources.GetObject("moneyLabelDept.MaxMoneyValue")));
            this.moneyLabelDept.Name = "moneyLabelDept";
            // 
            // labelDept
            // 
            resources.ApplyResources(this.labelDept, "labelDept");
            this.labelDept.Name = "labelDept";
            // 
            // labelRest
            // 
            resources.ApplyResources(this.labelRest, "labelRest");
            this.labelRest.ForeColor = System.Drawing.Color.DarkGreen;
            this.labelRest.Name = "labelRest";
            // 
            // CloseCreditAccountView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxSum);
            this.Controls.Add(this.paymentTypeControl);
            this.Name = "CloseCreditAccountView";
            this.FastKeyPressed += new System.EventHandler<FastKeyPressedEventArgs>(this.CardFormView_FastKeyPressed);
            this.ChildShowed += new System.EventHandler<System.EventArgs>(this.CardFormView_ChildShowed);
            this.KeyBoardMessage += new System.EventHandler<StringMessageEventArgs>(this.CardFormView_KeyBoardMessage);
            this.Controls.SetChildIndex(this.infoPanel, 0);
            this.Controls.SetChildIndex(this.bottomPanel, 0);
            this.Controls.SetChildIndex(this.captionPanel, 0);
            this.Controls.SetChildIndex(this.topPanel, 0);
            this.Controls.SetChildIndex(this.paymentTypeControl, 0);
            this.Controls.SetChildIndex(this.groupBoxSum, 0);
            ((System.ComponentModel.ISupportInitialize)(this.formIcon)).EndInit();
            this.infoPanel.ResumeLayout(false);
            this.captionPanel.ResumeLayout(false);
            this.groupBoxSum.ResumeLayout(false);
            this.pnlFiscalNoFiscalSum.ResumeLayout(false);
            this.pnlFiscalNoFiscalSum.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Nothing in this class assigns it, which is why Dispose checks it for null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private FlatButton flatButtonExit;
        private FlatButton flatButtonOk;
        private FlatButton flatButtonCancel;
        private PaymentTypeControl paymentTypeControl;
        private GroupBox groupBoxSum;
        private MoneyLabel moneyLabelDept;
        private Label labelDept;
        private MoneyLabel moneyLabelIncome;
        private Label labelIncome;
        private MoneyLabel moneyLabelRest;
        private Label labelRest;
        private MoneyLabel moneyLabelSum;
        private Label labelSum;
        private FlatButton flatButtonKeyboard;
        private FlatButton flatButtonPawning;
        private Panel pnlFiscalNoFiscalSum;
        private MoneyLabel lblFiscalSum;
        private MoneyLabel lblNoFiscalSum;
        private Label label7;
        private Label label1;
    }
}
