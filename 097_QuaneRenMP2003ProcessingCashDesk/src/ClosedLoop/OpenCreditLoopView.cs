/*
 * Shows a form that collects a comment and either passes it to the controller to open accounts or
 * cancels through the controller. Fast keys and the two buttons share the same SaveData and Cancel
 * paths, while Left/Right fast keys move the selection along the panels' Up/Down links.
 * Keyboard-device messages are written into whichever StringParamPanel is currently selected.
 * View_ChildShowed must run first: it registers the fast keys and selects the comment panel, and
 * until then CurrentPanel is null and keyboard messages are ignored.
 */
using System;
using System.Windows.Forms;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.ClosedLoop;
using QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.ClosedLoop
{
    public partial class OpenCreditLoopView : OpenCreditLoopView1
    {
        public OpenCreditLoopView()
        {
            InitializeComponent();
        }

        SelectingPanel currentPanel;
        /// <summary>
        /// The setter clears IsSelect on the previously selected panel before marking the new one,
        /// so the old selection does not stay highlighted.
        /// </summary>
        private SelectingPanel CurrentPanel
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

        /// <summary>
        /// Exceptions from the controller are shown and logged here instead of escaping the click
        /// or key handler.
        /// </summary>
        private void SaveData()
        {
            try
            {
                Controller.OpenAccounts(stringParamPanelComment.StringValue);
            }
            catch (Exception exc)
            {
                Controller.MessageService.ShowAndLogException(exc);
            }

        }

        private void Cancel()
        {
            try
            {
                Controller.Cancel();
            }
            catch (Exception exc)
            {
                Controller.MessageService.ShowAndLogException(exc);
            }

        }

        /// <summary>
        /// Moves the selection to the linked upper panel; when nothing is selected or no link
        /// exists, the selection is left as is. The comment panel has no Up or Down links, so here
        /// Left and Right change nothing.
        /// </summary>
        private void PreviousParameter()
        {
            if (CurrentPanel != null)
                if (CurrentPanel.UpPanel != null)
                {
                    CurrentPanel = CurrentPanel.UpPanel;
                }
        }

        private void NextParameter()
        {
            if (CurrentPanel != null)
                if (CurrentPanel.DownPanel != null)
                {
                    CurrentPanel = CurrentPanel.DownPanel;
                }
        }

        private void flatButtonCancel_Click(object sender, EventArgs e)
        {
            Cancel();
        }

        /// <summary>
        /// Binds Enter and Exit to the two buttons and Left/Right to no button, registers all of
        /// them, then selects the comment panel.
        /// </summary>
        private void View_ChildShowed(object sender, EventArgs e)
        {
            InitFastButton(flatButtonOk, MP2003.Globals.CashDesk.FastKeys.FEnter);
            InitFastButton(flatButtonCancel, MP2003.Globals.CashDesk.FastKeys.FExit);
            InitFastButton(MP2003.Globals.CashDesk.FastKeys.FLeft);
            InitFastButton(MP2003.Globals.CashDesk.FastKeys.FRight);
            RegisterFastKeys();
            CurrentPanel = stringParamPanelComment;
        }

        /// <summary>
        /// Each match sets IsCommit to mark the key as handled; keys matching none of the four
        /// profile keys are left uncommitted.
        /// </summary>
        private void View_FastKeyPressed(object sender, FastKeyPressedEventArgs e)
        {
            if (e.Key == Profile.FastKeys[MP2003.Globals.CashDesk.FastKeys.FExit].Key)
            {
                Cancel();
                e.IsCommit = true;
            }
            else
                if (e.Key == Profile.FastKeys[MP2003.Globals.CashDesk.FastKeys.FEnter].Key)
                {
                    SaveData();
                    e.IsCommit = true;
                }
                else
                    if (e.Key == Profile.FastKeys[MP2003.Globals.CashDesk.FastKeys.FRight].Key)
                    {
                        NextParameter();
                        e.IsCommit = true;
                    }
                    else
                        if (e.Key == Profile.FastKeys[MP2003.Globals.CashDesk.FastKeys.FLeft].Key)
                        {
                            PreviousParameter();
                            e.IsCommit = true;
                        }
        }

        private void View_KeyBoardMessage(object sender,
                                               QuaneRen.MP2003.
                                                   ProcessingCashDesk.
                                                   DeviceManagement.
                                                   StringMessageEventArgs e)
        {
            if (CurrentPanel == null) return;

            if (CurrentPanel is StringParamPanel)
            {
                // A fragment is appended to the current text, for example "ab" plus piece "c"
                // gives "abc"; a complete message replaces the whole value.
                if (e.PieceOfMessage)
                    (CurrentPanel as StringParamPanel).AddString(e.Message);
                else
                    (CurrentPanel as StringParamPanel).StringValue = e.Message;
            }
        }

        /// <summary>
        /// Clicking a panel makes it the current input target.
        /// </summary>
        private void SelectingPanel_SelectPanelMouseDown(object sender, EventArgs e)
        {
            SelectingPanel panel = sender as SelectingPanel;
            if (panel == null) return;
            CurrentPanel = panel;
        }

        private void flatButtonOk_Click(object sender, EventArgs e)
        {
            SaveData();
        }

    }
}
