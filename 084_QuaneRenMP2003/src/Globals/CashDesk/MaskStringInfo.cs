using System.Collections.Generic;
using System.Drawing;

namespace QuaneRen.MP2003.Globals.CashDesk
{
    /// <summary>
    /// One string of a text template as TextMaskParser builds it: its text, look and the left and
    /// right parts it was joined from.
    /// </summary>
    public class MaskStringInfo
    {
        private string text = string.Empty;
        private Align align = Align.Left;
        private FontStyle style = FontStyle.Regular;
        private Color color = Color.Empty;
        private bool wordWrap = false;
        private bool isBarcode = false;
        private List<MaskStringInfo> leftPart = new List<MaskStringInfo>();
        private List<MaskStringInfo> rightPart = new List<MaskStringInfo>();
        private Dictionary<string, string[]> showTags = null;
        private Dictionary<string, string[]> hideTags = null;

        public MaskStringInfo()
        {
        }

        public MaskStringInfo(string text)
        {
            this.text = text;
        }

        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        public Align Align
        {
            get { return align; }
            set { align = value; }
        }

        public FontStyle Style
        {
            get { return style; }
            set { style = value; }
        }

        public Color Color
        {
            get { return color; }
            set { color = value; }
        }

        public bool WordWrap
        {
            get { return wordWrap; }
            set { wordWrap = value; }
        }

        public bool IsBarcode
        {
            get { return isBarcode; }
            set { isBarcode = value; }
        }

        public List<MaskStringInfo> LeftPart
        {
            get { return leftPart; }
        }

        public List<MaskStringInfo> RightPart
        {
            get { return rightPart; }
        }

        /// <summary>
        /// Texts of the left parts joined together.
        /// </summary>
        public string LeftPartString
        {
            get { return JoinParts(leftPart); }
        }

        /// <summary>
        /// Texts of the right parts joined together.
        /// </summary>
        public string RightPartString
        {
            get { return JoinParts(rightPart); }
        }

        /// <summary>
        /// The string itself when it is a barcode, else its parts that are barcodes.
        /// </summary>
        public MaskStringInfo[] Barcodes
        {
            get
            {
                List<MaskStringInfo> result = new List<MaskStringInfo>();
                if (isBarcode)
                {
                    result.Add(this);
                    return result.ToArray();
                }
                foreach (MaskStringInfo part in leftPart)
                    if (part.IsBarcode) result.Add(part);
                foreach (MaskStringInfo part in rightPart)
                    if (part.IsBarcode) result.Add(part);
                return result.ToArray();
            }
        }

        /// <summary>
        /// Tags (with their allowed values, or null for any value) that must all be set to show
        /// the string.
        /// </summary>
        public Dictionary<string, string[]> ShowTags
        {
            get { return showTags; }
            set { showTags = value; }
        }

        /// <summary>
        /// Tags (with their values, or null for any value) that hide the string when all are set.
        /// </summary>
        public Dictionary<string, string[]> HideTags
        {
            get { return hideTags; }
            set { hideTags = value; }
        }

        private static string JoinParts(List<MaskStringInfo> parts)
        {
            string result = string.Empty;
            foreach (MaskStringInfo part in parts)
                result += part.Text;
            return result;
        }
    }
}
