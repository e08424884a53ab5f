/*
 * Ordered list of discounts that can create blank entries and shift an entry one place up or down.
 * DiscountParser serializes entries in this order.
 */
using System;
using System.Collections.Generic;

namespace QuaneRen.MP2003.CashDesk.Discount.DiscParser
{
    public class DiscInfoCollection : List<DiscInfo>
    {
        public DiscInfo AddNewEmptyDiscInfo(DiscValueType valueType)
        {
            DiscInfo discInfo = new DiscInfo(valueType);

            // Numbering starts from one before the add, so an empty list gets the default name
            // plus 1. Names are not renumbered after moves.
            discInfo.Name = string.Format("{0} {1}", CultureStrings.DefaultDiscName, this.Count+1);
            
            this.Add(discInfo);

            return discInfo;
        }

        public void MoveDown(DiscInfo discInfo)
        {
            int index = this.IndexOf(discInfo);

            // An item that is not found (-1) or is already last stays where it is.
            if (index+1 == this.Count || index < 0)
                return;

            this.RemoveAt(index);

            this.Insert(index + 1, discInfo);
        }

        public void MoveUp(DiscInfo discInfo)
        {
            int index = this.IndexOf(discInfo);

            if (index <1 )
                return;

            this.RemoveAt(index);

            this.Insert(index - 1, discInfo);
        }
    }
}
