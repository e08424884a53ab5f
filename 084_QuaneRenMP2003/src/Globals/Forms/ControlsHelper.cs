using System.Windows.Forms;

namespace QuaneRen.MP2003.Globals.Forms
{
    /// <summary>
    /// Helpers for the grid editing controls.
    /// </summary>
    public static class ControlsHelper
    {
        /// <summary>
        /// Horizontal part of a cell alignment as a text box alignment.
        /// </summary>
        public static HorizontalAlignment TranslateAlignment(DataGridViewContentAlignment alignment)
        {
            switch (alignment)
            {
                case DataGridViewContentAlignment.TopRight:
                case DataGridViewContentAlignment.MiddleRight:
                case DataGridViewContentAlignment.BottomRight:
                    return HorizontalAlignment.Right;
                case DataGridViewContentAlignment.TopCenter:
                case DataGridViewContentAlignment.MiddleCenter:
                case DataGridViewContentAlignment.BottomCenter:
                    return HorizontalAlignment.Center;
                default:
                    return HorizontalAlignment.Left;
            }
        }
    }
}
