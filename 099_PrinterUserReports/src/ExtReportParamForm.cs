/*
 * A child cash-desk form that collects a begin and end date-time and sends them to the print
 * manager as a user report. Each time it is shown, it registers the Ok, Esc, Plus and Minus fast
 * keys, sets the dates to the start and end of today, and selects the begin-date panel. While the
 * form is active, alphanumeric device input is marshalled to the UI thread and typed into the date
 * of the selected panel. Plus, Minus or mouse clicks move the selection between the two panels. Ok
 * checks both dates, prints the report chosen by ReportType and hides the form; Esc only hides it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QuaneRen.Globals;
using QuaneRen.MP2003.CashDesk.CashDeskGUI;
using QuaneRen.MP2003.CashDesk.CashDeskSys;
using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;
using QuaneRen.MP2003.CashDesk.Globals;
using QuaneRen.MP2003.CashDesk.Globals.Forms;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls;
using QuaneRen.MP2003.Globals.CashDesk;

namespace PrinterUserReports
{
    /// <summary>
    /// Форма ввода даты отчета
    /// </summary>
    public class ExtReportParamForm : ChildBaseForm
    {
        private FlatButton _okButton;
        private FlatButton _escButton;
        private Panel _datePanel;
        private Panel _beginDatePanel;
        private PictureBox _beginDateIcon;
        private DateTimeLabel _beginDateLabel;
        private Panel _endDatePanel;
        private PictureBox _endDateIcon;
        private DateTimeLabel _endDateLabel;
        private ExtReportType _reportType;
        /// <summary>
        /// Panel whose date receives keyboard input; null until Init first calls SelectPanel.
        /// </summary>
        private Panel _currentPanel;
        private Label _endDateInfoLabel;
        private Label _beginDateInfoLabel;
        private FlatButton _virtualKeyboard;
        private FlatButton _flatButtonGoodsReport;

        /// <summary>
        /// Конструктор класса ExtReportParamForm
        /// </summary>
        public ExtReportParamForm()
        {
            InitializeComponent();
        }

        #region Код, созданный конструктором форм

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ExtReportParamForm));
            _okButton = new FlatButton();
            _escButton = new FlatButton();
            _virtualKeyboard = new FlatButton();
            _datePanel = new Panel();
            _endDatePanel = new Panel();
            _flatButtonGoodsReport = new FlatButton();
            _endDateIcon = new PictureBox();
            _endDateInfoLabel = new Label();
            _endDateLabel = new DateTimeLabel();
            _beginDatePanel = new Panel();
            _beginDateIcon = new PictureBox();
            _beginDateInfoLabel = new Label();
            _beginDateLabel = new DateTimeLabel();
            ((ISupportInitialize) formIcon).BeginInit();
            captionPanel.SuspendLayout();
            infoPanel.SuspendLayout();
            _datePanel.SuspendLayout();
            _endDatePanel.SuspendLayout();
            ((ISupportInitialize) _endDateIcon).BeginInit();
            _beginDatePanel.SuspendLayout();
            ((ISupportInitialize) _beginDateIcon).BeginInit();
            SuspendLayout();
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
            _okButton.Click += new EventHandler(OkButtonClick);
            // 
            // _escButton
            // 
            _escButton.Cursor = Cursors.Hand;
            resources.ApplyResources(_escButton, "_escButton");
            _escButton.Name = "_escButton";
            _escButton.TabStop = false;
            _escButton.Click += new EventHandler(EscButtonClick);
            // 
            // _virtualKeyboard
            // 
            resources.ApplyResources(_virtualKeyboard, "_virtualKeyboard");
            _virtualKeyboard.Cursor = Cursors.Hand;
            _virtualKeyboard.Name = "_virtualKeyboard";
            _virtualKeyboard.TabStop = false;
            _virtualKeyboard.UseVisualStyleBackColor = true;
            _virtualKeyboard.Click += new EventHandler(FlatButton1Click);
            _virtualKeyboard.MouseDown += new MouseEventHandler(BeginNumIconMouseDown);
            // 
            // _datePanel
            // 
            _datePanel.Controls.Add(_endDatePanel);
            _datePanel.Controls.Add(_beginDatePanel);
            resources.ApplyResources(_datePanel, "_datePanel");
            _datePanel.Name = "_datePanel";
            // 
            // _endDatePanel
            // 
            _endDatePanel.Controls.Add(_flatButtonGoodsReport);
            _endDatePanel.Controls.Add(_endDateIcon);
            _endDatePanel.Controls.Add(_endDateInfoLabel);
            _endDatePanel.Controls.Add(_endDateLabel);
            resources.ApplyResources(_endDatePanel, "_endDatePanel");
            _endDatePanel.Name = "_endDatePanel";
            _endDatePanel.MouseDown += new MouseEventHandler(BeginNumIconMouseDown);
            // 
            // _flatButtonGoodsReport
            // 
            resources.ApplyResources(_flatButtonGoodsReport, "_flatButton3");
            _flatButtonGoodsReport.Cursor = Cursors.Hand;
            _flatButtonGoodsReport.Name = "_flatButtonGoodsReport";
            _flatButtonGoodsReport.TabStop = false;
            _flatButtonGoodsReport.UseVisualStyleBackColor = true;
            _flatButtonGoodsReport.Click += new EventHandler(FlatButton2Click);
            _flatButtonGoodsReport.MouseDown += new MouseEventHandler(BeginNumIconMouseDown);
            // 
            // _endDateIcon
            // 
            resources.ApplyResources(_endDateIcon, "_endDateIcon");
            _endDateIcon.Name = "_endDateIcon";
            _endDateIcon.TabStop = false;
            _endDateIcon.MouseDown += new MouseEventHandler(BeginNumIconMouseDown);
            // 
            // _endDateInfoLabel
            // 
            resources.ApplyResources(_endDateInfoLabel, "_endDateInfoLabel");
            _endDateInfoLabel.Name = "_endDateInfoLabel";
            _endDateInfoLabel.MouseDown += new MouseEventHandler(BeginNumIconMouseDown);
            // 
            // _endDateLabel
            // 
            resources.ApplyResources(_endDateLabel, "_endDateLabel");
            _endDateLabel.BackColor = Color.White;
            _endDateLabel.BorderStyle = BorderStyle.FixedSingle;
            _endDateLabel.DateValue = new DateTime(2006, 5, 22, 14, 33, 32, 921);
            _endDateLabel.Name = "_endDateLabel";
            _endDateLabel.MouseDown += new MouseEventHandler(BeginNumIconMouseDown);
            // 
            // _beginDatePanel
            // 
            _beginDatePanel.Controls.Add(_virtualKeyboard);
            _beginDatePanel.Controls.Add(_beginDateIcon);
            _beginDatePanel.Controls.Add(_beginDateInfoLabel);
            _beginDatePanel.Controls.Add(_beginDateLabel);
            resources.ApplyResources(_beginDatePanel, "_beginDatePanel");
            _beginDatePanel.Name = "_beginDatePanel";
            _beginDatePanel.MouseDown += new MouseEventHandler(BeginNumIconMouseDown);
            // 
            // _beginDateIcon
            // 
            resources.ApplyResources(_beginDateIcon, "_beginDateIcon");
            _beginDateIcon.Name = "_beginDateIcon";
            _beginDateIcon.TabStop = false;
            _beginDateIcon.MouseDown += new MouseEventHandler(BeginNumIconMouseDown);
            // 
            // _beginDateInfoLabel
            // 
            resources.ApplyResources(_beginDateInfoLabel, "_beginDateInfoLabel");
            _beginDateInfoLabel.Name = "_beginDateInfoLabel";
            _beginDateInfoLabel.MouseDown += new MouseEventHandler(BeginNumIconMouseDown);
            // 
            // _beginDateLabel
            // 
            resources.ApplyResources(_beginDateLabel, "_beginDateLabel");
            _beginDateLabel.BackColor = Color.White;
            _beginDateLabel.BorderStyle = BorderStyle.FixedSingle;
            _beginDateLabel.DateValue = new DateTime(2006, 5, 22, 14, 33, 32, 921);
            _beginDateLabel.Name = "_beginDateLabel";
            _beginDateLabel.MouseDown += new MouseEventHandler(BeginNumIconMouseDown);
            // 
            // ExtReportParamForm
            // 
            resources.ApplyResources(this, "$this");
            Controls.Add(_datePanel);
            Name = "ExtReportParamForm";
            FormDeactivated += new CashDeskBaseForm.FormDeactivatedEventHandler(ExtReportParamFormFormDeactivated);
            FastKeyPressed += new CashDeskBaseForm.FastKeyPressedEventHandler(ExtReportParamFormFastKeyPressed);
            ChildShowed += new ChildBaseForm.ChildShowedEventHandler(ExtReportParamFormChildShowed);
            FormActivated += new CashDeskBaseForm.FormActivatedEventHandler(ExtReportParamFormFormActivated);
            Controls.SetChildIndex(_datePanel, 0);
            ((ISupportInitialize) formIcon).EndInit();
            captionPanel.ResumeLayout(false);
            infoPanel.ResumeLayout(false);
            _datePanel.ResumeLayout(false);
            _endDatePanel.ResumeLayout(false);
            ((ISupportInitialize) _endDateIcon).EndInit();
            _beginDatePanel.ResumeLayout(false);
            ((ISupportInitialize) _beginDateIcon).EndInit();
            ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Clears the bold font and icon on both panels, then highlights only the chosen one. Any
        /// other panel still becomes current but shows no highlight. Setting _isSelect makes the
        /// next keyboard message replace the date rather than append to it.
        /// </summary>
        private void SelectPanel(Panel panel)
        {
            _currentPanel = panel;
            _beginDateInfoLabel.Font = new Font(_beginDateInfoLabel.Font, FontStyle.Regular);
            _endDateInfoLabel.Font = new Font(_endDateInfoLabel.Font, FontStyle.Regular);
            _beginDateIcon.Visible = false;
            _endDateIcon.Visible = false;

            if(panel == _beginDatePanel)
            {
                _beginDateInfoLabel.Font = new Font(_beginDateInfoLabel.Font, FontStyle.Bold);
                _beginDateIcon.Visible = true;
            }
            else if(panel == _endDatePanel)
            {
                _endDateInfoLabel.Font = new Font(_endDateInfoLabel.Font, FontStyle.Bold);
                _endDateIcon.Visible = true;
            }
            _isSelect = true;
        }

        private void Init()
        {
            InitFastButton(FastKeys.Plus, false);
            InitFastButton(FastKeys.Minus, false);
            InitFastButton(_okButton, FastKeys.Ok, false, false, true, true);
            InitFastButton(_escButton, FastKeys.Esc, false, false, true, true);
            RegisterFastKeys();

            DateTime dateTime = DateTime.Now;
            // Subtracts hours, minutes and seconds but not milliseconds, so at 14:33:32.921 this
            // gives 00:00:00.921 of today.
            _beginDateLabel.DateValue = dateTime.AddHours(-dateTime.Hour).AddMinutes(-dateTime.Minute).AddSeconds(-dateTime.Second);

            // Reads the clock again; at 14:33:32 the offsets give -14+23 = +9 hours and -33+59 =
            // +26 minutes, so the result is 23:59:00 of the same day.
            _endDateLabel.DateValue = DateTime.Now.AddHours(-dateTime.Hour + 23).AddMinutes(-dateTime.Minute + 59).AddSeconds(-dateTime.Second);

            // Init runs on every ChildShowed, so the list is rebuilt to hold just the two panels
            // in begin, end order, which Next/PreviousParameter rely on.
            _panels.Clear();
            _datePanel.Visible = false;//Нужно для обновления контейнера

            _datePanel.Visible = true;
            _panels.Add(_beginDatePanel);
            _panels.Add(_endDatePanel);

            SelectPanel(_beginDatePanel);
        }

        private void Print()
        {
            // The first date not committed is reselected and an error shown; the form stays open
            // so the user can re-enter it.
            if(!_beginDateLabel.IsCommitDate)
            {
                domainService.ShowDomainMessage(MessageType.Error, CultureStrings.DateReportNotFind);
                SelectPanel(_beginDatePanel);
                return;
            }

            if(!_endDateLabel.IsCommitDate)
            {
                domainService.ShowDomainMessage(MessageType.Error, CultureStrings.DateReportNotFind);
                SelectPanel(_endDatePanel);
                return;
            }

            // Maps the report type to ids 1, 2 or 3 and passes the dates as a two-element array,
            // begin first. Any other type prints nothing, but the form is still hidden.
            if(ReportType == ExtReportType.ReportSale)
                PrintReport(1, new DateTime[]
                                   {_beginDateLabel.DateValue, _endDateLabel.DateValue});
            else if(ReportType == ExtReportType.ReportCashiers)
                PrintReport(2, new DateTime[]
                                   {_beginDateLabel.DateValue, _endDateLabel.DateValue});
            else if(ReportType == ExtReportType.ReportDepartment)
                PrintReport(3, new DateTime[]
                                   {_beginDateLabel.DateValue, _endDateLabel.DateValue});

            // Also reached when printing failed, because PrintReport handles its own exceptions.
            ChildHide();
        }

        private void Exit()
        {
            ChildHide();
        }

        /// <summary>
        /// Выбрать следующий параметр формы
        /// </summary>
        private void NextParameter()
        {
            // With no current panel the first one is taken; otherwise the panel after the current
            // one is selected. There is no wrap: from the end panel nothing changes.
            bool IsNext = _currentPanel == null;
            foreach(Panel pan in _panels)
            {
                if(IsNext)
                {
                    SelectPanel(pan);
                    return;
                }
                if(_currentPanel == pan)
                    IsNext = true;
            }
        }

        /// <summary>
        /// Выбрать предыдущий параметр формы
        /// </summary>
        private void PreviousParameter()
        {
            // Mirrors NextParameter from the end of the list, so from the begin panel nothing
            // changes.
            bool IsNext = _currentPanel == null;
            for(int i = _panels.Count - 1; i >= 0; i--)
            {
                Panel pan = (Panel) _panels[i];
                if(IsNext)
                {
                    SelectPanel(pan);
                    return;
                }
                if(_currentPanel == pan)
                    IsNext = true;
            }
        }

        /// <summary>
        /// Печать отчета
        /// </summary>
        /// <param name="reportId">Идентификатор отчета</param>
        private void PrintReport(int reportId, object parameters)
        {
            // The wait indicator is hidden in finally, even when printing throws; errors are
            // logged and shown as a message, not rethrown.
            domainService.ShowWait(CultureStrings.ReportPrinting);
            try
            {
                deviceManager.PrintManager.PrintUserReport(reportId, parameters);
            }
            catch(Exception ex)
            {
                Log.Write(ex, null);
                domainService.ShowDomainMessage(MessageType.Error, ex.Message);
            }
            finally
            {
                domainService.HideWait();
            }
        }

        #region Обработчики событий формы

        private void ExtReportParamFormChildShowed(object sender, EventArgs e)
        {
            Init();
        }

        private void ExtReportParamFormFastKeyPressed(object sender, FastKeyPressedEventArgs e)
        {
            // Keys are compared with the profile's configured fast keys. Plus moves back and Minus
            // moves forward, and only these four keys set IsCommit.
            CashProfile cashProfile = CashProfile.GetUniqueInstance();

            if(e.Key == cashProfile.CashFastKeys[FastKeys.Ok].Key)
            {
                Print();
                e.IsCommit = true;
            }
            else if(e.Key == cashProfile.CashFastKeys[FastKeys.Esc].Key)
            {
                Exit();
                e.IsCommit = true;
            }
            else if(e.Key == cashProfile.CashFastKeys[FastKeys.Plus].Key)
            {
                PreviousParameter();
                e.IsCommit = true;
            }
            else if(e.Key == cashProfile.CashFastKeys[FastKeys.Minus].Key)
            {
                NextParameter();
                e.IsCommit = true;
            }
        }

        private void ExtReportParamFormFormActivated(object sender, EventArgs e)
        {
            // Added on activation and removed on deactivation, so device input reaches this form
            // only while it is active.
            deviceManager.KeyBoardMessage += DeviceManagerKeyBoardMessage;
        }

        private void ExtReportParamFormFormDeactivated(object sender, EventArgs e)
        {
            deviceManager.KeyBoardMessage -= DeviceManagerKeyBoardMessage;
        }

        private void OkButtonClick(object sender, EventArgs e)
        {
            Print();
        }

        private void EscButtonClick(object sender, EventArgs e)
        {
            Exit();
        }

        #endregion

        #region Свойства класса

        public ExtReportType ReportType
        {
            set
            {
                _reportType = value;
            }
            get
            {
                return _reportType;
            }
        }

        #endregion

        #region Обработчик буквенно-цифрового устройства ввода

        /// <summary>
        /// True right after a panel is selected; the first keystroke then resets that date to now
        /// before appending the typed text.
        /// </summary>
        private bool _isSelect = true;
        private readonly System.Collections.ArrayList _panels = new System.Collections.ArrayList();

        /// <summary>
        /// Буквенно-цифровое устройство ввода
        /// </summary>
        /// <param name="e">Сообщение с клавиатуры</param>
        private void KeyBoardMessage(DeviceManager.StringMessageEventArgs e)
        {
            // If no date panel is current, nothing is typed, but _isSelect is still cleared.
            if(_currentPanel == _beginDatePanel)
            {
                if(_isSelect)
                    _beginDateLabel.DateValue = DateTime.Now;
                _beginDateLabel.AddString(e.Message);
            }
            else if(_currentPanel == _endDatePanel)
            {
                if(_isSelect)
                    _endDateLabel.DateValue = DateTime.Now;
                _endDateLabel.AddString(e.Message);
            }
            _isSelect = false;
        }

        private delegate void KeyBoardMessageDelegate(DeviceManager.StringMessageEventArgs e);

        private void DeviceManagerKeyBoardMessage(object sender, DeviceManager.StringMessageEventArgs e)
        {
            // Invoke runs KeyBoardMessage on the thread that owns the form and waits for it, so
            // the labels are changed only on the UI thread.
            KeyBoardMessageDelegate del = KeyBoardMessage;
            Invoke(del, new object[] {e});
        }

        #endregion

        private void FlatButton1Click(object sender, EventArgs e)
        {
            // This button sits in the begin panel, and its MouseDown selects that panel before the
            // click opens the numeric on-screen keyboard.
            domainService.VirtualNumberKeyboard(0);
        }

        private void FlatButton2Click(object sender, EventArgs e)
        {
            // Sits in the end panel, so its MouseDown selects the end date before the click opens
            // the full on-screen keyboard.
            domainService.VirtualKeyboard(false);
        }

        private void BeginNumIconMouseDown(object sender, MouseEventArgs e)
        {
            // The panels themselves are in _panels; for any other control, its direct parent panel
            // is selected.
            if(_panels.Contains(sender))
            {
                SelectPanel((Panel) sender);
                return;
            }
            Control control = sender as Control;
            if(control == null)
                return;
            Panel panel = control.Parent as Panel;
            if(panel != null)
                SelectPanel(panel);
        }
    }
}
