/*
 * Shows the client forms returned by the controller in a read-only grid bound to bindingSource.
 * The chosen row is handed back to the controller. When ChildShowed fires, the fast keys are set
 * up first and then InitForm fills the binding source. The grid's current row follows
 * bindingSource.Position, so Up/Down move the selection. Ok, a double-click or the Ok button pass
 * bindingSource.Current to ShowClientForm. Each row is coloured as it is added, by its IsFilled
 * value.
 */
using System;
using System.Windows.Forms;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Client
{
    public partial class FormListView : FormListView1
    {
        public FormListView()
        {
            this.InitializeComponent();
        }

        private void InitForm()
        {
            try
            {
                // The loaded list becomes the grid's rows through the binding source, and each
                // added row then passes through cashDeskDataGrid_RowsAdded for its colour.
                this.bindingSource.DataSource = this.Controller.LoadClientForms();
            }
            catch (Exception exception)
            {
                // A load failure is reported and the view is cancelled rather than left open with
                // an empty list.
                this.Controller.MessageService.ShowAndLogException(exception);
                this.Controller.Cancel();
            }
        }

        private void SelectElement()
        {
            try
            {
                // With an empty list Current is null, and that null is what reaches
                // ShowClientForm. Errors here are only reported and the list stays open, unlike in
                // InitForm.
                this.Controller.ShowClientForm((ClientForm)this.bindingSource.Current);
            }
            catch (Exception exception)
            {
                this.Controller.MessageService.ShowAndLogException(exception);
            }
        }

        private void NextElement()
        {
            // BindingSource does not move past its last item, so Down on the final row leaves the
            // position unchanged.
            this.bindingSource.MoveNext();
        }

        private void PreviousElement()
        {
            this.bindingSource.MovePrevious();
        }

        private void FormListView_ChildShowed(object sender, EventArgs e)
        {
            this.InitFastButton(this.flatButtonOk, FastKeys.Ok, false, false, true, true);
            this.InitFastButton(this.flatButtonCancel, FastKeys.Cancel, false, false, true, true);
            this.InitFastButton(FastKeys.Up, false);
            this.InitFastButton(FastKeys.Down, false);
            this.RegisterFastKeys();
            this.InitForm();
        }

        private void FormListView_FastKeyPressed(object sender, FastKeyPressedEventArgs e)
        {
            // Keys are compared against the profile's mapping on every press. Only the four keys
            // matched below set IsCommit, and any other key leaves the event args untouched.
            if (e.Key == this.Profile.FastKeys[FastKeys.Cancel].Key)
            {
                this.Controller.Cancel();
                e.IsCommit = true;
            }
            else
            {
                if (e.Key == this.Profile.FastKeys[FastKeys.Ok].Key)
                {
                    this.SelectElement();
                    e.IsCommit = true;
                }
                else
                {
                    if (e.Key == this.Profile.FastKeys[FastKeys.Down].Key)
                    {
                        this.NextElement();
                        e.IsCommit = true;
                    }
                    else
                    {
                        if (e.Key == this.Profile.FastKeys[FastKeys.Up].Key)
                        {
                            this.PreviousElement();
                            e.IsCommit = true;
                        }
                    }
                }
            }
        }

        private void flatButtonCancel_Click(object sender, EventArgs e)
        {
            this.Controller.Cancel();
        }

        private void cashDeskDataGrid_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            this.Controller.MessageService.ShowAndLogException(e.Exception);
        }

        private void flatButtonOk_Click(object sender, EventArgs e)
        {
            this.SelectElement();
        }

        private void cashDeskDataGrid_DoubleClick(object sender, EventArgs e)
        {
            this.SelectElement();
        }

        private void cashDeskDataGrid_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // Handles a whole batch: for example, RowIndex 3 with RowCount 2 colours rows 3 and 4.
            // Both branches set BackColor, so a row never keeps an earlier colour.
            for (var rowIndex = e.RowIndex; rowIndex < e.RowIndex + e.RowCount; rowIndex++)
            {
                var isFilled = (bool)this.cashDeskDataGrid.Rows[rowIndex].Cells[this.colIsFilled.Name].Value;

                if (isFilled)
                {
                    this.cashDeskDataGrid.Rows[rowIndex].DefaultCellStyle.BackColor = this.Controller.FilledFormColor;
                }
                else
                {
                    this.cashDeskDataGrid.Rows[rowIndex].DefaultCellStyle.BackColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Window);
                }
            }
        }
    }
}
