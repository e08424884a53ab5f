/*
 * Lets the operator fill in the extra parameters a bank terminal operation needs. When ChildShowed
 * fires, the fast keys are registered and InitForm builds one StringParamPanel row per parameter
 * marked NeedFill. The rows are linked through UpPanel/DownPanel into a vertical chain, and the
 * first row is selected. Keyboard messages are written into the selected row, and
 * Shift+F7/Shift+F8 move the selection along the chain. F7 or the OK button copies each row's text
 * back into its parameter and closes with Ok; F8 or Cancel closes with Cancel.
 */
using System;
using QuaneRen.Devices.BankTerminals;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.BankTerminalManagement;
using QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.BankTerminalManagement
{
    /// <summary>
    /// <para>Представляет экран для ввода значений доп. параметров для работы с банк. терминалом.</para>
    /// </summary>
    public partial class BankTerminalExtParamsView : BankTerminalExtParamsView1
    {
        #region Переменные

        /// <summary>
        /// Geometry given to every created row: each panel starts at (5,5) and is 45 pixels high,
        /// with a 200-pixel description area.
        /// </summary>
        readonly int posLeft = 5;
        readonly int posTop = 5;
        readonly int panelHeight = 45;
        readonly int descriptionWidth = 200;

        /// <summary>
        /// The selected row, which receives keyboard input and is the starting point for
        /// navigation. It stays null when no row was built, and then typing and navigation do
        /// nothing.
        /// </summary>
        private StringParamPanel currentPanel;

        #endregion Переменные

        #region Методы (открытые)

        /// <summary>
        /// <para>Инициализирует экземпляр класса <see cref="BankTerminalExtParamsView">BankTerminalExtParamsView</see>.</para>
        /// </summary>
        public BankTerminalExtParamsView()
        {
            InitializeComponent();
        }

        #endregion Методы (открытые)

        #region Свойства

        /// <summary>
        /// The setter clears the highlight on the previous row before highlighting the new one, so
        /// at most one row shows as selected. It dereferences the new value, so callers only assign
        /// a non-null panel.
        /// </summary>
        private StringParamPanel CurrentPanel
        {
            get { return currentPanel; }
            set 
            {
                if (currentPanel != null)
                    currentPanel.IsSelect = false;
                currentPanel = value;
                currentPanel.IsSelect = true;
            }
        }

        #endregion Свойства

        #region Методы (закрытые)

        /// <summary>
        /// <para>Инициализация формы.</para>
        /// </summary>
        private void InitForm()
        {
            // Without a parameter list no rows are created, CurrentPanel remains null and the form
            // only waits for OK or Cancel.
            if (Controller.BankTerminalExtParameters == null)
                return;
            // Layout is suspended while rows are added so the table is not re-laid out once per
            // row. The finally block resumes it even if building fails.
            tableLayoutPanel.SuspendLayout();
            try
            {
                foreach (TransactionInfoParameter parameter in Controller.BankTerminalExtParameters)
                {
                    // Only parameters that need filling get a row; the rest keep their values
                    // untouched. Each row is placed in column 0 of its own row, where
                    // GetControlFromPosition looks for it.
                    if (parameter.NeedFill)
                        tableLayoutPanel.Controls.Add(CreateNewPanel(parameter), 0, tableLayoutPanel.Controls.Count);
                }
                
                // With three NeedFill parameters the rows are 0, 1 and 2. RowCount becomes 3, and
                // the panel at (0,0) becomes the selected row.
                if (tableLayoutPanel.Controls.Count > 0)
                {
                    tableLayoutPanel.RowCount = tableLayoutPanel.Controls.Count;
                    StringParamPanel panel = tableLayoutPanel.GetControlFromPosition(0, 0) as StringParamPanel;
                    if (panel != null)
                        CurrentPanel = panel;
                }
                tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            }
            catch (Exception ex)
            {
                // A failure while building rows is reported and the form is closed with Cancel, so
                // no partly built screen is left open.
                Controller.MessageService.ShowAndLogException(ex);
                Controller.Hide(FormResult.Cancel);
            }
            finally
            {
                // Passing false resumes layout without forcing an immediate layout pass.
                tableLayoutPanel.ResumeLayout(false);
            }
        }

        /// <summary>
        /// Создает панель параметра доп. платежных данных.
        /// </summary>
        /// <param name="parameter">Параметр доп. платежных данных.</param>
        /// <returns>Панель Параметра дополнительных платежных данных.</returns>
        private StringParamPanel CreateNewPanel(TransactionInfoParameter parameter)
        {
            // This is called before the new panel is added, so Controls.Count - 1 is the row of
            // the last added panel. For example, with two rows already present, the panel in row 1
            // becomes the new panel's UpPanel. The first panel gets no UpPanel.
            StringParamPanel upPanel = null;
            if (tableLayoutPanel.Controls.Count > 0)
                upPanel = tableLayoutPanel.GetControlFromPosition(0, tableLayoutPanel.Controls.Count - 1) as StringParamPanel;

            StringParamPanel paramPanel = new StringParamPanel();
            paramPanel.Anchor = System.Windows.Forms.AnchorStyles.Top 
                | System.Windows.Forms.AnchorStyles.Left
                | System.Windows.Forms.AnchorStyles.Right;
            paramPanel.Description = parameter.Description;
            paramPanel.DescriptionWidth = descriptionWidth;
            paramPanel.DownPanel = null;
            // Values are entered as free text. The password flag comes from the parameter itself.
            paramPanel.IsNumeric = false;
            paramPanel.IsPasswordType = parameter.IsPassword;
            paramPanel.IsSelect = false;
            paramPanel.LeftPanel = null;
            paramPanel.Location = new System.Drawing.Point(posLeft, posTop);
            // Both the name and the tab order are derived from the parameter Id.
            paramPanel.Name = "stringParamPanel" + parameter.Id.ToString();
            paramPanel.RightPanel = null;
            paramPanel.Size = new System.Drawing.Size(100, panelHeight);
            paramPanel.StringValue = parameter.Value;
            paramPanel.TabIndex = parameter.Id;
            // The Tag keeps the parameter so that Accept can write the entered text back to it.
            paramPanel.Tag = parameter;
            paramPanel.UpPanel = upPanel;
            paramPanel.SelectPanelMouseDown += new SelectingPanel.SelectPanelMouseDownEventHandler(StringParamPanel_SelectPanelMouseDown);
            // Linking in both directions builds the chain walked by NextParameter and
            // PreviousParameter.
            if (upPanel != null)
                upPanel.DownPanel = paramPanel;
            return paramPanel;
        }

        #region Кнопки, быстрые клавиши

        /// <summary>
        /// Завершить ввод значений.
        /// </summary>
        private void Accept()
        {
            // With no parameter list there is nothing to copy, so the form closes as accepted.
            if (Controller.BankTerminalExtParameters == null)
            {
                Controller.Hide(FormResult.Ok);
                return;
            }
            try
            {
                // Only parameter panels are added to the table, so Controls.Count equals the
                // number of rows scanned here.
                for (int i = 0; i < tableLayoutPanel.Controls.Count; i++)
                {
                    StringParamPanel panel = tableLayoutPanel.GetControlFromPosition(0, i) as StringParamPanel;
                    if (panel != null && panel.Tag != null && panel.Tag is TransactionInfoParameter)
                    {
                        // The row's Tag is matched against the controller's list with ==, and only
                        // NeedFill entries are updated. The first match receives the panel's text.
                        foreach (TransactionInfoParameter parameter in Controller.BankTerminalExtParameters)
                        {
                            if (parameter.NeedFill && ((TransactionInfoParameter)panel.Tag) == parameter)
                            {
                                parameter.Value = panel.StringValue;
                                break;
                            }
                        }
                    }
                }
                // The form closes with Ok only after every row has been copied. If an exception
                // occurs, the error is shown and the form stays open, and values already copied
                // remain set.
                Controller.Hide(FormResult.Ok);
            }
            catch (Exception ex)
            {
                Controller.MessageService.ShowAndLogException(ex);
            }
        }

        /// <summary>
        /// Переход к предыдущему параметру.
        /// </summary>
        private void PreviousParameter()
        {
            // Moving up stops at the first row and does not wrap around.
            if (CurrentPanel != null && CurrentPanel.UpPanel != null)
                CurrentPanel = (StringParamPanel)CurrentPanel.UpPanel;
        }

        /// <summary>
        /// Переход к следующему параметру.
        /// </summary>
        private void NextParameter()
        {
            // Moving down stops at the last row and does not wrap around.
            if (CurrentPanel != null && CurrentPanel.DownPanel != null)
                CurrentPanel = (StringParamPanel)CurrentPanel.DownPanel;
        }
        #endregion Кнопки

        /// <summary>
        /// <para>Обработка события нажатия мыши на панели параметра.</para>
        /// </summary>
        /// <param name="sender">WinForm - отправитель.</param>
        /// <param name="e">Аргументы системного события.</param>
        private void StringParamPanel_SelectPanelMouseDown(object sender, EventArgs e)
        {
            // Clicking a row makes it the selected row, the same as navigating to it with the
            // keys.
            StringParamPanel panel = sender as StringParamPanel;
            if (panel == null)
                return;
            CurrentPanel = panel;
        }

        #region Обработка событий формы и панелей самой формы

        #region Обработка системных событий WinForm

        /// <summary>
        /// <para>Обработка события инициализации формы</para>
        /// </summary>
        /// <param name="sender">WinForm - отправитель.</param>
        /// <param name="e">Аргументы системного события.</param>
        private void BankTerminalExtParamsView_ChildShowed(object sender, EventArgs e)
        {
            // F7 is tied to the OK button and F8 to Cancel. Shift+F7 and Shift+F8 are registered
            // without a button. All four are registered before the rows are built.
            InitFastButton(flatButtonOk, MP2003.Globals.CashDesk.FastKeys.F7, false, false, true, true);
            InitFastButton(flatButtonCancel, MP2003.Globals.CashDesk.FastKeys.F8, false, false, true, true);
            InitFastButton(MP2003.Globals.CashDesk.FastKeys.ShiftF7, false);
            InitFastButton(MP2003.Globals.CashDesk.FastKeys.ShiftF8, false);
            RegisterFastKeys();

            InitForm();
        }

        #endregion Обработка системных событий WinForm


        /// <summary>
        /// <para>Обработка события получения значения с клавиатуры.</para>
        /// </summary>
        /// <param name="sender">WinForm - отправитель.</param>
        /// <param name="e">Аргументы системного события.</param>
        private void BankTerminalExtParamsView_KeyBoardMessage(object sender, StringMessageEventArgs e)
        {
            // When PieceOfMessage is set, the fragment is appended to the selected row's text.
            // Otherwise the message replaces the whole value.
            if (CurrentPanel != null)
            {
                if (e.PieceOfMessage)
                    CurrentPanel.AddString(e.Message);
                else
                    CurrentPanel.StringValue = e.Message;
            }
        }

        #region Быстрые клавиши

        /// <summary>
        /// Обработка быстрых клавиш.
        /// </summary>
        /// <param name="sender">WinForm - отправитель.</param>
        /// <param name="e">Аргументы системного события.</param>
        private void BankTerminalExtParamsView_FastKeyPressed(object sender, FastKeyPressedEventArgs e)
        {
            // Each key is compared with the key the profile maps to that fast-key slot. IsCommit
            // is set only for the four handled keys, and any other key leaves the arguments
            // unchanged.
            if (e.Key == Profile.FastKeys[MP2003.Globals.CashDesk.FastKeys.F8].Key)
            {
                Controller.Hide(FormResult.Cancel);
                e.IsCommit = true;
            }
            else if (e.Key == Profile.FastKeys[MP2003.Globals.CashDesk.FastKeys.F7].Key)
            {
                Accept();
                e.IsCommit = true;
            }
            else if (e.Key == Profile.FastKeys[MP2003.Globals.CashDesk.FastKeys.ShiftF8].Key)
            {
                // Shift+F8 moves down the chain, while Shift+F7 below moves up.
                NextParameter();
                e.IsCommit = true;
            }
            else if (e.Key == Profile.FastKeys[MP2003.Globals.CashDesk.FastKeys.ShiftF7].Key)
            {
                PreviousParameter();
                e.IsCommit = true;
            }
        }
        #endregion Быстрые клавиши
        #endregion Обработка событий формы и панелей самой формы

        /// <summary>
        /// <para>Функция flatButtonOk_Click обрабатывает нажатия на кнопку flatButtonOk, представляющую кнопку Ok на форме.</para>
        /// </summary>
        /// <param name="sender">WinForm - отправитель.</param>
        /// <param name="e">Аргументы системного события.</param>
        private void flatButtonOk_Click(object sender, EventArgs e)
        {
            // The OK button follows the same path as the F7 key.
            Accept();
        }

        /// <summary>
        /// <para>Функция flatButtonCancel_Click обрабатывает нажатия на кнопку flatButtonCancel, представляющую кнопку Отмена на форме.</para>
        /// </summary>
        /// <param name="sender">WinForm - отправитель.</param>
        /// <param name="e">Аргументы системного события.</param>
        private void flatButtonCancel_Click(object sender, EventArgs e)
        {
            // Cancelling closes without copying any row text, so every parameter keeps its
            // previous value.
            Controller.Hide(FormResult.Cancel);
        }
        #endregion Методы (закрытые)
    }
}
