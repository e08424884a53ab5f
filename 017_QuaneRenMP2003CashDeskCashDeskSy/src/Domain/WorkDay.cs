/*
 * Manages the cash desk's work day and, through the nested Session class, the cashier session
 * inside it, keeping database rows and the primary fiscal printer in step. All gateways of both
 * classes share one WorkDayDataSet, so each operation clears the tables it needs, stages rows and
 * saves them through the matching gateway. Opening a day pushes taxes, payment types, rounding,
 * logo, time and currency to the printer, opens the printer's day, writes CASHREQ and WORKDAY rows
 * and opens bank terminal days. Closing optionally closes the session, pays out remaining cash,
 * prints a Z-report, saves a WORKDAYEND row and closes bank terminal days. OpenWorkDay,
 * CloseWorkDay, OpenSession and CloseSession take one shared lock, and most steps announce start,
 * success and failure through EventCenter.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using QuaneRen.Devices;
using QuaneRen.Devices.Printers;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway;
using QuaneRen.MP2003.CashDesk.Globals;
using QuaneRen.MP2003.CashDesk.Globals.Exceptions;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Globals.CashDesk;
using Cashier = QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway.Cashier;
using CashProfile = QuaneRen.MP2003.CashDesk.Globals.CashProfile;

#endregion

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.Domain
{
    /// <summary>
    /// Holds the open or closed state of the latest work day. At construction this state comes from
    /// the newest WORKDAY row and whether a WORKDAYEND row exists for it. The current session
    /// object is created once in the constructor and kept for the lifetime of this object; later
    /// opens and closes only change that session's state.
    /// </summary>
    internal class WorkDay
    {
        #region Private variables

        #region Data Base Gateway

        /// <summary>
        /// Every gateway below is built over the same dataSet. A load by one gateway, or a Clear in
        /// any method, changes the rows that the other gateways and the nested Session see.
        /// </summary>
        private readonly CashIOGateway cashIOGateway;
        private readonly ZRepGateway zRepGateway;
        private readonly SessGateway sessGateway;
        private readonly SessEndGateway sessEndGateway;
        private readonly WorkDayGateway workDayGateway;
        private readonly WorkDayEndGateway workDayEndGateway;
        private readonly CashReqGateway cashReqGateway;
        private readonly RpArtDirGateway rpArtDirGateway;
        private readonly TaxGateway taxGateway;
        private readonly TaxGrpGateway taxGrpGateway;
        private readonly CurrencyGateway currencyGateway;

        #endregion

        #region Probing cashier

        /// <summary>
        /// The one data set shared with the nested Session; no method here creates a second one.
        /// </summary>
        private WorkDayDataSet dataSet;
        /// <summary>
        /// Row of the currently open day. It is null whenever isOpen is false, which is why the Id
        /// properties check IsOpen before reading it.
        /// </summary>
        private WorkDayDataSet.WORKDAYRow workDay;

        #endregion

        private IDomainCommon domainCommon;
        /// <summary>
        /// Starts as the construction time. It is replaced by the stored start when an open day is
        /// loaded, by the open moment when OpenWorkDay succeeds, and by midnight of the current day
        /// when a day is opened automatically.
        /// </summary>
        private DateTime workDayOpenTime = DateTime.Now;
        private Session currentSession;
        private bool isOpen;
        /// <summary>
        /// Lock object that Session also uses through CloseWorkDayGuard. C# locks are re-entrant on
        /// the same thread, so CloseWorkDay can call CloseSession, and OpenSession can call
        /// OpenWorkDay, while already holding it.
        /// </summary>
        private readonly object closeWorkDayGuard = new object();

        #endregion

        #region Public properties

        public DateTime WorkDayOpenTime
        {
            get { return workDayOpenTime; }
        }

        /// <summary>
        /// Without the I179 profile flag the length is a fixed 24 hours. With it, the day ends at
        /// the next midnight: for a day opened at 18:30, AddDays(1).Date is the following 00:00, so
        /// the length is 5 h 30 min. The profile is read on every call.
        /// </summary>
        public TimeSpan WorkDayLen
        {
            get
            {
                TimeSpan workDayLen = new TimeSpan(24, 0, 0);
                DateTime startTime = WorkDayOpenTime;

                if (domainCommon.CurrentCashProfile.Parameters[CashPvg.I179])
                {
                    // если позволено автоматически закрывать смену
                    workDayLen = startTime.AddDays(1).Date - startTime;
                }

                return workDayLen;
            }
        }

        /// <summary>
        /// Exposed so the nested Session can lock the same object as the day-level operations.
        /// </summary>
        internal object CloseWorkDayGuard
        {
            get { return closeWorkDayGuard; }
        }

        /// <summary>
        ///   Has work day been opened 
        /// </summary>
        public bool IsOpen
        {
            get { return isOpen; }
        }

        /// <summary>
        ///   Сеанс работы кассира открывается во время открытия кассы
        /// </summary>
        public bool IsStartOpenedSession { get; private set; }

        /// <summary>
        /// Current session in this opened work day
        /// </summary>
        public Session CurrentSession
        {
            get { return currentSession; }
        }

        /// <summary>
        ///   Work day identificator in this cash desk                           
        /// </summary>
        public int WorkDayId
        {
            // Throws an MPDomainException instead of returning a default while no day is open.
            // OpenSession, AutoOpenSession and PrintZRepprt read it expecting an open day.
            get
            {
                if (!IsOpen)
                {
                    throw new MPDomainException(CashDeskSysStrings.GetString(1042));
                }

                return workDay.WORKDAYID;
            }
        }

        /// <summary>
        ///   System identificator
        /// </summary>
        private int SystemId
        {
            // Private, yet read by the nested Session when it builds SESS rows. It has the same
            // open-day guard as WorkDayId.
            get
            {
                if (!IsOpen)
                {
                    throw new MPDomainException(CashDeskSysStrings.GetString(1042));
                }

                return workDay.SYSTEMID;
            }
        }

        /// <summary>
        ///   Sales area identificator
        /// </summary>
        private int SareaId
        {
            get
            {
                if (!IsOpen)
                {
                    throw new MPDomainException(CashDeskSysStrings.GetString(1042));
                }

                return workDay.SAREAID;
            }
        }

        /// <summary>
        ///   Все доступные валюты
        /// </summary>
        public List<CashProfile.CurrencyInfo> AllCurrencies
        {
            // Reloads every CURRENCY row into the shared data set on each read. Each row is then
            // mapped to a new CurrencyInfo, so callers get a fresh list that is not tied to the
            // rows. A missing table yields an empty list.
            get
            {
                List<CashProfile.CurrencyInfo> currencyList = new List<CashProfile.CurrencyInfo>();

                currencyGateway.LoadAllData();
                if (dataSet.CURRENCY == null)
                {
                    return currencyList;
                }

                foreach (WorkDayDataSet.CURRENCYRow currency in dataSet.CURRENCY)
                {
                    currencyList.Add(
                        new CashProfile.CurrencyInfo
                            {
                                Id = currency.CURRENCYID,
                                Name = currency.CURRENCYNAME,
                                ShortName = currency.CURRENCYSNAME,
                                Abbreviature = currency.CURRENCYABBR,
                                Rate = currency.CURRENCYRATE
                            });
                }

                return currencyList;
            }

            // Reloads the CURRENCY rows, then for each row looks up the entry in value with the
            // same Id and copies only its Rate. Rows with no match keep their rate, entries of
            // value with no row are ignored, and with duplicate Ids Find takes the first. All
            // changes are written by the single Save at the end.
            set
            {
                currencyGateway.LoadAllData();

                foreach (WorkDayDataSet.CURRENCYRow row in dataSet.CURRENCY)
                {
                    CashProfile.CurrencyInfo s = value.Find(delegate(CashProfile.CurrencyInfo obj) { return obj.Id == row.CURRENCYID; });

                    if (s != null)
                    {
                        row.CURRENCYRATE = s.Rate;
                    }
                }

                currencyGateway.Save();
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// The order matters. The gateways must exist before LoadWorkDay fills the data set, and
        /// the Session is created last because its constructor checks IsOpen and then loads the
        /// session of the day found here.
        /// </summary>
        internal WorkDay(IDomainCommon domainCommon)
        {
            this.domainCommon = domainCommon;

            dataSet = new WorkDayDataSet();

            cashIOGateway = new CashIOGateway(domainCommon.DataHolder, dataSet);
            zRepGateway = new ZRepGateway(domainCommon.DataHolder, dataSet);
            sessGateway = new SessGateway(domainCommon.DataHolder, dataSet);
            sessEndGateway = new SessEndGateway(domainCommon.DataHolder, dataSet);
            workDayGateway = new WorkDayGateway(domainCommon.DataHolder, dataSet);
            workDayEndGateway = new WorkDayEndGateway(domainCommon.DataHolder, dataSet);
            cashReqGateway = new CashReqGateway(domainCommon.DataHolder, dataSet);
            rpArtDirGateway = new RpArtDirGateway(domainCommon.DataHolder, dataSet);
            taxGateway = new TaxGateway(domainCommon.DataHolder, dataSet);
            taxGrpGateway = new TaxGrpGateway(domainCommon.DataHolder, dataSet);
            currencyGateway = new CurrencyGateway(domainCommon.DataHolder, dataSet);

            LoadWorkDay();

            currentSession = new Session(this, domainCommon, dataSet);
        }

        /// <summary>
        /// A day counts as open only when the row with the highest WORKDAYID has no WORKDAYEND row.
        /// For example, if the newest day is 42 and a WORKDAYEND row for 42 exists, the desk starts
        /// closed; an empty WORKDAY table also means closed. For an open day, the stored start
        /// string is parsed back with Const.StringToDateTime.
        /// </summary>
        private void LoadWorkDay()
        {
            // поиск последней смены
            workDayGateway.LoadByWorkDayId(workDayGateway.MaxWorkDayId);
            if (dataSet.WORKDAY.Count == 0)
            {
                workDay = null;
                isOpen = false;
                return;
            }

            // поиск закрывающих смену документов
            workDayEndGateway.LoadByWorkDayId(dataSet.WORKDAY[0].WORKDAYID);
            if (dataSet.WORKDAYEND.Count == 0)
            {
                // нет закрывающих документов, смена открыта
                workDay = dataSet.WORKDAY[0];
                workDayOpenTime = Const.StringToDateTime(workDay.WORKDAYSTART);
                isOpen = true;
                return;
            }

            workDay = null;
            isOpen = false;
        }

        #endregion

        /// <summary>
        /// Builds a Hashtable keyed by TaxGrp with one PrinterTaxGrp per TAXGRP row. Each entry
        /// combines the group type, the group rate and the rates of the group's TAX rows, each cast
        /// to uint for Percent. A group id that TaxGrp does not define aborts the whole load with
        /// an MPDomainException; that group is not simply skipped.
        /// </summary>
        private Hashtable LoadTaxesFromDataBase()
        {
            Hashtable taxes = new Hashtable();

            taxGrpGateway.LoadAllData();
            foreach (WorkDayDataSet.TAXGRPRow taxGrpRow in dataSet.TAXGRP)
            {
                // проверка соответствия группы списку известных принтеру
                if (!Enum.IsDefined(typeof(TaxGrp), taxGrpRow.TAXGRPID))
                {
                    throw new MPDomainException(CashDeskSysStrings.GetString(1097));
                }

                TaxGrp key = (TaxGrp)taxGrpRow.TAXGRPID;
                ArrayList taxRates = new ArrayList();

                // Loads the tax rows of this group into the shared data set, then reads whatever
                // the TAX table holds after that load.
                taxGateway.LoadByTaxGrpId(taxGrpRow.TAXGRPID);
                foreach (WorkDayDataSet.TAXRow taxRow in dataSet.TAX)
                {
                    taxRates.Add(new Percent((uint)taxRow.TAXRATE));
                }

                PrinterTaxGrp taxGrp = new PrinterTaxGrp(
                    (PrinterTaxGrp.TaxType)taxGrpRow.TAXGRPTYPE,
                    new Percent((uint)taxGrpRow.TAXGRPRATE),
                    (Percent[])taxRates.ToArray(typeof(Percent)));

                // Hashtable.Add throws ArgumentException if two rows map to the same TaxGrp key.
                taxes.Add(key, taxGrp);
            }

            return taxes;
        }

        /// <summary>
        /// Runs only when the printer supports setting taxes and the I36 profile flag is on. It
        /// compares the database groups with the printer's, asks the operator, checks permission,
        /// and only then writes the saved table to the printer. MPCashDeskException and
        /// DeviceException are logged, reported through E10136 and shown but not rethrown, so
        /// OpenWorkDay goes on after a failed tax update.
        /// </summary>
        private void SynchronizationPrinterTax()
        {
            CashProfile profile = domainCommon.CurrentCashProfile;

            if (!profile.PrinterFeatures.SetTaxes)
            {
                return;
            }

            if (!profile.Parameters[CashPvg.I36])
            {
                return;
            }

            // These tables are created empty up front so the catch blocks can add the error text
            // to eventInfo even if the failure happens before the printer or the database is read.
            Hashtable currentTaxes = new Hashtable();
            Hashtable savedTaxes = new Hashtable();
            Hashtable eventInfo = new Hashtable();

            try
            {
                currentTaxes = DeviceManager.GetUniqueInstance().PrintManager.PrimaryPrinter.Taxes;
                savedTaxes = LoadTaxesFromDataBase();

                bool needUpdate = false;
                // Only groups present in the database are checked, and ZeroTax is skipped, so a
                // group that exists only on the printer never triggers an update. The first
                // missing or differing group is enough, and the loop stops there.
                foreach(DictionaryEntry pair in savedTaxes)
                {
                    if((TaxGrp)pair.Key != TaxGrp.ZeroTax)
                    {
                        if(!currentTaxes.Contains(pair.Key) ||
                            (PrinterTaxGrp)currentTaxes[pair.Key] != (PrinterTaxGrp)pair.Value)
                        {
                            needUpdate = true;
                            break;
                        }
                    }
                }

                if(!needUpdate)
                {
                    return;
                }

                // A declined question ends the method without sending any event.
                if(!domainCommon.ShowDomainMessage(MessageType.Question, CashDeskSysStrings.GetString(43)))
                {
                    return;
                }

                // E10134 carries both tables. It is sent before the permission check, so it is
                // raised even when the update is then refused with E10136.
                eventInfo.Add(CashDeskEventInfo.I21, currentTaxes);
                eventInfo.Add(CashDeskEventInfo.I22, savedTaxes);
                EventCenter.SendEvent(CashDeskEvents.E10134, eventInfo);

                // для установки налоговых групп нужны соответствующие права
                if(!domainCommon.CheckPermission(CashierPermissions.P68))
                {
                    eventInfo.Add(CashDeskEventInfo.I3, CashDeskSysStrings.GetString(17));
                    EventCenter.SendEvent(CashDeskEvents.E10136, eventInfo);
                    return;
                }

                // Writes the complete saved table, not only the groups that differed.
                DeviceManager.GetUniqueInstance().PrintManager.PrimaryPrinter.Taxes = savedTaxes;
                EventCenter.SendEvent(CashDeskEvents.E10135, eventInfo);
            }
            catch(MPCashDeskException ex)
            {
                Log.Write(ex, this);
                eventInfo.Add(CashDeskEventInfo.I3, ex.Message);
                EventCenter.SendEvent(CashDeskEvents.E10136, eventInfo);
                domainCommon.ShowDomainMessage(MessageType.Error, ex.Message);
            }
            catch(DeviceException ex)
            {
                Log.Write(ex, this);
                eventInfo.Add(CashDeskEventInfo.I3, ex.Message);
                EventCenter.SendEvent(CashDeskEvents.E10136, eventInfo);
                domainCommon.ShowDomainMessage(MessageType.Error, ex.Message);
            }
        }

        /// <summary>
        ///   Open the ForEx window and enter exchange rates
        /// </summary>
        private void RequireEntryExchangeRates()
        {
            // The same MPDomainException is thrown when P210 is missing and when rate entry
            // reports failure. OpenWorkDay calls this inside its try, so either case aborts the
            // open and clears the data set.
            if(domainCommon.CheckPermission(CashierPermissions.P210))
            {
                bool success = CashDeskDomainService.GetUniqueInstance().SynchroEnterExchangeRates();

                if(!success)
                    throw new MPDomainException(CashDeskSysStrings.GetString(1214));
            }
            else
                throw new MPDomainException(CashDeskSysStrings.GetString(1214));
        }

        /// <summary>
        /// Asks the operator to confirm the computer's time. If refused, a cashier with P201 may
        /// enter a time instead; anyone else makes the method return false. With P202 the chosen
        /// time is written to both the computer clock and the printer. Returns true only after both
        /// writes; each refusal and each caught device or cash desk error returns false, which
        /// OpenWorkDay turns into an exception.
        /// </summary>
        private bool ConfirmSystemTime()
        {
            Hashtable eventInfo = new Hashtable();

            try
            {
                DateTime printerTime = DateTime.MinValue;
                DateTime currentTime = DateTime.Now;
                bool manualTime = false;

                // The printer time is read only to be reported in the E10454 and E10456 event
                // data; it does not affect the time that gets set.
                printerTime = DeviceManager.GetUniqueInstance().PrintManager.PrimaryPrinter.PrinterTime;

                if(!domainCommon.ShowDomainMessage(MessageType.Question,
                                                  string.Format(CashDeskSysStrings.GetString(114), currentTime)))
                {
                    if(domainCommon.CheckPermissionNotRisePermissions(CashierPermissions.P201))
                    {
                        // The domain action returns an object array whose first element is a
                        // nullable DateTime. Null means the entry was cancelled.
                        DateTime? time = (DateTime?)domainCommon.RunDomainAction(DomainActions.EnterDateTime, currentTime)[0];
                        if(time.HasValue)
                        {
                            currentTime = time.Value;
                            manualTime = true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }

                eventInfo.Add(CashDeskEventInfo.I23, printerTime);
                eventInfo.Add(CashDeskEventInfo.I24, currentTime);
                EventCenter.SendEvent(CashDeskEvents.E10454, eventInfo);

                // для установки текущего времени нужны соответствующие права
                if(!domainCommon.CheckPermission(CashierPermissions.P202))
                {
                    eventInfo.Add(CashDeskEventInfo.I3, CashDeskSysStrings.GetString(17));
                    EventCenter.SendEvent(CashDeskEvents.E10456, eventInfo);
                    return false;
                }

                // When the confirmed time came from the clock, the seconds spent in the dialog are
                // added back. If the time was captured at 10:00:00 and confirmed 12 s later,
                // secToAdd is 12 and both clocks get 10:00:12. A manually entered time is used
                // exactly as typed, with secToAdd 0.
                var secToAdd = manualTime ? 0 : (DateTime.Now - currentTime).TotalSeconds;
                // синхронизация времени на компьютере и на принтере
                LocalTime lt = new LocalTime();
                // LocalTime receives UTC, so the local value is converted with the current time
                // zone before SetUtcTime. The printer receives the same moment as local time.
                lt.SetUtcTime(TimeZone.CurrentTimeZone.ToUniversalTime(currentTime.AddSeconds(secToAdd)));
                DeviceManager.GetUniqueInstance().PrintManager.PrimaryPrinter.PrinterTime = currentTime.AddSeconds(secToAdd);
                EventCenter.SendEvent(CashDeskEvents.E10455, eventInfo);

                return true;
            }
            catch(MPCashDeskException ex)
            {
                Log.Write(ex, this);
                eventInfo.Add(CashDeskEventInfo.I3, ex.Message);
                EventCenter.SendEvent(CashDeskEvents.E10456, eventInfo);
                domainCommon.ShowDomainMessage(MessageType.Error, ex.Message);
            }
            catch(DeviceException ex)
            {
                Log.Write(ex, this);
                eventInfo.Add(CashDeskEventInfo.I3, ex.Message);
                EventCenter.SendEvent(CashDeskEvents.E10456, eventInfo);
                domainCommon.ShowDomainMessage(MessageType.Error, ex.Message);
            }
            return false;
        }

        /// <summary>
        /// OpenWorkDay uses this when I220 is off and I37 is on. It never changes the computer
        /// clock: it copies the computer time to the printer after a question and a P69 check.
        /// Errors are logged, reported with E10139 and shown, but never rethrown.
        /// </summary>
        private void SynchronizationPrinterTime()
        {
            Hashtable eventInfo = new Hashtable();
            try
            {
                DateTime printerTime = DeviceManager.GetUniqueInstance().PrintManager.PrimaryPrinter.PrinterTime;
                DateTime currentTime = DateTime.Now;

                // Differences under 60 s in either direction are ignored. A printer 45 s behind or
                // ahead is left alone; one that is 90 s off leads to the question.
                if(Math.Abs((currentTime - printerTime).TotalSeconds) < 60)
                {
                    // не нужно ничего делать, разница меньше 1 мин
                    return;
                }

                if(!domainCommon.ShowDomainMessage(MessageType.Question, CashDeskSysStrings.GetString(44)))
                {
                    return;
                }

                eventInfo.Add(CashDeskEventInfo.I23, printerTime);
                eventInfo.Add(CashDeskEventInfo.I24, currentTime);
                EventCenter.SendEvent(CashDeskEvents.E10137, eventInfo);

                // для установки текущего времени нужны соответствующие права
                if(!domainCommon.CheckPermission(CashierPermissions.P69))
                {
                    eventInfo.Add(CashDeskEventInfo.I3, CashDeskSysStrings.GetString(17));
                    EventCenter.SendEvent(CashDeskEvents.E10139, eventInfo);
                    return;
                }

                // Uses a fresh DateTime.Now rather than currentTime, so the time spent in the
                // dialog does not make the printer lag.
                DeviceManager.GetUniqueInstance().PrintManager.PrimaryPrinter.PrinterTime = DateTime.Now;
                EventCenter.SendEvent(CashDeskEvents.E10138, eventInfo);
            }
            catch(MPCashDeskException ex)
            {
                Log.Write(ex, this);
                eventInfo.Add(CashDeskEventInfo.I3, ex.Message);
                EventCenter.SendEvent(CashDeskEvents.E10139, eventInfo);
                domainCommon.ShowDomainMessage(MessageType.Error, ex.Message);
            }
            catch(DeviceException ex)
            {
                Log.Write(ex, this);
                eventInfo.Add(CashDeskEventInfo.I3, ex.Message);
                EventCenter.SendEvent(CashDeskEvents.E10139, eventInfo);
                domainCommon.ShowDomainMessage(MessageType.Error, ex.Message);
            }
        }

        /// <summary>
        /// Синхронизация минимальной суммы для денег. 
        /// </summary>
        private void SynchronizationMinMoney()
        {
            // Runs only with the I213 flag. The profile's RoundAllSumValue is wrapped in Money and
            // written to the printer only when it differs from the printer's MinMoney. Any
            // exception is logged and shown but not rethrown, so the open goes on.
            try
            {
                CashProfile profile = domainCommon.CurrentCashProfile;

                if (!profile.Parameters[CashPvg.I213])
                {
                    return; // если не используется округление, то ничего не делаем!
                }

                Money minMoney = DeviceManager.GetUniqueInstance().PrintManager.PrimaryPrinter.MinMoney;
                Money roundingFactor = new Money((decimal)profile.Parameters.RoundAllSumValue);
                
                if (minMoney != roundingFactor)
                {
                    DeviceManager.GetUniqueInstance().PrintManager.PrimaryPrinter.MinMoney = roundingFactor;
                }
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                domainCommon.ShowDomainMessage(MessageType.Error, ex.Message);
            }
        }

        /// <summary>
        /// Синхронизация количества знаков после запятой для денег. 
        /// </summary>
        private void SynchronizationDecimalPlaceMoney()
        {
            // Runs only with the I233 flag. The printer's decimal places are rewritten only when
            // they differ from the target derived below. Any exception is shown but not rethrown.
            try
            {
                CashProfile profile = domainCommon.CurrentCashProfile;

                if (!profile.Parameters[CashPvg.I233])
                {
                    return; // если не используется округление, то ничего не делаем!
                }

                byte decimalPlaceMoney = DeviceManager.GetUniqueInstance().PrintManager.PrimaryPrinter.DecimalPlaceMoney;
                // The target is 0 places when I189 is on and 2 otherwise. For example, with I189
                // off the target is 2, so a printer currently reporting 0 is switched to 2.
                byte roundToInt = (byte)(profile.Parameters[CashPvg.I189] ? 0 : 2);//профильное 10066 Округлять суммы до целого?

                if (decimalPlaceMoney != roundToInt)
                {
                    DeviceManager.GetUniqueInstance().PrintManager.PrimaryPrinter.DecimalPlaceMoney = roundToInt;
                }
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                domainCommon.ShowDomainMessage(MessageType.Error, ex.Message);
            }
        }

        /// <summary>
        /// Hands currency setup for the primary printer to the print manager. As with the other
        /// synchronizations, any exception is shown but not rethrown, so the calling open
        /// continues.
        /// </summary>
        private void SynchronizationCurrency()
        {
            try
            {
                DeviceManager.GetUniqueInstance().PrintManager.SynchronizationCurrency(DeviceManager.GetUniqueInstance().PrintManager.PrimaryPrinter);
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                domainCommon.ShowDomainMessage(MessageType.Error, ex.Message);
            }
        }

        /// <summary>
        /// Same pattern for payment types: a failure is logged and shown but does not stop
        /// OpenWorkDay.
        /// </summary>
        private void SynchronizationPaymentTypes()
        {
            try
            {
                DeviceManager.GetUniqueInstance().PrintManager.SynchronizationPaymentTypes(DeviceManager.GetUniqueInstance().PrintManager.PrimaryPrinter);
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                domainCommon.ShowDomainMessage(MessageType.Error, ex.Message);
            }
        }

        /// <summary>
        /// A null logo parameter is passed on as null; otherwise a new Bitmap copy of the image
        /// goes to the printer. Failures are only logged and no message is shown to the operator,
        /// unlike the other synchronizations.
        /// </summary>
        private void SetLogo()
        {
            CashProfile profile = domainCommon.CurrentCashProfile;
            try
            {
                System.Drawing.Image logo = profile.Parameters.GetImageParameter(CashBPvg.Logo);
                DeviceManager.GetUniqueInstance().PrintManager.PrimaryPrinter.SetLogo(logo == null ? null : new System.Drawing.Bitmap(logo));
            }
            catch (Exception ex)
            {
                Log.Write(ex);
            }
        }

        #region Domain logic

        /// <summary>
        ///   Openns new work day
        /// </summary>
        /// <param name = "cashier">Cashier who opened work day</param>
        /// <exception cref = "ErrorHandling.MPDomain.Exceptions.MPException">Exception's list
        ///   <list type = "number">
        ///     <listheader>
        ///       <term>
        ///         Exceptions list
        ///       </term>
        ///       <description>
        ///         Description
        ///       </description>
        ///     </listheader>
        ///     <item>
        ///       <term>
        ///         <see cref = "ErrorHandling.MPDomain.Exceptions.MPDomainException" />
        ///       </term>
        ///       <description>
        ///         when work day is opened inside of function
        ///       </description>
        ///     </item>
        ///   </list>
        /// </exception>
        internal void OpenWorkDay(Cashier cashier)
        {
            // The whole open runs under the shared guard, so it cannot interleave with
            // CloseWorkDay or a session change on another thread. OpenSession can still call it
            // while holding the lock.
            lock(CloseWorkDayGuard)
            {
                try
                {
                    // Opening an already open day is an error, not a no-op.
                    if(IsOpen)
                    {
                        throw new MPDomainException(CashDeskSysStrings.GetString(1040));
                    }

                    CashProfile profile = domainCommon.CurrentCashProfile;

                    // With I267 the exchange rates must be entered first. A failure throws before
                    // any printer setting is changed.
                    if(profile.Parameters[CashPvg.I267])
                    {
                        RequireEntryExchangeRates();
                    }

                    // The sync steps report the errors they catch and return normally, so such a
                    // failure does not stop the open.
                    SynchronizationPrinterTax();
                    // строительство + актуализация таблицы способов оплаты
                    SynchronizationPaymentTypes();
                    // синхронизация точности округления денег
                    SynchronizationDecimalPlaceMoney();
                    // синхронизация минимальной суммы для округления денег
                    SynchronizationMinMoney();

                    // синхронизация логотипа
                    SetLogo();

                    // With I220 a confirmed system time is required and a false result aborts the
                    // open. Otherwise I37 only enables the optional printer time sync, which
                    // reports no failure back.
                    if(profile.Parameters[CashPvg.I220])
                    {
                        if(!ConfirmSystemTime())
                        {
                            throw new MPDomainException(CashDeskSysStrings.GetString(1197));
                        }
                    }
                    else if(profile.Parameters[CashPvg.I37])
                    {
                        SynchronizationPrinterTime();
                    }
                    // синхронизация валюты
                    SynchronizationCurrency();

                    // The printer's day is opened before any database row is written.
                    // OpenFiscalPrinterWorkDay wraps any error in MPDomainException, which the
                    // catch below handles.
                    OpenFiscalPrinterWorkDay();

                    // Clears every table of the data set shared with Session. As a result, the new
                    // WORKDAY row ends up at index 0 and CASHREQ holds only the two rows added
                    // next.
                    dataSet.Clear();

                    // create data for the fiscal infrmation chain in the DB
                    dataSet.CASHREQ.AddCASHREQRow(profile.SareaId, CashReqKey.XReport.ToString().ToUpper(), profile.CashDeskId, 0);
                    dataSet.CASHREQ.AddCASHREQRow(profile.SareaId, CashReqKey.ZReport.ToString().ToUpper(), profile.CashDeskId, 0);

                    // The two CASHREQ rows hold one report key each, in upper case, with a
                    // starting value of 0. They are saved before the WORKDAY row, so they stay in
                    // the database even if a later step fails.
                    cashReqGateway.Save();

                    // insertion of new data of the new work day
                    dataSet.WORKDAY.AddWORKDAYRow(workDayGateway.ReservePK(), profile.CashDeskId, profile.SareaId, Const.DateTimeToString(DateTime.Now), cashier.CashierId, 0, 0);

                    // With I10, NullRecCount test receipts are printed before the WORKDAY row is
                    // saved. Each one requires P33, and a failed receipt reaches the catch below,
                    // which clears the unsaved row.
                    if(profile.Parameters[CashPvg.I10])
                    {
                        for(int i = 0; i < profile.Parameters.NullRecCount; i++)
                        {
                            PrintTestReceipt();
                        }
                    }

                    // Saved only after the test receipts. workDay then points to index 0, which
                    // holds the row just added because the table was cleared first.
                    workDayGateway.Save();

                    workDay = dataSet.WORKDAY[0];

                    // Runs after the WORKDAY row is saved and before isOpen is set.
                    rpArtDirGateway.DeleteBaseData();

                    isOpen = true;
                    // The in-memory open time is taken here, slightly after the start string
                    // stored in the row.
                    workDayOpenTime = DateTime.Now;

                    // CleanDataBase and the bank terminal opening run with the day already marked
                    // open. OpenBankTerminalWorkDay handles every error itself, so terminal
                    // problems never undo the open.
                    CashDeskDomainService.GetUniqueInstance().CleanDataBase();

                    // открываем смену на банковских терминалах
                    OpenBankTerminalWorkDay();
                }
                catch(MPDomainException ex)
                {
                    // Only MPDomainException is handled here: the data set is cleared and the
                    // error is rethrown wrapped, with the original as inner exception. Other
                    // exception types pass through without clearing.
                    Log.Write(ex, this);
                    dataSet.Clear();
                    throw new MPDomainException(ex.Message, ex);
                }
            }
        }

        #endregion

        #region Cash box recounting

        /// <summary>
        ///   Summary sum in the cash box in alltime and whithout fiscal printers
        /// </summary>
        public Money SumInCashBox
        {
            // Asks the primary printer for its cash total on each read; nothing is cached. Device
            // and cash desk errors become MPDomainException, so callers handle a single type.
            get
            {
                try
                {
                    return DeviceManager.GetUniqueInstance().PrintManager.PrimaryPrinter.CashSum;
                }
                catch(MPCashDeskException ex)
                {
                    Log.Write(ex, this);
                    throw new MPDomainException(ex.Message, ex);
                }
                catch(DeviceException ex)
                {
                    Log.Write(ex, this);
                    throw new MPDomainException(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Same as SumInCashBox but for one currency id, returning a plain decimal.
        /// </summary>
        public decimal GetSumInCashBox(int currencyId)
        {
            try
            {
                return DeviceManager.GetUniqueInstance().PrintManager.PrimaryPrinter.GetCashSum(currencyId);
            }
            catch(MPCashDeskException ex)
            {
                Log.Write(ex, this);
                throw new MPDomainException(ex.Message, ex);
            }
            catch(DeviceException ex)
            {
                Log.Write(ex, this);
                throw new MPDomainException(ex.Message, ex);
            }
        }

        #endregion

        /// <summary>
        ///   Close work day
        /// </summary>
        /// <param name = "cashier">Cashier who opened work day</param>
        /// <exception cref = "ErrorHandling.MPDomain.Exceptions.MPException">Exception's list
        ///   <list type = "number">
        ///     <listheader>
        ///       <term>
        ///         Exceptions list
        ///       </term>
        ///       <description>
        ///         Description
        ///       </description>
        ///     </listheader>
        ///     <item>
        ///       <term>
        ///         <see cref = "ErrorHandling.MPDomain.Exceptions.MPDomainException" />
        ///       </term>
        ///       <description>
        ///         when work day is opened inside of function
        ///       </description>
        ///     </item>
        ///   </list>
        /// </exception>
        public void CloseWorkDay(Cashier cashier, bool forceClose)
        {
            // Runs under the shared guard; the nested CloseSession call takes the same lock again
            // on this thread. forceClose skips the permission check, the confirmation, the
            // open-receipt check and the error for a closed day. It is also passed on to each step
            // so those steps skip their own permission checks.
            lock(CloseWorkDayGuard)
            {
                CashProfile profile = domainCommon.CurrentCashProfile;

                // Событие для выполнения Action-ов при закрытии смены
                Hashtable eventInfo = new Hashtable();
                // eventInfo is sent with E10059 before any check, so the start event fires even
                // when the method then returns or throws. I3 first holds the force flag as "1" or
                // "0" and is overwritten with the error text on failure.
                eventInfo.Add(CashDeskEventInfo.I2, cashier);
                eventInfo.Add(CashDeskEventInfo.I3, forceClose ? "1" : "0");

                try
                {
                    EventCenter.SendEvent(CashDeskEvents.E10059, eventInfo);

                    if(forceClose)
                    {
                        // A forced close of a day that is not open returns quietly. This happens
                        // after E10059 but before any row is built, and no E10060 is sent.
                        if(!IsOpen)
                        {
                            return; // without any event
                        }

                        // close opened session
                        if(CurrentSession.IsOpen)
                        {
                            CurrentSession.CloseSession(cashier, forceClose);
                        }
                    }
                    else
                    {
                        if(!IsOpen)
                        {
                            throw new MPDomainException(CashDeskSysStrings.GetString(1042));
                        }

                        if(!domainCommon.CheckPermission(CashierPermissions.P31))
                        {
                            throw new MPDomainException(CashDeskSysStrings.GetString(17));
                        }

                        // close opened session
                        if(CurrentSession.IsOpen)
                        {
                            // If the cashier declines closing the open session, the method returns
                            // with the day still open and sends no further event.
                            if(!domainCommon.ShowDomainMessage(MessageType.WarningQuestion, CashDeskSysStrings.GetString(74)))
                            {
                                return;
                            }

                            CurrentSession.CloseSession(cashier, forceClose);
                        }

                        // An open sales slot blocks a normal close. So does an open refund or
                        // advance receipt, unless I52 is set.
                        CheckOpenReceipt();
                    }

                    // The WORKDAYEND row is only staged here. It is saved after the Z-report, so a
                    // failed report leaves no closing row in the database.
                    dataSet.WORKDAYEND.Clear();
                    dataSet.WORKDAYEND.AddWORKDAYENDRow(workDay.WORKDAYID, workDay.SYSTEMID, workDay.SAREAID, cashier.CashierId, Const.DateTimeToString(DateTime.Now), 0, 0);

                    // Remaining cash is paid out before the Z-report without writing a CASHIO row,
                    // since saveToDb is false. With neither I68 nor I227, the printer's total goes
                    // out in one cash-out. With I227 but not I68, there is one cash-out per
                    // profile printer currency with a positive balance, using the currency
                    // overload. With I68 set, nothing is paid out.
                    if (!profile.Parameters[CashPvg.I68] && !profile.Parameters[CashPvg.I227])
                    {
                        Money currentSumInCashBox = SumInCashBox;
                        if (currentSumInCashBox != new Money(0))
                        {
                            currentSession.CashIO(currentSumInCashBox, 0, false, new TxtBinInfo(0, TxtBinCls.CashDeskSettings, 0, ""), forceClose);
                        }
                    }
                    else if(!profile.Parameters[CashPvg.I68])
                    {
                        // в цикле по списку валют
                        List<PrinterCurrency> pt = profile.PrinterCurrency;
                        foreach (PrinterCurrency currency in pt)
                        {
                            decimal currentSumInCashBox = GetSumInCashBox(currency.Id);
                            if (currentSumInCashBox > 0)
                            {
                                currentSession.CashIO(currency.Id, currentSumInCashBox, 0, false, new TxtBinInfo(0, TxtBinCls.CashInCashOut, 0, ""), forceClose);
                            }
                        }
                    }

                    // Printed with forceClose, so a forced close does not need the Z-report
                    // permission.
                    PrintReport(ReportType.ZReport, forceClose);

                    workDayEndGateway.Save();

                    // закрытие смены на банковских терминалах
                    CloseBankTerminalWorkDay(forceClose);
                }
                catch(MPDomainException ex)
                {
                    // A Session24HoursException as inner cause does not stop the close: the
                    // Z-report is printed, the closing row is saved, and the method goes on to
                    // mark the day closed, though bank terminals are not closed on this path. Any
                    // other MPDomainException drops the staged row, sends E10163 and rethrows,
                    // leaving the day open.
                    Log.Write(ex, this);

                    if(ex.InnerException != null && ex.InnerException is Session24HoursException)
                    {
                        PrintReport(ReportType.ZReport, forceClose);
                        workDayEndGateway.Save();
                    }
                    else
                    {
                        dataSet.WORKDAYEND.Clear();
                        eventInfo[CashDeskEventInfo.I3] = ex.Message;
                        EventCenter.SendEvent(CashDeskEvents.E10163, eventInfo);

                        throw new MPDomainException(ex.Message, ex);
                    }
                }

                // Reached after a successful close or the Session24HoursException path. Only then
                // is the day marked closed and E10060 sent.
                workDay = null;
                isOpen = false;
                EventCenter.SendEvent(CashDeskEvents.E10060, eventInfo);
            }
        }

        /// <summary>
        /// Closes the day on each bank terminal in turn. A terminal's failure is logged and, unless
        /// the close is forced, shown with its bank name; the loop then continues. Each manager is
        /// freed in finally. No error leaves this method, so CloseWorkDay never fails because of a
        /// terminal.
        /// </summary>
        private void CloseBankTerminalWorkDay(bool forceClose)
        {
            domainCommon.ShowWait(CashDeskSysStrings.GetString(112));

            try
            {
                DeviceManager.MPBankTerminalHolder bt_holder = DeviceManager.GetUniqueInstance().BankTerminalHolder;

                foreach(DeviceManager.BankTerminal bankTerminal in bt_holder.BankTerminals)
                {
                    try
                    {
                        bt_holder.GetBankTerminalManager(bankTerminal).CloseWorkDay();
                    }
                    catch(Exception ex)
                    {
                        Log.Write(ex);
                        if(!forceClose)
                        {
                            domainCommon.ShowDomainMessage(MessageType.Error, string.Format(
                                CashDeskSysStrings.GetString(1195),
                                bankTerminal.BankName,
                                Environment.NewLine, ex.Message));
                        }
                    }
                    finally
                    {
                        bt_holder.FreeBankTerminalManager(bankTerminal);
                    }
                }
            }
            catch(Exception ex)
            {
                Log.Write(ex);
                if(!forceClose)
                {
                    domainCommon.ShowDomainMessage(MessageType.Error, ex.Message);
                }
            }
            finally
            {
                domainCommon.HideWait();
            }
        }

        /// <summary>
        /// Same loop for opening, except that errors are always shown, since there is no forced
        /// mode here.
        /// </summary>
        private void OpenBankTerminalWorkDay()
        {
            domainCommon.ShowWait(CashDeskSysStrings.GetString(113));

            try
            {
                DeviceManager.MPBankTerminalHolder bt_holder = DeviceManager.GetUniqueInstance().BankTerminalHolder;

                foreach(DeviceManager.BankTerminal bankTerminal in bt_holder.BankTerminals)
                {
                    try
                    {
                        bt_holder.GetBankTerminalManager(bankTerminal).OpenWorkDay();
                    }
                    catch(Exception ex)
                    {
                        Log.Write(ex);
                        domainCommon.ShowDomainMessage(MessageType.Error, string.Format(
                            CashDeskSysStrings.GetString(1196),
                            bankTerminal.BankName,
                            Environment.NewLine, ex.Message));
                    }
                    finally
                    {
                        bt_holder.FreeBankTerminalManager(bankTerminal);
                    }
                }
            }
            catch(Exception ex)
            {
                Log.Write(ex);
                domainCommon.ShowDomainMessage(MessageType.Error, ex.Message);
            }
            finally
            {
                domainCommon.HideWait();
            }
        }

        /// <summary>
        /// Converts any printer failure into an MPDomainException, so the catch in OpenWorkDay
        /// clears the data set.
        /// </summary>
        private void OpenFiscalPrinterWorkDay()
        {
            try
            {
                DeviceManager.GetUniqueInstance().PrintManager.PrimaryPrinter.OpenWorkDay();
            }
            catch(Exception ex)
            {
                throw new MPDomainException(CashDeskSysStrings.GetString(1206), ex);
            }
        }

        /// <summary>
        /// Throws the same MPDomainException for each kind of open document: an open receipt in any
        /// slot and, when I52 is off, an open refund or advance receipt of the market manager. A
        /// null receipt counts as closed. Session.CloseSession also calls this method.
        /// </summary>
        private void CheckOpenReceipt()
        {
            CashProfile profile = domainCommon.CurrentCashProfile;

            // The loop variable shadows the isOpen field; it holds each slot's flag, not the day's
            // state.
            foreach(bool isOpen in CashDeskDomainService.GetUniqueInstance().Slots.OpenReceiptsInfo)
            {
                if(isOpen)
                {
                    throw new MPDomainException(CashDeskSysStrings.GetString(1049));
                }
            }

            if(!profile.Parameters[CashPvg.I52])
            {
                CashDeskDomainService.MarketManager market = CashDeskDomainService.GetUniqueInstance().Market;

                if(market.RefundReceipt != null && market.RefundReceipt.IsOpen)
                {
                    throw new MPDomainException(CashDeskSysStrings.GetString(1049));
                }

                if(market.AvansReceipt != null && market.AvansReceipt.IsOpen)
                {
                    throw new MPDomainException(CashDeskSysStrings.GetString(1049));
                }
            }
        }

        #region Reports

        /// <summary>
        /// Public, and also used by OpenWorkDay. Sends E10065, requires P33, then resets the
        /// printer and prints one null receipt under a wait message. A missing permission throws
        /// MPDomainException directly. Device and cash desk errors send E10067 and are rethrown
        /// wrapped. The finally block hides the wait message in every case, including the
        /// permission failure.
        /// </summary>
        public void PrintTestReceipt()
        {
            Hashtable eventInfo = new Hashtable();

            try
            {
                EventCenter.SendEvent(CashDeskEvents.E10065, eventInfo);

                if(!domainCommon.CheckPermission(CashierPermissions.P33))
                {
                    throw new MPDomainException(CashDeskSysStrings.GetString(17));
                }

                domainCommon.ShowWait(CashDeskSysStrings.GetString(32));
                DeviceManager.GetUniqueInstance().PrintManager.PrimaryPrinter.Reset(false);
                DeviceManager.GetUniqueInstance().PrintManager.PrimaryPrinter.PrintNullRec();
                domainCommon.HideWait();

                EventCenter.SendEvent(CashDeskEvents.E10066, eventInfo);
            }
            catch(MPCashDeskException ex)
            {
                Log.Write(ex, this);
                eventInfo.Add(CashDeskEventInfo.I3, ex.Message);
                EventCenter.SendEvent(CashDeskEvents.E10067, eventInfo);
                throw new MPDomainException(ex.Message, ex);
            }
            catch(DeviceException ex)
            {
                Log.Write(ex, this);
                eventInfo.Add(CashDeskEventInfo.I3, ex.Message);
                EventCenter.SendEvent(CashDeskEvents.E10067, eventInfo);
                throw new MPDomainException(ex.Message, ex);
            }
            finally
            {
                domainCommon.HideWait();
            }
        }

        /// <summary>
        ///   Print reports
        /// </summary>
        public void PrintReport(ReportType reportType)
        {
            // All overloads lead to the six-argument version. The public ones always pass
            // forceClose false, with zero numbers and DateTime(0) where no range is used.
            PrintReport(reportType, 0, 0, new DateTime(0), new DateTime(0));
        }

        /// <summary>
        ///   Print reports
        /// </summary>
        private void PrintReport(ReportType reportType, bool forceClose)
        {
            // Private; used by CloseWorkDay and Session.CloseSession to pass their force flag
            // through.
            PrintReport(reportType, 0, 0, new DateTime(0), new DateTime(0), forceClose);
        }

        /// <summary>
        ///   Print reports
        /// </summary>
        /// <param name = "beginNum"> Begin number</param>
        /// <param name = "endNum"> End number</param>
        public void PrintReport(ReportType reportType, int beginNum, int endNum)
        {
            // Range by day numbers; the date arguments are DateTime(0).
            PrintReport(reportType, beginNum, endNum, new DateTime(0), new DateTime(0));
        }

        /// <summary>
        ///   Print reports
        /// </summary>
        /// <param name = "beginDate"> Begin date</param>
        /// <param name = "endDate"> End date</param>
        public void PrintReport(ReportType reportType, DateTime beginDate, DateTime endDate)
        {
            // Range by dates; the number arguments stay 0.
            PrintReport(reportType, 0, 0, beginDate, endDate);
        }

        /// <summary>
        ///   Print reports
        /// </summary>
        /// <param name = "reportType">Тип напечатанного документа</param>
        /// <param name = "beginNum">Номер первого дня</param>
        /// <param name = "endNum">Номер последнего дня</param>
        /// <param name = "beginDate">Дата первого дня</param>
        /// <param name = "endDate">Дата последнего дня</param>
        private void PrintReport(ReportType reportType, int beginNum, int endNum, DateTime beginDate, DateTime endDate)
        {
            PrintReport(reportType, beginNum, endNum, beginDate, endDate, false);
        }

        /// <summary>
        /// Sends E10089, checks the permission that belongs to the report type, resets the printer,
        /// prints, then sends E10090. A type not listed in the switch gets no permission and throws
        /// unless forced. When forced, such a type passes the check but prints nothing, and E10090
        /// is still sent.
        /// </summary>
        private void PrintReport(ReportType reportType, int beginNum, int endNum, DateTime beginDate, DateTime endDate,
                                 bool forceClose)
        {
            // Событие для выполнения Action-ов при печати отчета
            Hashtable eventInfo = new Hashtable();
            eventInfo.Add(CashDeskEventInfo.I17, reportType);

            try
            {
                EventCenter.SendEvent(CashDeskEvents.E10089, eventInfo);

                bool hasPermission = false;
                switch(reportType)
                {
                    case ReportType.XReport:
                        hasPermission = domainCommon.CheckPermission(CashierPermissions.P42);
                        break;
                    case ReportType.ZReport:
                        hasPermission = domainCommon.CheckPermission(CashierPermissions.P46);
                        break;
                    case ReportType.XReportByArticle:
                        hasPermission = domainCommon.CheckPermission(CashierPermissions.P45);
                        break;
                    case ReportType.ZReportByDate:
                        hasPermission = domainCommon.CheckPermission(CashierPermissions.P44);
                        break;
                    case ReportType.ZReportByNumber:
                        hasPermission = domainCommon.CheckPermission(CashierPermissions.P43);
                        break;
                    case ReportType.SavedSales:
                        hasPermission = domainCommon.CheckPermission(CashierPermissions.P168);
                        break;
                }

                // forceClose bypasses only the permission; a printer error still fails the report.
                if(!hasPermission && !forceClose)
                {
                    throw new MPDomainException(CashDeskSysStrings.GetString(17));
                }

                // печать документа
                DeviceManager.GetUniqueInstance().PrintManager.PrimaryPrinter.Reset(false);

                switch(reportType)
                {
                    case ReportType.XReport:
                        domainCommon.ShowWait(CashDeskSysStrings.GetString(33));
                        DeviceManager.GetUniqueInstance().PrintManager.PrimaryPrinter.PrintReport(
                            QuaneRen.Devices.Printers.ReportType.XReport);
                        domainCommon.HideWait();
                        break;
                    case ReportType.ZReport:
                        domainCommon.ShowWait(CashDeskSysStrings.GetString(34));
                        // The Z-report goes through PrintZRepprt, which also records a ZREP row;
                        // the other types go straight to the printer.
                        PrintZRepprt();
                        domainCommon.HideWait();
                        break;
                    case ReportType.XReportByArticle:
                        domainCommon.ShowWait(CashDeskSysStrings.GetString(35));
                        DeviceManager.GetUniqueInstance().PrintManager.PrimaryPrinter.PrintReport(
                            QuaneRen.Devices.Printers.ReportType.XReportByArticle);
                        domainCommon.HideWait();
                        break;
                    case ReportType.ZReportByDate:
                        domainCommon.ShowWait(CashDeskSysStrings.GetString(36));
                        // ZReportByDate maps to the printer's ZReport with a date range.
                        DeviceManager.GetUniqueInstance().PrintManager.PrimaryPrinter.PrintReport(
                            QuaneRen.Devices.Printers.ReportType.ZReport, beginDate, endDate);
                        domainCommon.HideWait();
                        break;
                    case ReportType.ZReportByNumber:
                        domainCommon.ShowWait(CashDeskSysStrings.GetString(37));
                        // ZReportByNumber also maps to the printer's ZReport, here with the number
                        // range.
                        DeviceManager.GetUniqueInstance().PrintManager.PrimaryPrinter.PrintReport(
                            QuaneRen.Devices.Printers.ReportType.ZReport, beginNum, endNum);
                        domainCommon.HideWait();
                        break;
                    case ReportType.SavedSales:
                        domainCommon.ShowWait(CashDeskSysStrings.GetString(92));
                        // SavedSales prints the printer's SessReport.
                        DeviceManager.GetUniqueInstance().PrintManager.PrimaryPrinter.PrintReport(QuaneRen.Devices.Printers.ReportType.SessReport);
                        domainCommon.HideWait();
                        break;
                    default:
                        break;
                }

                EventCenter.SendEvent(CashDeskEvents.E10090, eventInfo);
            }
            catch(MPCashDeskException ex)
            {
                // Errors send E10091 and are rethrown wrapped. The finally block hides a wait
                // message left by an interrupted case.
                Log.Write(ex, this);
                eventInfo.Add(CashDeskEventInfo.I3, ex.Message);
                EventCenter.SendEvent(CashDeskEvents.E10091, eventInfo);
                throw new MPDomainException(ex.Message, ex);
            }
            catch(DeviceException ex)
            {
                Log.Write(ex, this);
                eventInfo.Add(CashDeskEventInfo.I3, ex.Message);
                EventCenter.SendEvent(CashDeskEvents.E10091, eventInfo);
                throw new MPDomainException(ex.Message, ex);
            }
            finally
            {
                domainCommon.HideWait();
            }
        }

        /// <summary>
        /// Stages a ZREP row from printer data, prints the Z-report, and saves the row only after
        /// printing succeeds. The next Z number is parsed with Int32.Parse, so a non-numeric reply
        /// throws FormatException. When the printer raises Session24HoursException, the sales sums,
        /// refund sums and time fall back to empty strings and local time, and the report is still
        /// printed.
        /// </summary>
        private void PrintZRepprt()
        {
            CashProfile profile = domainCommon.CurrentCashProfile;
            Int32 zRepFiscNum = 0;
            string zRepFPSN = String.Empty;
            string zRepSales = String.Empty;
            string zRepRefs = String.Empty;
            DateTime zRepTime = DateTime.MinValue;
            DeviceManager.MPPrintManager printMng = DeviceManager.GetUniqueInstance().PrintManager;

            // чистим таблицу ZREP
            dataSet.ZREP.Clear();
            // получаем данные из принтера для печати и создания записи в ZREP
            zRepFiscNum = Int32.Parse(printMng.PrimaryPrinter.NextZRepNum);
            zRepFPSN = printMng.PrimaryPrinter.SerialNum.Trim();
            try { zRepSales = printMng.PrimaryPrinter.SalesSumByTax; }
            catch(Session24HoursException ex)
            {
                Log.Write(ex, this);
                zRepSales = "";
            }
            try { zRepRefs = printMng.PrimaryPrinter.RefundSumByTax; }
            catch(Session24HoursException ex)
            {
                Log.Write(ex, this);
                zRepRefs = "";
            }
            try { zRepTime = printMng.PrimaryPrinter.PrinterTime; }
            catch(Session24HoursException ex)
            {
                Log.Write(ex, this);
                zRepTime = DateTime.Now;
            }

            // вставляем запись в ZREP
            dataSet.ZREP.AddZREPRow(
                zRepGateway.MaxZRepId + 1,
                WorkDayId,
                workDay.SYSTEMID,
                workDay.SAREAID,
                profile.Cashier.CashierId,
                zRepFiscNum,
                zRepFPSN,
                zRepSales,
                zRepRefs,
                Const.DateTimeToString(zRepTime),
                0,
                0
                );

            // The row id is the current maximum plus one, and the row takes the cashier from the
            // profile. WorkDayId throws when no day is open, so no Z-report row can be staged for
            // a closed day.
            printMng.PrimaryPrinter.PrintReport(QuaneRen.Devices.Printers.ReportType.ZReport);

            zRepGateway.Save();
        }

        #endregion

        #region ReOpen WorkDay and Session

        /// <summary>
        /// Works only with I76. It reopens the day when more than 24 hours have passed since
        /// WorkDayOpenTime: for a day opened at 00:00, a call 24 h 1 min later closes and reopens
        /// it, while a call exactly 24 h later does nothing. This path writes rows only, with no
        /// printer report and no permission check.
        /// </summary>
        public void ReOpenWorkDay(Cashier cashier)
        {
            CashProfile profile = domainCommon.CurrentCashProfile;

            if(!profile.Parameters[CashPvg.I76])
            {
                // для устройств с возможностью автоматического переоткрытия отключено
                return;
            }

            // если смена открыта более 24 часов, значит её нужно переоткрыть
            if(DateTime.Now - WorkDayOpenTime <= new TimeSpan(0, 24, 0, 0, 0))
            {
                return;
            }

            // If AutoCloseWorkDay fails it leaves IsOpen true, and AutoOpenWorkDay then returns at
            // once, so a failed close never leads to a second open day.
            AutoCloseWorkDay(cashier);
            AutoOpenWorkDay(cashier);
        }

        /// <summary>
        /// Stores midnight of the current day as the start time, both in the row and in memory. It
        /// then auto-opens the session and cleans the database. MPDomainException failures are
        /// logged and reported with E10289 but not rethrown.
        /// </summary>
        private void AutoOpenWorkDay(Cashier cashier)
        {
            CashProfile profile = domainCommon.CurrentCashProfile;

            Hashtable eventInfo = new Hashtable();
            eventInfo.Add(CashDeskEventInfo.I2, cashier);

            if(IsOpen)
            {
                return;
            }

            try
            {
                EventCenter.SendEvent(CashDeskEvents.E10287, eventInfo);

                // Clearing the shared data set makes the new WORKDAY row index 0.
                dataSet.Clear();
                // save to data base
                dataSet.WORKDAY.AddWORKDAYRow(workDayGateway.ReservePK(), profile.CashDeskId, profile.SareaId, Const.DateTimeToString(System.DateTime.Today), cashier.CashierId, 0, 0);

                workDayGateway.Save();

                workDay = dataSet.WORKDAY[0];
                isOpen = true;
                workDayOpenTime = System.DateTime.Today; // 00:00:00

                EventCenter.SendEvent(CashDeskEvents.E10288, eventInfo);

                CurrentSession.AutoOpenSession(cashier);

                CashDeskDomainService.GetUniqueInstance().CleanDataBase();
            }
            catch(MPDomainException ex)
            {
                Log.Write(ex, this);

                eventInfo.Add(CashDeskEventInfo.I3, ex.Message);
                EventCenter.SendEvent(CashDeskEvents.E10289, eventInfo);
                dataSet.Clear();
            }
        }

        /// <summary>
        /// Auto-closes the session, then saves a WORKDAYEND row dated midnight of today.
        /// AutoCloseSession handles its own domain errors, so this method continues even if the
        /// session row was not saved. An MPDomainException here drops the staged row, sends E10286
        /// and returns with the day still open; otherwise the day is marked closed and E10285 is
        /// sent.
        /// </summary>
        private void AutoCloseWorkDay(Cashier cashier)
        {
            var eventInfo = new Hashtable();
            eventInfo.Add(CashDeskEventInfo.I2, cashier);

            if(!IsOpen)
            {
                return;
            }

            try
            {
                EventCenter.SendEvent(CashDeskEvents.E10284, eventInfo);
                CurrentSession.AutoCloseSession(cashier);

                dataSet.WORKDAYEND.Clear();
                dataSet.WORKDAYEND.AddWORKDAYENDRow(workDay.WORKDAYID, workDay.SYSTEMID, workDay.SAREAID, cashier.CashierId, Const.DateTimeToString(System.DateTime.Today), 0, 0);

                workDayEndGateway.Save();
            }
            catch(MPDomainException ex)
            {
                Log.Write(ex, this);
                dataSet.WORKDAYEND.Clear();
                eventInfo.Add(CashDeskEventInfo.I3, ex.Message);
                EventCenter.SendEvent(CashDeskEvents.E10286, eventInfo);
                return;
            }

            workDay = null;
            isOpen = false;

            EventCenter.SendEvent(CashDeskEvents.E10285, eventInfo);
        }

        #endregion

        #region === Sessions ===

        #region === Session class ===

        /// <summary>
        /// Cashier session of the enclosing WorkDay. It keeps its own gateways but works on the
        /// WorkDay's data set and lock, and reads the day's ids through the WorkDay's private
        /// properties. It writes SESS, SESSEND and CASHIO rows, and cash movements are also printed
        /// on the primary printer.
        /// </summary>
        public class Session
        {
            #region Private variables & objects

            #region Data base gateway
            /// <summary>
            /// Separate gateway instances of the same types that WorkDay holds, all bound to the
            /// shared data set.
            /// </summary>
            private readonly SessGateway sessGateway;
            private readonly SessEndGateway sessEndGateway;
            private readonly CashIOGateway cashIOGatewey;
            #endregion

            private WorkDayDataSet dataSet;
            private IDomainCommon domainCommon;
            private WorkDay workDay;
            /// <summary>
            /// The open SESS row; null while isOpen is false.
            /// </summary>
            private WorkDayDataSet.SESSRow session;
            private bool isOpen;

            #endregion

            #region Public properties

            public bool IsOpen
            {
                get { return isOpen; }
            }

            /// <summary>
            /// Throws instead of returning a default when no session is open.
            /// </summary>
            public int CashierId
            {
                get
                {
                    if(!IsOpen)
                    {
                        throw new MPDomainException(CashDeskSysStrings.GetString(1042));
                    }

                    return session.CASHIERID;
                }
            }

            #endregion

            #region Domain logic

            /// <summary>
            /// Runs under the day's lock. A normal close requires an open session, P30 and no open
            /// receipts, and with I12 first runs a cash-out synchronization. A forced close skips
            /// all of that and returns quietly when the session is already closed. Then it stages a
            /// SESSEND row, optionally pays out cash, optionally prints an X-report, and saves the
            /// SESSEND row last.
            /// </summary>
            public void CloseSession(Cashier cashier, bool forceClose)
            {
                lock(workDay.CloseWorkDayGuard)
                {
                    Hashtable eventInfo = new Hashtable();
                    eventInfo.Add(CashDeskEventInfo.I2, cashier);
                    eventInfo.Add(CashDeskEventInfo.I3, forceClose ? "1" : "0");
                    try
                    {
                        // E10161 fires before any check, so it is raised even for a close that is
                        // then refused or skipped.
                        EventCenter.SendEvent(CashDeskEvents.E10161, eventInfo);

                        CashProfile profile = domainCommon.CurrentCashProfile;

                        if(forceClose)
                        {
                            if(!IsOpen)
                            {
                                return; // without any event
                            }
                        }
                        else
                        {
                            if(!IsOpen)
                            {
                                throw new MPDomainException(CashDeskSysStrings.GetString(1043));
                            }

                            if(!domainCommon.CheckPermission(CashierPermissions.P30))
                            {
                                throw new MPDomainException(CashDeskSysStrings.GetString(17));
                            }

                            // check for availability of open slip
                            workDay.CheckOpenReceipt();

                            // зачисление на счёта сумм, накопленных в VALSESS
                            if(profile.Parameters[CashPvg.I12])
                            {
                                // cash in cash out
                                CashDeskDomainService.GetUniqueInstance().SynchroCashIO(
                                    CashIOMode.CashOut | CashIOMode.Cancel | CashIOMode.UseCashSum);
                            }
                        }

                        // The SESSEND table is cleared and one row is staged for the current
                        // session; the row is saved only at the end.
                        dataSet.SESSEND.Clear();

                        dataSet.SESSEND.AddSESSENDRow(session.SESSID, session.SYSTEMID, session.SAREAID, 1, 1, cashier.CashierId, 0, 0, Const.DateTimeToString(System.DateTime.Now));

                        // With I11, remaining cash is paid out and, unlike at day close, recorded
                        // as CASHIO rows (saveToDb true). Without I227 this is one cash-out of the
                        // printer total; with I227 it is one per profile currency with a positive
                        // balance. A zero total is skipped.
                        if (profile.Parameters[CashPvg.I11] && !profile.Parameters[CashPvg.I227])
                        {
                            Money currentSumInCashBox = workDay.SumInCashBox;
                            if (currentSumInCashBox != new Money(0))
                            {
                                CashIO(currentSumInCashBox, 0, true, new TxtBinInfo(0, TxtBinCls.CashDeskSettings, 0, ""), forceClose);
                            }
                        }
                        else if(profile.Parameters[CashPvg.I11])
                        {
                            List<PrinterCurrency> pt = profile.PrinterCurrency;
                            foreach (PrinterCurrency currency in pt)
                            {
                                decimal currentSumInCashBox = workDay.GetSumInCashBox(currency.Id);
                                if (currentSumInCashBox > 0)
                                {
                                    CashIO(currency.Id, currentSumInCashBox, 0, true, new TxtBinInfo(0, TxtBinCls.CashInCashOut, 0, ""), forceClose);
                                }
                            }
                        }

                        // With I9 an X-report is printed; forceClose lets it bypass the report
                        // permission.
                        if(profile.Parameters[CashPvg.I9])
                        {
                            workDay.PrintReport(ReportType.XReport, forceClose);
                        }

                        sessEndGateway.Save();
                    }
                    catch(MPDomainException ex)
                    {
                        // As in CloseWorkDay, a Session24HoursException cause still saves the
                        // closing row and marks the session closed. Any other domain error drops
                        // the row, sends E10163 and rethrows, leaving the session open.
                        Log.Write(ex, this);

                        if(ex.InnerException != null && ex.InnerException is Session24HoursException)
                        {
                            sessEndGateway.Save();
                        }
                        else
                        {
                            dataSet.SESSEND.Clear();
                            eventInfo[CashDeskEventInfo.I3] = ex.Message;
                            EventCenter.SendEvent(CashDeskEvents.E10163, eventInfo);

                            throw new MPDomainException(ex.Message, ex);
                        }
                    }

                    // Reached only after the row was saved; E10162 announces the closed session.
                    session = null;
                    isOpen = false;

                    EventCenter.SendEvent(CashDeskEvents.E10162, eventInfo);
                }
            }

            /// <summary>
            ///   Openns session
            /// </summary>
            /// <param name = "cashier">Cashier who opened session</param>
            /// <exception cref = "ErrorHandling.MPDomain.Exceptions.MPException">Exception's list
            ///   <list type = "number">
            ///     <listheader>
            ///       <term>
            ///         Exceptions list
            ///       </term>
            ///       <description>
            ///         Description
            ///       </description>
            ///     </listheader>
            ///     <item>
            ///       <term>
            ///         <see
            ///  cref = "ErrorHandling.MPDomain.Exceptions.MPDomainException" />
            ///       </term>
            ///       <description>
            ///         when session is opened inside of function
            ///       </description>
            ///     </item>
            ///   </list>
            /// </exception>
            public void OpenSession(Cashier cashier)
            {
                // Runs under the day's lock. It opens the work day first if needed, optionally
                // collects cash in, and finally saves a SESS row for the day. IsStartOpenedSession
                // is true for the whole call and is reset in finally whatever happens.
                lock(workDay.CloseWorkDayGuard)
                {
                    Hashtable eventInfo = new Hashtable();
                    eventInfo.Add(CashDeskEventInfo.I2, cashier);

                    try
                    {
                        workDay.IsStartOpenedSession = true;
                        // Application.DoEvents processes pending Windows messages before the event
                        // and the blocking device calls that follow.
                        Application.DoEvents();
                        EventCenter.SendEvent(CashDeskEvents.E10055, eventInfo);

                        if(IsOpen)
                        {
                            throw new MPDomainException(CashDeskSysStrings.GetString(1041));
                        }

                        if(!domainCommon.CheckPermission(CashierPermissions.P29))
                        {
                            throw new MPDomainException(CashDeskSysStrings.GetString(17));
                        }

                        // период действия лицензии
                        ShowEndLic();

                        // The cashier name is sent to the printer before the day is opened, so it
                        // is set even for a day's first session. A device error here aborts the
                        // open.
                        SetCashierNameForPrinter(cashier.CashierName);

                        if(!workDay.IsOpen)
                        {
                            // Takes the same lock again on this thread. A failure here reaches the
                            // catch below and aborts the session open.
                            workDay.OpenWorkDay(cashier);
                        }

                        CashProfile profile = domainCommon.CurrentCashProfile;

                        // зачисление со счётов сумм в фискальную передачу
                        Money valSess = new Money(0);
                        // With I13, a cash-in synchronization runs and its amount becomes the
                        // session's starting value. A zero result is accepted only with P181;
                        // otherwise the open fails. Without I13 the starting value stays 0.
                        if(profile.Parameters[CashPvg.I13])
                        {
                            // cash in only
                            valSess = CashDeskDomainService.GetUniqueInstance().SynchroCashIO(
                                CashIOMode.CashIn | CashIOMode.Cancel);

                            // Проверяем наличие инкассации в спулере если она идет на старте авторизации
                            if(valSess == new Money(0))
                            {
                                if(false == domainCommon.CheckPermission(CashierPermissions.P181))
                                {
                                    throw new MPDomainException(CashDeskSysStrings.GetString(1066));
                                }
                            }
                        }

                        // Clears the SESS table and stages the new row with a reserved key and the
                        // day's ids. The row at index 0 then becomes the session.
                        dataSet.SESS.Clear();
                        dataSet.SESS.AddSESSRow(sessGateway.ReservePK(), workDay.SystemId, workDay.SareaId,
                                                workDay.WorkDayId, Const.DateTimeToString(System.DateTime.Now),
                                                valSess.DecimalAmount, 0, cashier.CashierId, 0, 0);

                        sessGateway.Save();

                        session = dataSet.SESS[0];
                        isOpen = true;
                        EventCenter.SendEvent(CashDeskEvents.E10056, eventInfo);
                    }
                    catch(MPDomainException ex)
                    {
                        // Drops the staged row, reports E10057 and rethrows wrapped. A work day
                        // opened earlier in this call stays open.
                        Log.Write(ex, this);
                        dataSet.SESS.Clear();
                        eventInfo.Add(CashDeskEventInfo.I3, ex.Message);
                        EventCenter.SendEvent(CashDeskEvents.E10057, eventInfo);

                        throw new MPDomainException(ex.Message, ex);
                    }
                    finally
                    {
                        workDay.IsStartOpenedSession = false;
                    }
                }
            }

            /// <summary>
            /// This only warns and never blocks. At 0 days or fewer it shows message 61; from 1 to
            /// 10 days it formats the remaining count, for example 7, into message 62; above 10
            /// nothing is shown.
            /// </summary>
            private void ShowEndLic()
            {
                int days = CashDeskDomainService.GetUniqueInstance().EndLicDay;

                if(days <= 0)
                {
                    // Лицензия истекла
                    domainCommon.ShowDomainMessage(MessageType.Warning,
                                                  CashDeskSysStrings.GetString(61));
                }
                else if(days <= 10)
                {
                    domainCommon.ShowDomainMessage(MessageType.Warning,
                                                  string.Format(
                                                      CashDeskSysStrings.GetString(62),
                                                      days));
                }
            }

            /// <summary>
            ///   Constructor
            /// </summary>
            /// <param name = "workDay">Work day</param>
            /// <param name = "domainCommon">Domain common interface</param>
            /// <param name = "dataSet">Data set</param>
            internal Session(WorkDay workDay, IDomainCommon domainCommon, WorkDayDataSet dataSet)
            {
                this.domainCommon = domainCommon;
                this.workDay = workDay;
                this.dataSet = dataSet;

                cashIOGatewey = new CashIOGateway(domainCommon.DataHolder, dataSet);
                sessGateway = new SessGateway(domainCommon.DataHolder, dataSet);
                sessEndGateway = new SessEndGateway(domainCommon.DataHolder, dataSet);

                // A session is looked up only when the day is already open; otherwise the session
                // starts closed without touching the database.
                if(workDay.IsOpen)
                {
                    LoadSession();
                }
            }

            /// <summary>
            ///   Load last session
            /// </summary>
            private void LoadSession()
            {
                // search last SESS record
                sessGateway.LoadBySessId(sessGateway.MaxSessId);
                if(dataSet.SESS.Count == 0)
                {
                    session = null;
                    isOpen = false;
                    return;
                }

                // search SESSEND records
                sessEndGateway.LoadBySessId(dataSet.SESS[0].SESSID);
                // The newest SESS row counts as open only if no SESSEND row exists for it and it
                // belongs to the current day. For example, a row of day 41 with no closing row is
                // treated as closed while day 42 is open.
                if(dataSet.SESSEND.Count == 0 && dataSet.SESS[0].WORKDAYID == workDay.WorkDayId)
                {
                    // нет закрывающих документов, сессия открыта
                    session = dataSet.SESS[0];
                    isOpen = true;
                    return;
                }

                session = null;
                isOpen = false;
            }

            #endregion

            #region Set cashier name for cheque

            /// <summary>
            /// Public; wraps print manager errors into MPDomainException.
            /// </summary>
            public void SetCashierNameForPrinter(string cashierName)
            {
                try
                {
                    DeviceManager.GetUniqueInstance().PrintManager.SetCashierName(cashierName);
                }
                catch(MPCashDeskException ex)
                {
                    Log.Write(ex, this);
                    throw new MPDomainException(ex.Message, ex);
                }
                catch(DeviceException ex)
                {
                    Log.Write(ex, this);
                    throw new MPDomainException(ex.Message, ex);
                }
            }

            #endregion

            #region Cash in and cash out

            /// <summary>
            /// Convenience overload with forceClose false, so the cash-in or cash-out permission is
            /// always enforced.
            /// </summary>
            public void CashIO(Money sum, int cashIn, bool saveToDb, TxtBinInfo reason)
            {
                CashIO(sum, cashIn, saveToDb, reason, false);
            }

            /// <summary>
            /// Same for the currency overload: forceClose is false.
            /// </summary>
            public void CashIO(int currencyId, decimal sum, int cashIn, bool saveToDb, TxtBinInfo reason)
            {
                CashIO(currencyId, sum, cashIn, saveToDb, reason, false);
            }

            /// <summary>
            /// Выдача наличных клиенту через банковский терминал
            /// </summary>
            public void CreateClientWithdraw(Money sum, TxtBinInfo reason, DeviceManager.MPBankTerminalManager bankTerminal)
            {
                // Records the operation with code 5, both in the event data and in the CASHIO row.
                // Requires P218, and with cash box control the printer's total must cover the sum.
                // The bank terminal pays first, then the drawer opens and the printer records the
                // withdrawal. The CASHIO row is saved only after all three succeed.
                Hashtable eventInfo = new Hashtable();
                eventInfo.Add(CashDeskEventInfo.I10, sum);
                eventInfo.Add(CashDeskEventInfo.I16, 5);

                try
                {
                    EventCenter.SendEvent(CashDeskEvents.E10068, eventInfo);

                    bool hasPermission = domainCommon.CheckPermission(CashierPermissions.P218);

                    if(!hasPermission)
                    {
                        throw new MPDomainException(CashDeskSysStrings.GetString(17));
                    }

                    Money currentSumInCashBox = workDay.SumInCashBox;

                    if(domainCommon.CurrentCashProfile.PrinterFeatures.CashBoxControl &&
                       currentSumInCashBox < sum)
                    {
                        throw new MPDomainException(CashDeskSysStrings.GetString(1047));
                    }

                    // CASHIO is cleared before the session check, so a call on a closed session
                    // fails with an empty table.
                    dataSet.CASHIO.Clear();

                    // save operation to data base
                    if(!IsOpen)
                    {
                        throw new MPDomainException(CashDeskSysStrings.GetString(1043));
                    }

                    CashProfile pt = domainCommon.CurrentCashProfile;
                    Money newSum = currentSumInCashBox;

                    // The new balance is the printer total minus the sum. For example, 500.00 in
                    // the box and 200.00 withdrawn store 300.00 as the balance after the
                    // operation. The code checks only the upper limit of 9 999 999 999.00.
                    newSum -= sum;

                    if(newSum.DecimalAmount > 9999999999.00m)
                    {
                        throw new MPDomainException(CashDeskSysStrings.GetString(1215));
                    }

                    dataSet.CASHIO.AddCASHIORow(
                        cashIOGatewey.MaxCashIOId + 1
                        , session.SESSID
                        , session.SYSTEMID
                        , session.SAREAID
                        , reason.Id
                        , pt.Cashier.CashierId
                        , sum.DecimalAmount
                        , newSum.DecimalAmount
                        , 5
                        , Const.DateTimeToString(DateTime.Now)
                        , 0
                        , 0);

                    // print cheque
                    DeviceManager.GetUniqueInstance().PrintManager.PrimaryPrinter.Reset(false);
                    domainCommon.ShowWait("Выдача наличных");
                    // The bank terminal is called before the drawer and the printer. If any of
                    // them throws, the staged CASHIO row is not saved.
                    bankTerminal.CreateClientWithdraw(sum);

                    DeviceManager.GetUniqueInstance()
                        .PrintManager.OpenDrawer();
                    DeviceManager.GetUniqueInstance()
                        .PrintManager.CreateClientWithdraw(sum);

                    domainCommon.HideWait();

                    cashIOGatewey.Save();
                    EventCenter.SendEvent(CashDeskEvents.E10069, eventInfo);
                }
                catch(MPCashDeskException ex)
                {
                    Log.Write(ex, this);
                    eventInfo.Add(CashDeskEventInfo.I3, ex.Message);
                    EventCenter.SendEvent(CashDeskEvents.E10070, eventInfo);
                    throw new MPDomainException(ex.Message, ex);
                }
                catch(DeviceException ex)
                {
                    Log.Write(ex, this);
                    eventInfo.Add(CashDeskEventInfo.I3, ex.Message);
                    EventCenter.SendEvent(CashDeskEvents.E10070, eventInfo);
                    throw new MPDomainException(ex.Message, ex);
                }
                finally
                {
                    domainCommon.HideWait();
                }
            }

            /// <summary>
            ///   Cash in and cash out
            /// </summary>
            /// <param name = "sum">Sum in</param>
            /// <param name = "cashIn">is it cash in</param>
            /// <param name = "saveToDb">To save to DB or not</param>
            /// <exception cref = "ErrorHandling.MPDomain.Exceptions.MPException">Exception's list
            ///   <list type = "number">
            ///     <listheader>
            ///       <term>
            ///         Exceptions list
            ///       </term>
            ///       <description>
            ///         Description
            ///       </description>
            ///     </listheader>
            ///     <item>
            ///       <term>
            ///         <see
            ///  cref = "ErrorHandling.MPDomain.Exceptions.MPDomainException" />
            ///       </term>
            ///       <description>
            ///         when work day is closed inside of function
            ///       </description>
            ///     </item>
            ///   </list>
            /// </exception>
            public void CashIO(Money sum, int cashIn, bool saveToDb, TxtBinInfo reason, bool forceClose)
            {
                // cashIn selects the operation: 1 is a cash-in (P34), 0 a cash-out (P35), and
                // values from 2000 to 3999 are payments that need no permission. Any other code
                // has no permission and throws unless forced. With saveToDb, a CASHIO row is
                // staged before printing and saved after.
                Hashtable eventInfo = new Hashtable();
                eventInfo.Add(CashDeskEventInfo.I10, sum);
                eventInfo.Add(CashDeskEventInfo.I16, cashIn);

                try
                {
                    EventCenter.SendEvent(CashDeskEvents.E10068, eventInfo);

                    bool hasPermission = false;
                    if(cashIn == 1)
                    {
                        hasPermission = domainCommon.CheckPermission(CashierPermissions.P34);
                    }
                    else if(cashIn == 0)
                    {
                        hasPermission = domainCommon.CheckPermission(CashierPermissions.P35);
                    }
                    else if(Math.Floor(cashIn/(double) 1000) == 2 || Math.Floor(cashIn/(double) 1000) == 3)
                    {
                        hasPermission = true;
                    }

                    if(!hasPermission && !forceClose)
                    {
                        throw new MPDomainException(CashDeskSysStrings.GetString(17));
                    }

                    Money currentSumInCashBox = workDay.SumInCashBox;

                    if(domainCommon.CurrentCashProfile.PrinterFeatures.CashBoxControl)
                    {
                        // Only operations that take cash out of the drawer are checked here: code
                        // 0 and 2000–2999. A 3000–3999 payment is not limited by the drawer total.
                        if(cashIn == 0 || Math.Floor(cashIn/(double) 1000) == 2)
                        {
                            if(currentSumInCashBox < sum)
                            {
                                throw new MPDomainException(CashDeskSysStrings.GetString(1047));
                            }
                        }
                    }

                    // CASHIO is cleared in every case, so a call without saveToDb also discards
                    // any row that was staged earlier but not saved.
                    dataSet.CASHIO.Clear();

                    // save operation to data base
                    if(saveToDb)
                    {
                        if(!IsOpen)
                        {
                            throw new MPDomainException(CashDeskSysStrings.GetString(1043));
                        }

                        CashProfile pt = domainCommon.CurrentCashProfile;
                        Money newSum = currentSumInCashBox;

                        // Balance after the operation: 1 adds, 0 and 2000–2999 subtract, and
                        // 3000–3999 leave it unchanged. For example, 1000.00 in the box and a
                        // 250.00 cash-out store 750.00.
                        if(cashIn == 1)
                        {
                            newSum += sum;
                        }
                        else if(cashIn == 0 || Math.Floor(cashIn/(double) 1000) == 2)
                        {
                            newSum -= sum;
                        }
                        if(newSum.DecimalAmount > 9999999999.00m)
                        {
                            throw new MPDomainException(CashDeskSysStrings.GetString(1215));
                        }

                        // The row key is the current maximum id plus one. The operation code is
                        // stored as short, so 2015 stays 2015.
                        dataSet.CASHIO.AddCASHIORow(
                            cashIOGatewey.MaxCashIOId + 1
                            , session.SESSID
                            , session.SYSTEMID
                            , session.SAREAID
                            , reason.Id
                            , pt.Cashier.CashierId
                            , sum.DecimalAmount
                            , newSum.DecimalAmount
                            , (short)cashIn
                            , Const.DateTimeToString(DateTime.Now)
                            , 0
                            , 0);
                    }

                    // print cheque
                    DeviceManager.GetUniqueInstance().PrintManager.PrimaryPrinter.Reset(false);

                    // Printing follows the code: cash-in and cash-out open the drawer first and
                    // pass -1 as the currency, while other codes open no drawer.
                    if(cashIn == 1)
                    {
                        domainCommon.ShowWait(CashDeskSysStrings.GetString(30));
                        DeviceManager.GetUniqueInstance()
                            .PrintManager.OpenDrawer();
                        DeviceManager.GetUniqueInstance()
                            .PrintManager.CashIn(sum, 0, -1);
                        domainCommon.HideWait();
                    }
                    else if(cashIn == 0)
                    {
                        domainCommon.ShowWait(CashDeskSysStrings.GetString(31));
                        DeviceManager.GetUniqueInstance()
                            .PrintManager.OpenDrawer();
                        DeviceManager.GetUniqueInstance()
                            .PrintManager.CashOut(sum, 0, -1);
                        domainCommon.HideWait();
                    }
                        // Расходы
                    else if(Math.Floor(cashIn/(double) 1000) == 2 || Math.Floor(cashIn/(double) 1000) == 3)
                    {
                        domainCommon.ShowWait(CashDeskSysStrings.GetString(125));
                        // Payments are sent as extended report 4. For code 2015 the data carry
                        // cash as payment type and department 15; for 3007 they carry card and
                        // department 7.
                        Hashtable data = new Hashtable
                                             {{"sum", sum}, {"type", (Math.Floor(cashIn/(double) 1000) == 3 ? PaymentType.Card : PaymentType.Cash)}, {"department", (Math.Floor(cashIn/(double) 1000) == 3 ? cashIn - 3000 : cashIn - 2000)}};
                        DeviceManager.GetUniqueInstance().PrintManager.PrimaryPrinter.PrintExtReport(4, data);
                        domainCommon.HideWait();
                    }

                    // Saved only after the printer step succeeded.
                    if(saveToDb)
                    {
                        cashIOGatewey.Save();
                    }

                    EventCenter.SendEvent(CashDeskEvents.E10069, eventInfo);
                }
                catch(MPCashDeskException ex)
                {
                    // Device and cash desk errors send E10070 and are rethrown wrapped; the
                    // finally block hides any wait message left showing.
                    Log.Write(ex, this);
                    eventInfo.Add(CashDeskEventInfo.I3, ex.Message);
                    EventCenter.SendEvent(CashDeskEvents.E10070, eventInfo);
                    throw new MPDomainException(ex.Message, ex);
                }
                catch(DeviceException ex)
                {
                    Log.Write(ex, this);
                    eventInfo.Add(CashDeskEventInfo.I3, ex.Message);
                    EventCenter.SendEvent(CashDeskEvents.E10070, eventInfo);
                    throw new MPDomainException(ex.Message, ex);
                }
                finally
                {
                    domainCommon.HideWait();
                }
            }

            /// <summary>
            /// Works like the Money overload, but for one currency. The amount is converted with
            /// that currency's Rate for the printer and the events, the balance is read per
            /// currency, and codes 2 and 3 (exact values, not ranges) mean the extra payments. A
            /// CASHIO row is written only when the currency is the profile's own.
            /// </summary>
            public void CashIO(int currencyId, decimal sum, int cashIn, bool saveToDb, TxtBinInfo reason, bool forceClose)
            {
                #region Найти валюту и вычислить стоимость в гривнах

                CashProfile cp = domainCommon.CurrentCashProfile;

                List<PrinterCurrency> pt = cp.PrinterCurrency;
                int curId = currencyId;

                PrinterCurrency currency = pt.Find(delegate(PrinterCurrency obj) { return obj.Id == curId; });

                // Converted amount = Rate × sum × 100: a rate of 27.5 and a sum of 10 give 27500,
                // which is wrapped in Money for the printer and the event data.
                var sumInGriven = new Money(currency.Rate * sum * 100);

                #endregion

                Hashtable eventInfo = new Hashtable();

                eventInfo.Add(CashDeskEventInfo.I52, sum);
                eventInfo.Add(CashDeskEventInfo.I10, sumInGriven);
                eventInfo.Add(CashDeskEventInfo.I53, currencyId);
                eventInfo.Add(CashDeskEventInfo.I16, cashIn);

                try
                {
                    EventCenter.SendEvent(CashDeskEvents.E10068, eventInfo);

                    bool hasPermission = false;
                    if(cashIn == 1)
                    {
                        hasPermission = domainCommon.CheckPermission(CashierPermissions.P34);
                    }
                    else if(cashIn == 0)
                    {
                        hasPermission = domainCommon.CheckPermission(CashierPermissions.P35);
                    }
                    else if(cashIn == 2 || cashIn == 3)
                    {
                        hasPermission = true;
                    }

                    if(!hasPermission && !forceClose)
                    {
                        throw new MPDomainException(CashDeskSysStrings.GetString(17));
                    }

                    decimal currentSumInCashBox = workDay.GetSumInCashBox(currencyId);

                    if(domainCommon.CurrentCashProfile.PrinterFeatures.CashBoxControl)
                    {
                        if(cashIn == 0 || cashIn == 2)
                        {
                            if(currentSumInCashBox < sum)
                            {
                                throw new MPDomainException(CashDeskSysStrings.GetString(1047));
                            }
                        }
                    }

                    dataSet.CASHIO.Clear();

                    // save operation to data base
                    if(saveToDb && !IsOpen)
                    {
                        throw new MPDomainException(CashDeskSysStrings.GetString(1043));
                    }

                    if(saveToDb)
                    {
                        // Operations in another currency are printed but never recorded in CASHIO.
                        if(cp.CurrencyId == currencyId)
                        {
                            decimal newSum = currentSumInCashBox;

                            if(cashIn == 1)
                            {
                                newSum += sum;
                            }
                            else if(cashIn == 0 || cashIn == 2)
                            {
                                newSum -= sum;
                            }

                            if(newSum > 9999999999.00m)
                            {
                                throw new MPDomainException(CashDeskSysStrings.GetString(1215));
                            }

                            // Sum and balance are stored multiplied by 100. For example, a 150.25
                            // cash-in onto 1000.00 stores 15025 and 115025.
                            dataSet.CASHIO.AddCASHIORow(
                                cashIOGatewey.MaxCashIOId + 1
                                , session.SESSID
                                , session.SYSTEMID
                                , session.SAREAID
                                , reason.Id
                                , cp.Cashier.CashierId
                                , sum * 100
                                , newSum * 100
                                , (short)cashIn
                                , Const.DateTimeToString(DateTime.Now)
                                , 0
                                , 0);
                        }
                    }

                    // print cheque
                    DeviceManager.GetUniqueInstance().PrintManager.PrimaryPrinter.Reset(false);

                    if(cashIn == 1)
                    {
                        domainCommon.ShowWait(CashDeskSysStrings.GetString(30));
                        DeviceManager.GetUniqueInstance().PrintManager.OpenDrawer();
                        // The printer receives both the converted amount and the original sum
                        // together with its currency id.
                        DeviceManager.GetUniqueInstance().PrintManager.CashIn(sumInGriven, sum, currencyId);
                        domainCommon.HideWait();
                    }
                    else if(cashIn == 0)
                    {
                        domainCommon.ShowWait(CashDeskSysStrings.GetString(31));
                        DeviceManager.GetUniqueInstance().PrintManager.OpenDrawer();
                        DeviceManager.GetUniqueInstance().PrintManager.CashOut(sumInGriven, sum, currencyId);
                        domainCommon.HideWait();
                    }
                    else if(cashIn == 2 || cashIn == 3)
                    {
                        domainCommon.ShowWait(CashDeskSysStrings.GetString(125));
                        // Unlike the Money overload, no department is sent; the type is card for 3
                        // and cash for 2.
                        Hashtable data = new Hashtable{{"sum", sum}, {"type", cashIn == 3 ? PaymentType.Card : PaymentType.Cash}};
                        DeviceManager.GetUniqueInstance().PrintManager.PrimaryPrinter.PrintExtReport(4, data);
                        domainCommon.HideWait();
                    }

                    if(saveToDb)
                    {
                        cashIOGatewey.Save();
                    }

                    EventCenter.SendEvent(CashDeskEvents.E10069, eventInfo);
                }
                catch(MPCashDeskException ex)
                {
                    Log.Write(ex, this);
                    eventInfo.Add(CashDeskEventInfo.I3, ex.Message);
                    EventCenter.SendEvent(CashDeskEvents.E10070, eventInfo);
                    throw new MPDomainException(ex.Message, ex);
                }
                catch(DeviceException ex)
                {
                    Log.Write(ex, this);
                    eventInfo.Add(CashDeskEventInfo.I3, ex.Message);
                    EventCenter.SendEvent(CashDeskEvents.E10070, eventInfo);
                    throw new MPDomainException(ex.Message, ex);
                }
                finally
                {
                    domainCommon.HideWait();
                }
            }

            #endregion

            #region IsOpen and RepSess helpers

            /// <summary>
            /// Returns a new SessionInfo snapshot of the open session's ids and cashier, and throws
            /// when no session is open.
            /// </summary>
            public SessionInfo Info
            {
                get
                {
                    if(!IsOpen)
                    {
                        throw new MPDomainException(CashDeskSysStrings.GetString(1043));
                    }
                    return new SessionInfo(session.SESSID, session.SYSTEMID, session.SAREAID,
                                           session.CASHIERID, session.WORKDAYID);
                }
            }

            #endregion

            #region === Auto session

            /// <summary>
            /// Used by AutoOpenWorkDay, with no permission, receipt or cash checks. It saves a SESS
            /// row with a starting value of 0 and midnight of today as the start. It returns at
            /// once when a session is already open, and MPDomainException failures send E10295 and
            /// are not rethrown.
            /// </summary>
            internal void AutoOpenSession(Cashier cashier)
            {
                CashProfile profile = domainCommon.CurrentCashProfile;

                var eventInfo = new Hashtable();
                eventInfo.Add(CashDeskEventInfo.I2, cashier);

                if(IsOpen)
                {
                    return;
                }

                try
                {
                    EventCenter.SendEvent(CashDeskEvents.E10293, eventInfo);

                    dataSet.SESS.Clear();
                    dataSet.SESS.AddSESSRow(sessGateway.ReservePK(), workDay.SystemId, workDay.SareaId,
                                            workDay.WorkDayId, Const.DateTimeToString(DateTime.Today),
                                            0, 0, cashier.CashierId, 0, 0);

                    sessGateway.Save();

                    session = dataSet.SESS[0];
                    isOpen = true;

                    EventCenter.SendEvent(CashDeskEvents.E10294, eventInfo);
                }
                catch(MPDomainException ex)
                {
                    Log.Write(ex, this);
                    dataSet.SESS.Clear();
                    eventInfo.Add(CashDeskEventInfo.I3, ex.Message);
                    EventCenter.SendEvent(CashDeskEvents.E10295, eventInfo);
                }
            }


            /// <summary>
            /// Saves a SESSEND row dated midnight of today, without printing or paying out cash. A
            /// failure sends E10292 and returns with the session still open; the calling
            /// AutoCloseWorkDay then goes on with the day.
            /// </summary>
            internal void AutoCloseSession(Cashier cashier)
            {
                CashProfile profile = domainCommon.CurrentCashProfile;

                var eventInfo = new Hashtable();
                eventInfo.Add(CashDeskEventInfo.I2, cashier);

                if(!IsOpen)
                {
                    return;
                }

                try
                {
                    EventCenter.SendEvent(CashDeskEvents.E10290, eventInfo);

                    dataSet.SESSEND.Clear();
                    dataSet.SESSEND.AddSESSENDRow(session.SESSID, session.SYSTEMID, session.SAREAID,
                                                  1, 1, cashier.CashierId, 0, 0, Const.DateTimeToString(DateTime.Today));

                    sessEndGateway.Save();
                }
                catch(MPDomainException ex)
                {
                    Log.Write(ex, this);
                    eventInfo.Add(CashDeskEventInfo.I3, ex.Message);
                    EventCenter.SendEvent(CashDeskEvents.E10292, eventInfo);
                    return;
                }

                session = null;
                isOpen = false;

                EventCenter.SendEvent(CashDeskEvents.E10291, eventInfo);
            }

            #endregion
        }

        #endregion

        #endregion
    }
}
