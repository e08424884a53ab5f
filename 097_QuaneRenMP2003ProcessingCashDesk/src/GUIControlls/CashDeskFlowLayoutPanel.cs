/*
 * Extends FlowLayoutPanel so code can scroll it vertically in fixed steps, moving
 * VerticalScroll.Value by ScrollSize on each ScrollUp or ScrollDown call.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls
{
    /// <summary>
    /// Панель для прокрутки продуктов (клиенты)
    /// </summary>
    public class CashDeskFlowLayoutPanel: FlowLayoutPanel
    {
        /// <summary>
        /// Step size in scroll units for each ScrollUp or ScrollDown call; it is 23 unless the
        /// ScrollSize property changes it.
        /// </summary>
        private int scrollSize = 23;
        public CashDeskFlowLayoutPanel()
            : base()
        {
            VScroll = true;
        }

        /// <summary>
        /// Размер прокрутки
        /// </summary>
        public int ScrollSize
        {
            get
            {
                return scrollSize;
            }
            set
            {
                scrollSize = value;
            }
        }

        /// <summary>
        /// Прокрутить элементы вверх
        /// </summary>
        public void ScrollUp()
        {
            // Raising Value moves the view further down the content; for example, Value 40 with a
            // step of 23 gives 63.
            int newValue = ScrollSize + VerticalScroll.Value;
            // If one step would pass Maximum, the call returns without moving, so the view does
            // not advance part way toward the end.
            if (newValue > VerticalScroll.Maximum)
            {
                return;
            }

            VScroll = true;
            VerticalScroll.Value = newValue;
            VerticalScroll.Value = newValue;
        }

        /// <summary>
        /// Прокрутить элементы вниз
        /// </summary>
        public void ScrollDown()
        {
            int newValue = VerticalScroll.Value - ScrollSize;
            // Below Minimum the value is pinned to 0; for example, Value 10 minus 23 gives -13,
            // which becomes 0.
            if (newValue < VerticalScroll.Minimum)
            {
                newValue = 0;
            }

            VScroll = true;
            VerticalScroll.Value = newValue;
            VerticalScroll.Value = newValue;
        }
    }
}
