/*
 * Collects search criteria for a refund receipt and passes them to the controller. The
 * controller's SearchBy… flags decide which of six input panels InitForm shows and which one
 * starts selected. Keyboard text goes into the selected panel, and left/right fast keys move
 * through the Up/Down chain wired in InitializeComponent (bar code at the top, then fiscal,
 * system, cash desk and area numbers, and the date at the bottom), skipping hidden panels. Commit,
 * the Ok button or a full article message runs SpecifyData. SpecifyData checks the visible fields,
 * copies them into the controller and starts the search.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.PCashDesk.Controllers.RefundManagement;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement;
using QuaneRen.Devices;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.RefundManagement
{
    /// <summary>
    /// ‘орма одного окна программы.
    /// </summary>
    public partial class FindRefundReceiptView : PCashDesk.CashDeskGUI.RefundManagement.FindRefundReceiptView1
    {
        #region ѕол€

        /// <summary>
        /// The panel that currently has input focus. It is null until InitForm or a mouse click
        /// sets it.
        /// </summary>
        private SelectingPanel currentPanel;

        #endregion ѕол€

        #region  онструкторы

        /// <summary>
        /// ’арактеристики отображени€ формы.
        /// </summary>
        public FindRefundReceiptView()
        {
            InitializeComponent();
        }

        #endregion  онструкторы

        #region —войства

        private SelectingPanel CurrentPanel
        {
            get
            {
                return currentPanel;
            }
            // Setting a panel clears the highlight on the previous one first, so only one panel is
            // marked IsSelect through this property at a time.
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

        #endregion —войства

        #region ћетоды

        /// <summary>
        /// Hides every panel, then shows each one the controller enables. Because each enabled
        /// branch also sets CurrentPanel, the last enabled one in this order wins. For example,
        /// with date and system number enabled, the system number panel ends up selected, and the
        /// bar code panel wins whenever it is enabled. If nothing is enabled, CurrentPanel keeps
        /// its previous value.
        /// </summary>
        private void InitForm()
        {
            stringParamPanelBarCode.Visible = false;
            stringParamPanelFiscalNumber.Visible = false;
            stringParamPanelSystemNumber.Visible = false;
            stringParamPanelCashDeskNumber.Visible = false;
            stringParamPanelSAreaNumber.Visible = false;
            dateParamPanelReceiptDate.Visible = false;

            // Shown dates start at the current moment.
            dateParamPanelReceiptDate.DateValue = DateTime.Now;

            if (Controller.SearchReceiptDate)
            {
                dateParamPanelReceiptDate.Visible = true;

                CurrentPanel = dateParamPanelReceiptDate;
            }

            if (Controller.SearchBySAreaNumber)
            {
                stringParamPanelSAreaNumber.Visible = true;

                CurrentPanel = stringParamPanelSAreaNumber;
            }

            if (Controller.SearchByCashDeskNumber)
            {
                stringParamPanelCashDeskNumber.Visible = true;

                CurrentPanel = stringParamPanelCashDeskNumber;
            }

            if (Controller.SearchBySystemNumber)
            {
                stringParamPanelSystemNumber.Visible = true;

                CurrentPanel = stringParamPanelSystemNumber;
            }

            if (Controller.SearchByFiscalNumber)
            {
                stringParamPanelFiscalNumber.Visible = true;

                CurrentPanel = stringParamPanelFiscalNumber;
            }

            if (Controller.SearchByBarCode)
            {
                stringParamPanelBarCode.Visible = true;

                // With barcode search on, the date follows Controller.ReceiptDate when it holds a
                // value and otherwise stays at now.
                dateParamPanelReceiptDate.DateValue= Controller.ReceiptDate ?? DateTime.Now;
                CurrentPanel = stringParamPanelBarCode;
            }
        }

        /// <summary>
        /// Builds the search criteria from the visible panels and calls FindRefundReceipt. A
        /// failing check shows a warning, selects the offending panel and returns without
        /// searching. Any exception, including a FormatException or OverflowException from
        /// int.Parse, is shown and logged by the catch block.
        /// </summary>
        private void SpecifyData()
        {
            try
            {
                // Clears every criterion first, so values from an earlier attempt are never sent
                // along with the new ones.
                Controller.Barcode = null;
                Controller.FiscalNumber = null;
                Controller.SystemNumber = null;
                Controller.CashDeskNumber = null;
                Controller.SAreaNumber = null;
                Controller.ReceiptDate = null;

                // A warning is given here only when the bar code is the sole visible field and is
                // empty. If other fields are visible, an empty bar code falls through to the else
                // branch, which checks those fields instead.
                if ((stringParamPanelBarCode.Visible) &&
                    (!stringParamPanelFiscalNumber.Visible) &&
                    (!stringParamPanelSystemNumber.Visible) &&
                    (!stringParamPanelCashDeskNumber.Visible) &&
                    (!stringParamPanelSAreaNumber.Visible) &&
                    (!dateParamPanelReceiptDate.Visible) &&
                    (string.IsNullOrEmpty(stringParamPanelBarCode.StringValue)))
                {
                    Controller.MessageService.ShowWarning(
                        CultureStrings.ParamNotSpecify + stringParamPanelBarCode.Description,
                        CultureStrings.WarningCaption);

                    CurrentPanel = stringParamPanelBarCode;
                    return;
                }

                // A filled bar code is sent alone. Any other visible fields are ignored.
                if ((stringParamPanelBarCode.Visible) && (!string.IsNullOrEmpty(stringParamPanelBarCode.StringValue)))
                {
                    Controller.Barcode = stringParamPanelBarCode.StringValue;
                }
                else
                {
                    // Visible fields are checked in a fixed order: fiscal, system, cash desk,
                    // area, then date. The first empty one stops the search.
                    if (stringParamPanelFiscalNumber.Visible)
                    {
                        if (string.IsNullOrEmpty(stringParamPanelFiscalNumber.StringValue))
                        {
                            Controller.MessageService.ShowWarning(
                                CultureStrings.ParamNotSpecify + stringParamPanelFiscalNumber.Description,
                                CultureStrings.WarningCaption);

                            CurrentPanel = stringParamPanelFiscalNumber;
                            return;
                        }

                        // The fiscal number is passed as text. The next three numbers are parsed
                        // to int.
                        Controller.FiscalNumber = stringParamPanelFiscalNumber.StringValue;
                    }

                    if (stringParamPanelSystemNumber.Visible)
                    {
                        if (string.IsNullOrEmpty(stringParamPanelSystemNumber.StringValue))
                        {
                            Controller.MessageService.ShowWarning(
                                CultureStrings.ParamNotSpecify + stringParamPanelSystemNumber.Description,
                                CultureStrings.WarningCaption);

                            CurrentPanel = stringParamPanelSystemNumber;
                            return;
                        }

                        // The panels accept up to 10 numeric characters, so a value such as
                        // 9999999999 exceeds int range and ends in the catch block.
                        Controller.SystemNumber = int.Parse(stringParamPanelSystemNumber.StringValue);
                    }

                    if (stringParamPanelCashDeskNumber.Visible)
                    {
                        if (string.IsNullOrEmpty(stringParamPanelCashDeskNumber.StringValue))
                        {
                            Controller.MessageService.ShowWarning(
                                CultureStrings.ParamNotSpecify + stringParamPanelCashDeskNumber.Description,
                                CultureStrings.WarningCaption);

                            CurrentPanel = stringParamPanelCashDeskNumber;
                            return;
                        }

                        Controller.CashDeskNumber = int.Parse(stringParamPanelCashDeskNumber.StringValue);
                    }

                    if (stringParamPanelSAreaNumber.Visible)
                    {
                        if (string.IsNullOrEmpty(stringParamPanelSAreaNumber.StringValue))
                        {
                            Controller.MessageService.ShowWarning(
                                CultureStrings.ParamNotSpecify + stringParamPanelSAreaNumber.Description,
                                CultureStrings.WarningCaption);

                            CurrentPanel = stringParamPanelSAreaNumber;
                            return;
                        }

                        Controller.SAreaNumber = int.Parse(stringParamPanelSAreaNumber.StringValue);
                    }

                    if (dateParamPanelReceiptDate.Visible)
                    {
                        // The date has no empty state, so IsCommitDate is what marks it as
                        // entered.
                        if (!dateParamPanelReceiptDate.IsCommitDate)
                        {
                            Controller.MessageService.ShowWarning(
                                CultureStrings.ParamNotSpecify + dateParamPanelReceiptDate.Description,
                                CultureStrings.WarningCaption);

                            CurrentPanel = dateParamPanelReceiptDate;
                            return;
                        }

                        Controller.ReceiptDate = dateParamPanelReceiptDate.DateValue;
                    }
                }

                Controller.FindRefundReceipt();
            }
            catch (Exception e)
            {
                Controller.MessageService.ShowAndLogException(e);
            }
        }

        private void ShowReasons()
        {
            try
            {
                Controller.ShowReasons();
            }
            catch (Exception e)
            {
                Controller.MessageService.ShowAndLogException(e);
            }
        }

        /// <summary>
        /// Walks UpPanel links until it reaches a visible panel. If none is found, it restores the
        /// starting panel. The setter runs on each step, so hidden panels are selected briefly and
        /// then left behind.
        /// </summary>
        private void PreviousParameter()
        {
            bool result = false;

            SelectingPanel startPanel = CurrentPanel;

            while ((CurrentPanel != null) && (CurrentPanel.UpPanel != null))
            {
                CurrentPanel = CurrentPanel.UpPanel;

                if (CurrentPanel.Visible)
                {
                    result = true;
                    break;
                }
            }

            if (!result)
            {
                CurrentPanel = startPanel;
            }
        }

        /// <summary>
        /// Mirror of PreviousParameter along DownPanel links. Example: with bar code, system number
        /// and date visible and system number selected, it passes cash desk and area and stops on
        /// the date. From the date, DownPanel is null, so the selection stays put.
        /// </summary>
        private void NextParameter()
        {
            bool result = false;

            SelectingPanel startPanel = CurrentPanel;

            while ((CurrentPanel != null) && (CurrentPanel.DownPanel != null))
            {
                CurrentPanel = CurrentPanel.DownPanel;

                if (CurrentPanel.Visible)
                {
                    result = true;
                    break;
                }
            }

            if (!result)
            {
                CurrentPanel = startPanel;
            }
        }

        private void Exit()
        {
            Controller.Hide();
        }

        #endregion ћетоды

        #region ќбработчики событий

        /// <summary>
        /// Runs each time the view is shown. It binds the three buttons and the two move keys to
        /// fast keys and registers them. It then calls InitForm, so panel visibility and selection
        /// are rebuilt from the current controller flags.
        /// </summary>
        private void FindRefundReceiptView_ChildShowed(object sender, EventArgs e)
        {
            InitFastButton(flatButtonOk, FastKeys.Commit, false, false, true, true);
            InitFastButton(flatButtonCancel, FastKeys.Cancel, false, false, true, true);
            InitFastButton(flatButtonShowReasons, FastKeys.RefundReasonsShow, false, false, true, true);

            InitFastButton(FastKeys.MoveLeft, false);
            InitFastButton(FastKeys.MoveRight, false);

            RegisterFastKeys();

            InitForm();
        }

        /// <summary>
        /// Compares the pressed key with the profile's keys in a fixed order. The first match is
        /// handled and marked IsCommit; keys that match nothing are left uncommitted.
        /// </summary>
        private void FindRefundReceiptView_FastKeyPressed(object sender, FastKeyPressedEventArgs e)
        {
            if (e.Key == Profile.FastKeys[FastKeys.Cancel].Key)
            {
                Exit();
                e.IsCommit = true;
                return;
            }

            if (e.Key == Profile.FastKeys[FastKeys.Commit].Key)
            {
                SpecifyData();
                e.IsCommit = true;
                return;
            }

            if (e.Key == Profile.FastKeys[FastKeys.MoveRight].Key)
            {
                NextParameter();
                e.IsCommit = true;
                return;
            }

            if (e.Key == Profile.FastKeys[FastKeys.MoveLeft].Key)
            {
                PreviousParameter();
                e.IsCommit = true;
                return;
            }

            if (e.Key == Profile.FastKeys[FastKeys.RefundReasonsShow].Key)
            {
                ShowReasons();
                e.IsCommit = true;
            }
        }

        /// <summary>
        /// Routes text to the selected panel. A string panel appends pieces and replaces its value
        /// with a whole message. A date panel only takes pieces, and whole messages are dropped.
        /// Nothing happens while no panel is selected.
        /// </summary>
        private void FindRefundReceiptView_KeyBoardMessage(object sender, StringMessageEventArgs e)
        {
            if (CurrentPanel is StringParamPanel)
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

            if (CurrentPanel is DateParamPanel)
            {
                if (e.PieceOfMessage)
                {
                    ((DateParamPanel)CurrentPanel).AddString(e.Message);
                }
            }
        }

        /// <summary>
        /// Shared by all six panels. A click selects the clicked panel, and senders that are not a
        /// SelectingPanel are ignored.
        /// </summary>
        private void stringParamPanel_SelectPanelMouseDown(object sender, EventArgs e)
        {
            SelectingPanel selectingPanel = sender as SelectingPanel;
            if (selectingPanel == null)
            {
                return;
            }

            CurrentPanel = selectingPanel;
        }

        private void flatButtonOk_Click(object sender, EventArgs e)
        {
            SpecifyData();
        }

        private void flatButtonCancel_Click(object sender, EventArgs e)
        {
            Exit();
        }

        private void flatButtonShowReasons_Click(object sender, EventArgs e)
        {
            ShowReasons();
        }

        #endregion ќбработчики событий

        /// <summary>
        /// Only whole messages are used. When the bar code panel is visible and the sending
        /// device's type is not BarCodeDrv, the text replaces the bar code value and the search
        /// starts at once.
        /// </summary>
        private void FindRefundReceiptView_ArticleMessage(object sender, StringMessageEventArgs e)
        {
            if (!e.PieceOfMessage)
            {
                if ((e.Device.DeviceType != DeviceType.BarCodeDrv) && (stringParamPanelBarCode.Visible))
                {
                    stringParamPanelBarCode.StringValue = e.Message;
                    SpecifyData();//попытаемс€ сразу протолкнуть в чек, не нажима€ "ќк"
                }
            }
        }
    }
}
