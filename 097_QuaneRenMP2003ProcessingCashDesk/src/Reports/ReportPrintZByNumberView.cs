/*
 * Collects a first and last Z-report number in two numeric input panels and asks the controller to
 * print that range. Input reaches the selected panel from the device keyboard through
 * KeyBoardMessage, and the selection changes on a panel click or on the next/previous fast keys,
 * which follow the UpPanel/DownPanel links set in the designer between the From and To panels. The
 * OK and Cancel buttons and their fast keys call the same actions.
 */
using System;
using System.Windows.Forms;

using QuaneRen.MP2003.Exceptions;
using QuaneRen.MP2003.Extensions;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Reports;
using QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Reports
{
    public partial class ReportPrintZByNumberView : ReportPrintZByNumberView1
    {
        public ReportPrintZByNumberView()
        {
            InitializeComponent();
        }

        #region Fields

        /// <summary>
        /// Panel that receives keyboard text; it stays null until ChildShowed runs, so keyboard and
        /// navigation events do nothing before then.
        /// </summary>
        SelectingPanel currentPanel;

        #endregion

        #region Properties

        SelectingPanel CurrentPanel
        {
            get { return currentPanel; }
            // Deselects the previous panel before selecting the new one, so at most one panel
            // shows as selected. The value must not be null, since IsSelect is set on it without a
            // check.
            set
            {
                if (currentPanel != null)
                    currentPanel.IsSelect = false;
                currentPanel = value;
                currentPanel.IsSelect = true;
            }
        }

        #endregion


        #region PrivateMethods

        /// <summary>
        /// Any parse or controller exception is shown and logged here rather than passed up. The
        /// panels accept 10 digits, so an entry such as 9999999999 gets through input but exceeds
        /// Int32.MaxValue (2147483647), and Convert.ToInt32 throws an OverflowException that lands
        /// in this catch.
        /// </summary>
        void SpecifyData()
        {
            try
            {
                Int32 from = Convert.ToInt32(stringParamPanelFrom.StringValue);
                Int32 to = Convert.ToInt32(stringParamPanelTo.StringValue);
                Controller.Print(from, to);
            }
            catch(Exception exc)
            {
                 Controller.MessageService.ShowAndLogException(exc);
            }   
             
        }

        /// <summary>
        /// On the From panel UpPanel is null, and on the To panel DownPanel is null, so stepping
        /// past either end leaves the selection where it is.
        /// </summary>
        void PreviousParameter()
        {
            if (CurrentPanel != null && CurrentPanel.UpPanel != null)
                CurrentPanel = CurrentPanel.UpPanel;
        }

        void NextParameter()
        {
            if (CurrentPanel != null && CurrentPanel.DownPanel != null)
                CurrentPanel = CurrentPanel.DownPanel;
        }


        #endregion

        #region Control Events

        /// <summary>
        /// Registers the OK, Cancel and navigation fast keys, then selects the From panel so typed
        /// input goes to the first number.
        /// </summary>
        private void ReportPrintZByNumberView_ChildShowed(object sender, EventArgs e)
        {
            InitFastButton(flatButtonOk, FastKeys.ReportPrintByNumberOk, false, false, true, true);
            InitFastButton(flatButtonCancel, FastKeys.ReportPrintByNumberCancel, false, false, true, true);
           
            InitFastButton(FastKeys.ReportPrintByNumberPreviousParameter, false);
            InitFastButton(FastKeys.ReportPrintByNumberNextParameter, false);
            RegisterFastKeys();
          
            CurrentPanel = stringParamPanelFrom;

        }

        /// <summary>
        /// Each branch sets IsCommit and returns, so one key press runs at most one action; keys
        /// that match none leave IsCommit unchanged.
        /// </summary>
        private void ReportPrintZByNumberView_FastKeyPressed(object sender, FastKeyPressedEventArgs e)
        {
            if (e.Key == Profile.FastKeys[FastKeys.ReportPrintByNumberCancel].Key)
            {
                Controller.Hide();
                e.IsCommit = true;
                return;
            }
            if (e.Key == Profile.FastKeys[FastKeys.ReportPrintByNumberOk].Key)
            {
                SpecifyData();
                e.IsCommit = true;
                return;
            }
            if (e.Key == Profile.FastKeys[FastKeys.ReportPrintByNumberNextParameter].Key)
            {
                NextParameter();
                e.IsCommit = true;
                return;
            }
            if (e.Key == Profile.FastKeys[FastKeys.ReportPrintByNumberPreviousParameter].Key)
            {
                PreviousParameter();
                e.IsCommit = true;
                return;
            }
         

        }

        /// <summary>
        /// A partial message is appended to the selected panel's text, while a complete one
        /// replaces it.
        /// </summary>
        private void ReportPrintZByNumberView_KeyBoardMessage(object sender, StringMessageEventArgs e)
        {
            if (CurrentPanel is StringParamPanel)
                if (e.PieceOfMessage)
                    ((StringParamPanel)CurrentPanel).AddString(e.Message);
                else
                    ((StringParamPanel)CurrentPanel).StringValue = e.Message;
        }

        private void stringParamPanel_SelectPanelMouseDown(object sender, EventArgs e)
        {
            // Senders that are not a SelectingPanel are ignored, leaving the current selection as
            // it was.
            SelectingPanel control = sender as SelectingPanel;
            if (control == null)
                return;

            CurrentPanel = control;
        }

        private void flatButtonCancel_Click(object sender, EventArgs e)
        {
            Controller.Hide();
        }

        private void flatButtonOk_Click(object sender, EventArgs e)
        {
             SpecifyData();
        }

        #endregion

        
    }
}
