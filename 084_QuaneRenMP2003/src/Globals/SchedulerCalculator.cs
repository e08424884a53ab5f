using System;

namespace QuaneRen.MP2003.Globals
{
    /// <summary>
    /// Works out the next archive run from a start date, a time of day and a period of days, weeks
    /// or months. The result is never earlier than now.
    /// </summary>
    public sealed class SchedulerCalculator
    {
        public static DateTime CalculateNextArcSession(
            ScheduleParam arcScheduleParam)
        {
            DateTime cur = DateTime.Now;

            if (arcScheduleParam.PeriodTp == PeriodType.Day)
            {
                // The first candidate combines the date of DayStartFrom with the time of
                // StartAtTime.
                DateTime dat =
                    new DateTime(
                        arcScheduleParam.DayStartFrom.Year,
                        arcScheduleParam.DayStartFrom.Month,
                        arcScheduleParam.DayStartFrom.Day,
                        arcScheduleParam.StartAtTime.Hour,
                        arcScheduleParam.StartAtTime.Minute,
                        arcScheduleParam.StartAtTime.Second);

                if (cur < dat)
                    return dat;

                // Steps forward by PeriodVal days until the candidate is not earlier than now. A
                // PeriodVal of zero or less never ends this loop. For example, start 1st 02:00
                // with period 3 and now on the 5th 10:00 gives the 7th at 02:00.
                while (dat < cur)
                {
                    TimeSpan span = new TimeSpan(dat.Ticks);
                    span += TimeSpan.FromDays((double)arcScheduleParam.PeriodVal);
                    dat = new DateTime(span.Ticks);
                }

                return dat;
            }

            if (arcScheduleParam.PeriodTp == PeriodType.Week)
            {
                // Moves DayStartFrom forward to the first day matching StartAtDay, which runs from
                // 1 (Monday) to 7 (Sunday). This changes the caller's parameter object.
                while (arcScheduleParam.DayStartFrom.DayOfWeek != ToDayOfWeek(arcScheduleParam.StartAtDay))
                {
                    TimeSpan span = new TimeSpan(arcScheduleParam.DayStartFrom.Ticks);
                    span += TimeSpan.FromDays(1);
                    arcScheduleParam.DayStartFrom = new DateTime(span.Ticks);
                }

                DateTime dat =
                    new DateTime(
                        arcScheduleParam.DayStartFrom.Year,
                        arcScheduleParam.DayStartFrom.Month,
                        arcScheduleParam.DayStartFrom.Day,
                        arcScheduleParam.StartAtTime.Hour,
                        arcScheduleParam.StartAtTime.Minute,
                        arcScheduleParam.StartAtTime.Second);

                if (cur < dat)
                    return dat;

                while (dat < cur)
                {
                    TimeSpan span = new TimeSpan(dat.Ticks);
                    span += TimeSpan.FromDays((double)arcScheduleParam.PeriodVal * 7);
                    dat = new DateTime(span.Ticks);
                }
                return dat;
            }

            if (arcScheduleParam.PeriodTp == PeriodType.Month)
            {
                // Inside the starting month, a later StartAtDay is used if that month has that day
                // and now falls in the same month. Otherwise the start date's own day is used.
                int startday = arcScheduleParam.DayStartFrom.Day;

                if (arcScheduleParam.StartAtDay > arcScheduleParam.DayStartFrom.Day
                    && cur.Month == arcScheduleParam.DayStartFrom.Month
                    && cur.Year == arcScheduleParam.DayStartFrom.Year
                    && DateTime.DaysInMonth(cur.Year, cur.Month) >= arcScheduleParam.StartAtDay)
                {
                    startday = arcScheduleParam.StartAtDay;
                }

                DateTime dat =
                    new DateTime(
                        arcScheduleParam.DayStartFrom.Year,
                        arcScheduleParam.DayStartFrom.Month,
                        startday,
                        arcScheduleParam.StartAtTime.Hour,
                        arcScheduleParam.StartAtTime.Minute,
                        arcScheduleParam.StartAtTime.Second);

                if (cur < dat)
                    return dat;

                while (dat < cur)
                { 
                    int newMonth = dat.Month;
                    int newYear = dat.Year;

                    // Adds PeriodVal months, wrapping December into January of the next year.
                    for (int i = 0; i < arcScheduleParam.PeriodVal; i++)
                    {
                        if (newMonth == 12)
                        {
                            newMonth = 1;
                            newYear++;
                        }
                        else
                            newMonth++; 
                    }

                    // Skips months too short for StartAtDay, so day 31 skips from April to May.
                    // This increment does not wrap past month 12.
                    while (DateTime.DaysInMonth(newYear, newMonth) < arcScheduleParam.StartAtDay)
                    {
                        newMonth++;
                    }

                    dat =
                        new DateTime(
                            newYear,
                            newMonth,
                            (int)arcScheduleParam.StartAtDay,
                            arcScheduleParam.StartAtTime.Hour,
                            arcScheduleParam.StartAtTime.Minute,
                            arcScheduleParam.StartAtTime.Second);
                }

                return dat;
            }

            // Reached only for a PeriodType not handled above.
            throw new System.FormatException(CultureStrings.UnknownPeriodType);
        }

        /// <summary>
        /// Maps the 1 (Monday) to 7 (Sunday) numbering onto .NET DayOfWeek, where Sunday is 0. Any
        /// other value throws.
        /// </summary>
        private static DayOfWeek ToDayOfWeek(byte day)
        {
            switch (day)
            {
                case 1: return DayOfWeek.Monday;
                case 2: return DayOfWeek.Tuesday;
                case 3: return DayOfWeek.Wednesday;
                case 4: return DayOfWeek.Thursday;
                case 5: return DayOfWeek.Friday;
                case 6: return DayOfWeek.Saturday;
                case 7: return DayOfWeek.Sunday;
            }
            throw new ArgumentException(CultureStrings.InvalidDayOfWeek + day.ToString());
        }
    }
}
