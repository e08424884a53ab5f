/*
 * A cash-desk form where the operator enters a money sum and, when the account list is shown,
 * picks an account; both then go to the controller's ExecuteOperation. When the form is shown,
 * ChildShowed binds Enter, Esc and the two scroll keys, registers them, and only then runs
 * InitForm to fill the captions and load the accounts. The accounts, sorted by number, go into one
 * BindingSource that feeds the read-only grid, the scroll keys and ExecuteOperation. Keyboard
 * messages build the sum in the money label. Exceptions go to the controller's message service.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QuaneRen.MP2003.Globals.Config;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Accounts;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Messages;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement;
using QuaneRen.MP2003.Globals.Kinds;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
using QuaneRen.MP2003.Entities;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Accounts
{
    /// <summary>
    /// Представление формы перемещение по счетам
    /// </summary>
    public class MovementAccountView : MovementAccountView1
    {
        /// <summary>
        /// конструктор формы
        /// </summary>
        public MovementAccountView()
        {
            // Only builds the controls and hooks up their handlers; captions and account data are
            // filled later by InitForm, from ChildShowed.
            InitializeComponent();
        }

        /// <summary>
        /// Инициализация формы
        /// </summary>
        private void InitForm()
        {
            try
            {
                // The list can be hidden, but the accounts are still bound below, so
                // ExecuteOperation may still pick up a current account.
                groupBoxAccounts.Visible = Controller.IsAccountListVisibled;
                labelSumTitle.Text = Controller.SumLabelCaption;

                captionLabel.Text = Controller.FormCaption;

                // Listed by account number: the array is sorted itself, a BindingSource sorts no array.
                Account[] accounts = Controller.Accounts;
                // Array.Sort would throw on a null array, so it is skipped here, but null is still
                // bound. ExecuteOperation then sends a null account. The sort compares strings, so
                // "10" comes before "9".
                if (accounts != null)
                    Array.Sort(accounts, delegate(Account x, Account y) { return String.Compare(x.AccountNumber, y.AccountNumber); });
                bindingSource.DataSource = accounts;
            }
            catch (System.Exception exception)
            {
                // Failing to load the form shows the error and then calls Cancel, the same step
                // Esc takes, so the operator is not left on a half-filled form.
                Controller.MessageService.ShowAndLogException(exception);
                Controller.Cancel();
            }
        }

        /// <summary>
        /// Выполнение операции
        /// </summary>
        private void ExecuteOperation()
        {
            try
            {
                Account account = null;
                // An account is taken only when something was bound; "as" gives null for an item
                // that is not an Account, so the controller must accept a null account.
                if (bindingSource.DataSource != null)
                {
                    account = (bindingSource.Current as Account);
                }
                // The sum is read from the label at this moment, so it includes any text typed or
                // entered through the keyboard dialog.
                Controller.ExecuteOperation(moneyLabelSum.MoneyValue, account);
            }
            catch (System.Exception exception)
            {
                // Unlike InitForm, a failed operation does not cancel, so the form stays open and
                // the sum can be corrected and sent again.
                Controller.MessageService.ShowAndLogException(exception);
            }
        }

        /// <summary>
        /// Переход на предыдущую запись
        /// </summary>
        private void PreviousParameter()
        {
            // Moves the shared binding position, which the grid follows; at the first row the
            // position stays where it is.
            bindingSource.MovePrevious();
        }

        /// <summary>
        /// Переход на следующую запись
        /// </summary>
        private void NextParameter()
        {
            // Same as above, forward; at the last row the position stays put.
            bindingSource.MoveNext();
        }
        
        /// <summary>
        /// Выход на предыдущую форму (меню)
        /// </summary>
        private void flatButtonCancel_Click(object sender, System.EventArgs e)
        {
            Controller.Cancel();
        }

        /// <summary>
        /// Обработка события показа формы
        /// </summary>
        private void CardFormView_ChildShowed(object sender, System.EventArgs e)
        {            
            //назначаем обработку нажатия быстрой кнопки всем кнопкам формы            
            InitFastButton(flatButtonOk, FastKeys.Enter, false, false, true, true);
            // Enter and Esc are tied to the OK and Cancel buttons, while the scroll keys have no
            // button.
            InitFastButton(flatButtonCancel, FastKeys.Esc, false, false, true, true);

            InitFastButton(FastKeys.ScrollReverse, false);
            InitFastButton(FastKeys.ScrollForward, false);

            // Keys are registered after all four bindings, and InitForm runs last.
            RegisterFastKeys();
            
            InitForm();
        }

        /// <summary>
        /// Нажата быстрая клавиша
        /// </summary>
        private void CardFormView_FastKeyPressed(object sender, FastKeyPressedEventArgs e)
        {
            // Keys are matched against the profile's configured codes, not fixed ones, and the
            // first match wins. IsCommit is set only for the four known keys, so any other key is
            // left unhandled.
            if (e.Key == this.Profile.FastKeys[FastKeys.Esc].Key)
            {
                Controller.Cancel();
                e.IsCommit = true;
            }
            else if (e.Key == this.Profile.FastKeys[FastKeys.Enter].Key)
            {
                ExecuteOperation();
                e.IsCommit = true;
            }
            else if (e.Key == this.Profile.FastKeys[FastKeys.ScrollForward].Key)
            {
                NextParameter();
                e.IsCommit = true;
            }
            else if (e.Key == this.Profile.FastKeys[FastKeys.ScrollReverse].Key)
            {
                PreviousParameter();
                e.IsCommit = true;
            }
        }

        #region Реализация ввода значений с клавиатуры
        /// <summary>
        /// Получение значения с клавиатуры
        /// </summary>
        private void CardFormView_KeyBoardMessage(object sender, StringMessageEventArgs e)
        {
            // A message that is not a continuation of the previous one first resets the sum to the
            // default Money, so AddString starts a new amount instead of extending the shown one.
            if (!e.PieceOfMessage)
            {
                moneyLabelSum.MoneyValue = default(Money);
            }

            moneyLabelSum.AddString(e.Message);
        }
        #endregion

        /// <summary>
        /// Обработка нажатия кнопки ОК
        /// </summary>
        private void flatButtonOk_Click(object sender, System.EventArgs e)
        {
            ExecuteOperation();
        }

        private void cashDeskDataGridAccounts_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Grid cell errors, such as a value that cannot be formatted, go to the message
            // service instead of the grid's default error dialog.
            Controller.MessageService.ShowAndLogException(e.Exception);
        }

        private void flatButtonKeyboard_Click(object sender, EventArgs e)
        {
            // Opens the on-screen money keyboard with the current sum as its starting value.
            Controller.KeyboardService.ShowMoneyKeyboard(moneyLabelSum.MoneyValue);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MovementAccountView));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            this.flatButtonOk = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            this.flatButtonCancel = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            this.groupBoxSum = new System.Windows.Forms.GroupBox();
            this.moneyLabelSum = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.MoneyLabel();
            this.flatButtonKeyboard = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            this.labelSumTitle = new System.Windows.Forms.Label();
            this.groupBoxAccounts = new System.Windows.Forms.GroupBox();
            this.cashDeskDataGridAccounts = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.CashDeskDataGrid();
            this.colNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTypeValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKindValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCurrency = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBalance = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLimit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.formIcon)).BeginInit();
            this.infoPanel.SuspendLayout();
            this.captionPanel.SuspendLayout();
            this.groupBoxSum.SuspendLayout();
            this.groupBoxAccounts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cashDeskDataGridAccounts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // bottomPanel
            // 
            resources.ApplyResources(this.bottomPanel, "bottomPanel");
            // 
            // infoPanel
            // 
            this.infoPanel.Controls.Add(this.flatButtonOk);
            this.infoPanel.Controls.Add(this.flatButtonCancel);
            resources.ApplyResources(this.infoPanel, "infoPanel");
            // 
            // flatButtonOk
            // 
            resources.ApplyResources(this.flatButtonOk, "flatButtonOk");
            this.flatButtonOk.Cursor = System.Windows.Forms.Cursors.Hand;
            this.flatButtonOk.Image = global::QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.PictureResources.GreenButton;
            this.flatButtonOk.Name = "flatButtonOk";
            this.flatButtonOk.TabStop = false;
            this.flatButtonOk.UseVisualStyleBackColor = true;
            this.flatButtonOk.Click += new System.EventHandler(this.flatButtonOk_Click);
            // 
            // flatButtonCancel
            // 
            resources.ApplyResources(this.flatButtonCancel, "flatButtonCancel");
            this.flatButtonCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.flatButtonCancel.Image = global::QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.PictureResources.RedButton;
            this.flatButtonCancel.Name = "flatButtonCancel";
            this.flatButtonCancel.TabStop = false;
            this.flatButtonCancel.UseVisualStyleBackColor = true;
            this.flatButtonCancel.Click += new System.EventHandler(this.flatButtonCancel_Click);
            // 
            // groupBoxSum
            // 
            this.groupBoxSum.Controls.Add(this.moneyLabelSum);
            this.groupBoxSum.Controls.Add(this.flatButtonKeyboard);
            this.groupBoxSum.Controls.Add(this.labelSumTitle);
            resources.ApplyResources(this.groupBoxSum, "groupBoxSum");
            this.groupBoxSum.Name = "groupBoxSum";
            this.groupBoxSum.TabStop = false;
            // 
            // moneyLabelSum
            // 
            resources.ApplyResources(this.moneyLabelSum, "moneyLabelSum");
            this.moneyLabelSum.BackColor = System.Drawing.Color.White;
            this.moneyLabelSum.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.moneyLabelSum.MaxMoneyValue = ((QuaneRen.Globals.Units.Money)(resources.GetObject("moneyLabelSum.MaxMoneyValue")));
            this.moneyLabelSum.MoneyValue = ((QuaneRen.Globals.Units.Money)(resources.GetObject("moneyLabelSum.MoneyValue")));
            this.moneyLabelSum.Name = "moneyLabelSum";
            this.moneyLabelSum.ShowCurrencyName = false;
            // 
            // flatButtonKeyboard
            // 
            resources.ApplyResources(this.flatButtonKeyboard, "flatButtonKeyboard");
            this.flatButtonKeyboard.Cursor = System.Windows.Forms.Cursors.Hand;
            this.flatButtonKeyboard.Image = global::QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.PictureResources.keybrd;
            this.flatButtonKeyboard.Name = "flatButtonKeyboard";
            this.flatButtonKeyboard.TabStop = false;
            this.flatButtonKeyboard.UseVisualStyleBackColor = false;
            this.flatButtonKeyboard.Click += new System.EventHandler(this.flatButtonKeyboard_Click);
            // 
            // labelSumTitle
            // 
            resources.ApplyResources(this.labelSumTitle, "labelSumTitle");
            this.labelSumTitle.Name = "labelSumTitle";
            // 
            // groupBoxAccounts
            // 
            this.groupBoxAccounts.Controls.Add(this.cashDeskDataGridAccounts);
            this.groupBoxAccounts.Controls.Add(this.panel1);
            resources.ApplyResources(this.groupBoxAccounts, "groupBoxAccounts");
            this.groupBoxAccounts.Name = "groupBoxAccounts";
            this.groupBoxAccounts.TabStop = false;
            // 
            // cashDeskDataGridAccounts
            // 
            this.cashDeskDataGridAccounts.AllowUserToAddRows = false;
            this.cashDeskDataGridAccounts.AllowUserToDeleteRows = false;
            this.cashDeskDataGridAccounts.AllowUserToResizeRows = false;
            this.cashDeskDataGridAccounts.AutoGenerateColumns = false;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.cashDeskDataGridAccounts.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(this.cashDeskDataGridAccounts, "cashDeskDataGridAccounts");
            this.cashDeskDataGridAccounts.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colNumber,
            this.colType,
            this.colTypeValue,
            this.colKindValue,
            this.colCurrency,
            this.colBalance,
            this.colLimit});
            this.cashDeskDataGridAccounts.DataSource = this.bindingSource;
            this.cashDeskDataGridAccounts.Name = "cashDeskDataGridAccounts";
            this.cashDeskDataGridAccounts.ReadOnly = true;
            this.cashDeskDataGridAccounts.RowHeadersVisible = false;
            this.cashDeskDataGridAccounts.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cashDeskDataGridAccounts.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.cashDeskDataGridAccounts.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.cashDeskDataGridAccounts_DataError);
            // 
            // colNumber
            // 
            this.colNumber.DataPropertyName = "AccountNumber";
            this.colNumber.Frozen = true;
            resources.ApplyResources(this.colNumber, "colNumber");
            this.colNumber.Name = "colNumber";
            this.colNumber.ReadOnly = true;
            // 
            // colType
            // 
            this.colType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colType.DataPropertyName = "AccountTypeName";
            resources.ApplyResources(this.colType, "colType");
            this.colType.Name = "colType";
            this.colType.ReadOnly = true;
            // 
            // colTypeValue
            // 
            this.colTypeValue.DataPropertyName = "AccountTypeDescription";
            resources.ApplyResources(this.colTypeValue, "colTypeValue");
            this.colTypeValue.Name = "colTypeValue";
            this.colTypeValue.ReadOnly = true;
            // 
            // colKindValue
            // 
            this.colKindValue.DataPropertyName = "AccountKindDescription";
            resources.ApplyResources(this.colKindValue, "colKindValue");
            this.colKindValue.Name = "colKindValue";
            this.colKindValue.ReadOnly = true;
            // 
            // colCurrency
            // 
            this.colCurrency.DataPropertyName = "CurrencyName";
            resources.ApplyResources(this.colCurrency, "colCurrency");
            this.colCurrency.Name = "colCurrency";
            this.colCurrency.ReadOnly = true;
            // 
            // colBalance
            // 
            this.colBalance.DataPropertyName = "Balance";
            dataGridViewCellStyle11.Format = "N2";
            dataGridViewCellStyle11.NullValue = null;
            this.colBalance.DefaultCellStyle = dataGridViewCellStyle11;
            resources.ApplyResources(this.colBalance, "colBalance");
            this.colBalance.Name = "colBalance";
            this.colBalance.ReadOnly = true;
            // 
            // colLimit
            // 
            this.colLimit.DataPropertyName = "DisplayMaxCredit";
            dataGridViewCellStyle12.Format = "N2";
            this.colLimit.DefaultCellStyle = dataGridViewCellStyle12;
            resources.ApplyResources(this.colLimit, "colLimit");
            this.colLimit.Name = "colLimit";
            this.colLimit.ReadOnly = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxAccounts);
            this.Controls.Add(this.groupBoxSum);
            this.Name = "MovementAccountView";
            this.FastKeyPressed += new System.EventHandler<QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms.FastKeyPressedEventArgs>(this.CardFormView_FastKeyPressed);
            this.ChildShowed += new System.EventHandler<System.EventArgs>(this.CardFormView_ChildShowed);
            this.KeyBoardMessage += new System.EventHandler<QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement.StringMessageEventArgs>(this.CardFormView_KeyBoardMessage);
            this.Controls.SetChildIndex(this.infoPanel, 0);
            this.Controls.SetChildIndex(this.bottomPanel, 0);
            this.Controls.SetChildIndex(this.captionPanel, 0);
            this.Controls.SetChildIndex(this.topPanel, 0);
            this.Controls.SetChildIndex(this.groupBoxSum, 0);
            this.Controls.SetChildIndex(this.groupBoxAccounts, 0);
            ((System.ComponentModel.ISupportInitialize)(this.formIcon)).EndInit();
            this.infoPanel.ResumeLayout(false);
            this.captionPanel.ResumeLayout(false);
            this.groupBoxSum.ResumeLayout(false);
            this.groupBoxSum.PerformLayout();
            this.groupBoxAccounts.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cashDeskDataGridAccounts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private FlatButton flatButtonOk;
        private FlatButton flatButtonCancel;
        private GroupBox groupBoxSum;
        private FlatButton flatButtonKeyboard;
        private Label labelSumTitle;
        private MoneyLabel moneyLabelSum;
        private GroupBox groupBoxAccounts;
        private CashDeskDataGrid cashDeskDataGridAccounts;
        /// <summary>
        /// The single current-position holder shared by the grid, the scroll keys and
        /// ExecuteOperation; whatever row it points to is the account that gets sent.
        /// </summary>
        private BindingSource bindingSource;
        private DataGridViewTextBoxColumn colNumber;
        private DataGridViewTextBoxColumn colType;
        private DataGridViewTextBoxColumn colTypeValue;
        private DataGridViewTextBoxColumn colKindValue;
        private DataGridViewTextBoxColumn colCurrency;
        private DataGridViewTextBoxColumn colBalance;
        private DataGridViewTextBoxColumn colLimit;
        private Panel panel1;
        private Label label1;       
    }
}
