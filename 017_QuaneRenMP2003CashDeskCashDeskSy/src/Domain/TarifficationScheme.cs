/*
 * Prices a session by splitting its local time span into calendar days, charging each day against
 * its weekday's tariff timeline, and subtracting the same charge computed for each pause. The
 * scheme is built from scheme and day rows read through gateways. When no scheme row is found, or
 * only a price is given, it is a flat default price billed per 3600-second period instead. Each
 * weekday owns a TariffDay whose timeline holds price change points ending at 24:00, and AddCost
 * turns the overlap with each segment into period units times price. GetCost returns the average
 * price per unit and the unit count.
 */
using System;
using System.Collections.Generic;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.Globals.ServiceInterfaces;
using QuaneRen.MP2003.CashDesk.Globals.Exceptions;
using QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway;
using static QuaneRen.MP2003.CashDesk.Globals.Const.Tables;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.Domain
{
    /// <summary>
    /// Only the weekday timelines, default price and period are serialized; the data set and
    /// gateways are NonSerialized, and GetCost reads none of them.
    /// </summary>
    [Serializable]
    class TarifficationScheme
    {
        /// <summary>
        /// Either Load overload adds one entry per DayOfWeek, so the lookups in GetPeriodCost find
        /// a day for every date.
        /// </summary>
        private Dictionary<DayOfWeek, TariffDay> tariffDays = new Dictionary<DayOfWeek, TariffDay>();
        [NonSerialized]
        private TariffDataSet dataSet;
        [NonSerialized]
        private TrfDayGateway trfDayGateway;
        [NonSerialized]
        private TrfSchemeGateway trfSchemeGateway;
        private Money defaultPrice;

        /// <summary>
        /// Length of one billing unit in seconds: AddIntervalCost divides interval seconds by it.
        /// </summary>
        private int tarifficationPeriod;

        /// <summary>
        /// The gateways are created before Load runs, because Load fills dataSet through them.
        /// </summary>
        public TarifficationScheme(DataHolder dataHolder, int trfSchemeId, Money defaultPrice)
        {
            dataSet = new TariffDataSet();
            trfDayGateway = new TrfDayGateway(dataHolder, dataSet);
            trfSchemeGateway = new TrfSchemeGateway(dataHolder, dataSet);
            this.defaultPrice = defaultPrice;
            Load(dataHolder, trfSchemeId);
        }

        public TarifficationScheme(Money defaultPrice)
        {
            this.defaultPrice = defaultPrice;
            Load();
        }

        /// <summary>
        /// Counts the session's billing units minus those of all pauses, then sets price to the
        /// remaining cost divided by the remaining units, leaving it zero when none remain. With a
        /// 3600-second period and a flat price, a 2-hour session with a 30-minute pause gives 2 -
        /// 0.5 = 1.5 units.
        /// </summary>
        public void GetCost(TarifficationInfo tarifficationInfo, out Money price, ref Quantity count)
        {
            price = new Money(0, 5u);
            count = count.EmptyQuantity;
            // Converting to local time makes the weekday and time of day match the tariff
            // timelines; the end is derived from the session length in seconds.
            DateTime sessionBegin = tarifficationInfo.SessionBegin.ToLocalTime();
            DateTime sessionEnd = sessionBegin.AddSeconds(tarifficationInfo.SessionTime);

            Money periodCost;
            Quantity periodCount;
            GetPeriodCost(sessionBegin, sessionEnd, out periodCost, out periodCount);

            Money summaryPauseCost = new Money(0, 5u);
            Quantity summaryPauseCount = new Quantity(0, Quantity.QuantityTypes.Transaction);

            foreach (TarifficationPauseInfo pauseInfo in tarifficationInfo.Pauses)
            {
                Money pauseCost;
                Quantity pauseCount;
                DateTime pauseBegin = pauseInfo.PauseBegin.ToLocalTime();
                DateTime pauseEnd = pauseBegin.AddSeconds(pauseInfo.PauseTime);
                GetPeriodCost(pauseBegin, pauseEnd, out pauseCost, out pauseCount);
                summaryPauseCost += pauseCost;
                summaryPauseCount += pauseCount;
            }

            periodCost -= summaryPauseCost;
            periodCount -= summaryPauseCount;

            if (!periodCount.IsEmpty)
            {
                price = periodCost / periodCount;
            }

            // For a Seconds request the unit amount is divided by 1000 and rounded up, e.g. 2500
            // gives 2 + 1 = 3; any other type gets the period units unchanged.
            if (count.Type == Quantity.QuantityTypes.Seconds)
            {
                int periodCountAmount = 
                    periodCount.Amount / 1000 + 
                    ((periodCount.Amount % 1000 != 0) ? 1 : 0);
                count = new Quantity(periodCountAmount, count.Type, count.PartialType);
            }
            else
            {
                count = periodCount;
            }
                

            price.Precision = 0;
        }

        /// <summary>
        /// Charges the period day by day: while it crosses a date or lasts at least a day, the rest
        /// of the current day is charged on that weekday's timeline. The final same-day piece is
        /// charged last. Monday 22:00 to Tuesday 02:00 charges Monday 22:00-24:00, then Tuesday
        /// 00:00-02:00. An empty or reversed period yields zero cost and count.
        /// </summary>
        private void GetPeriodCost(DateTime periodBegin, DateTime periodEnd, 
                                    out Money cost, out Quantity count)
        {
            cost = new Money(0, 5u);
            count = new Quantity(0, Quantity.QuantityTypes.Transaction);

            if (periodBegin >= periodEnd)
            {
                return;
            }

            TariffDay tariffDay;
            while (periodEnd.DayOfYear != periodBegin.DayOfYear  ||
                   periodEnd - periodBegin >= new TimeSpan(1, 0, 0, 0))
            {
                tariffDay = tariffDays[periodBegin.DayOfWeek];
                tariffDay.AddCost(periodBegin.TimeOfDay, new TimeSpan(1, 0, 0, 0),
                                  ref cost, ref count);
                // Adding one day minus the time of day lands on the next midnight. An end exactly
                // at midnight leaves a final 00:00-00:00 piece that adds nothing.
                periodBegin = periodBegin.Add(new TimeSpan(1, 0, 0, 0) - periodBegin.TimeOfDay);
            }

            tariffDay = tariffDays[periodBegin.DayOfWeek];
            tariffDay.AddCost(periodBegin.TimeOfDay, periodEnd.TimeOfDay,
                ref cost, ref count);
        }

        #region Load

        /// <summary>
        /// Weekdays without a TRFDAY row for this scheme are billed at the default price all day.
        /// </summary>
        private void Load(DataHolder dataHolder, int trfSchemeId)
        {
            trfSchemeGateway.LoadByTrfSchemeId(trfSchemeId);

            if (dataSet.TRFSCHEME.Count == 0)
            {
                Load();
                return;
            }

            TariffDataSet.TRFSCHEMERow trfSchemeRow = dataSet.TRFSCHEME[0];

            tarifficationPeriod = trfSchemeRow.TRFSCHEMEPERIOD;
            // The period is the divisor in AddIntervalCost, so zero or negative values are
            // rejected with a domain exception.
            if (tarifficationPeriod <= 0)
            {
                throw new MPDomainException(CashDeskSysStrings.GetString(1153));
            }

               
            trfDayGateway.LoadByTrfSchemeId(trfSchemeId);

            foreach (DayOfWeek dayOfWeek in Enum.GetValues(typeof(DayOfWeek)))
            {
                TariffDataSet.TRFDAYRow trfDayRow = 
                    dataSet.TRFDAY.FindByTRFDAYOFWEEKTRFSCHEMEID((int)dayOfWeek, trfSchemeId);

                if (trfDayRow == null)
                {
                    tariffDays.Add(dayOfWeek, new TariffDay(defaultPrice, tarifficationPeriod));
                }
                else
                {
                    tariffDays.Add(dayOfWeek, new TariffDay(dataHolder, trfDayRow, tarifficationPeriod));
                }
                    
            }
        }

        /// <summary>
        /// Every weekday gets a flat day at defaultPrice, billed per 3600 seconds.
        /// </summary>
        private void Load()
        {
            tarifficationPeriod = 3600;
            foreach (DayOfWeek dayOfWeek in Enum.GetValues(typeof(DayOfWeek)))
            {
                tariffDays.Add(dayOfWeek, new TariffDay(defaultPrice, tarifficationPeriod));
            }
        }

        #endregion Load

        #region TariffDay

        /// <summary>
        /// Holds one weekday's price change points, starting at 00:00 and closed by a 24:00 point;
        /// each point's price applies until the next point's Begin.
        /// </summary>
        [Serializable]
        private class TariffDay
        {
            private List<TimePoint> timeLine = new List<TimePoint>();
            [NonSerialized]
            private TariffDataSet dataSet;
            [NonSerialized]
            private TrfDayTrfTimeGateway trfDayTrfTimeGateway;
            [NonSerialized]
            private TrfTimeGateway trfTimeGateway;
            private int pricePeriod;


            /// <summary>
            /// A flat day has one segment from 00:00 to 24:00 at the given price.
            /// </summary>
            public TariffDay(Money defaultPrice, int pricePeriod)
            {
                this.pricePeriod = pricePeriod;
                timeLine.Add(new TimePoint(new TimeSpan(), defaultPrice));
                timeLine.Add(new TimePoint(new TimeSpan(1, 0, 0, 0), defaultPrice));
            }

            public TariffDay(DataHolder dataHolder, TariffDataSet.TRFDAYRow trfDay, int pricePeriod)
            {
                dataSet = new TariffDataSet();
                trfTimeGateway = new TrfTimeGateway(dataHolder, dataSet);
                trfDayTrfTimeGateway = new TrfDayTrfTimeGateway(dataHolder, dataSet);
                this.pricePeriod = pricePeriod;
                Load(trfDay);
            }

            /// <summary>
            /// Walks adjacent point pairs, clamps the requested range to each segment and charges
            /// the overlap at the segment's starting price. Timeline 00:00 A, 08:00 B, 24:00 A with
            /// request 06:00-10:00 charges 2 hours at A, then 2 hours at B.
            /// </summary>
            public void AddCost(TimeSpan tarifficationBegin, TimeSpan tarifficationEnd, ref Money cost, ref Quantity count)
            {
                TimePoint beginPoint = timeLine[0];

                // The first pass pairs timeLine[0] with itself, giving a zero-length interval.
                foreach (TimePoint endPoint in timeLine)
                {
                    TimeSpan intservalBegin;
                    if (tarifficationBegin <= beginPoint.Begin)
                    {
                        intservalBegin = beginPoint.Begin;
                    }
                    else if (tarifficationBegin >= endPoint.Begin)
                    {
                        intservalBegin = endPoint.Begin;
                    }
                    else
                    {
                        intservalBegin = tarifficationBegin;
                    }

                    TimeSpan intservalEnd;
                    if (tarifficationEnd >= endPoint.Begin)
                    {
                        intservalEnd = endPoint.Begin;
                    }
                    else if (tarifficationEnd <= beginPoint.Begin)
                    {
                        intservalEnd = beginPoint.Begin;
                    }
                    else
                    {
                        intservalEnd = tarifficationEnd;
                    }

                    this.AddIntervalCost(
                        beginPoint.Price,
                        intservalEnd - intservalBegin,
                        ref cost, ref count);

                    beginPoint = endPoint;
                }
            }

            /// <summary>
            /// Collects the TRFTIME rows linked to this day, normalizes and sorts them by begin,
            /// then builds the timeline. Gaps between rows, and time outside them, get the day
            /// price.
            /// </summary>
            private void Load(TariffDataSet.TRFDAYRow trfDay)
            {
                Money trfDayPrice = new Money(trfDay.TRFDAYPRICE, 5u);

                trfDayTrfTimeGateway.LoadByTrfDayId(trfDay.TRFSCHEMEID, trfDay.TRFDAYOFWEEK);

                foreach (TariffDataSet.TRFDAYTRFTIMERow trfDayTrfTimeRow in dataSet.TRFDAYTRFTIME)
                {
                    trfTimeGateway.AddByTrfTimeId(trfDayTrfTimeRow.TRFTIMEID);
                }

                foreach (TariffDataSet.TRFTIMERow trfTimeRow in dataSet.TRFTIME)
                {
                    // 14-character values get a fixed eight-character prefix and keep characters 8
                    // to 13, so all such values sort by those trailing characters alone.
                    if (trfTimeRow.TRFTIMEBEGIN.Length == 14)
                    {
                        trfTimeRow.TRFTIMEBEGIN = String.Format("00010101{0}", trfTimeRow.TRFTIMEBEGIN.Substring(8,6));
                    }

                    if (trfTimeRow.TRFTIMEEND.Length == 14)
                    {
                        trfTimeRow.TRFTIMEEND = String.Format("00010101{0}", trfTimeRow.TRFTIMEEND.Substring(8,6));
                    }
                }

                TariffDataSet.TRFTIMERow[] trfTimeRows =
                    (TariffDataSet.TRFTIMERow[])dataSet.TRFTIME.Select("", TrfTime.TrfTimeBegin);

                TimeSpan lastTrfTimeEnd = new TimeSpan();

                timeLine.Add(new TimePoint(new TimeSpan(), trfDayPrice));
                for (int j = 0; j < trfTimeRows.Length; j++)
                {
                    TariffDataSet.TRFTIMERow trfTimeRow = trfTimeRows[j];

                    TimeSpan trfTimeBegin = 
                        DateTimeHelper.LogToDate(trfTimeRow.TRFTIMEBEGIN).TimeOfDay;

                    // When the first row starts at midnight, the default 00:00 point is dropped so
                    // the row's price opens the day.
                    if (j == 0 && trfTimeBegin == new TimeSpan())
                    {
                        timeLine.Clear();
                    }

                    // A gap after the previous row's end is charged at the day price. For the
                    // first row this repeats the 00:00 point; duplicate begins only form
                    // zero-length segments, which AddIntervalCost skips.
                    if (trfTimeBegin > lastTrfTimeEnd)
                    {
                        timeLine.Add(new TimePoint(lastTrfTimeEnd, trfDayPrice));
                    }

                    timeLine.Add(new TimePoint(trfTimeBegin, new Money(trfTimeRow.TRFTIMEPRICE, 5u)));
                   
                    lastTrfTimeEnd = 
                        DateTimeHelper.LogToDate(trfTimeRow.TRFTIMEEND).TimeOfDay;

                    // After the last row, the day price resumes at its end unless that end is
                    // 24:00 or 00:00, where the row's price runs to day end. One row 08:00-12:00
                    // at P gives 00:00-08:00 day price, 08:00-12:00 P, and 12:00-24:00 day price.
                    if (j == trfTimeRows.Length - 1  &&
                        lastTrfTimeEnd != new TimeSpan(1, 0, 0, 0) && lastTrfTimeEnd != new TimeSpan())
                    {
                        timeLine.Add(new TimePoint(lastTrfTimeEnd, trfDayPrice));
                    }
                }

                // The closing 24:00 point bounds the last segment in AddCost.
                timeLine.Add(new TimePoint(new TimeSpan(1, 0, 0, 0), trfDayPrice));
            }

            /// <summary>
            /// Adds the interval in billing units and units times price; 5400 seconds with a
            /// 3600-second period adds 1.5 units and 1.5 times the price. Zero or negative
            /// intervals add nothing.
            /// </summary>
            private void AddIntervalCost(Money price, TimeSpan interval, ref Money cost, ref Quantity count)
            {
                if (interval <= new TimeSpan(0))
                {
                    return;
                }

                decimal countDecimal = (decimal)interval.TotalSeconds / (decimal)pricePeriod;
                Quantity intervalCount = new Quantity(countDecimal, count.Type, count.PartialType);
                count = count + intervalCount;
                cost = cost + (intervalCount * price);
            }

            /// <summary>
            /// Read-only pair of a time of day and the price in force from it.
            /// </summary>
            [Serializable]
            private class TimePoint
            {
                private TimeSpan begin;
                private Money price;

                public TimePoint(TimeSpan begin, Money price)
                {
                    this.begin = begin;
                    this.price = price;
                }

                public TimeSpan Begin
                {
                    get {return begin;}
                }

                public Money Price
                {
                    get {return price;}
                }

            }

        }

        #endregion
    }
}
