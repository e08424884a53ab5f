/*
 * Shows a report in an embedded FastReport preview control and lets the user print it or close the
 * view. When the form raises ChildShowed, Init binds the function keys and takes the report from
 * the controller. It attaches the report to the preview and has the controller prepare it between
 * Lock and Unlock. If any of that throws, the error is shown and logged and the view is hidden.
 * Printing and closing are reached from the buttons or from fast keys, and PrintReport works on
 * the report object that Init stored.
 */
using System;
using System.Windows.Forms;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Reports;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Globals.CashDesk;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Reports
{
    /// <summary>
    /// Форма вывода отчетов на печать
    /// </summary>
    public partial class FastReportPrintView : FastReportPrintView1
    {
        /// <summary>
        /// Set from Controller.Report in Init and used by PrintReport for its print options, so it
        /// stays null until Init has run.
        /// </summary>
        private FastReport.TfrxReportClass printfrxReport;

        /// <summary>
        /// Конструктор
        /// </summary>
        public FastReportPrintView()
            : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Инициализация
        /// </summary>
        private void Init()
        {
            InitFastButton(this.oKButton, FastKeys.F10, false, false, true, true);
            InitFastButton(this.btnPrint, FastKeys.Print, false, false, true, true);

            InitFastButton(FastKeys.F11, false);
            this.RegisterFastKeys();

            // The caption is the report name, taken from the controller before anything that can
            // throw.
            captionLabel.Text = this.Controller.ReportInfo.Name;

            try
            {
                this.printfrxReport = Controller.Report;
                this.printfrxReport.MainWindowHandle = Handle.ToInt32();

                axTfrxPreviewX1.Report = this.printfrxReport;
                axTfrxPreviewX1.Init();
                // Controller.PrepareReport and the zoom change run while the preview is locked;
                // Update is called after Unlock.
                axTfrxPreviewX1.Lock();

                Controller.PrepareReport();
                axTfrxPreviewX1.ZoomMode = FastReport.frxZoomMode.zmWholePage;
                axTfrxPreviewX1.Unlock();
                axTfrxPreviewX1.Update();
            }
            catch (Exception ex)
            {
                // On any failure during setup the error is shown and logged, then the view is
                // hidden.
                Controller.MessageService.ShowAndLogException(ex);
                Controller.Hide();
            }
        }

        /// <summary>
        /// Печать отчета
        /// </summary>
        private void PrintReport()
        {
            try
            {
                // Prints only after the user confirms; the printer comes from the controller and
                // the print dialog is switched off.
                if (this.Controller.MessageService.ShowQuestion(CultureStrings.PrintExtReportQuestion))
                {
                    printfrxReport.PrintOptions.Printer = Controller.ReportPrinter;
                    printfrxReport.PrintOptions.ShowDialog = false;
                    axTfrxPreviewX1.Print();
                    axTfrxPreviewX1.Update();
                }
            }
            catch (Exception ex)
            {
                Controller.MessageService.ShowAndLogException(ex);
            }
        }

        /// <summary>
        /// Выход 
        /// </summary>
        private void Exit()
        {
            this.Controller.Hide();
        }

        /// <summary>
        /// Init runs each time ChildShowed is raised.
        /// </summary>
        private void FastReportForm_ChildShowed(object sender, EventArgs e)
        {
            //Инициализация функциональных клавиш
            this.Init();
        }

        private void FastReportForm_FastKeyPressed(object sender, FastKeyPressedEventArgs e)
        {
            // F10 and F11 both close the view. BeginInvoke queues Exit and PrintReport so they run
            // after this handler returns.
            if (e.Key == Profile.FastKeys[FastKeys.F10].Key || e.Key == Profile.FastKeys[FastKeys.F11].Key)
            {
                BeginInvoke(new MethodInvoker(Exit));
            }

            if (e.Key == Profile.FastKeys[FastKeys.Print].Key)
            {
                BeginInvoke(new MethodInvoker(PrintReport));
            }

            // IsCommit is set for every key that reaches this handler, including keys that match
            // none of the checks above.
            e.IsCommit = true;
        }

        private void oKButton_Click(object sender, EventArgs e)
        {
            Exit();
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            this.PrintReport();
        }
    }
}
#pragma warning restore 1591
