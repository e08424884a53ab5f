/*
 * Child form that lets the operator enter a receipt number, reads that receipt's copy from the
 * primary printer and shows it line by line. Digits come from the device manager's keyboard event,
 * which the form subscribes to only while it is active. Each message is marshalled onto the UI
 * thread and added to the number label when its panel is selected. F1 or the OK button checks the
 * number and prints; once the copy is shown, the input panel and OK button are removed and F1
 * closes the form like F2. F3 and F4 move through the panel list, and a click on a panel or its
 * children selects that panel.
 */
using QuantityLabel = QuaneRen.MP2003.CashDesk.Globals.Forms.QuantityLabel;
#region Using directives

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.CashDesk.CashDeskGUI;
using static QuaneRen.MP2003.CashDesk.CashDeskSys.DeviceManager;
using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;
using QuaneRen.MP2003.CashDesk.Globals;
using QuaneRen.MP2003.CashDesk.Globals.Forms;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls;
using QuaneRen.MP2003.Globals.CashDesk;

#endregion

namespace PrinterUserReports
{
    public class ExtReportParamCheckViewForm : ChildBaseForm
    {
        /// <summary>
        /// Signature used to run a keyboard message on the UI thread through Invoke.
        /// </summary>
        private delegate void KeyBoardMessageDelegate(StringMessageEventArgs e);

        private FlatButton _okButton;
        private FlatButton _escButton;
        private Panel _userPanel;
        private Panel _recPanel;
        private PictureBox _recIcon;
        private QuantityLabel _recLabel;
        private ListBox _listViewReciept;
        private Panel _currentPanel;
        private Label _recInfoLabel;
        private FlatButton _virtualKeyboard;
        private FlatButton _flatButtonGoodsReport;
        /// <summary>
        /// True right after a panel is selected. The next keyboard input then resets the number to
        /// zero, so it replaces the value rather than extending it.
        /// </summary>
        private bool _isSelect = true;
        /// <summary>
        /// Panels in F3/F4 order; Init fills it with the receipt panel only.
        /// </summary>
        private readonly ArrayList _panels = new ArrayList();
        /// <summary>
        /// Set once the receipt copy is shown; after that, F1 closes the form instead of printing.
        /// </summary>
        private bool _listViewIsActivity;

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(ExtReportParamCheckViewForm));
            _okButton = new FlatButton();
            _escButton = new FlatButton();
            _virtualKeyboard = new FlatButton();
            _userPanel = new Panel();
            _recPanel = new Panel();
            _flatButtonGoodsReport = new FlatButton();
            _recIcon = new PictureBox();
            _recInfoLabel = new Label();
            _recLabel = new QuantityLabel();
            ((ISupportInitialize)formIcon).BeginInit();
            captionPanel.SuspendLayout();
            infoPanel.SuspendLayout();
            _userPanel.SuspendLayout();
            _recPanel.SuspendLayout();
            ((ISupportInitialize)_recIcon).BeginInit();
            SuspendLayout();
            // 
            // levelIcon
            // 
            resources.ApplyResources(levelIcon, "levelIcon");
            // 
            // captionLabel
            // 
            resources.ApplyResources(captionLabel, "captionLabel");
            // 
            // captionPanel
            // 
            resources.ApplyResources(captionPanel, "captionPanel");
            // 
            // infoPanel
            // 
            infoPanel.Controls.Add(_okButton);
            infoPanel.Controls.Add(_escButton);
            // 
            // _okButton
            // 
            _okButton.Cursor = Cursors.Hand;
            resources.ApplyResources(_okButton, "_okButton");
            _okButton.Name = "_okButton";
            _okButton.TabStop = false;
            _okButton.Click += OkButtonClick;
            // 
            // _escButton
            // 
            _escButton.Cursor = Cursors.Hand;
            resources.ApplyResources(_escButton, "_escButton");
            _escButton.Name = "_escButton";
            _escButton.TabStop = false;
            _escButton.Click += EscButtonClick;
            // 
            // _virtualKeyboard
            // 
            resources.ApplyResources(_virtualKeyboard, "_virtualKeyboard");
            _virtualKeyboard.Cursor = Cursors.Hand;
            _virtualKeyboard.Name = "_virtualKeyboard";
            _virtualKeyboard.TabStop = false;
            _virtualKeyboard.UseVisualStyleBackColor = true;
            _virtualKeyboard.Click += FlatButton1Click;
            _virtualKeyboard.MouseDown += BeginNumIconMouseDown;
            // 
            // _userPanel
            // 
            _userPanel.Controls.Add(_recPanel);
            resources.ApplyResources(_userPanel, "_userPanel");
            _userPanel.Name = "_userPanel";
            // 
            // _recPanel
            // 
            _recPanel.Controls.Add(_flatButtonGoodsReport);
            _recPanel.Controls.Add(_recIcon);
            _recPanel.Controls.Add(_recInfoLabel);
            _recPanel.Controls.Add(_recLabel);
            resources.ApplyResources(_recPanel, "_recPanel");
            _recPanel.Name = "_recPanel";
            _recPanel.MouseDown += BeginNumIconMouseDown;
            // 
            // _flatButtonGoodsReport
            // 
            resources.ApplyResources(_flatButtonGoodsReport, "_flatButtonGoodsReport");
            _flatButtonGoodsReport.Cursor = Cursors.Hand;
            _flatButtonGoodsReport.Name = "_flatButtonGoodsReport";
            _flatButtonGoodsReport.TabStop = false;
            _flatButtonGoodsReport.UseVisualStyleBackColor = true;
            _flatButtonGoodsReport.Click += FlatButton2Click;
            _flatButtonGoodsReport.MouseDown += BeginNumIconMouseDown;
            // 
            // _recIcon
            // 
            resources.ApplyResources(_recIcon, "_recIcon");
            _recIcon.Name = "_recIcon";
            _recIcon.TabStop = false;
            _recIcon.MouseDown += BeginNumIconMouseDown;
            // 
            // _recInfoLabel
            // 
            resources.ApplyResources(_recInfoLabel, "_recInfoLabel");
            _recInfoLabel.Name = "_recInfoLabel";
            _recInfoLabel.MouseDown += BeginNumIconMouseDown;
            // 
            // _recLabel
            // 
            resources.ApplyResources(_recLabel, "_recLabel");
            _recLabel.BackColor = Color.White;
            _recLabel.BorderStyle = BorderStyle.FixedSingle;
            _recLabel.Name = "_recLabel";
            _recLabel.QuantityValue = new Quantity(0, Quantity.QuantityTypes.Universal);
            _recLabel.MouseDown += BeginNumIconMouseDown;
            // 
            // ExtReportParamCheckViewForm
            // 
            resources.ApplyResources(this, "$this");
            Controls.Add(_userPanel);
            Name = "ExtReportParamCheckViewForm";
            FormDeactivated += ExtReportParamFormFormDeactivated;
            FastKeyPressed += ExtReportParamFormFastKeyPressed;
            ChildShowed += ExtReportParamFormChildShowed;
            FormActivated += ExtReportParamFormFormActivated;
            Controls.SetChildIndex(captionPanel, 0);
            Controls.SetChildIndex(infoPanel, 0);
            Controls.SetChildIndex(bottomPanel, 0);
            Controls.SetChildIndex(_userPanel, 0);
            ((ISupportInitialize)formIcon).EndInit();
            captionPanel.ResumeLayout(false);
            infoPanel.ResumeLayout(false);
            _userPanel.ResumeLayout(false);
            _recPanel.ResumeLayout(false);
            ((ISupportInitialize)_recIcon).EndInit();
            ResumeLayout(false);
        }

        public ExtReportParamCheckViewForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Removes the highlight, then restores it only when the receipt panel is the one selected.
        /// It also arms _isSelect so the next input replaces the value.
        /// </summary>
        private void SelectPanel(Panel panel)
        {
            _currentPanel = panel;
            _recInfoLabel.Font = new Font(_recInfoLabel.Font, FontStyle.Regular);
            _recIcon.Visible = false;

            if (panel == _recPanel)
            {
                _recInfoLabel.Font = new Font(_recInfoLabel.Font, FontStyle.Bold);
                _recIcon.Visible = true;
            }

            _isSelect = true;
        }

        private void AddListView(string str)
        {
            _listViewIsActivity = true;
            infoPanel.Controls.Remove(_okButton);
            _userPanel.Controls.Remove(_recPanel);
            _userPanel.Controls.Remove(_listViewReciept);
            _userPanel.Height = (bottomPanel.Top - captionPanel.Bottom);
            _userPanel.Top = captionPanel.Bottom;
            var fonts = new InstalledFontCollection();
            FontFamily[] fontfamily = fonts.Families;
            FontFamily fontConsolas = null;
            // The last installed family whose name contains consol is used; Arial is the fallback.
            foreach (var fontFamily in fontfamily)
            {
                if (fontFamily.Name.ToLower().Contains("consol"))
                    fontConsolas = fontFamily;
            }
            if (fontConsolas == null)
                fontConsolas = new FontFamily("Arial");
            _listViewReciept = new ListBox
            {
                Name = "_listViewReciept",
                Top = _userPanel.Top,
                Height = _userPanel.Height - 50,
                Width = 550,
                Left = (_userPanel.Width - 550)/2,
                Font = new Font(fontConsolas, 10F),
                HorizontalScrollbar = true
            };
            _userPanel.Controls.Add(_listViewReciept);
            // Empty entries are dropped, so blank receipt lines do not appear in the list.
            string[] ss = str.Split(new[] {Environment.NewLine}, StringSplitOptions.RemoveEmptyEntries);
            foreach (string f in ss)
            {
                _listViewReciept.Items.Add(f);
            }
            
            _listViewReciept.Focus();
        }

        private void Init()
        {
            InitFastButton(FastKeys.F3Key, false);
            InitFastButton(FastKeys.F4Key, false);
            InitFastButton(_okButton, FastKeys.F1Key, false, false, true, true);
            InitFastButton(_escButton, FastKeys.F2Key, false, false, true, true);
            captionLabel.Font = new Font(captionLabel.Font.FontFamily, 15);
            captionLabel.Text = CultureStrings.LabelTextCaption;
            RegisterFastKeys();
            _okButton.Text = CultureStrings.OkButtonCaption;
            _recLabel.QuantityValue = new Quantity(0,Quantity.QuantityTypes.Universal);
                
            // Init runs on every ChildShowed, so the list is rebuilt rather than appended to.
            _panels.Clear();
            _userPanel.Visible = true;
            _panels.Add(_recPanel);
            SelectPanel(_recPanel);
        }

        private void Print()
        {
            // The number counts only once the label reports it committed. Otherwise an error is
            // shown and the input panel is selected again.
            if (!_recLabel.IsCommitQuantity )
            {
                domainService.ShowDomainMessage(MessageType.Error, CultureStrings.DateReportNotFind);
                SelectPanel(_recPanel);
                return;
            }
            PrintReport();
        }

        private void Exit()
        {
            ChildHide();
        }

        private void NextParameter()
        {
            // With no current panel, the first panel is chosen; otherwise the one after the
            // current. Nothing changes when the current panel is last, so with the single panel
            // Init adds, F4 has no effect. PreviousParameter mirrors this from the end of the
            // list.
            bool isNext = _currentPanel == null;

            foreach (Panel panel in _panels)
            {
                if (isNext)
                {
                    SelectPanel(panel);
                    return;
                }

                if (_currentPanel == panel)
                    isNext = true;
            }
        }

        private void PreviousParameter()
        {
            bool isPrev = _currentPanel == null;

            for (int index = (_panels.Count - 1); index >= 0; index--)
            {
                var panel = (Panel)(_panels[index]);

                if (isPrev)
                {
                    SelectPanel(panel);
                    return;
                }

                if (_currentPanel == panel)
                    isPrev = true;
            }
        }


        private void PrintReport()
        { 
            domainService.ShowWait("Подождите, идет обмен данными");
            try
            {
                // Non-numeric label text makes the conversion throw, and the catch below reports
                // it like a printer error.
                string str = deviceManager.PrintManager.PrimaryPrinter.ReadRecCopy(Convert.ToInt32(_recLabel.Text));
                // Replies shorter than 20 characters mean no receipt with that number was found,
                // and that message is listed instead. Longer replies are cut at the first U+0003
                // character.
                if (str.Length<20)
                 str = "Чека с номером " + _recLabel.Text + " не обнаружено";
                else
                {
                    str = str.Substring(0);
                    str = str.Split('\u0003')[0];
                }
                AddListView(str); 
            }
            catch (Exception e)
            {
                Log.Write(e);
                domainService.ShowDomainMessage(MessageType.Error, e.Message);
            }
            finally
            {
                // Runs on success and on failure, so the wait indicator never stays up.
                domainService.HideWait();
            }
            
        }    
       
        private void ExtReportParamFormChildShowed(object sender, EventArgs e)
        {
            Init();
        }

        private void ExtReportParamFormFastKeyPressed(object sender, FastKeyPressedEventArgs e)
        {
            CashProfile profile = CashProfile.GetUniqueInstance();
            // Keys are compared with the profile's current mapping. Setting IsCommit marks the key
            // as handled.
            if (e.Key == profile.CashFastKeys[FastKeys.F1Key].Key)
            {
                if (_listViewIsActivity)
                    Exit();
                else
                    Print();
                e.IsCommit = true;
                return;
            }

            if (e.Key == profile.CashFastKeys[FastKeys.F2Key].Key)
            {
                Exit();
                e.IsCommit = true;
                return;
            }

            if (e.Key == profile.CashFastKeys[FastKeys.F3Key].Key)
            {
                PreviousParameter();
                e.IsCommit = true;
                return;
            }

            if (e.Key == profile.CashFastKeys[FastKeys.F4Key].Key)
            {
                NextParameter();
                e.IsCommit = true;
                return;
            }
        }

        private void ExtReportParamFormFormActivated(object sender, EventArgs e)
        {
            // Because the handler is attached only between activation and deactivation, messages
            // raised while another form is active do not reach this label.
            deviceManager.KeyBoardMessage +=
                DeviceManagerKeyBoardMessage;
        }

        private void ExtReportParamFormFormDeactivated(object sender, EventArgs e)
        {
            deviceManager.KeyBoardMessage -=
                DeviceManagerKeyBoardMessage;
        }

        private void OkButtonClick(object sender, EventArgs e)
        {
            Print();
        }

        private void EscButtonClick(object sender, EventArgs e)
        {
            Exit();
        }

        private void KeyBoardMessage(StringMessageEventArgs e)
        {
            // Input is ignored unless the receipt panel is selected, but _isSelect is cleared
            // either way.
            if (_currentPanel == _recPanel)
            {
                if (_isSelect == true)
                    _recLabel.QuantityValue = new Quantity(0,Quantity.QuantityTypes.Universal);
                _recLabel.AddString(e.Message);
            }

            _isSelect = false;
        }

        private void DeviceManagerKeyBoardMessage(object sender, StringMessageEventArgs e)
        {
            var del = new KeyBoardMessageDelegate(KeyBoardMessage);
            // Invoke runs KeyBoardMessage on the thread that owns the form and blocks the caller
            // until it finishes.
            Invoke(del, new object[] { e });
        }

        private void FlatButton1Click(object sender, EventArgs e)
        {
        }

        private void FlatButton2Click(object sender, EventArgs e)
        {
            domainService.VirtualQuantityKeyboard(_recLabel.QuantityValue);
        }

        private void BeginNumIconMouseDown(object sender, MouseEventArgs e)
        {
            // A click on a listed panel selects it directly. A click on a control inside a panel
            // selects that parent panel.
            if (_panels.Contains(sender))
            {
                SelectPanel((Panel)sender);
                return;
            }

            var control = sender as Control;
            if (control == null)
                return;

            var panel = control.Parent as Panel;
            if (panel != null)
                SelectPanel(panel);
        }
       
    }
}
