/*
 * Carries the stored text of a whole discount set as five parallel strings: condition, value,
 * date, time and name. The nth semicolon-separated entry of each string belongs to the nth
 * discount. DiscountParser fills one instance per discount when reading and appends into a single
 * instance with the Add methods when writing. The getters turn null into an empty string, so a
 * missing field reads like one empty entry.
 */
namespace QuaneRen.MP2003.CashDesk.Discount.DiscParser
{
    public class DiscountDBData
    {
	    private string condition;

	    private string value;

	    private string date;

	    private string time;

        private string name;

        /// <summary>
        /// Passed on to each DiscValue; when true, a value with no number is accepted as unlimited.
        /// </summary>
        private bool isManualInput = false;

        /// <summary>
        /// The null test looks at the field, not the getter, so the first call sets the string even
        /// when it is empty and every later call adds a separator. For example, AddDate("")
        /// followed by AddDate("X") gives ";X", which keeps the second discount's date in the
        /// second slot.
        /// </summary>
        internal void AddConditional(string conditional)
        {
            if (this.condition == null)
                this.Condition = conditional;
            else
                this.Condition += DiscountDelimiters.Delimiter + conditional;
        }

        internal void AddValue(string value)
        {
            if (this.value == null)
                this.Value = value;
            else
                this.Value += DiscountDelimiters.Delimiter + value;
        }

        internal void AddDate(string date)
        {
            if (this.date == null)
                this.Date= date;
            else
                this.Date += DiscountDelimiters.Delimiter + date;
        }

        internal void AddTime(string time)
        {
            if (this.time == null)
                this.Time = time;
            else
                this.Time += DiscountDelimiters.Delimiter + time;
        }

        internal void AddName(string name)
        {
            if (this.name == null)
                this.Name = name;
            else
                this.Name += DiscountDelimiters.Delimiter + name;
        }

        public string Name
        {
            get
            {
                if (this.name != null)
                    return this.name;
                else
                    return string.Empty;
            }
            set { this.name = value; }
        }

	    public string Condition
	    {
		    get{ 
                if (this.condition != null)
                    return this.condition;
                else
                    return string.Empty;}
		    set{ this.condition = value;}
	    }
	
	    public string Value
	    {
		    get{ 
                if (this.value != null)
                    return this.value;
                else
                    return string.Empty;}
		    set{this.value = value;}
	    }
	
	    public string Date
	    {
		    get{ 
                if (this.date != null)
                    return this.date;
                else
                    return string.Empty;}
		    set{ this.date = value;}
	    }
	
	    public string Time
	    {
		    get{ 
                if (this.time != null)
                    return this.time;
                else
                    return string.Empty;}
		    set{ this.time = value;}
	    }

        public bool IsManualInput
        {
            get { return isManualInput; }
            set { isManualInput = value; }
        }
    }
}
