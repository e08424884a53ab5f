/*
 * Builds an editing screen with one text panel per item of a client form and saves the entered
 * values back through the controller. On ChildShowed, after the fast keys are set up, InitForm
 * loads the items and their current values. It stacks one StringParamPanel per item in column 0 of
 * the table and links neighbours through UpPanel and DownPanel so Up/Down can walk the list.
 * CurrentPanel holds the selected panel; clicks, navigation and the required-item check all move
 * it, and text from the keyboard device goes into it. Ok asks for confirmation, checks required
 * items and passes the values to Save.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Client
{
    public partial class FormView : FormView1
    {
        public FormView()
        {
            this.InitializeComponent();
        }

        #region - Fields -

        /// <summary>
        /// Null until InitForm selects the first panel, so on an empty form keyboard text and
        /// navigation have nothing to act on.
        /// </summary>
        private SelectingPanel currentPanel;
        /// <summary>
        /// Every new panel starts at (posLeft, posTop) with width 100 and height panelHeight. The
        /// table then places it in its cell, and the Left/Right anchor stretches it across the
        /// column.
        /// </summary>
        private readonly int posLeft = 5;
        private readonly int posTop = 5;
        private readonly int panelHeight = 45;
        private readonly int descriptionWidth = 400;

        #endregion

        #region - Properties -

        private SelectingPanel CurrentPanel
        {
            get
            {
                return this.currentPanel;
            }

            // The previous panel's IsSelect is cleared before the new one is set, so moving the
            // selection leaves a single panel marked.
            set
            {
                if (this.currentPanel != null)
                {
                    this.currentPanel.IsSelect = false;
                }

                this.currentPanel = value;
                this.currentPanel.IsSelect = true;
            }
        }

        #endregion

        #region - Methods -

        private void InitForm()
        {
            try
            {
                ClientFormItems[] clientFormItems = this.Controller.LoadFormItems();

                string propertyValue;

                // Each panel's row is the control count before it is added, so the nth item lands
                // in row n-1. CreateNewPanel links the panel to the one above it before the add.
                foreach (ClientFormItems item in clientFormItems)
                {
                    propertyValue = this.Controller.GetClientPropertyValue(item.ClientFormID, item.ClientFormItemID);
                    // the cell is given: GetControlFromPosition of Mono finds only controls placed in a cell
                    this.tableLayoutPanel.Controls.Add(this.CreateNewPanel(item, propertyValue), 0, this.tableLayoutPanel.Controls.Count);
                }

                if (this.tableLayoutPanel.Controls.Count > 0)
                {
                    // RowCount is set only when at least one panel exists. The panel in row 0 then
                    // becomes the selection.
                    this.tableLayoutPanel.RowCount = this.tableLayoutPanel.Controls.Count;
                    var firstPanel = this.tableLayoutPanel.GetControlFromPosition(0, 0) as StringParamPanel;

                    if (firstPanel != null)
                    {
                        this.CurrentPanel = firstPanel;
                    }
                }

                this.tableLayoutPanel.Dock = DockStyle.Fill;
            }
            catch (Exception exception)
            {
                // A failure while loading items or their values is reported and the view is
                // cancelled. Panels added before the failure stay in the table.
                this.Controller.MessageService.ShowAndLogException(exception);
                this.Controller.Cancel();
            }
        }

        /// <summary>
        /// Must run before the new panel is added, because the panel in the current last row (Count
        /// - 1) becomes its UpPanel. For example, with panels in rows 0 and 1, the new panel links
        /// up to row 1's panel, becomes its DownPanel, and InitForm then puts it in row 2. The
        /// first panel gets no UpPanel and the last keeps a null DownPanel, which stops navigation
        /// at both ends.
        /// </summary>
        private StringParamPanel CreateNewPanel(ClientFormItems item, string propertyValue)
        {
            StringParamPanel panel = null;

            if (this.tableLayoutPanel.Controls.Count > 0)
            {
                panel = this.tableLayoutPanel.GetControlFromPosition(0, this.tableLayoutPanel.Controls.Count - 1) as StringParamPanel;
            }

            StringParamPanel stringParamPanel = new StringParamPanel();
            stringParamPanel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            stringParamPanel.Description = item.ClientFormItem;
            stringParamPanel.DescriptionWidth = this.descriptionWidth;
            stringParamPanel.DownPanel = null;
            stringParamPanel.IsNumeric = false;
            stringParamPanel.IsPasswordType = false;
            stringParamPanel.MaxLenght = 1024;
            stringParamPanel.IsSelect = false;
            stringParamPanel.LeftPanel = null;
            stringParamPanel.Location = new System.Drawing.Point(this.posLeft, this.posTop);
            stringParamPanel.Name = "stringParamPanel" + item.ClientFormItemID;
            stringParamPanel.RightPanel = null;
            stringParamPanel.Size = new System.Drawing.Size(100, this.panelHeight);
            stringParamPanel.StringValue = propertyValue;
            stringParamPanel.TabIndex = item.ClientFormItemID;
            // IsPropertyRequired and SaveData read the item back from Tag to get IsRequired and
            // ClientFormItemID.
            stringParamPanel.Tag = item;
            stringParamPanel.UpPanel = panel;
            stringParamPanel.SelectPanelMouseDown += this.StringParamPanel_SelectPanelMouseDown;

            if (panel != null)
            {
                panel.DownPanel = stringParamPanel;
            }

            return stringParamPanel;
        }

        /// <summary>
        /// Does nothing on an empty form or when the user declines the question. Confirmation comes
        /// before the required-item check. If that check fails it has already selected the
        /// offending panel, whose Description is named in the warning.
        /// </summary>
        private void SaveData()
        {
            if (this.tableLayoutPanel.Controls.Count == 0)
            {
                return;
            }

            var msg = string.Format(CultureStrings.IsFormSave, this.Controller.FormName, this.Controller.ClientName);
            var result = this.Controller.MessageService.ShowQuestion(msg, CultureStrings.QuestionCaption);

            if (!result)
            {
                return;
            }

            if (this.IsPropertyRequired())
            {
                var messageText = string.Format(CultureStrings.PropertyIsRequired, ((StringParamPanel)this.CurrentPanel).Description);
                this.Controller.MessageService.ShowWarning(messageText, CultureStrings.WarningCaption);
                return;
            }

            try
            {
                // Values are gathered in row order as (ClientFormItemID, StringValue) pairs. Cells
                // that are not StringParamPanels, or whose Tag is not a ClientFormItems, are
                // skipped. Save errors are reported, but the view stays open.
                var resultItems = new List<ClientFormResultItems>(this.tableLayoutPanel.Controls.Count);
                for (int i = 0; i < this.tableLayoutPanel.Controls.Count; i++)
                {
                    var panel = this.tableLayoutPanel.GetControlFromPosition(0, i) as StringParamPanel;

                    if (panel != null)
                    {
                        var item = panel.Tag as ClientFormItems;

                        if (item != null)
                        {
                            resultItems.Add(new ClientFormResultItems(item.ClientFormItemID, panel.StringValue));
                        }
                    }
                }

                this.Controller.Save(resultItems.ToArray());
            }
            catch (Exception exception)
            {
                this.Controller.MessageService.ShowAndLogException(exception);
            }
        }

        /// <summary>
        /// Returns true at the first required item whose value is null, empty or only whitespace
        /// (for example "  " trims to empty). It selects that panel as a side effect, which
        /// SaveData uses for its warning text.
        /// </summary>
        private bool IsPropertyRequired()
        {
            for (int i = 0; i < this.tableLayoutPanel.Controls.Count; i++)
            {
                StringParamPanel panel = this.tableLayoutPanel.GetControlFromPosition(0, i) as StringParamPanel;

                if (panel == null)
                {
                    continue;
                }

                ClientFormItems item = panel.Tag as ClientFormItems;

                if (item == null)
                {
                    continue;
                }

                if (item.IsRequired)
                {
                    if (panel.StringValue == null || panel.StringValue.Trim() == string.Empty)
                    {
                        this.CurrentPanel = panel;
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// A click on any panel selects it; senders that are not SelectingPanels are ignored.
        /// </summary>
        private void StringParamPanel_SelectPanelMouseDown(object sender, EventArgs e)
        {
            var targetPanel = sender as SelectingPanel;

            if (targetPanel == null)
            {
                return;
            }

            this.CurrentPanel = targetPanel;
        }

        /// <summary>
        /// On the first row UpPanel is null, so the selection stays put; with nothing selected this
        /// does nothing.
        /// </summary>
        private void PreviousParameter()
        {
            if (this.CurrentPanel != null && this.CurrentPanel.UpPanel != null)
            {
                this.CurrentPanel = this.CurrentPanel.UpPanel;
            }
        }

        /// <summary>
        /// On the last row DownPanel is null, so the selection stays put.
        /// </summary>
        private void NextParameter()
        {
            if (this.CurrentPanel != null && this.CurrentPanel.DownPanel != null)
            {
                this.CurrentPanel = this.CurrentPanel.DownPanel;
            }
        }

        private void FormView_ChildShowed(object sender, EventArgs e)
        {
            this.InitFastButton(this.flatButtonOk, FastKeys.Ok, false, false, true, true);
            this.InitFastButton(this.flatButtonCancel, FastKeys.Cancel, false, false, true, true);
            this.InitFastButton(FastKeys.Up, false);
            this.InitFastButton(FastKeys.Down, false);
            this.RegisterFastKeys();
            this.InitForm();
        }

        private void flatButtonCancel_Click(object sender, EventArgs e)
        {
            this.Controller.Cancel();
        }

        private void flatButtonOk_Click(object sender, EventArgs e)
        {
            this.SaveData();
        }

        /// <summary>
        /// Only these four keys set IsCommit; Ok here saves instead of opening a form.
        /// </summary>
        private void FormView_FastKeyPressed(object sender, FastKeyPressedEventArgs e)
        {
            if (e.Key == this.Profile.FastKeys[FastKeys.Cancel].Key)
            {
                this.Controller.Cancel();
                e.IsCommit = true;
            }
            else
            {
                if (e.Key == this.Profile.FastKeys[FastKeys.Ok].Key)
                {
                    this.SaveData();
                    e.IsCommit = true;
                }
                else
                {
                    if (e.Key == this.Profile.FastKeys[FastKeys.Down].Key)
                    {
                        this.NextParameter();
                        e.IsCommit = true;
                    }
                    else
                    {
                        if (e.Key == this.Profile.FastKeys[FastKeys.Up].Key)
                        {
                            this.PreviousParameter();
                            e.IsCommit = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Device text goes only into a selected StringParamPanel, and with nothing selected the
        /// check fails and the text is dropped. A partial message is passed to AddString, while a
        /// complete one replaces StringValue.
        /// </summary>
        private void FormView_KeyBoardMessage(object sender, StringMessageEventArgs e)
        {
            if (this.CurrentPanel is StringParamPanel)
            {
                if (e.PieceOfMessage)
                {
                    ((StringParamPanel)this.CurrentPanel).AddString(e.Message);
                }
                else
                {
                    ((StringParamPanel)this.CurrentPanel).StringValue = e.Message;
                }
            }
        }

        #endregion
    }
}
