/*
 * Backs the cash desk's main window. It sends toolbar clicks and configured fast keys to the
 * controller's actions, and shows the clock, the shift status, the cashier's name, the cash desk
 * number and the data sync state. The constructor only builds the controls. InitMainForm fills the
 * labels, binds the menu, subscribes to controller events, binds and registers fast keys and
 * starts the one-second timer, so none of this works until it runs. Controller events are moved
 * onto the view thread before they touch controls. The dataSyncInfo field lets the sync text
 * survive temporary fast-key hints in the same label.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.MainForm;
using QuaneRen.MP2003.ProcessingCashDesk.Services;


namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.MainForm
{
    /// <summary>
    /// Описывает представления вида <see cref="MainFormView"/> для взаимодействия с <see cref="IMainFormPresenter"/>.
    /// </summary>
    public partial class MainFormView : MainFormView1
    {
		/// <summary>
		/// Last sync status text built by RefreshDataSyncInfo. FastKeyLeave puts it back into
		/// dataServerInfoLabel after a key hint, and it is null until the first refresh.
		/// </summary>
		private string dataSyncInfo;
        
        /// <summary>
		/// Инициализирует экземпляр класса.
		/// </summary>
        public MainFormView()
			: base()
		{
			InitializeComponent();

            isMainForm = true;
            isTopForm = true;
		}

		///<summary>
		/// Завершает выполнение всей системы.
		/// </summary>
        private void Exit()
        {
            // Clears the customer indicator before the controller shows the exit form.
            QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement.DeviceManager.GetUniqueInstance().IndicatorManager.Clear();
            Controller.ShowExitForm();
        }

        private void ShowExtendedMenu()
        {
            Controller.ShowExtendedMenu();
        }

        private void ShowCashCalculator()
        {
            Controller.ShowCashCalculator();
        }

        private void ShowExtReport()
        {
            Controller.ShowExtReport();
        }

        private void ShowHelpForm()
        {
            Controller.ShowHelpForm();
        }

        private void ShowWinCalculator()
        {
            try
            {
                // Kills every running process named "calc" and then starts a new one. Any
                // exception, from Kill or from Start, is shown and logged rather than thrown.
                System.Diagnostics.Process[] ps = System.Diagnostics.Process.GetProcessesByName("calc");
                foreach (var p in ps)
                {
                    p.Kill();
                }
                System.Diagnostics.Process.Start(new ProcessStartInfo("calc.exe"));
            }
            catch (Exception exc)
            {
                Controller.MessageService.ShowAndLogException(exc);
            }
        }

        internal void InitMainForm()
        {
            InitView();


            marketName.Text = QuaneRen.MP2003.Globals.AppInfo.CaptionTrademark;
            cashierNamLabel.Text = "";
            timeLabel.Text = "";
            dateLabel.Text = "";
            smenaInfoLabel.Text = "";
            // Shows the current input language as an upper-case two-letter code, for example "EN";
            // AppInputLanguageChanged keeps it current afterwards.
            languageButton.Text = InputLanguage.CurrentInputLanguage.Culture.TwoLetterISOLanguageName.ToUpper();
            cashNumLabel.Text = Profile.CashDeskId.ToString();


            // The designer leaves MenuControllers null, so the menu panel only gets its
            // controllers here.
            pnlMenu.MenuControllers = Controller.MenuControllers;

            Controller.DataSyncInfoChanged += Controller_DataSyncInfoChanged;

            Controller.CashierChanged += Controller_CashierChanged;


            // Binds each toolbar button to its fast key id in the profile. The Windows calculator
            // below gets a key but no button.
            InitFastButton(btnClose, FastKeys.btnExit, false, false, true, true);
            InitFastButton(btnExtendedMenu, FastKeys.ShowExtenedMenu, false, false, true, false);
            InitFastButton(calcButton, FastKeys.ShowCalculator, true);
            InitFastButton(helpButton, FastKeys.ShowHelpForm, true);
            InitFastButton(extReportButton, FastKeys.ShowExtReport, true);
            InitFastButton(FastKeys.ShowWinCalculator, true);

            RegisterFastKeys();

            // The timer interval is 1000 ms, so the time, date and shift labels blanked above stay
            // empty until the first tick.
            dateTimeTimer.Enabled = true;
            // изменяем состояние дисплея покупателя на закрыто
            QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement.DeviceManager.GetUniqueInstance().IndicatorManager.Clear();
            // Puts the customer display into its "not working" state, shown in red.
            QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement.DeviceManager.GetUniqueInstance().IndicatorManager.ShowMessage(
                CultureStrings.CashDeskNotWork, QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement.HardwareFormats.Indicator.MessageColor.Red);

        }        

        /// <summary>
        /// Обновляет сведения о синхронизации данных.
        /// </summary>
        /// <param name="info">Синхронизация данных.</param>
        private void RefreshDataSyncInfo(DataSyncInfo info)
        {
            // Chooses at most one of the five status icons, in priority order: failed, then
            // offline, then waiting, then in transaction, then online. The label shows the text
            // only when the CashDeskHintAboutDataSync parameter is on; otherwise the label is left
            // free for fast-key hints.
            PictureBox newDataServerImage = null;
            
            //если нет потока то сообщаем и возвращаемся
            if (!info.IsRunning) 
            { 
                dataSyncInfo = CultureStrings.DataSyncNotRunning;

                if (Profile.Parameters[CashPvg.CashDeskHintAboutDataSync])
                {//Отображаем на постоянку. 
                    dataServerInfoLabel.Text = dataSyncInfo;
                }

                // When sync is not running, only the text changes and the icons and panel color
                // keep their previous state.
                return; 
            }

            // Zero ticks is the default DateTime, meaning no transfer has succeeded yet, so the
            // "not yet" wording is used instead of a date.
            if (info.LastSucceededTransTime.Ticks == 0)
            {
                dataSyncInfo = CultureStrings.LastDataSyncTime + " " + CultureStrings.LastDataSyncTimeNot;
            }
            else
            {
                dataSyncInfo = CultureStrings.LastDataSyncTime + " " + info.LastSucceededTransTime.ToString();
            }

            if (Profile.Parameters[CashPvg.CashDeskHintAboutDataSync])
            {//Отображаем на постоянку. 
                dataServerInfoLabel.Text = dataSyncInfo;
            }

            // Resets the panel color on every call, so red set by the previous call lasts only
            // until the next refresh.
            dataServerPanel.BackColor = Profile.Colors[UserColors.Back];

            if (info.LastTransFailed)
            {
                if (errorPicture.Visible && Profile.Parameters[CashPvg.IsMigagaineMode])
                {
                    errorPicture.Visible = false;
                    dataServerPanel.BackColor = System.Drawing.Color.Red;
                }
                else
                {
                    newDataServerImage = errorPicture;
                }
            }
            else if (!info.IsOnline)
            {
                if (offlinePicture.Visible && Profile.Parameters[CashPvg.IsMigagaineMode])
                {
                    offlinePicture.Visible = false;
                    dataServerPanel.BackColor = System.Drawing.Color.Red;
                }
                else
                {
                    newDataServerImage = offlinePicture;
                }
            }
            else if (info.IsWaiting)
            {
                newDataServerImage = waitPicture;
            }
            else if (info.InTransaction)
            {
                newDataServerImage = syncPicture;
            }
            else
            {
                newDataServerImage = onlinePicture;
            }

            // Icons are swapped only when the chosen one is hidden. All five are hidden, then one
            // is shown, so after a swap exactly one is visible; in the blink-off state none is.
            if (newDataServerImage != null && !newDataServerImage.Visible)
            {
                offlinePicture.Visible = false;
                onlinePicture.Visible = false;
                waitPicture.Visible = false;
                syncPicture.Visible = false;
                errorPicture.Visible = false;
                newDataServerImage.Visible = true;
            }
        }

        //----------------------------------------------------------------------
        // Управление клавиатурой
        //----------------------------------------------------------------------

        private void MainFormView_FastKeyPressed(object sender, FastKeyPressedEventArgs e)
        {
                // Checks the incoming key against each configured action in turn. The first match
                // runs, sets IsCommit and returns. If two actions share a key, the earlier check
                // wins, and Exit is checked first.
                if (e.Key == Profile.FastKeys[FastKeys.btnExit].Key)
                {
                    Exit();
                    e.IsCommit = true;
                    return;
                }

                if (e.Key == Profile.FastKeys[FastKeys.ShowExtenedMenu].Key)
                {
                    this.ShowExtendedMenu();
                    e.IsCommit = true;
                    return;
                }

                if (e.Key == Profile.FastKeys[FastKeys.ShowCalculator].Key)
                {
                    this.ShowCashCalculator();
                    e.IsCommit = true;
                    return;
                }

                if (e.Key == Profile.FastKeys[FastKeys.ShowHelpForm].Key)
                {
                    this.ShowHelpForm();
                    e.IsCommit = true;
                    return;
                }

                if (e.Key == Profile.FastKeys[FastKeys.ShowWinCalculator].Key)
                {
                    this.ShowWinCalculator();
                    e.IsCommit = true;
                    return;
                }

                if (e.Key == Profile.FastKeys[FastKeys.ShowExtReport].Key)
                {
                    this.ShowExtReport();
                    e.IsCommit = true;
                    return;
                }

            // Keys that match no toolbar action go to the menu panel.
            pnlMenu.OnFastKeyPressed(e);
        }

        private void Controller_DataSyncInfoChanged(object sender, DataSyncInfoChangedEventArgs e)
        {
            // The controller event may arrive off the UI thread, so the refresh is passed to
            // DoOperationTheViewThread instead of touching controls directly.
            System.Windows.Forms.MethodInvoker operation = () =>
                {
                    RefreshDataSyncInfo(e.DataSyncInfo);
                };
            this.DoOperationTheViewThread(operation);
        }

        private void Controller_CashierChanged(object sender, CashierChangedEventArgs e)
        {
            // The same marshaling is used for the cashier name label.
            System.Windows.Forms.MethodInvoker operation = () =>
                {
                    cashierNamLabel.Text = e.CashierName;
                };
            this.DoOperationTheViewThread(operation);
        }

        private void MainFormView_FastKeyEnter(object sender, FastKeyEventArgs e)
        {
            // Hints replace the label only when it is not dedicated to the sync status. The label
            // shows the key's short and extended descriptions, for example "F1 - Help".
            if (!Profile.Parameters[CashPvg.CashDeskHintAboutDataSync])
            {
                dataServerInfoLabel.Text = string.Format("{0} - {1}", e.Key.ShortDescription, e.Key.ExtDescription);
            }
        }

        private void MainFormView_FastKeyLeave(object sender, FastKeyEventArgs e)
        {
            // Restores the sync text whatever the parameter is. Before the first sync refresh,
            // dataSyncInfo is null and the label is emptied.
            dataServerInfoLabel.Text = dataSyncInfo;
        }

        private void MainFormView_AppInputLanguageChanged(object sender, InputLanguageChangedEventArgs e)
        {
            languageButton.Text = e.InputLanguage.Culture.TwoLetterISOLanguageName.ToUpper();
        }

        private void languageButton_Click(object sender, EventArgs e)
        {
            // Moves to the next installed input language and wraps around. For example, with three
            // languages, index 2 goes back to 0. If the current language is not in the list,
            // nothing changes. The button text is not set here.
            int index = InputLanguage.InstalledInputLanguages.IndexOf(InputLanguage.CurrentInputLanguage);
                if (index == -1)
                    return;
                if (index < InputLanguage.InstalledInputLanguages.Count - 1)
                {
                    InputLanguage.CurrentInputLanguage = InputLanguage.InstalledInputLanguages[index + 1];
                }
                else if (InputLanguage.InstalledInputLanguages.Count > 0)
                {
                    InputLanguage.CurrentInputLanguage = InputLanguage.InstalledInputLanguages[0];
                }
        }

        private void dateTimeTimer_Tick(object sender, EventArgs e)
        {
            // Runs each second. It shows the time without seconds and refreshes the shift status
            // text and its colors from the controller.
            timeLabel.Text = DateTime.Now.ToString("HH:mm");
            dateLabel.Text = DateTime.Now.ToString("dd.MM.yyyy");
            smenaInfoLabel.Text = Controller.WorkDayStatusString;
            smenaInfoLabel.ForeColor = Controller.WorkDayStatusStringColor;
            smenaInfoLabel.BackColor = Controller.WorkDayStatusStringBackColor;
        }

        private void btnExtendedMenu_Click(object sender, EventArgs e)
        {
            this.ShowExtendedMenu();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Exit();
        }

        private void calcButton_Click(object sender, EventArgs e)
        {
            this.ShowCashCalculator();
        }

        private void helpButton_Click(object sender, EventArgs e)
        {
            this.ShowHelpForm();
        }

        private void extReportButton_Click(object sender, EventArgs e)
        {
            this.ShowExtReport();
        }
    }
}
