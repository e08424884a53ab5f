/*
 * A card-editing form for the cash desk that takes a card's code, name and PIN, plus two yes/no
 * flags for payment and locking. When the child form is shown it binds the Ok and Cancel buttons
 * and the arrow keys to fast keys, loads both flag lists and the current card through the
 * controller, and then selects the first editable panel. Up and down keys move the selection along
 * the UpPanel/DownPanel chain, and left and right cycle combo values. Keyboard messages write into
 * the selected string panel. Ok or the Refund fast key sends all five values to Controller.Save,
 * and Cancel calls Controller.Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MP2005Globals;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls;
using QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Client;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Client
{
    public class CardFormView : CardFormView1
    {
        #region fields

        /// <summary>
        /// The highlighted panel that receives arrow keys and keyboard text; null until
        /// CardFormView_ChildShowed selects one.
        /// </summary>
        private SelectingPanel currentPanel = null;
        private System.ComponentModel.IContainer components;
        private FlatButton flatButtonOk;
        private FlatButton flatButtonCancel;
        private GroupBox groupBox3;
        private StringParamPanel stringParamPanelPIN;
        private StringParamPanel stringParamPanelName;
        private StringParamPanel stringParamPanelCode;
        private BindingSource bindingSourcePaymented;
        private BindingSource bindingSourceLocked;
        private ComboBoxParamPanel comboBoxParamPanelPaymented;
        private ComboBoxParamPanel comboBoxParamPanelLocked;

        #endregion
    
        #region ctor

        public CardFormView()
        {
            InitializeComponent();
        }
        #endregion

        #region properties

        private SelectingPanel CurrentPanel
        {
            get 
            {
                return currentPanel; 
            }
            // Clears IsSelect on the old panel before setting it on the new one, so only one panel
            // is highlighted at a time. Every caller in this class passes a non-null panel.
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
        #endregion ;

        #region methods

        /// <summary>
        /// Fills the panels from Controller.CurrentCard and maps each flag to the PropertyKey 1
        /// (true) or 0 (false). Any exception is shown and logged, and the form is then cancelled.
        /// </summary>
        private void InitForm()
        {
            try
            {
                comboBoxParamPanelPaymented.ValueMember = "PropertyKey";
                comboBoxParamPanelPaymented.DisplayMember = "PropertyValue";
                // Each combo gets its own BindingSource and its own list, so each has its own
                // current position and changing one combo does not move the other.
                bindingSourcePaymented.DataSource = Controller.GetCheckProperties();
                comboBoxParamPanelPaymented.DataSource = bindingSourcePaymented;

                comboBoxParamPanelLocked.ValueMember = "PropertyKey";
                comboBoxParamPanelLocked.DisplayMember = "PropertyValue";
                bindingSourceLocked.DataSource = Controller.GetCheckProperties();
                comboBoxParamPanelLocked.DataSource = bindingSourceLocked;
                
                if (Controller.CurrentCard != null)
                {
                    stringParamPanelCode.StringValue = Controller.CurrentCard.CardCode;
                    stringParamPanelName.StringValue = Controller.CurrentCard.CardName;
                    stringParamPanelPIN.StringValue = Controller.CurrentCard.PinCode;
                    comboBoxParamPanelPaymented.SelectedValue = Controller.CurrentCard.IsPayment ? 1 : 0;
                    comboBoxParamPanelLocked.SelectedValue = Controller.CurrentCard.Locked ? 1 : 0;
                }
                else
                {
                    stringParamPanelCode.StringValue = String.Empty;
                    stringParamPanelName.StringValue = String.Empty;
                    stringParamPanelPIN.StringValue = String.Empty;
                    comboBoxParamPanelPaymented.SelectedIndex = -1;
                    comboBoxParamPanelLocked.SelectedIndex = -1;
                }
                // The code panel is editable only for a new card. Its Enabled state later decides
                // which panel is selected first and whether keyboard text reaches it.
                stringParamPanelCode.Enabled = Controller.CurrentCard.IsNew;
            }
            catch (Exception ex)
            {
                Controller.MessageService.ShowAndLogException(ex);
                Controller.Cancel();
            }
        }
     

        /// <summary>
        /// A combo with no selection saves differently per flag: payment becomes true and locked
        /// becomes false. For example, both combos at index -1 give IsPayment true and Locked
        /// false. On an exception the error is shown and logged, but unlike InitForm the form stays
        /// open.
        /// </summary>
        private void SaveData()
        {
            try
            {
                Controller.Save(
                    stringParamPanelCode.StringValue,
                    stringParamPanelName.StringValue,
                    stringParamPanelPIN.StringValue,
                    comboBoxParamPanelPaymented.SelectedValue == null || (int)comboBoxParamPanelPaymented.SelectedValue == 1,
                    comboBoxParamPanelLocked.SelectedValue != null && (int)comboBoxParamPanelLocked.SelectedValue == 1);
            }
            catch (Exception ex)
            {
                Controller.MessageService.ShowAndLogException(ex);
            }
        }
        /// <summary>
        /// The chain runs Code, Name, PIN, Payment, Locked. Code has no UpPanel and Locked has no
        /// DownPanel, so the selection stops at either end instead of wrapping.
        /// </summary>
        private void PreviousParameter()
        {
            if (CurrentPanel != null && CurrentPanel.UpPanel != null)
            {
                CurrentPanel = CurrentPanel.UpPanel;
            }
        }

        private void NextParameter()
        {
            if (CurrentPanel != null && CurrentPanel.DownPanel != null)
            {
                CurrentPanel = CurrentPanel.DownPanel;
            }
        }
        #endregion

        #region event
        private void flatButtonCancel_Click(object sender, EventArgs e)
        {
            Controller.Cancel();
        }

        /// <summary>
        /// Fast keys are registered before InitForm runs. InitForm must run before the selection
        /// step, because that step reads the Enabled state it sets on the code panel.
        /// </summary>
        private void CardFormView_ChildShowed(object sender, EventArgs e)
        {
            InitFastButton(flatButtonOk, FastKeys.Refund, false, false, true, true);
            InitFastButton(flatButtonCancel, FastKeys.Cancel, false, false, true, true);

            InitFastButton(FastKeys.UpKey, false);
            InitFastButton(FastKeys.DownKey, false);
            InitFastButton(FastKeys.RightKey, false);
            InitFastButton(FastKeys.LeftKey, false);

            RegisterFastKeys();
            InitForm();

            if (stringParamPanelCode.Enabled)
            {
                CurrentPanel = stringParamPanelCode;
            }
            else
            {
                CurrentPanel = stringParamPanelName;
            }
        }

        /// <summary>
        /// Every recognised key sets IsCommit to mark it handled, and other keys are left
        /// untouched. Left and right are consumed even when the selected panel is a text panel.
        /// </summary>
        private void CardFormView_FastKeyPressed(object sender, FastKeyPressedEventArgs e)
        {    
            if (e.Key == Profile.FastKeys[FastKeys.Cancel].Key)
            {
                Controller.Cancel();
                e.IsCommit = true;
            }
            else if (e.Key == Profile.FastKeys[FastKeys.Refund].Key)
            {
                SaveData();
                e.IsCommit = true;
            }
            else if (e.Key == Profile.FastKeys[FastKeys.DownKey].Key)
            {
                NextParameter();
                e.IsCommit = true;
            }
            else if (e.Key == Profile.FastKeys[FastKeys.UpKey].Key)
            {
                PreviousParameter();
                e.IsCommit = true;
            }
            else if (e.Key == Profile.FastKeys[FastKeys.RightKey].Key)
            {
                if (CurrentPanel is ComboBoxParamPanel)
                {
                    ((ComboBoxParamPanel)CurrentPanel).NextValue();
                }
                e.IsCommit = true;
            }
            else if (e.Key == Profile.FastKeys[FastKeys.LeftKey].Key)
            {
                if (CurrentPanel is ComboBoxParamPanel)
                {
                    ((ComboBoxParamPanel)CurrentPanel).PreviousValue();
                }
                e.IsCommit = true;
            }
        }

        /// <summary>
        /// A partial message is appended to the current text, and a full message replaces it. Text
        /// is dropped when a combo or a disabled panel, such as the code of an existing card, is
        /// selected.
        /// </summary>
        private void CardFormView_KeyBoardMessage(object sender, StringMessageEventArgs e)
        {
            if (CurrentPanel is StringParamPanel && CurrentPanel.Enabled)
            {
                if (e.PieceOfMessage)
                {
                    ((StringParamPanel)CurrentPanel).AddString(e.Message);
                }
                else
                {
                    ((StringParamPanel)CurrentPanel).StringValue = e.Message;
                }
            }
        }

        /// <summary>
        /// Shared by all five panels, so a mouse click selects a panel the same way the arrow keys
        /// do.
        /// </summary>
        private void stringParamPanel_SelectPanelMouseDown(object sender, EventArgs e)
        {
            SelectingPanel panel = sender as SelectingPanel;
            if (panel == null) return;
            CurrentPanel = panel;
        }

        private void flatButtonOk_Click(object sender, EventArgs e)
        {
            SaveData();
        }
        #endregion ;

        #region designer code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides layout, this wires the up/down navigation chain and the input limits: Code 30
        /// characters, Name 50, and PIN 256 numeric characters shown as a password.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CardFormView));
            this.flatButtonOk = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            this.flatButtonCancel = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.comboBoxParamPanelLocked = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.ComboBoxParamPanel();
            this.comboBoxParamPanelPaymented = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.ComboBoxParamPanel();
            this.stringParamPanelPIN = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.StringParamPanel();
            this.stringParamPanelName = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.StringParamPanel();
            this.stringParamPanelCode = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.StringParamPanel();
            this.bindingSourcePaymented = new System.Windows.Forms.BindingSource(this.components);
            this.bindingSourceLocked = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.formIcon)).BeginInit();
            this.infoPanel.SuspendLayout();
            this.captionPanel.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourcePaymented)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceLocked)).BeginInit();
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
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.comboBoxParamPanelLocked);
            this.groupBox3.Controls.Add(this.comboBoxParamPanelPaymented);
            this.groupBox3.Controls.Add(this.stringParamPanelPIN);
            this.groupBox3.Controls.Add(this.stringParamPanelName);
            this.groupBox3.Controls.Add(this.stringParamPanelCode);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // comboBoxParamPanelLocked
            // 
            this.comboBoxParamPanelLocked.DataSource = null;
            resources.ApplyResources(this.comboBoxParamPanelLocked, "comboBoxParamPanelLocked");
            this.comboBoxParamPanelLocked.DescriptionWidth = 160;
            this.comboBoxParamPanelLocked.DisplayMember = "";
            this.comboBoxParamPanelLocked.DownPanel = null;
            this.comboBoxParamPanelLocked.IsSelect = false;
            this.comboBoxParamPanelLocked.LeftPanel = null;
            this.comboBoxParamPanelLocked.Name = "comboBoxParamPanelLocked";
            this.comboBoxParamPanelLocked.RightPanel = null;
            this.comboBoxParamPanelLocked.SelectedIndex = -1;
            this.comboBoxParamPanelLocked.SelectedValue = null;
            this.comboBoxParamPanelLocked.UpPanel = this.comboBoxParamPanelPaymented;
            this.comboBoxParamPanelLocked.ValueMember = "";
            this.comboBoxParamPanelLocked.SelectPanelMouseDown += new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.SelectingPanel.SelectPanelMouseDownEventHandler(this.stringParamPanel_SelectPanelMouseDown);
            // 
            // comboBoxParamPanelPaymented
            // 
            this.comboBoxParamPanelPaymented.DataSource = null;
            resources.ApplyResources(this.comboBoxParamPanelPaymented, "comboBoxParamPanelPaymented");
            this.comboBoxParamPanelPaymented.DescriptionWidth = 160;
            this.comboBoxParamPanelPaymented.DisplayMember = "";
            this.comboBoxParamPanelPaymented.DownPanel = this.comboBoxParamPanelLocked;
            this.comboBoxParamPanelPaymented.IsSelect = false;
            this.comboBoxParamPanelPaymented.LeftPanel = null;
            this.comboBoxParamPanelPaymented.Name = "comboBoxParamPanelPaymented";
            this.comboBoxParamPanelPaymented.RightPanel = null;
            this.comboBoxParamPanelPaymented.SelectedIndex = -1;
            this.comboBoxParamPanelPaymented.SelectedValue = null;
            this.comboBoxParamPanelPaymented.UpPanel = this.stringParamPanelPIN;
            this.comboBoxParamPanelPaymented.ValueMember = "";
            this.comboBoxParamPanelPaymented.SelectPanelMouseDown += new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.SelectingPanel.SelectPanelMouseDownEventHandler(this.stringParamPanel_SelectPanelMouseDown);
            // 
            // stringParamPanelPIN
            // 
            resources.ApplyResources(this.stringParamPanelPIN, "stringParamPanelPIN");
            this.stringParamPanelPIN.DescriptionWidth = 160;
            this.stringParamPanelPIN.DownPanel = this.comboBoxParamPanelPaymented;
            this.stringParamPanelPIN.IsNumeric = true;
            this.stringParamPanelPIN.IsPasswordType = true;
            this.stringParamPanelPIN.IsSelect = false;
            this.stringParamPanelPIN.LeftPanel = null;
            this.stringParamPanelPIN.MaxLenght = 256;
            this.stringParamPanelPIN.Name = "stringParamPanelPIN";
            this.stringParamPanelPIN.RightPanel = null;
            this.stringParamPanelPIN.StringValue = "";
            this.stringParamPanelPIN.UpPanel = this.stringParamPanelName;
            this.stringParamPanelPIN.SelectPanelMouseDown += new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.SelectingPanel.SelectPanelMouseDownEventHandler(this.stringParamPanel_SelectPanelMouseDown);
            // 
            // stringParamPanelName
            // 
            resources.ApplyResources(this.stringParamPanelName, "stringParamPanelName");
            this.stringParamPanelName.DescriptionWidth = 160;
            this.stringParamPanelName.DownPanel = this.stringParamPanelPIN;
            this.stringParamPanelName.IsNumeric = false;
            this.stringParamPanelName.IsPasswordType = false;
            this.stringParamPanelName.IsSelect = false;
            this.stringParamPanelName.LeftPanel = null;
            this.stringParamPanelName.MaxLenght = 50;
            this.stringParamPanelName.Name = "stringParamPanelName";
            this.stringParamPanelName.RightPanel = null;
            this.stringParamPanelName.StringValue = "";
            this.stringParamPanelName.UpPanel = this.stringParamPanelCode;
            this.stringParamPanelName.SelectPanelMouseDown += new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.SelectingPanel.SelectPanelMouseDownEventHandler(this.stringParamPanel_SelectPanelMouseDown);
            // 
            // stringParamPanelCode
            // 
            resources.ApplyResources(this.stringParamPanelCode, "stringParamPanelCode");
            this.stringParamPanelCode.DescriptionWidth = 160;
            this.stringParamPanelCode.DownPanel = this.stringParamPanelName;
            this.stringParamPanelCode.IsNumeric = false;
            this.stringParamPanelCode.IsPasswordType = false;
            this.stringParamPanelCode.IsSelect = false;
            this.stringParamPanelCode.LeftPanel = null;
            this.stringParamPanelCode.MaxLenght = 30;
            this.stringParamPanelCode.Name = "stringParamPanelCode";
            this.stringParamPanelCode.RightPanel = null;
            this.stringParamPanelCode.StringValue = "";
            this.stringParamPanelCode.UpPanel = null;
            this.stringParamPanelCode.SelectPanelMouseDown += new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.SelectingPanel.SelectPanelMouseDownEventHandler(this.stringParamPanel_SelectPanelMouseDown);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox3);
            this.Name = "CardFormView";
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
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourcePaymented)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceLocked)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
