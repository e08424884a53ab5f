/*
 * Shows the client's cards in a read-only grid and hands the chosen card to the controller. Each
 * time the view is shown, it binds the OK, Cancel and Refresh buttons and the Up and Down keys to
 * fast keys, registers them, and loads the cards into bindingSource. Enter, the OK button and a
 * double-click all select the card at bindingSource's current position. Esc and the Cancel button
 * call Controller.Cancel. A failed load is shown, logged and cancels the view.
 */
using System;
using System.Windows.Forms;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Client;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.Entities;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Client
{
    public partial class FindCardView : FindCardView1
    {
        public FindCardView()
            : base()
        {
            InitializeComponent();
        }

        private void InitForm()
        {
            try
            {
                DCard[] cards = Controller.LoadClientCards();
                // Sorted by CardCode here: the loaded array is no list that BindingSource.Sort can
                // sort (it refuses it). Any exception from loading falls into the catch below.
                if (cards != null)
                    Array.Sort(cards, delegate(DCard x, DCard y) { return string.CompareOrdinal(x.CardCode, y.CardCode); });
                // A null result is bound as is and leaves the grid empty. With no items, Current
                // is null, so SelectElement then passes null to the controller.
                bindingSource.DataSource = cards;
            }
            catch (Exception exc)
            {
                Controller.MessageService.ShowAndLogException(exc);
                // After the error is shown and logged, the view is cancelled rather than left open
                // with no list.
                Controller.Cancel();
            }
        }

        private void SelectElement()
        {
            // Current follows the grid's selected row because the grid is bound to bindingSource.
            // The cast assumes every bound item is a DCard.
            Controller.SetSelectedCard((DCard)bindingSource.Current);
        }

        private void NextElement()
        {
            // MoveNext and MovePrevious stop at the last and first item, so the keys never wrap
            // around.
            bindingSource.MoveNext();
        }

        private void PreviousElement()
        {
            bindingSource.MovePrevious();
        }

        private void RefreshList()
        {
            InitForm();
        }

        private void CardListView_FastKeyPressed(object sender, FastKeyPressedEventArgs e)
        {
            // Each matched key sets IsCommit and returns, so only the first match acts. A key that
            // matches none leaves IsCommit unchanged.
            if (e.Key == Profile.FastKeys[FastKeys.Esc].Key)
            {
                Controller.Cancel();
                e.IsCommit = true;
                return;
            }

            if (e.Key == Profile.FastKeys[FastKeys.Enter].Key)
            {
                SelectElement();
                e.IsCommit = true;
                return;
            }

            if (e.Key == Profile.FastKeys[FastKeys.Down].Key)
            {
                NextElement();
                e.IsCommit = true;
                return;
            }

            if (e.Key == Profile.FastKeys[FastKeys.Up].Key)
            {
                PreviousElement();
                e.IsCommit = true;
                return;
            }

            if (e.Key == Profile.FastKeys[FastKeys.Update].Key)
            {
                RefreshList();
                e.IsCommit = true;
                return;
            }
        }

        private void CardListView_ChildShowed(object sender, EventArgs e)
        {
            InitFastButton(flatButtonOk, FastKeys.Enter, false, false, true, true);
            InitFastButton(flatButtonCancel, FastKeys.Esc, false, false, true, true);
            InitFastButton(flatButtonRefresh, FastKeys.Update, false, false, true, true);
            InitFastButton(FastKeys.Up, false);
            InitFastButton(FastKeys.Down, false);
            RegisterFastKeys();

            // InitForm runs after the keys are registered, so every showing reloads the cards from
            // the controller.
            InitForm();
        }

        private void flatButtonCancel_Click(object sender, EventArgs e)
        {
            Controller.Cancel();
        }

        private void cashDeskDataGrid_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Handling DataError replaces the grid's default error dialog with the controller's
            // message service, which also logs the exception.
            Controller.MessageService.ShowAndLogException(e.Exception);
        }

        private void flatButtonOk_Click(object sender, EventArgs e)
        {
            SelectElement();
        }

        private void cashDeskDataGrid_DoubleClick(object sender, EventArgs e)
        {
            SelectElement();
        }

        private void flatButtonRefresh_Click(object sender, EventArgs e)
        {
            RefreshList();
        }
    }
}
