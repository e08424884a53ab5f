/*
 * Holds two serializable lists of cash-calculator entries, the bond list and the coin list, each
 * entry built from one integer denomination. Both lists start empty and stay that way until
 * SetDefault fills them.
 */
using System;
using System.Collections.Generic;

namespace QuaneRen.MP2003.Globals.CashDesk
{
    [Serializable]
    public class CashCalculatorData
    {
        private List<CashCalculatorItemInfo> bondList = new List<CashCalculatorItemInfo>();
        /// <summary>
        /// The getters hand out the live lists, so callers that add or remove entries change this
        /// object's state directly.
        /// </summary>
        public List<CashCalculatorItemInfo> BondList
        {
            get { return bondList; }
        }
        private List<CashCalculatorItemInfo> coinList = new List<CashCalculatorItemInfo>();
        public List<CashCalculatorItemInfo> CoinList
        {
            get { return coinList; }
        }

        /// <summary>
        /// Clearing first means repeated calls give exactly nine bond entries (500 down to 1) and
        /// six coin entries (50 down to 1), not duplicates.
        /// </summary>
        public void SetDefault()
        {
            bondList.Clear();
            coinList.Clear();
            bondList.Add(new CashCalculatorItemInfo(500));
            bondList.Add(new CashCalculatorItemInfo(200));
            bondList.Add(new CashCalculatorItemInfo(100));
            bondList.Add(new CashCalculatorItemInfo(50));
            bondList.Add(new CashCalculatorItemInfo(20));
            bondList.Add(new CashCalculatorItemInfo(10));
            bondList.Add(new CashCalculatorItemInfo(5));
            bondList.Add(new CashCalculatorItemInfo(2));
            bondList.Add(new CashCalculatorItemInfo(1));
            coinList.Add(new CashCalculatorItemInfo(50));
            coinList.Add(new CashCalculatorItemInfo(25));
            coinList.Add(new CashCalculatorItemInfo(10));
            coinList.Add(new CashCalculatorItemInfo(5));
            coinList.Add(new CashCalculatorItemInfo(2));
            coinList.Add(new CashCalculatorItemInfo(1));            
        }
    }
}
