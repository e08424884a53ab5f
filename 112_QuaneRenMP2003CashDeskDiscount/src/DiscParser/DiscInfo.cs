/*
 * Bundles the four parsed parts of one discount with its name. The internal constructor parses
 * each part from a single-discount DiscountDBData, so a corrupt part throws out of it and no
 * DiscInfo is built.
 */
namespace QuaneRen.MP2003.CashDesk.Discount.DiscParser
{
    public class DiscInfo
    {

        private DiscCondition condition;

        private DiscValue value;

        private DiscDate date;

        private DiscTime time;

        private string name;

        internal DiscInfo(DiscountDBData discountDBData)
        {
            this.condition = new DiscCondition(discountDBData.Condition);
            this.value = new DiscValue(discountDBData.Value,discountDBData.IsManualInput);
            this.date = new DiscDate(discountDBData.Date);
            this.time = new DiscTime(discountDBData.Time);
            this.name = discountDBData.Name;
        }

        /// <summary>
        /// Creates blank parts for a new discount. Name stays null until it is set, as
        /// AddNewEmptyDiscInfo does.
        /// </summary>
        public DiscInfo(DiscValueType valueType)
        {
            this.condition = new DiscCondition();
            this.value = new DiscValue(valueType);
            this.date = new DiscDate();
            this.time = new DiscTime();
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public DiscCondition Condition
        {
            get { return condition;}
        }

        public DiscValue Value
        {
            get { return this.value; }
        }

        public DiscDate Date
        {
            get { return this.date; }
        }

        public DiscTime Time
        {
            get { return this.time; }
        }
    }
}
