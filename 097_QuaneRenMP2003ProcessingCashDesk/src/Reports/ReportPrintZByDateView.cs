/*
 * Collects a start and end date and asks the controller to print Z reports for that date range.
 * Two DateParamPanels are linked as up and down neighbours in the designer, and CurrentPanel marks
 * the panel that receives keyboard input. The setter for CurrentPanel moves the IsSelect highlight
 * from the old panel to the new one. On ChildShowed the dates default to yesterday and today, and
 * input starts on the start-date panel. Casual1 and Casual2 move the selection up and down, and a
 * mouse click selects a panel. F10 or OK prints, and F11 or Cancel hides the view.
 */
using System;
using System.Windows.Forms;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Reports;
using QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement;
using QuaneRen.MP2003.Globals.CashDesk;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Reports
{
    /// <summary>
    /// Интерфейс ввода параметров для печати Z-отчетов по диапазонам дат
    /// </summary>
    public partial class ReportPrintZByDateView : ReportPrintZByDateView1
    {
        /// <summary>
        /// Null until ChildShowed selects the start-date panel.
        /// </summary>
        private SelectingPanel currentPanel;

        /// <summary>
        /// Конструктор
        /// </summary>
        public ReportPrintZByDateView() 
            : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Текущий параметр 
        /// </summary>
        private SelectingPanel CurrentPanel
        {
            get { return this.currentPanel; }
            // The new value is dereferenced without a check, so it must not be null. Every caller
            // here passes a non-null panel.
            set
            {
                if(this.currentPanel != null) this.currentPanel.IsSelect = false;
                this.currentPanel = value;
                this.currentPanel.IsSelect = true;
            }
        }

        /// <summary>
        /// Определить данные для запроса смен
        /// </summary>
        private void SpecifyData()
        {
            try
            {
                // The dates go to the controller as entered, with no check here that the start
                // date comes before the end date. Errors are shown and logged, and the view stays
                // open.
                this.Controller.Print(this.stringParamPanelFrom.DateValue, this.stringParamPanelTo.DateValue);
            }
            catch (Exception ex)
            {
                Controller.MessageService.ShowAndLogException(ex);
            }
        }

        /// <summary>
        /// Предыдущий параметр
        /// </summary>
        private void PreviousParameter()
        {
            // The start panel has no UpPanel and the end panel has no DownPanel. Pressing Casual1
            // on the start panel therefore leaves the selection where it is.
            if (this.CurrentPanel != null && this.CurrentPanel.UpPanel != null)
            {
                this.CurrentPanel = this.CurrentPanel.UpPanel;
            }

        }

        /// <summary>
        /// Следующий параметр
        /// </summary>
        private void NextParameter()
        {
            if (this.CurrentPanel != null && this.CurrentPanel.DownPanel != null)
            {
                this.CurrentPanel = this.CurrentPanel.DownPanel;
            }
        }

        private void ReportPrintZByNumberView_ChildShowed(object sender, EventArgs e)
        {
            //Инициализация функциональных клавиш
            this.InitFastButton(this.flatButtonOk, FastKeys.F10, false, false, true, true);
            this.InitFastButton(this.flatButtonCancel, FastKeys.F11, false, false, true, true);

            // Casual1 and Casual2 have no buttons; they are used only as the previous and next
            // keys.
            this.InitFastButton(FastKeys.Casual1, false);
            this.InitFastButton(FastKeys.Casual2, false);

            this.RegisterFastKeys();

            //Инициализация параметров по умолчанию
            this.stringParamPanelFrom.DateValue = DateTime.Today.AddDays(-1);
            // The defaults use DateTime.Today, so both times are midnight. If today is the 10th,
            // the range runs from the 9th to the 10th.
            this.stringParamPanelTo.DateValue = DateTime.Today;

            //Инициализация ввода
            this.CurrentPanel = this.stringParamPanelFrom;
        }

        /// <summary>
        /// Перехватчик сообщений функциональных клавиш
        /// </summary>
        private void ReportPrintZByNumberView_FastKeyPressed(object sender, FastKeyPressedEventArgs e)
        {
            // Only the four matched keys set IsCommit; any other key leaves it unchanged.
            if (e.Key == Profile.FastKeys[FastKeys.F11].Key)
            {
                Controller.Hide();
                e.IsCommit = true;
            }
            else if (e.Key == Profile.FastKeys[FastKeys.F10].Key)
            {
                this.SpecifyData();
                e.IsCommit = true;
            }
            else if (e.Key == Profile.FastKeys[FastKeys.Casual2].Key)
            {
                this.NextParameter();
                e.IsCommit = true;
            }
            else if(e.Key == Profile.FastKeys[FastKeys.Casual1].Key)
            {
                this.PreviousParameter();
                e.IsCommit = true;
            }
        }

        /// <summary>
        /// Заполнение ввода
        /// </summary>
        private void ReportPrintZByNumberView_KeyBoardMessage(object sender, StringMessageEventArgs e)
        {
            // Input is ignored when no panel is selected, because the type check fails on null. A
            // partial message is appended as text, while a whole message is passed to SetDate.
            if(this.CurrentPanel is DateParamPanel)
            {
                if(e.PieceOfMessage)
                {
                    ((DateParamPanel)this.CurrentPanel).AddString(e.Message);
                }
                else
                {
                    ((DateParamPanel)this.CurrentPanel).SetDate(e.Message);
                }
            }
        }

        private void stringParamPanel_SelectPanelMouseDown(object sender, System.EventArgs e)
        {
            // A sender that is not a SelectingPanel is ignored.
            SelectingPanel panel = (sender as SelectingPanel);
            if (panel == null) return;
            this.CurrentPanel = panel;
        }

        private void flatButtonCancel_Click(object sender, EventArgs e)
        {
            // Cancel hides the view without printing.
            this.Controller.Hide();
        }

        private void flatButtonOk_Click(object sender, EventArgs e)
        {
            // OK takes the same path as F10.
            this.SpecifyData();
        }
    }
}
