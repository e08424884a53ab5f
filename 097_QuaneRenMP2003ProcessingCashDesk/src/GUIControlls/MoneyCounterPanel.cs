/*
 * A row that counts money of one denomination: it shows the denomination, takes a typed quantity
 * and displays quantity × denomination × factor as the row total. Text input arrives through
 * AddString, which updates the quantity label, recomputes the total and then raises
 * ChangeQuantityValue. Clicks and double clicks on each child label are passed to the base panel's
 * selection handlers. The keyboard button, or a double click on the inner panel, opens the numeric
 * on-screen keyboard of the top-level BaseView, but only while the row is selected. IsSelected
 * mirrors the inner panel's flag and switches the caption, equals sign and total between bold and
 * regular.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using QuaneRen.Globals.Units;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls
{
    /// <summary>
    /// Строка подсчёта денег: номинал, количество и итоговая сумма
    /// </summary>
    public partial class MoneyCounterPanel : SelectingPanel
    {
        private uint bondValue;
        private int multiplicationFactor = 1;
        /// <summary>
        /// Guards only adding and removing ChangeQuantityValue subscribers; raising the event reads
        /// the delegate without taking this lock.
        /// </summary>
        private Object lockedObject = new Object();

        private EventHandler<EventArgs> changeQuantityValue;
        public event EventHandler<EventArgs> ChangeQuantityValue
        {
            add
            {
                lock (lockedObject)
                {
                    changeQuantityValue += value;
                }
            }
            remove
            {
                lock (lockedObject)
                {
                    changeQuantityValue -= value;
                }
            }
        }

        public MoneyCounterPanel()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so the limit of 3 replaces the designer value of
            // 100; the same limit is handed to the on-screen keyboard.
            quantityLabel.MaxLength = 3;
            // Goes through the setter so the designer placeholder caption "0000" is replaced by
            // "0".
            BondValue = 0;
        }

        public bool IsSelected
        {
            get { return selectingPanel.IsSelect; }
            set
            {
                selectingPanel.IsSelect = value;
                FontStyle style = value ? FontStyle.Bold : FontStyle.Regular;
                // A new Font is built from the old one because a Font's style cannot be changed in
                // place; the quantity label keeps its regular font.
                labelCaption.Font = new Font(labelCaption.Font, style);
                labelEqual.Font = new Font(labelEqual.Font, style);
                moneyLabel.Font = new Font(moneyLabel.Font, style);
            }
        }

        /// <summary>
        /// Defaults to 1 and is not validated, so zero or a negative value goes straight into the
        /// computed total.
        /// </summary>
        public int MultiplicationFactor
        {
            get { return multiplicationFactor; }
            set { multiplicationFactor = value; }
        }

        public Money MoneyValue
        {
            get { return moneyLabel.MoneyValue; }
        }

        public uint BondValue
        {
            get { return bondValue; }
            set
            {
                bondValue = value;
                labelCaption.Text = bondValue.ToString();
            }
        }

        public void AddString(string message, bool clearText)
        {
            quantityLabel.AddString(message, clearText);
            // The total is recomputed from the label's parsed quantity on every input, e.g.
            // quantity 12, denomination 50 and factor 1 give 600.
            moneyLabel.MoneyValue = new Money((decimal)(quantityLabel.QuantityValue.Amount * BondValue * MultiplicationFactor));
            // Raised after the total is set, so handlers already see the new MoneyValue.
            OnChangeQuantityValue(EventArgs.Empty);
        }

        protected virtual void OnChangeQuantityValue(EventArgs args)
        {
            // Copying to a local keeps a subscriber removed between the null check and the call
            // from leaving a null delegate to invoke.
            EventHandler<EventArgs> handler = changeQuantityValue;
            if (handler != null)
                handler(this, args);
        }

        private void ShowVirtualKeyboard()
        {
            // Unselected rows never open the keyboard; the button handler calls the base
            // mouse-down first, so any selection that triggers happens before this check.
            if (!IsSelected)
                return;
            // When the top-level control is not a BaseView or has no keyboard service, nothing is
            // shown.
            BaseView view = TopLevelControl as BaseView;
            if (view != null && view.KeyboardService != null)
                view.KeyboardService.ShowNumberKeyboard(quantityLabel.QuantityValue.Amount, (int)quantityLabel.MaxLength);
        }

        private void flatButtonKeyboard_Click(object sender, EventArgs e)
        {
            base.OnSelectPanelMouseDown();
            ShowVirtualKeyboard();
        }

        private void selectingPanel_SelectPanelDoubleClick(object sender, EventArgs e)
        {
            ShowVirtualKeyboard();
        }

        /// <summary>
        /// Each child label forwards clicks to the base panel so clicking anywhere on the row acts
        /// like clicking the row itself.
        /// </summary>
        private void labelCaption_Click(object sender, EventArgs e)
        {
            base.OnSelectPanelMouseDown();
        }

        private void labelCaption_DoubleClick(object sender, EventArgs e)
        {
            base.OnSelectPanelDoubleClick();
        }

        private void labelEqual_Click(object sender, EventArgs e)
        {
            base.OnSelectPanelMouseDown();
        }

        private void labelEqual_DoubleClick(object sender, EventArgs e)
        {
            base.OnSelectPanelDoubleClick();
        }

        private void quantityLabel_DoubleClick(object sender, EventArgs e)
        {
            base.OnSelectPanelDoubleClick();
        }

        private void quantityLabel_Click(object sender, EventArgs e)
        {
            base.OnSelectPanelMouseDown();
        }

        private void moneyLabel_Click(object sender, EventArgs e)
        {
            base.OnSelectPanelMouseDown();
        }

        private void moneyLabel_DoubleClick(object sender, EventArgs e)
        {
            base.OnSelectPanelDoubleClick();
        }
    }
}
