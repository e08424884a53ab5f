/*
 * Shows a cash-desk menu of printer user reports and sends each choice to a follow-up form. The
 * goods, cashiers and department reports each open an ExtReportParamForm with a different
 * ExtReportType. A receipt view is offered only when the primary printer supports reading receipt
 * copies, and a refund-sum dialog opens after permission and shift checks. Buttons and number keys
 * call the same private methods. Init runs each time ChildShowed fires and binds the fast keys.
 * The refund path reports its start, success or failure through EventCenter events that share one
 * Hashtable.
 */
#region using...

using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using QuaneRen.Devices.Printers;
using QuaneRen.Globals;
using QuaneRen.Globals.DataGridStyles;
using QuaneRen.MP2003.CashDesk.CashDeskGUI;
using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;
using QuaneRen.MP2003.CashDesk.Globals;
using QuaneRen.MP2003.CashDesk.Globals.Exceptions;
using QuaneRen.MP2003.CashDesk.Globals.Forms;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls;
using QuaneRen.MP2003.Globals.CashDesk;

using FastKeys = QuaneRen.MP2003.Globals.CashDesk.FastKeys;
using FastKey = QuaneRen.MP2003.CashDesk.Globals.CashProfile.FastKey;
using Money = QuaneRen.Globals.Units.Money;
using CashDeskSysStrings = QuaneRen.MP2003.CashDesk.CashDeskSys.CashDeskSysStrings;
using EventCenter = QuaneRen.MP2003.CashDesk.CashDeskSys.EventCenter;

#endregion

namespace PrinterUserReports
{
    public class PrinterUserRepotrsForm : ChildBaseForm
    {
        /// <summary>
        /// These panels only lay out and group the buttons and hold no state of their own.
        /// </summary>
        private Panel _panel6;
        private Panel _panel7;
        private Panel _panel1;
        private Panel _panel4;
        private Panel _panel3;
        private Panel _panel2;
        private FlatButton _btnReportGoods;
        private FlatButton _btnReportOperation;
        private FlatButton _btnReportCheckView;
        private FlatButton _btnReportDepartment;
        private Panel _panel5;
        private FlatButton _btnRefundSumDepartment;
        private FlatButton _exitButton;

        #region Initialize

        /// <summary>
        /// Texts, sizes and positions come from the form's resources. The last steps hook
        /// FastKeyPressed and ChildShowed, so key handling and Init depend on the base form raising
        /// those events.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(
                typeof(PrinterUserRepotrsForm));

            _exitButton = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            _btnReportCheckView = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            _panel6 = new Panel();
            _panel7 = new Panel();
            _panel1 = new Panel();
            _btnReportDepartment = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            _btnReportOperation = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            _btnReportGoods = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            _panel5 = new Panel();
            _panel4 = new Panel();
            _panel3 = new Panel();
            _panel2 = new Panel();
            _btnRefundSumDepartment = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            ((System.ComponentModel.ISupportInitialize)(formIcon)).BeginInit();
            captionPanel.SuspendLayout();
            _panel7.SuspendLayout();
            _panel1.SuspendLayout();
            SuspendLayout();
            // 
            // captionLabel
            // 
            resources.ApplyResources(captionLabel, "captionLabel");
            // 
            // formIcon
            // 
            resources.ApplyResources(formIcon, "formIcon");
            // 
            // bottomPanel
            // 
            resources.ApplyResources(bottomPanel, "bottomPanel");
            // 
            // infoPanel
            // 
            resources.ApplyResources(infoPanel, "infoPanel");
            // 
            // _exitButton
            // 
            _exitButton.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(_exitButton, "_exitButton");
            _exitButton.Name = "_exitButton";
            _exitButton.TabStop = false;
            _exitButton.Click += new System.EventHandler(ExitButtonClick);
            // 
            // _btnReportCheckView
            // 
            _btnReportCheckView.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(_btnReportCheckView, "_btnReportCheckView");
            _btnReportCheckView.Name = "_btnReportCheckView";
            _btnReportCheckView.TabStop = false;
            _btnReportCheckView.Click += new System.EventHandler(BtnReportCheckViewClick);
            // 
            // _panel6
            // 
            resources.ApplyResources(_panel6, "_panel6");
            _panel6.Name = "_panel6";
            // 
            // _panel7
            // 
            _panel7.Controls.Add(_exitButton);
            resources.ApplyResources(_panel7, "_panel7");
            _panel7.Name = "_panel7";
            // 
            // _panel1
            // 
            _panel1.Controls.Add(_btnRefundSumDepartment);
            _panel1.Controls.Add(_btnReportCheckView);
            _panel1.Controls.Add(_btnReportDepartment);
            _panel1.Controls.Add(_btnReportOperation);
            _panel1.Controls.Add(_btnReportGoods);
            _panel1.Controls.Add(_panel5);
            _panel1.Controls.Add(_panel4);
            _panel1.Controls.Add(_panel3);
            _panel1.Controls.Add(_panel2);
            resources.ApplyResources(_panel1, "_panel1");
            _panel1.Name = "_panel1";
            // 
            // _btnReportDepartment
            // 
            _btnReportDepartment.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(_btnReportDepartment, "_btnReportDepartment");
            _btnReportDepartment.Name = "_btnReportDepartment";
            _btnReportDepartment.TabStop = false;
            _btnReportDepartment.Click += new System.EventHandler(BtnReportDepartmentClick);
            // 
            // _btnReportOperation
            // 
            _btnReportOperation.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(_btnReportOperation, "_btnReportOperation");
            _btnReportOperation.Name = "_btnReportOperation";
            _btnReportOperation.TabStop = false;
            _btnReportOperation.Click += new System.EventHandler(BtnReportOperationClick);
            // 
            // _btnReportGoods
            // 
            _btnReportGoods.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(_btnReportGoods, "_btnReportGoods");
            _btnReportGoods.Name = "_btnReportGoods";
            _btnReportGoods.TabStop = false;
            _btnReportGoods.Click += new System.EventHandler(BtnReportGoodsClick);
            // 
            // _panel5
            // 
            resources.ApplyResources(_panel5, "_panel5");
            _panel5.Name = "_panel5";
            // 
            // _panel4
            // 
            resources.ApplyResources(_panel4, "_panel4");
            _panel4.Name = "_panel4";
            // 
            // _panel3
            // 
            resources.ApplyResources(_panel3, "_panel3");
            _panel3.Name = "_panel3";
            // 
            // _panel2
            // 
            resources.ApplyResources(_panel2, "_panel2");
            _panel2.Name = "_panel2";
            // 
            // _btnRefundSumDepartment
            // 
            _btnRefundSumDepartment.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(_btnRefundSumDepartment, "_btnRefundSumDepartment");
            _btnRefundSumDepartment.Name = "_btnRefundSumDepartment";
            _btnRefundSumDepartment.TabStop = false;
            _btnRefundSumDepartment.Click += new System.EventHandler(BtnRefundCheckClick);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            Controls.Add(_panel1);
            Controls.Add(_panel7);
            Controls.Add(_panel6);
            Name = "PrinterUserRepotrsForm";
            FastKeyPressed += PrinterUserRepotrsFormFastKeyPressed;
            ChildShowed += PrinterUserRepotrsFormChildShowed;
            Controls.SetChildIndex(captionPanel, 0);
            Controls.SetChildIndex(infoPanel, 0);
            Controls.SetChildIndex(bottomPanel, 0);
            Controls.SetChildIndex(_panel6, 0);
            Controls.SetChildIndex(_panel7, 0);
            Controls.SetChildIndex(_panel1, 0);
            ((System.ComponentModel.ISupportInitialize)(formIcon)).EndInit();
            captionPanel.ResumeLayout(false);
            _panel7.ResumeLayout(false);
            _panel1.ResumeLayout(false);
            ResumeLayout(false);

        }

        #endregion
      
        #region Constructor and Desctructor

        /// <summary>
        /// Only builds the controls. Fast keys and the printer feature check are not set up until
        /// ChildShowed runs Init.
        /// </summary>
        public PrinterUserRepotrsForm()
        {
            InitializeComponent();
        }

        #endregion

        #region Methods

        private void Init()
        {
            // Keys D1 to D5 set here match the branches in PrinterUserRepotrsFormFastKeyPressed,
            // so a key change must be made in both places.
            InitFastButton(_btnReportGoods, new FastKey(1001,
                Keys.D1,
                "Отчет по товарам", "Печатает на принтер отчет по товарам."),
                false, false);

            InitFastButton(_btnReportOperation, new FastKey(1002,
                Keys.D2,
                "Отчет по кассирам", "Печатает на принтер отчет по кассирам."),
                false, false);

            InitFastButton(_btnReportDepartment, new FastKey(1003,
                Keys.D3,
                "Отчет по секциям", "Печатает на принтер отчет по секциям."),
                false, false);

            // The receipt view depends on the primary printer being able to read receipt copies.
            // The key handler repeats this check for D4.
            if (deviceManager.PrintManager.PrimaryPrinter.Features.IsReadRecCopy == true)
            {
                InitFastButton(_btnReportCheckView, new FastKey(1004,
                    Keys.D4,
                    "Просмотр чека", "Выводит на экран выбранный чек."),
                    false, false);
            }
            else
            {
                // When the printer lacks the feature, the button is hidden instead of bound, so it
                // can't be clicked.
                _btnReportCheckView.Visible = false;
            }
            InitFastButton(_btnRefundSumDepartment, new FastKey(1006,
                Keys.D5,
                "Возврат суммы", "Печатает чек возврата."),
                false, false);


            InitFastButton(_exitButton, new FastKey(1005,
                Keys.Left,
                CultureStrings.ExitDesc, CultureStrings.ExitExDesc), false, false, true, false);

            // The profile's Back key is set up here without a button, and the key handler also
            // treats it as exit.
            InitFastButton(FastKeys.Back, false);
            // Comes after all the InitFastButton calls.
            RegisterFastKeys();
        }

        private void PrintReportGoods()
        {
            // ReportGoods has the same value, 0, as ReportSale, so this form gets the sale report
            // type too.
            var reportParamWnd = new ExtReportParamForm {ReportType = ExtReportType.ReportGoods};

            reportParamWnd.ChildShow(ChildInfo);
        }

        private void PrintReportOperation()
        {
            var reportParamWnd = new ExtReportParamForm {ReportType = ExtReportType.ReportCashiers};

            reportParamWnd.ChildShow(ChildInfo);
        }

        private void PrintReportDepartment()
        {
            var reportParamWnd = new ExtReportParamForm {ReportType = ExtReportType.ReportDepartment};

            reportParamWnd.ChildShow(ChildInfo);
        }

        private void PrintReportCheckView()
        {
            // If the cashier lacks this permission, nothing is shown and no message appears.
            if (domainService.CheckPermission(CashierPermissions.PrintRecCopyRepots))
            {
                var checkViewWnd = new ExtReportParamCheckViewForm();
                checkViewWnd.ChildShow(ChildInfo);
            }
        }

        private void PrintRefundCheck()
        {
            // One table carries the message for every event sent in this call.
            var eventArgs = new Hashtable();
            try
            {
                // The start event is sent before the permission check, so every attempt is
                // reported, even a denied one.
                EventCenter.SendEvent(CashDeskEvents.PrinterUserReports_PrintRefundCheck, eventArgs);

                if (
                    domainService.CheckPermission(CashierPermissions.
                        PrinterUserReports_PrintRefund))
                {
                    try
                    {
                        // A SessId below 1 counts as no open cashier shift. The exception is
                        // handled by the inner catch just below.
                        if (domainService.SessionInfo.SessId < 1)
                        {
                            throw new MPDomainException("Смена кассира не открыта!");
                        }

                        // A zero sales sum on the primary printer only shows a warning and
                        // returns. No Ok or Error event is sent in that case.
                        if (deviceManager.PrintManager.PrimaryPrinter.SalesSum == new Money(0))
                        {
                            domainService.ShowDomainMessage(MessageType.Warning, "Для осуществления возврата требуется провести хотя бы, одну операцию продажи!");
                            return;
                        }
                    }
                    catch (MPDomainException dex)
                    {
                        // Sends the exception text with the error event, then shows it to the
                        // cashier followed by the sales notice.
                        eventArgs.Add(CashDeskEventInfo.Message, dex.Message);
                        EventCenter.SendEvent(CashDeskEvents.
                            PrinterUserReports_PrintRefundCheck_Error, eventArgs);

                        domainService.ShowDomainMessage(MessageType.Error, dex.Message + " Для осуществления возврата требуется провести хотя бы, одну операцию продажи!");
                        return;
                    }

                    var refundSumParamForm = new ExtRefundSumParamForm();
                    // The Ok event is sent only after ChildShow returns. An exception while
                    // showing the dialog goes to the outer catch instead.
                    refundSumParamForm.ChildShow(ChildInfo);

                    EventCenter.SendEvent(CashDeskEvents.
                        PrinterUserReports_PrintRefundCheck_Ok, eventArgs);
                }
                else
                {
                    // A denied permission gets an error event with a string from
                    // CashDeskSysStrings, but no message box.
                    eventArgs.Add(CashDeskEventInfo.Message, CashDeskSysStrings.GetString(17));
                    EventCenter.SendEvent(CashDeskEvents.
                        PrinterUserReports_PrintRefundCheck_Error, eventArgs);
                }
            }
            catch (Exception exc)
            {
                // Any other failure is logged, sent as an error event and shown to the cashier.
                Log.Write(exc, this);
                eventArgs.Add(CashDeskEventInfo.Message, exc.Message);
                EventCenter.SendEvent(CashDeskEvents.
                    PrinterUserReports_PrintRefundCheck_Error, eventArgs);

                domainService.ShowDomainMessage(MessageType.Error, exc.Message);
            }
        }

        private void Exit()
        {
            ChildHide();
        }

        #endregion

        #region Event Handlers

        private void ExitButtonClick(object sender, EventArgs e)
        {
            Exit();
        }

        private void BtnReportGoodsClick(object sender, EventArgs e)
        {
            PrintReportGoods();
        }

        private void BtnReportOperationClick(object sender, EventArgs e)
        {
            PrintReportOperation();
        }

        private void BtnReportCheckViewClick(object sender, EventArgs e)
        {
            PrintReportCheckView();
        }

        private void BtnReportDepartmentClick(object sender, EventArgs e)
        {
            PrintReportDepartment();
        }

        private void BtnRefundCheckClick(object sender, EventArgs e)
        {
            PrintRefundCheck();
        }

        /// <summary>
        /// Each matching branch sets IsCommit to mark the key as handled and returns, so at most
        /// one action runs per key.
        /// </summary>
        private void PrinterUserRepotrsFormFastKeyPressed(object sender, FastKeyPressedEventArgs e)
        {
            CashProfile cashProfile = CashProfile.GetUniqueInstance();

            if (e.Key == Keys.D1)
            {
                PrintReportGoods();
                e.IsCommit = true;
                return;
            }

            if (e.Key == Keys.D2)
            {
                PrintReportOperation();
                e.IsCommit = true;
                return;
            }

            if (e.Key == Keys.D3)
            {
                PrintReportDepartment();
                e.IsCommit = true;
                return;
            }

            // With the printer feature missing, D4 falls through to the later checks and does
            // nothing here.
            if (e.Key == Keys.D4 && deviceManager.PrintManager.PrimaryPrinter.Features.IsReadRecCopy == true)
            {
                PrintReportCheckView();
                e.IsCommit = true;
                return;
            }

            if (e.Key == Keys.D5)
            {
                PrintRefundCheck();
                e.IsCommit = true;
                return;
            }

            if (e.Key == Keys.Left)
            {
                Exit();
                e.IsCommit = true;
                return;
            }

            // The Back key comes from the cash profile at run time. Like Left, it closes the form.
            if (e.Key == cashProfile.CashFastKeys[FastKeys.Back].Key)
            {
                Exit();
                e.IsCommit = true;
                return;
            }
        }

        private void PrinterUserRepotrsFormChildShowed(object sender, EventArgs e)
        {
            Init();
        }

        #endregion
    }
}
