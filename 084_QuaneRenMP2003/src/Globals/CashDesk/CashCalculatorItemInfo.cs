using System;

namespace QuaneRen.MP2003.Globals.CashDesk
{
    /// <summary>
    /// One denomination (note or coin) of the cash calculator.
    /// </summary>
    [Serializable]
    public class CashCalculatorItemInfo
    {
        private int value;

        public CashCalculatorItemInfo(int value)
        {
            this.value = value;
        }

        /// <summary>
        /// Face value of the note or coin.
        /// </summary>
        public int Value
        {
            get { return value; }
        }
    }
}
