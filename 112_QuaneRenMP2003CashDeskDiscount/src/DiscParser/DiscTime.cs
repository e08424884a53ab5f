/*
 * Holds the time-of-day window of a discount as two TimeSpans and converts it to and from text
 * such as (HHmm,HHmm) or (HHmmss,HHmmss). Unlike DiscDate, the text has no type letter, so the
 * whole string must be bracketed.
 */
using System;
using QuaneRen.Globals;

namespace QuaneRen.MP2003.CashDesk.Discount.DiscParser
{
    public class DiscTime
    {

        /// <summary>
        /// The defaults cover the whole day, and a blank bound keeps its default. For example,
        /// "(0900,)" gives 09:00 to 23:59:59.
        /// </summary>
        private TimeSpan beginTime = TimeSpan.Zero;

        private TimeSpan endTime = new TimeSpan(23, 59, 59);

        private bool isEmpty = true;

        internal DiscTime(string time)
        {
            Parse(time);
        }

        public DiscTime()
        {
            IsEmpty = true;
        }

        public TimeSpan BeginTime
        {
            get { return beginTime; }
            set { beginTime = value; }
        }

        public TimeSpan EndTime
        {
            get { return endTime; }
            set { endTime = value; }
        }

        public bool IsEmpty
        {
            get { return isEmpty; }
            set { isEmpty = value; }
        }

        internal string DBData
        {
            get {
                if (IsEmpty)
                    return string.Empty;
                
                string str = string.Empty;

                str += DiscountDelimiters.BeginRange;

                // Adding the span to DateTime's zero value and formatting with HHmmss always
                // writes six digits, so "(0930,1800)" comes back as "(093000,180000)". A span of a
                // day or more keeps only its time-of-day part.
                str += (new DateTime() + BeginTime).ToString("HHmmss");

                str += DiscountDelimiters.RangeDelimiter;

                str += (new DateTime() + EndTime).ToString("HHmmss");

                str += DiscountDelimiters.EndRange;

                return str; 
            }
        }
  
        private void Parse(string time)
        {

            IsEmpty = true;

            if (string.IsNullOrEmpty(time))
                return;

            time = time.Replace(" ", null);

            if (string.IsNullOrEmpty(time))
                return;

            IsEmpty = false;

            string range = "";

            if (!DiscParseHelper.GetRange(time, out range))
                throw (new MPDiscountException(CultureStrings.DiscountTimeCorrupt));

            string[] ranges = range.Split(DiscountDelimiters.RangeDelimiter);


            try
            {
                if (ranges.Length > 0 && ranges[0].Length > 0 )
                {
                    // The pattern is chosen by length: four characters parse as HHmm and any other
                    // length as HHmmss. A five-character entry therefore throws FormatException.
                    beginTime = (DateTime.ParseExact(ranges[0], ranges[0].Length == 4 ? "HHmm" : "HHmmss", null)).TimeOfDay;
                }

                if (ranges.Length > 1 && ranges[1].Length > 0)
                {
                    endTime = (DateTime.ParseExact(ranges[1], ranges[1].Length == 4 ? "HHmm" : "HHmmss", null)).TimeOfDay;
                }                
            }
            catch (FormatException e)
            {
                Log.Write(e, this);
                throw (new MPDiscountException(CultureStrings.DiscountTimeCorrupt));
            }
        }

    }
}
