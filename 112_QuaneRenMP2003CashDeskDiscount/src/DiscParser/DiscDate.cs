/*
 * Holds the date limit of one discount and converts it between stored text and an object. The text
 * takes one of two shapes. One is a weekday mask such as I(1,0,0,0,0,0,1), which lists Sunday
 * through Saturday. The other is a period P(begin,end) with yyyyMMdd dates, where either end may
 * be blank. The internal constructor runs Parse, which fills either the seven day flags or the two
 * bounds and sets Type. DBData rebuilds the text from whichever set Type selects, so a parsed
 * string comes back equivalent but without spaces.
 */
using System;
using QuaneRen.Globals;

namespace QuaneRen.MP2003.CashDesk.Discount.DiscParser
{
    public class DiscDate
    {
        /// <summary>
        /// Null leaves the period open on that side. Parse keeps it null for a blank range entry,
        /// and DBData then writes nothing in that slot.
        /// </summary>
        private DateTime? beginPeriod;
        private DateTime? endPeriod;

        /// <summary>
        /// The day flags follow the Sunday-first order that Parse reads and DBData writes. Each
        /// stays false until Parse or a setter changes it.
        /// </summary>
        private bool sunday;
        private bool monday;
        private bool tuesday;
        private bool wednesday;
        private bool thursday;
        private bool friday;
        private bool saturday;

        private DiscDateType type;
        /// <summary>
        /// Starts true, so an object counts as having no date limit until Parse accepts a non-blank
        /// string.
        /// </summary>
        private bool isEmpty = true;

        /// <summary>
        /// Malformed text throws MPDiscountException out of this constructor, so no partly built
        /// object reaches the caller.
        /// </summary>
        internal DiscDate(string date)
        {
            Parse(date);
        }

        public DiscDate()
        {
            IsEmpty = true;
        }

        public DiscDateType Type
        {
            get { return type; }
            set { type = value; }
        }

        public bool IsEmpty
        {
            get { return isEmpty; }
            set { isEmpty = value; }
        }

        public bool Sunday
        {
            get { return sunday; }
            set { sunday = value; }
        }

        public bool Monday
        {
            get { return monday; }
            set { monday = value; }
        }

        public bool Tuesday
        {
            get { return tuesday; }
            set { tuesday = value; }
        }

        public bool Wednesday
        {
            get { return wednesday; }
            set { wednesday = value; }
        }

        public bool Thursday
        {
            get { return thursday; }
            set { thursday = value; }
        }

        public bool Friday
        {
            get { return friday; }
            set { friday = value; }
        }

        public bool Saturday
        {
            get { return saturday; }
            set { saturday = value; }
        }

        public DateTime? BeginPeriod
        {
            get { return beginPeriod; }
            set { beginPeriod = value; }
        }

        public DateTime? EndPeriod
        {
            get { return endPeriod; }
            set { endPeriod = value; }
        }

        /// <summary>
        /// Reads only the day flags and never looks at Type or IsEmpty. A Period-type or empty
        /// object therefore answers from whatever flags it holds. Values outside the seven
        /// DayOfWeek members give false.
        /// </summary>
        public bool CheckDayOfWeek(DayOfWeek dayOfWeek)
        {
            switch (dayOfWeek)
            {
                case DayOfWeek.Friday:
                    return this.Friday;

                case DayOfWeek.Monday:
                    return this.Monday;

                case DayOfWeek.Saturday:
                    return this.Saturday;

                case DayOfWeek.Sunday:
                    return this.Sunday;

                case DayOfWeek.Thursday:
                    return this.Thursday;

                case DayOfWeek.Tuesday:
                    return this.Tuesday;

                case DayOfWeek.Wednesday:
                    return this.Wednesday;

                default:
                    return false;
            }

        }

        /// <summary>
        /// Any Type other than Period falls to the weekday branch, which always writes all seven
        /// flags. For example, Sunday and Saturday set gives I(1,0,0,0,0,0,1).
        /// </summary>
        internal string DBData
        {
            get
            {
                if (IsEmpty)
                    return string.Empty;

                if (Type == DiscDateType.Period)
                {
                    string str = string.Empty;

                    str += DiscountDelimiters.PeriodDate;

                    str += DiscountDelimiters.BeginRange;

                    // Uses the same yyyyMMdd pattern that Parse reads back. A missing begin leaves
                    // its slot empty, as in P(,X) for an end-only period.
                    str += BeginPeriod.HasValue ? BeginPeriod.Value.ToString("yyyyMMdd") : string.Empty;

                    str += DiscountDelimiters.RangeDelimiter;

                    str += EndPeriod.HasValue ? EndPeriod.Value.ToString("yyyyMMdd") : string.Empty;

                    str += DiscountDelimiters.EndRange;

                    return str;
                }
                else
                {
                    string str = string.Empty;
                    
                    str += DiscountDelimiters.DayDate;

                    str += DiscountDelimiters.BeginRange;

                    str += Sunday ? DiscountDelimiters.DayDateYes : DiscountDelimiters.DayDateNo;

                    str += DiscountDelimiters.RangeDelimiter;

                    str += Monday ? DiscountDelimiters.DayDateYes : DiscountDelimiters.DayDateNo;

                    str += DiscountDelimiters.RangeDelimiter;

                    str += Tuesday ? DiscountDelimiters.DayDateYes : DiscountDelimiters.DayDateNo;

                    str += DiscountDelimiters.RangeDelimiter;

                    str += Wednesday ? DiscountDelimiters.DayDateYes : DiscountDelimiters.DayDateNo;

                    str += DiscountDelimiters.RangeDelimiter;

                    str += Thursday ? DiscountDelimiters.DayDateYes : DiscountDelimiters.DayDateNo;

                    str += DiscountDelimiters.RangeDelimiter;

                    str += Friday ? DiscountDelimiters.DayDateYes : DiscountDelimiters.DayDateNo;

                    str += DiscountDelimiters.RangeDelimiter;

                    str += Saturday ? DiscountDelimiters.DayDateYes : DiscountDelimiters.DayDateNo;

                    str += DiscountDelimiters.EndRange;

                    return str;
                }
            }
        }

        private void Parse(string date)
        {
            // Reset first so that every early return below leaves the object marked empty.
            IsEmpty = true;

            if (string.IsNullOrEmpty(date))
                return;

            // All spaces are removed, so "I( 1, 0 ,...)" parses like the compact form.
            date = date.Replace(" ", null);

            if (string.IsNullOrEmpty(date))
                return;

            // Three characters is the shortest accepted text: a type letter plus an empty pair of
            // brackets, as in "P()".
            if (date.Length < 3)
                throw (new MPDiscountException(CultureStrings.DiscountDateCorrupt));

            IsEmpty = false;

            string range = "";

            // The type letter is skipped, and GetRange checks and strips the outer brackets. For
            // "I(1,0,1)", range becomes "1,0,1".
            if (!DiscParseHelper.GetRange(date.Substring(1, date.Length - 1), out range))
                throw (new MPDiscountException(CultureStrings.DiscountDateCorrupt));

            string[] ranges = range.Split(DiscountDelimiters.RangeDelimiter);


            switch (date[0])
            {
                case DiscountDelimiters.DayDate:

                    type = DiscDateType.DaysOfWeek;

                    for (int i = 0; i < ranges.Length; i++)
                    {
                        // Only an entry that starts with the no character clears a day; an empty
                        // entry or any other character counts as yes. Entries past the seventh are
                        // ignored. Days without an entry keep their previous value, which is false
                        // in a fresh object.
                        bool noYes = ranges[i].Length > 0 ? ranges[i][0] == DiscountDelimiters.DayDateNo : false;

                        switch (i)
                        {
                            case 0:
                                Sunday = !noYes;
                                break;

                            case 1:
                                Monday = !noYes;
                                break;

                            case 2:
                                Tuesday = !noYes;
                                break;

                            case 3:
                                Wednesday = !noYes;
                                break;

                            case 4:
                                Thursday = !noYes;
                                break;

                            case 5:
                                Friday = !noYes;
                                break;

                            case 6:
                                Saturday = !noYes;
                                break;

                            default:
                                break;
                        }
                    }
                    break;

                case DiscountDelimiters.PeriodDate:

                    type = DiscDateType.Period;
                    
                    // ParseExact with a null provider uses the current culture. Only
                    // FormatException is caught; it is logged and rethrown as the discount
                    // exception.
                    try
                    {
                        if (ranges.Length > 0 &&  ranges[0].Length > 0)
                        {
                            BeginPeriod = DateTime.ParseExact(ranges[0], "yyyyMMdd", null);
                        }

                        if (ranges.Length > 1 && ranges[1].Length > 0)
                        {
                            EndPeriod = DateTime.ParseExact(ranges[1], "yyyyMMdd", null);
                        }
                    }
                    catch (FormatException e)
                    {
                        Log.Write(e, this);
                        throw (new MPDiscountException(CultureStrings.DiscountDateCorrupt));
                    }

                    break;

                // Any other leading letter marks the whole date as corrupt.
                default:
                    throw (new MPDiscountException(CultureStrings.DiscountDateCorrupt));
            }
        }
    }
}
