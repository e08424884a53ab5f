namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Accounts
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Resources;
    using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls;
    using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
    using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIProcs;
    using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
    using QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement;
    using QuaneRen.MP2003.ProcessingCashDesk.Trafic;
    using QuaneRen.MP2003.ProcessingCashDesk.Trafic.Accounts;
    using QuaneRen.MP2003.ProcessingCashDesk.Utils;
    using QuaneRen.Globals.Collections;
    using QuaneRen.Globals.Management;
    using QuaneRen.Globals.Trafic;
    using QuaneRen.Globals.Units;
    using QuaneRen.MP2003.ProcessingCashDesk;
    using QuaneRen.MP2003.ProcessingCashDesk.ProcessigCashDeskEntities.License;
    using QuaneRen.MP2003.CashServerEntities.Session;
    using QuaneRen.MP2003.CashServerEntities.Device;
    using QuaneRen.MP2003.CashServerEntities;
    using QuaneRen.MP2003.Globals.CashDesk;
    using QuaneRen.MP2003.Globals.Localizing;
    using QuaneRen.Globals.Devices.ReceiptPrint;
    using QuaneRen.Globals.Devices.SuperComm;
    using c_DependencyContainer = QuaneRen.MP2003.ProcessingCashDesk.Controllers.DependencyContainer;
    using c_DependentContainer = QuaneRen.MP2003.ProcessingCashDesk.DependencyContainer;
    using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Reports;
    using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.Reports;
    using QuaneRen.MP2003.Globals.Localizing.Keys;
    using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Reports;
    using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.PaymentView;
    using QuaneRen.Globals.Devices.ReceiptPrint.BuiltIn;
    using QuaneRen.Globals.Devices.ReceiptPrint.WinPrinter;
    using QuaneRen.Globals.Devices.SuperComm.Client3;
    using QuaneRen.MP2003.ProcessingCashDesk.Utils.Comparators;
    using QuaneRen.Globals.AccessMatrix;
    using QuaneRen.Globals.Trafic.PaymentEngine;
    using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Accounts;


    public class OpenAccountView : OpenAccountView1
    {
        private SelectingPanel currentPanel;

        private System.ComponentModel.IContainer components;

        private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton flatButtonOk;
        private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton flatButtonCancel;
        private System.Windows.Forms.GroupBox groupBox3;
        private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.StringParamPanel stringParamPanelComment;
        private System.Windows.Forms.BindingSource bindingSourceLocked;
        private System.Windows.Forms.BindingSource bindingSourceType;
        private System.Windows.Forms.BindingSource bindingSourceCurrency;        
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label labelPaymentType;
        private System.Windows.Forms.Label labelAccountType;
        private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.MoneyParamPanel moneyParamPanelLimit;
        private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.MoneyParamPanel moneyParamPanelSum;
        private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.ComboBoxParamPanel comboBoxParamPanelLocked;
        private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.ComboBoxParamPanel comboBoxParamPanelCurrency;
        private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.ComboBoxParamPanel comboBoxParamPanelType;

        #region Конструкторы
        /// <summary>
        /// Конструктор для дизайнера
        /// </summary>
        public OpenAccountView()
            : base()
        {
            InitializeComponent();
        }
        #endregion Конструкторы

        #region Параметры
        #region CurrentPanel
        private SelectingPanel CurrentPanel
        {
            get { return currentPanel; }
            set
            {
                if (currentPanel != null)
                {
                    currentPanel.IsSelect = false;
                }
                currentPanel = value;
                currentPanel.IsSelect = true;
            }
        }
        #endregion CurrentPanel
        #endregion Параметры

        #region Закрытые методы
        #region InitForm()
        private void InitForm()
        {
            try
            {
                comboBoxParamPanelLocked.ValueMember = "PropertyKey";
                comboBoxParamPanelLocked.DisplayMember = "PropertyValue";
                bindingSourceLocked.DataSource = Controller.GetCheckProperties();
                comboBoxParamPanelLocked.DataSource = bindingSourceLocked;

                comboBoxParamPanelCurrency.ValueMember = "CurrencyID";
                comboBoxParamPanelCurrency.DisplayMember = "CurrencyName";
                bindingSourceCurrency.DataSource = Controller.Currencies;
                comboBoxParamPanelCurrency.DataSource = bindingSourceCurrency;

                comboBoxParamPanelType.ValueMember = "AccountTypeID";
                comboBoxParamPanelType.DisplayMember = "AccountTypeName";
                bindingSourceType.DataSource = Controller.AccountTypes;
                comboBoxParamPanelType.DataSource = bindingSourceType;
                comboBoxParamPanelType.SelectedValueChanged += new EventHandler(cashComboBoxType_SelectedValueChanged);

                if (Controller.CurrentAccount != null)
                {
                    comboBoxParamPanelCurrency.SelectedValue = Controller.CurrentAccount.CurrencyID;
                    comboBoxParamPanelType.SelectedValue = Controller.CurrentAccount.AccountTypeID;
                    moneyParamPanelSum.MoneyValue = Controller.CurrentAccount.AccountSum;
                    moneyParamPanelLimit.MoneyValue = Controller.CurrentAccount.MaxCredit;
                    stringParamPanelComment.StringValue = Controller.CurrentAccount.Comment;
                    comboBoxParamPanelLocked.SelectedValue = Controller.CurrentAccount.IsBlocked ? 1 : 0;
                }
                else
                {
                    comboBoxParamPanelCurrency.SelectedValue = -1;
                    comboBoxParamPanelType.SelectedValue = -1;
                    moneyParamPanelSum.MoneyValue = new Money(0);
                    moneyParamPanelLimit.MoneyValue = new Money(0);
                    stringParamPanelComment.StringValue = string.Empty;
                    comboBoxParamPanelLocked.SelectedValue = -1;
                }
            }
            catch (Exception exc)
            {
                Controller.MessageService.ShowAndLogException(exc);
                Controller.Cancel();
            }
        }
        #endregion InitForm()
        #region UpdateView()
        private void UpdateView()
        {
            labelAccountType.Text = labelPaymentType.Text = String.Empty;
            if (comboBoxParamPanelType.SelectedValue == null)
            {
                return;
            }
            try
            {
                ViewParams viewParams = Controller.GetViewParams((int)comboBoxParamPanelType.SelectedValue, moneyParamPanelSum.MoneyValue);
                labelAccountType.Text = viewParams.AccountTypeDescription;
                labelPaymentType.Text = viewParams.AccountKindDescription;

                moneyParamPanelSum.Enabled = viewParams.SumValueEnabled;
                moneyParamPanelSum.MoneyValue = viewParams.SumValue;
                moneyParamPanelLimit.Enabled = viewParams.LimitValueEnabled;
                moneyParamPanelLimit.MoneyValue = viewParams.LimitValue;
            }
            catch (Exception exc)
            {
                Controller.MessageService.ShowAndLogException(exc);
            }
        }
        #endregion UpdateView()
        #region SaveData()
        private void SaveData()
        {
            try
            {
                AccountParams accountParams = new AccountParams();
                accountParams.CurrencyID = (int?)comboBoxParamPanelCurrency.SelectedValue;
                accountParams.AccountTypeID = (int?)comboBoxParamPanelType.SelectedValue;
                accountParams.SumValue = moneyParamPanelSum.MoneyValue;
                accountParams.LimitValue = moneyParamPanelLimit.MoneyValue;
                accountParams.Comment = stringParamPanelComment.StringValue;
                accountParams.Locked = comboBoxParamPanelLocked.SelectedValue != null && (int)comboBoxParamPanelLocked.SelectedValue == 1;

                Controller.Save(accountParams);
            }
            catch (Exception exc)
            {
                Controller.MessageService.ShowAndLogException(exc);
            }
        }
        #endregion SaveData()
        #region PreviousParameter()
        private void PreviousParameter()
        {
            if (CurrentPanel != null)
                if (CurrentPanel.UpPanel != null)
                {
                    CurrentPanel = CurrentPanel.UpPanel;
                }
        }
        #endregion PreviousParameter()
        #region NextParameter()
        private void NextParameter()
        {
            if (CurrentPanel != null)
                if (CurrentPanel.DownPanel != null)
                {
                    CurrentPanel = CurrentPanel.DownPanel;
                }
        }

        #endregion NextParameter()
        #region flatButtonCancel_Click()
        private void flatButtonCancel_Click(object sender, EventArgs e)
        {
            Controller.Cancel();
        }
        #endregion flatButtonCancel_Click()
        #region CardFormView_ChildShowed()
        private void CardFormView_ChildShowed(object sender, EventArgs e)
        {
            this.InitFastButton(flatButtonOk, FastKeys.AccountPutOn_OK, false, false, true, true);
            this.InitFastButton(flatButtonCancel, FastKeys.AccountPutOn_Cancel, false, false, true, true);
            InitFastButton(FastKeys.AccountPutOn_Up, false);
            InitFastButton(FastKeys.AccountPutOn_Down, false);
            InitFastButton(FastKeys.AccountPutOn_Right, false);
            InitFastButton(FastKeys.AccountPutOn_Left, false);

            RegisterFastKeys();

            CurrentPanel = comboBoxParamPanelCurrency;
            InitForm();
        }
        #endregion CardFormView_ChildShowed()
        #region CardFormView_FastKeyPressed()
        private void CardFormView_FastKeyPressed(object sender, FastKeyPressedEventArgs e)
        {
            if (e.Key == Profile.FastKeys[FastKeys.AccountPutOn_Cancel].Key)
            {
                Controller.Cancel();
                e.IsCommit = true;
            }
            else if (e.Key == Profile.FastKeys[FastKeys.AccountPutOn_OK].Key)
            {
                SaveData();
                e.IsCommit = true;
            }
            else if (e.Key == Profile.FastKeys[FastKeys.AccountPutOn_Down].Key)
            {
                NextParameter();
                e.IsCommit = true;
            }
            else if (e.Key == Profile.FastKeys[FastKeys.AccountPutOn_Up].Key)
            {
                PreviousParameter();
                e.IsCommit = true;
            }
            else if (e.Key == Profile.FastKeys[FastKeys.AccountPutOn_Right].Key)
            {
                if (CurrentPanel is ComboBoxParamPanel)
                {
                    (CurrentPanel as ComboBoxParamPanel).NextValue();
                }
                e.IsCommit = true;
            }
            else if (e.Key == Profile.FastKeys[FastKeys.AccountPutOn_Left].Key)
            {
                if (CurrentPanel is ComboBoxParamPanel)
                {
                    (CurrentPanel as ComboBoxParamPanel).PreviousValue();
                }
                e.IsCommit = true;
            }
        }
        #endregion CardFormView_FastKeyPressed()
        #region CardFormView_KeyBoardMessage()
        private void CardFormView_KeyBoardMessage(object sender, StringMessageEventArgs e)
        {
            if (CurrentPanel == null)
            {
                return;
            }
            if (!CurrentPanel.Enabled)
            {
                return;
            }
            if (CurrentPanel is StringParamPanel)
            {
                if (e.PieceOfMessage)
                {
                    (CurrentPanel as StringParamPanel).AddString(e.Message);
                }
                else
                {
                    (CurrentPanel as StringParamPanel).StringValue = e.Message;
                }
            }
            if (CurrentPanel is MoneyParamPanel)
            {
                if (e.PieceOfMessage)
                {
                    (CurrentPanel as MoneyParamPanel).AddString(e.Message);
                }
                else
                {
                    (CurrentPanel as MoneyParamPanel).MoneyValue = new Money(0);
                    (CurrentPanel as MoneyParamPanel).AddString(e.Message);
                }
            }
        }
        #endregion CardFormView_KeyBoardMessage()
        #region stringParamPanel_SelectPanelMouseDown()
        private void stringParamPanel_SelectPanelMouseDown(object sender, EventArgs e)
        {
            SelectingPanel newPanel = sender as SelectingPanel;

            if (newPanel == null)
            {
                return;
            }

            CurrentPanel = newPanel;
        }
        #endregion stringParamPanel_SelectPanelMouseDown()
        #region cashComboBoxType_SelectedValueChanged()
        private void cashComboBoxType_SelectedValueChanged(object sender, EventArgs e)
        {
            UpdateView();
        }
        #endregion cashComboBoxType_SelectedValueChanged()
        #region flatButtonOk_Click()
        private void flatButtonOk_Click(object sender, EventArgs e)
        {
            SaveData();
        }
        #endregion flatButtonOk_Click()
        #region Dispose()
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion Dispose()
        #region InitializeComponent()
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OpenAccountView));
            this.flatButtonOk = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            this.flatButtonCancel = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.comboBoxParamPanelCurrency = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.ComboBoxParamPanel();
            this.comboBoxParamPanelType = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.ComboBoxParamPanel();
            this.moneyParamPanelSum = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.MoneyParamPanel();
            this.moneyParamPanelLimit = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.MoneyParamPanel();
            this.stringParamPanelComment = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.StringParamPanel();
            this.comboBoxParamPanelLocked = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.ComboBoxParamPanel();
            this.labelPaymentType = new System.Windows.Forms.Label();
            this.labelAccountType = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.bindingSourceLocked = new System.Windows.Forms.BindingSource(this.components);
            this.bindingSourceType = new System.Windows.Forms.BindingSource(this.components);
            this.bindingSourceCurrency = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.formIcon)).BeginInit();
            this.infoPanel.SuspendLayout();
            this.captionPanel.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceLocked)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceCurrency)).BeginInit();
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
            this.flatButtonOk.Image = QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.PictureResources.GreenButton;
            this.flatButtonOk.Name = "flatButtonOk";
            this.flatButtonOk.TabStop = false;
            this.flatButtonOk.UseVisualStyleBackColor = true;
            this.flatButtonOk.Click += new System.EventHandler(this.flatButtonOk_Click);
            // 
            // flatButtonCancel
            // 
            resources.ApplyResources(this.flatButtonCancel, "flatButtonCancel");
            this.flatButtonCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.flatButtonCancel.Image = QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.PictureResources.RedButton;
            this.flatButtonCancel.Name = "flatButtonCancel";
            this.flatButtonCancel.TabStop = false;
            this.flatButtonCancel.UseVisualStyleBackColor = true;
            this.flatButtonCancel.Click += new System.EventHandler(this.flatButtonCancel_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.comboBoxParamPanelCurrency);
            this.groupBox3.Controls.Add(this.moneyParamPanelSum);
            this.groupBox3.Controls.Add(this.moneyParamPanelLimit);
            this.groupBox3.Controls.Add(this.labelPaymentType);
            this.groupBox3.Controls.Add(this.labelAccountType);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.comboBoxParamPanelLocked);
            this.groupBox3.Controls.Add(this.comboBoxParamPanelType);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.stringParamPanelComment);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // comboBoxParamPanelCurrency
            // 
            resources.ApplyResources(this.comboBoxParamPanelCurrency, "comboBoxParamPanelCurrency");
            this.comboBoxParamPanelCurrency.DataSource = null;
            this.comboBoxParamPanelCurrency.DescriptionWidth = 155;
            this.comboBoxParamPanelCurrency.DisplayMember = "";
            this.comboBoxParamPanelCurrency.DownPanel = this.comboBoxParamPanelType;
            this.comboBoxParamPanelCurrency.IsSelect = false;
            this.comboBoxParamPanelCurrency.LeftPanel = null;
            this.comboBoxParamPanelCurrency.Name = "comboBoxParamPanelCurrency";
            this.comboBoxParamPanelCurrency.RightPanel = null;
            this.comboBoxParamPanelCurrency.SelectedIndex = -1;
            this.comboBoxParamPanelCurrency.SelectedValue = null;
            this.comboBoxParamPanelCurrency.UpPanel = null;
            this.comboBoxParamPanelCurrency.ValueMember = "";
            this.comboBoxParamPanelCurrency.SelectPanelMouseDown += new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.SelectingPanel.SelectPanelMouseDownEventHandler(this.stringParamPanel_SelectPanelMouseDown);
            // 
            // comboBoxParamPanelType
            // 
            resources.ApplyResources(this.comboBoxParamPanelType, "comboBoxParamPanelType");
            this.comboBoxParamPanelType.DataSource = null;
            this.comboBoxParamPanelType.DescriptionWidth = 155;
            this.comboBoxParamPanelType.DisplayMember = "";
            this.comboBoxParamPanelType.DownPanel = this.moneyParamPanelSum;
            this.comboBoxParamPanelType.IsSelect = false;
            this.comboBoxParamPanelType.LeftPanel = null;
            this.comboBoxParamPanelType.Name = "comboBoxParamPanelType";
            this.comboBoxParamPanelType.RightPanel = null;
            this.comboBoxParamPanelType.SelectedIndex = -1;
            this.comboBoxParamPanelType.SelectedValue = null;
            this.comboBoxParamPanelType.UpPanel = this.comboBoxParamPanelCurrency;
            this.comboBoxParamPanelType.ValueMember = "";
            this.comboBoxParamPanelType.SelectPanelMouseDown += new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.SelectingPanel.SelectPanelMouseDownEventHandler(this.stringParamPanel_SelectPanelMouseDown);
            // 
            // moneyParamPanelSum
            // 
            resources.ApplyResources(this.moneyParamPanelSum, "moneyParamPanelSum");
            this.moneyParamPanelSum.DescriptionWidth = 155;
            this.moneyParamPanelSum.DownPanel = this.moneyParamPanelLimit;
            this.moneyParamPanelSum.IsSelect = false;
            this.moneyParamPanelSum.LeftPanel = null;
            this.moneyParamPanelSum.Name = "moneyParamPanelSum";
            this.moneyParamPanelSum.RightPanel = null;
            this.moneyParamPanelSum.ShowCurrencyName = false;
            this.moneyParamPanelSum.ShowVirtualKeyboard = true;
            this.moneyParamPanelSum.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.moneyParamPanelSum.TextEditFont = new System.Drawing.Font("Arial", 15.75F);
            this.moneyParamPanelSum.UpPanel = this.comboBoxParamPanelType;
            this.moneyParamPanelSum.SelectPanelMouseDown += new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.SelectingPanel.SelectPanelMouseDownEventHandler(this.stringParamPanel_SelectPanelMouseDown);
            // 
            // moneyParamPanelLimit
            // 
            resources.ApplyResources(this.moneyParamPanelLimit, "moneyParamPanelLimit");
            this.moneyParamPanelLimit.DescriptionWidth = 155;
            this.moneyParamPanelLimit.DownPanel = this.stringParamPanelComment;
            this.moneyParamPanelLimit.IsSelect = false;
            this.moneyParamPanelLimit.LeftPanel = null;
            this.moneyParamPanelLimit.Name = "moneyParamPanelLimit";
            this.moneyParamPanelLimit.RightPanel = null;
            this.moneyParamPanelLimit.ShowCurrencyName = false;
            this.moneyParamPanelLimit.ShowVirtualKeyboard = true;
            this.moneyParamPanelLimit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.moneyParamPanelLimit.TextEditFont = new System.Drawing.Font("Arial", 15.75F);
            this.moneyParamPanelLimit.UpPanel = this.moneyParamPanelSum;
            this.moneyParamPanelLimit.SelectPanelMouseDown += new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.SelectingPanel.SelectPanelMouseDownEventHandler(this.stringParamPanel_SelectPanelMouseDown);
            // 
            // stringParamPanelComment
            // 
            resources.ApplyResources(this.stringParamPanelComment, "stringParamPanelComment");
            this.stringParamPanelComment.DescriptionWidth = 155;
            this.stringParamPanelComment.DownPanel = this.comboBoxParamPanelLocked;
            this.stringParamPanelComment.IsNumeric = false;
            this.stringParamPanelComment.IsPasswordType = false;
            this.stringParamPanelComment.IsSelect = false;
            this.stringParamPanelComment.LeftPanel = null;
            this.stringParamPanelComment.MaxLenght = 100;
            this.stringParamPanelComment.Name = "stringParamPanelComment";
            this.stringParamPanelComment.RightPanel = null;
            this.stringParamPanelComment.StringValue = "";
            this.stringParamPanelComment.UpPanel = this.moneyParamPanelLimit;
            this.stringParamPanelComment.SelectPanelMouseDown += new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.SelectingPanel.SelectPanelMouseDownEventHandler(this.stringParamPanel_SelectPanelMouseDown);
            // 
            // comboBoxParamPanelLocked
            // 
            this.comboBoxParamPanelLocked.DataSource = null;
            resources.ApplyResources(this.comboBoxParamPanelLocked, "comboBoxParamPanelLocked");
            this.comboBoxParamPanelLocked.DescriptionWidth = 155;
            this.comboBoxParamPanelLocked.DisplayMember = "";
            this.comboBoxParamPanelLocked.DownPanel = null;
            this.comboBoxParamPanelLocked.IsSelect = false;
            this.comboBoxParamPanelLocked.LeftPanel = null;
            this.comboBoxParamPanelLocked.Name = "comboBoxParamPanelLocked";
            this.comboBoxParamPanelLocked.RightPanel = null;
            this.comboBoxParamPanelLocked.SelectedIndex = -1;
            this.comboBoxParamPanelLocked.SelectedValue = null;
            this.comboBoxParamPanelLocked.UpPanel = this.stringParamPanelComment;
            this.comboBoxParamPanelLocked.ValueMember = "";
            this.comboBoxParamPanelLocked.SelectPanelMouseDown += new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.SelectingPanel.SelectPanelMouseDownEventHandler(this.stringParamPanel_SelectPanelMouseDown);
            // 
            // labelPaymentType
            // 
            this.labelPaymentType.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.labelPaymentType, "labelPaymentType");
            this.labelPaymentType.Name = "labelPaymentType";
            // 
            // labelAccountType
            // 
            this.labelAccountType.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.labelAccountType, "labelAccountType");
            this.labelAccountType.Name = "labelAccountType";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // OpenAccountView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox3);
            this.Name = "OpenAccountView";
            this.FastKeyPressed += new System.EventHandler<QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms.FastKeyPressedEventArgs>(this.CardFormView_FastKeyPressed);
            this.ChildShowed += new System.EventHandler<System.EventArgs>(this.CardFormView_ChildShowed);
            this.KeyBoardMessage += new System.EventHandler<QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement.StringMessageEventArgs>(this.CardFormView_KeyBoardMessage);
            this.Controls.SetChildIndex(this.infoPanel, 0);
            this.Controls.SetChildIndex(this.bottomPanel, 0);
            this.Controls.SetChildIndex(this.captionPanel, 0);
            this.Controls.SetChildIndex(this.topPanel, 0);
            this.Controls.SetChildIndex(this.groupBox3, 0);
            ((System.ComponentModel.ISupportInitialize)(this.formIcon)).EndInit();
            this.infoPanel.ResumeLayout(false);
            this.captionPanel.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceLocked)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceCurrency)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion InitializeComponent()
        #endregion Закрытые методы
    }
}
