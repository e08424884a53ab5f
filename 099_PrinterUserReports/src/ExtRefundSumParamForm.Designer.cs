using StringLabel = QuaneRen.MP2003.CashDesk.Globals.Forms.StringLabel;
using MoneyLabel = QuaneRen.MP2003.CashDesk.Globals.Forms.MoneyLabel;
using System.Windows.Forms;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.CashDesk.CashDeskGUI;
using QuaneRen.MP2003.CashDesk.Globals.Forms;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls;

namespace PrinterUserReports
{
    partial class ExtRefundSumParamForm
    {
        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ExtRefundSumParamForm));
            _okButton = new FlatButton();
            _escButton = new FlatButton();
            _virtualKeyboard = new FlatButton();
            _userPanel = new Panel();
            _departmentPanel = new Panel();
            _departmentIcon = new PictureBox();
            _departmentLabel = new StringLabel();
            _departmentKeybord = new FlatButton();
            _departmentInfoLabel = new Label();
            _sumPanel = new Panel();
            _cashLabel = new MoneyLabel();
            _cashKeybord = new FlatButton();
            _cashIcon = new PictureBox();
            _cashInfoLabel = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.formIcon)).BeginInit();
            this.captionPanel.SuspendLayout();
            this.infoPanel.SuspendLayout();
            _userPanel.SuspendLayout();
            _departmentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(_departmentIcon)).BeginInit();
            _sumPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(_cashIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // levelIcon
            // 
            resources.ApplyResources(this.levelIcon, "levelIcon");
            // 
            // captionLabel
            // 
            resources.ApplyResources(this.captionLabel, "captionLabel");
            // 
            // captionPanel
            // 
            resources.ApplyResources(this.captionPanel, "captionPanel");
            // 
            // infoPanel
            // 
            this.infoPanel.Controls.Add(this._okButton);
            this.infoPanel.Controls.Add(this._escButton);
            // 
            // _okButton
            // 
            this._okButton.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this._okButton, "_okButton");
            this._okButton.Name = "_okButton";
            this._okButton.TabStop = false;
            this._okButton.Click += OkButtonClick;
            // 
            // _escButton
            // 
            this._escButton.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this._escButton, "_escButton");
            this._escButton.Name = "_escButton";
            this._escButton.TabStop = false;
            this._escButton.Click += EscButtonClick;
            // 
            // _virtualKeyboard
            // 
            resources.ApplyResources(this._virtualKeyboard, "_virtualKeyboard");
            this._virtualKeyboard.Cursor = System.Windows.Forms.Cursors.Hand;
            this._virtualKeyboard.Name = "_virtualKeyboard";
            this._virtualKeyboard.TabStop = false;
            this._virtualKeyboard.UseVisualStyleBackColor = true;
            // 
            // _userPanel
            // 
            this._userPanel.Controls.Add(this._departmentPanel);
            this._userPanel.Controls.Add(this._sumPanel);
            resources.ApplyResources(this._userPanel, "_userPanel");
            this._userPanel.Name = "_userPanel";
            // 
            // _departmentPanel
            // 
            this._departmentPanel.Controls.Add(this._departmentIcon);
            this._departmentPanel.Controls.Add(this._departmentLabel);
            this._departmentPanel.Controls.Add(this._departmentKeybord);
            this._departmentPanel.Controls.Add(this._departmentInfoLabel);
            resources.ApplyResources(this._departmentPanel, "_departmentPanel");
            this._departmentPanel.Name = "_departmentPanel";
            this._departmentPanel.MouseDown += BeginNumIconMouseDown;
            // 
            // _departmentIcon
            // 
            resources.ApplyResources(this._departmentIcon, "_departmentIcon");
            this._departmentIcon.Name = "_departmentIcon";
            this._departmentIcon.TabStop = false;
            this._departmentIcon.MouseDown += BeginNumIconMouseDown;
            // 
            // _departmentLabel
            // 
            resources.ApplyResources(this._departmentLabel, "_departmentLabel");
            this._departmentLabel.BackColor = System.Drawing.Color.White;
            this._departmentLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._departmentLabel.IsNumeric = true;
            this._departmentLabel.Name = "_departmentLabel";
            this._departmentLabel.MouseDown += BeginNumIconMouseDown;
            // 
            // _departmentKeybord
            // 
            resources.ApplyResources(this._departmentKeybord, "_departmentKeybord");
            this._departmentKeybord.Cursor = System.Windows.Forms.Cursors.Hand;
            this._departmentKeybord.Name = "_departmentKeybord";
            this._departmentKeybord.TabStop = false;
            this._departmentKeybord.UseVisualStyleBackColor = true;
            this._departmentKeybord.Click += _depKeybord_Click;
            this._departmentKeybord.MouseDown += BeginNumIconMouseDown;
            // 
            // _departmentInfoLabel
            // 
            resources.ApplyResources(this._departmentInfoLabel, "_departmentInfoLabel");
            this._departmentInfoLabel.Name = "_departmentInfoLabel";
            this._departmentInfoLabel.MouseDown += BeginNumIconMouseDown;
            // 
            // _sumPanel
            // 
            this._sumPanel.Controls.Add(this._cashLabel);
            this._sumPanel.Controls.Add(this._cashKeybord);
            this._sumPanel.Controls.Add(this._cashIcon);
            this._sumPanel.Controls.Add(this._cashInfoLabel);
            resources.ApplyResources(this._sumPanel, "_sumPanel");
            this._sumPanel.Name = "_sumPanel";
            this._sumPanel.MouseDown += BeginNumIconMouseDown;
            // 
            // _cashLabel
            // 
            resources.ApplyResources(this._cashLabel, "_cashLabel");
            this._cashLabel.BackColor = System.Drawing.Color.White;
            this._cashLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._cashLabel.MaxMoneyValue = ((QuaneRen.Globals.Units.Money)(resources.GetObject("_cashLabel.MaxMoneyValue")));
            this._cashLabel.MoneyValue = ((QuaneRen.Globals.Units.Money)(resources.GetObject("_cashLabel.MoneyValue")));
            this._cashLabel.Name = "_cashLabel";
            this._cashLabel.MouseDown += BeginNumIconMouseDown;
            // 
            // _cashKeybord
            // 
            resources.ApplyResources(this._cashKeybord, "_cashKeybord");
            this._cashKeybord.Cursor = System.Windows.Forms.Cursors.Hand;
            this._cashKeybord.Name = "_cashKeybord";
            this._cashKeybord.TabStop = false;
            this._cashKeybord.UseVisualStyleBackColor = true;
            this._cashKeybord.Click += FlatButton2Click;
            this._cashKeybord.MouseDown += BeginNumIconMouseDown;
            // 
            // _cashIcon
            // 
            resources.ApplyResources(this._cashIcon, "_cashIcon");
            this._cashIcon.Name = "_cashIcon";
            this._cashIcon.TabStop = false;
            this._cashIcon.MouseDown += BeginNumIconMouseDown;
            // 
            // _cashInfoLabel
            // 
            resources.ApplyResources(this._cashInfoLabel, "_cashInfoLabel");
            this._cashInfoLabel.Name = "_cashInfoLabel";
            this._cashInfoLabel.MouseDown += BeginNumIconMouseDown;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this._userPanel);
            this.Name = "ExtRefundSumParamForm";
            this.ChildShowed += ExtReportParamFormChildShowed;
            this.FastKeyPressed += ExtReportParamFormFastKeyPressed;
            this.FormActivated += ExtReportParamFormFormActivated;
            this.FormDeactivated += ExtReportParamFormFormDeactivated;
            this.Controls.SetChildIndex(this.captionPanel, 0);
            this.Controls.SetChildIndex(this.infoPanel, 0);
            this.Controls.SetChildIndex(this.bottomPanel, 0);
            this.Controls.SetChildIndex(_userPanel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.formIcon)).EndInit();
            this.captionPanel.ResumeLayout(false);
            this.infoPanel.ResumeLayout(false);
            _userPanel.ResumeLayout(false);
            _departmentPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(_departmentIcon)).EndInit();
            _sumPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(_cashIcon)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
