/*
 * Runs the cash desk work-day and cashier-session lifecycle: beginning a session (opening the work
 * day first when none is open), ending a session, ending the work day, restoring the last open day
 * and session, and asking to open a session when none is. Each public operation sends a Begin
 * event through CashDeskSys.EventCenter, checks a cashier permission, then sends Cancel or
 * Complete, reusing one Hashtable for all three. State lives in the WorkDayManager singleton,
 * whose WorkDay and Session are set on open and cleared on close. Long device and database steps
 * run inside Presenter.ShowWait, and SetWaitText reports progress.
 */
using System;
using System.Collections;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using QuaneRen.Devices.Printers;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.CommonUnits;
using QuaneRen.MP2003.CommonUnits.ControllerManagement;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.CashDesk;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.ProcessingCashDesk.SessionManagement;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Domain;
using QuaneRen.MP2003.ProcessingCashDesk.Gateways;
using QuaneRen.MP2003.ProcessingCashDesk.WorkDayManagement;
using QuaneRen.MP2003.Gateways;
using QuaneRen.MP2003.ProcessingCashDesk.Service;
using QuaneRen.MP2003.ProcessingCashDesk.Services;
using QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement;
using CashDeskSys = QuaneRen.MP2003.CashDesk.CashDeskSys;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.WorkDayManagement
{
	/// <summary>
	/// Summary description for WorkDayController.
	/// </summary>
	public class WorkDayController : CommonController
	{
		#region Variables

		/// <summary>
		/// Created in the constructor with the same session; used both for the modal
		/// cash-in/cash-out dialog and for direct cash withdrawals.
		/// </summary>
		CashIOController cashIOController;

		#endregion

		#region Ctors

		public WorkDayController(QuaneRen.MP2003.CommonUnits.SessionManagement.ISession session):base(session) 
		{
			cashIOController = new CashIOController(session);
		}

		#endregion

        /// <summary>
        /// Complete is sent whenever CloseWorkDay returns without throwing, including when it
        /// returns early because the cashier declined to close the open session.
        /// </summary>
        public void EndWorkDay() 
		{
			// Each call builds a new table, so the Message key added on the cancel path cannot
			// collide with a previous call's entry.
			Hashtable ht = new Hashtable();
			ht.Add(CashDeskEventInfo.DoneBy, SessionManager.Instance.CurrentSession.Cashier);
            CashDeskSys.EventCenter.SendEvent(CashDeskEvents.WorkDayEndBegin, ht);
            // The Begin event is sent before the check, so denied attempts are also broadcast,
            // followed by Cancel.
            if (!Session.PermissionChecker.Check(CashDeskPermissions.GetPermission(CashierPermissions.WorkDayEnd))) 
			{
				ht.Add(CashDeskEventInfo.Message, CultureStrings.LogPermissionsDenied);
                CashDeskSys.EventCenter.SendEvent(CashDeskEvents.WorkDayEndCancel, ht);
				return;
			}
			CloseWorkDay();
            CashDeskSys.EventCenter.SendEvent(CashDeskEvents.WorkDayEndComplete, ht);
		}

        public void EndSession()
        {
			Hashtable ht = new Hashtable();
			ht.Add(CashDeskEventInfo.DoneBy, SessionManager.Instance.CurrentSession.Cashier);
            CashDeskSys.EventCenter.SendEvent(CashDeskEvents.SessionEndBegin, ht);
            if (!Session.PermissionChecker.Check(CashDeskPermissions.GetPermission(CashierPermissions.SessionEnd)))
            {
				ht.Add(CashDeskEventInfo.Message, CultureStrings.LogPermissionsDenied);
                CashDeskSys.EventCenter.SendEvent(CashDeskEvents.SessionEndCancel, ht);
                return;
            }
            // Unlike CloseWorkDay, session closing runs wrapped in a wait indicator here.
            Presenter.ShowWait(CultureStrings.SessionClosing, delegate
            {
                CloseSession();
            });
            CashDeskSys.EventCenter.SendEvent(CashDeskEvents.SessionEndComplete, ht);
        }

		/// <summary>
		/// The end-of-licence warning and Login both run before the permission check, so they
		/// happen even when the cashier is then denied.
		/// </summary>
		public void BeginSession() 
		{
			Hashtable ht = new Hashtable();
			ht.Add(CashDeskEventInfo.DoneBy, SessionManager.Instance.CurrentSession.Cashier);
            CashDeskSys.EventCenter.SendEvent(CashDeskEvents.SessionBeginBegin, ht);
			this.ShowEndLic();
            ApplicationConroller.Login();
            if (!Session.PermissionChecker.Check(CashDeskPermissions.GetPermission(CashierPermissions.SessionBegin))) 
			{
				ht.Add(CashDeskEventInfo.Message, CultureStrings.LogPermissionsDenied);
                CashDeskSys.EventCenter.SendEvent(CashDeskEvents.SessionBeginCancel, ht);
				return;
			}
            //Открытие рабочего дня и открытие сессии
            Presenter.ShowWait(string.Empty, delegate
            {
                // The work day is opened only when none is open. OpenWorkDay always returns zero,
                // so OpenSession gets a zero cash-in sum on both paths and asks for cash-in itself
                // when AskCashInSessionBegin is set.
                bool workDayIsOpen = WorkDayManager.GetUniqueInstance().IsWorkDayOpen;
                Money cashInSum = new Money(0);
                if (!workDayIsOpen)
                {
                    Presenter.SetWaitText(CultureStrings.WorkDayOpening);
                    //Открытие рабочего дня
                    cashInSum = this.OpenWorkDay();
                }
                Presenter.SetWaitText(CultureStrings.SessionOpening);
                this.OpenSession(cashInSum);
            });
			CashDeskSys.EventCenter.SendEvent(CashDeskEvents.SessionBeginComplete, ht);
		}

		/// <summary>
		/// Restores state from the database: the last work day is installed only if it exists and
		/// is not closed, and only then is its last session looked up and installed if not closed.
		/// With no open day, the manager is left untouched.
		/// </summary>
		public void LoadWorkDay() 
		{
			WorkDayManager workDayManager = WorkDayManager.GetUniqueInstance();
			WorkDay workDay = Session.GetGateway<IWorkDayGateway>().LoadLast();
			if (workDay != null && !workDay.IsClosed)
			{
				workDayManager.WorkDay = workDay;
				Sess session = Session.GetGateway<ISessGateway>().LoadLast(workDay);
				if (session != null && !session.IsClosed)
				{
					workDayManager.Session = session;
				}
			}
		}

		/// <summary>
		/// Returns true when a session is already open, or after BeginSession returns when the
		/// cashier agreed; IsSessionOpen is not checked again, so a denied or cancelled begin still
		/// yields true. Any exception is shown, logged and turned into false.
		/// </summary>
		public bool CheckOpenSession() 
		{
			try 
			{
				WorkDayManager wdm = WorkDayManager.GetUniqueInstance();
				// Проверяем статус сессии
				if (!wdm.IsSessionOpen) 
				{	
					// Сессия закрыта
					if(MessageService.ShowQuestion(CultureStrings.SessionNotOpenedQuestion)) 
					{
						// Да
						// Пробуем открыть сессию
						BeginSession();
					}
					else 
					{
						return false;
					}
				}
				return true;
			}
			catch (Exception ex) 
			{
				MessageService.ShowAndLogException(ex);
				return false;
			}
		}

		#region Private

		#region Session

		/// <summary>
		/// Precondition: a session must be open, otherwise MPControllerException is thrown. The
		/// profile flags select a cash-out dialog, withdrawal of all cash and an X report; a
		/// Session24HoursException from these steps is logged and closing continues, while other
		/// exceptions leave the session open.
		/// </summary>
		private void CloseSession() 
		{
			WorkDayManager wdManager = WorkDayManager.GetUniqueInstance();
			if(!wdManager.IsSessionOpen)
            {
                throw new MPControllerException(CultureStrings.SessionNotOpened);
            }
            try
            {
                if (this.Profile.Parameters[CashPvg.RemainUsedInClose])
                {
                    // The combined modes are passed to the cash dialog with saveToDb true; the
                    // returned amount is not used here.
                    this.ShowCashIO(CashIOMode.CashOut | CashIOMode.Cancel | CashIOMode.UseCashSum, true);
                }
                if (this.Profile.Parameters[CashPvg.WithdrawAllCashInShift])
                {
                    Money sumInCashbox = this.SumInCashBox;
                    // Withdrawal runs only for a non-zero printer cash sum.
                    if (sumInCashbox != new Money(0))
                    {
                        // cashIn false only picks the cash-out wait text; CashIO passes the sum to
                        // cashIOController with fixed arguments.
                        this.CashIO(sumInCashbox, false, true);
                    }
                }
                if (this.Profile.Parameters[CashPvg.PrintXReport])
                {
                    Presenter.SetWaitText(CultureStrings.PrintXReport);
                    DeviceManager.PrintManager.PrintXReport();
                }
			}
            catch (Session24HoursException ex)
            {
				Log.Write(ex, this);
			}
            Cashier cashier = SessionManager.Instance.CurrentSession.Cashier;
			// The session is closed with both amounts fixed at zero; the SessEnd record is saved
			// before the manager's Session is cleared, so a failed save leaves the session marked
			// open.
			SessEnd sessEnd = wdManager.Session.Close(cashier, new Money(0), new Money(0));
			Session.GetGateway<ISessEndGateway>().Save(sessEnd);
			wdManager.Session=null;
		}

		#endregion

		#region WorkDay

		/// <summary>
		/// Precondition: a work day must be open. If a session is open, the cashier must confirm
		/// closing it first; declining returns without closing the day, printing or withdrawing
		/// anything.
		/// </summary>
		private void CloseWorkDay() 
		{
			WorkDayManager workDayManager = WorkDayManager.GetUniqueInstance();

			if(!workDayManager.IsWorkDayOpen)
			{
				throw new MPControllerException(CultureStrings.WorkDayNotOpened);
			}
			try 
			{
                //Приведение рабочего дня и сессии в закрытое состояние
                if (workDayManager.IsSessionOpen)
                {
                    // Сессия открыта
                    if (!MessageService.ShowWarningConfirm(CultureStrings.CloseSessBeforeCloseWorkDay))
                    {
                        // Пользователь не подтвердил
                        return;
                    }
                    
                    // CloseSession throws when no session is open, so it is only reached after
                    // IsSessionOpen was true.
                    Presenter.ShowWait(CultureStrings.SessionClosing, delegate
                    {
                        // Закрываем сессию
                        this.CloseSession();
                    });
                }
                // Remaining cash is withdrawn only when UseCashSum is off, again only if the
                // printer's cash sum is non-zero.
                if (!this.Profile.Parameters[CashPvg.UseCashSum])
                {
                    //Снятие остатков с кассы
                    Money sumInCashbox = this.SumInCashBox;
                    if (sumInCashbox != new Money(0))
                    {
                        this.CashIO(sumInCashbox, false, false);
                    }
                }
                //печать Z-отчета
                PrintZReport(workDayManager.WorkDay);
			}
            catch (Session24HoursException ex)
            {
                // The Z report is still printed on this path, so a 24-hour condition raised by the
                // steps above does not skip it; the day is then closed as usual.
                Log.Write(ex, this);
                PrintZReport(workDayManager.WorkDay);
            }
            // The day is closed by the current cashier and the WorkDayEnd record saved before the
            // manager's WorkDay is cleared.
            Presenter.ShowWait(CultureStrings.WorkDayClosing, delegate
            {
                Cashier cashier = SessionManager.Instance.CurrentSession.Cashier;
                WorkDayEnd workDayEnd = workDayManager.WorkDay.Close(cashier);
                Session.GetGateway<IWorkDayEndGateway>().Save(workDayEnd);
                workDayManager.WorkDay = null;
            });
        }

		/// <summary>
		/// Preconditions: a work day is open and no session is. The new session is stored in the
		/// manager only after Save, so any throw below leaves IsSessionOpen false.
		/// </summary>
		private void OpenSession(Money cashInSum) 
		{
			WorkDayManager workDayManager = WorkDayManager.GetUniqueInstance();
			Cashier cashier = SessionManager.Instance.CurrentSession.Cashier;
			if(!workDayManager.IsWorkDayOpen)
			{
				throw new MPControllerException(CultureStrings.WorkDayNotOpened);
			}
			if(workDayManager.IsSessionOpen)
			{
				throw new MPControllerException(CultureStrings.SessionAlreadyOpened);
			}

			Sess sess = GetGateway<ISessGateway>().CreateNew(workDayManager.WorkDay);

            // The printer gets the cashier's name before the cash-in dialog appears.
            DeviceManager.PrintManager.SetCashierName(cashier.Name);

            //добавление наличности
            if (this.Profile.Parameters[CashPvg.AskCashInSessionBegin] && cashInSum == new Money(0))
            {
                cashInSum = this.ShowCashIO(CashIOMode.CashIn, false);
                if (cashInSum == new Money(0))
                {
                    throw new MPControllerException(CultureStrings.SessionNotOpenCashIn);
                }
            }

			sess.SessionStart = DateTime.Now;
			sess.SessCashIn = cashInSum;
			// The initial cash is always zero; only SessCashIn carries the entered amount.
			sess.SessCashInit = new Money(0);
			sess.CashierID = cashier.Id;

			GetGateway<ISessGateway>().Save(sess);

			workDayManager.Session=sess;
		}

		/// <summary>
		/// Precondition: no work day is open. Printer time and tax synchronization run first; both
		/// catch their own exceptions, so a failure there does not stop the day from opening.
		/// </summary>
		private Money OpenWorkDay() 
		{
			WorkDayManager workDayManager = WorkDayManager.GetUniqueInstance();
			Cashier cashier = SessionManager.Instance.CurrentSession.Cashier;
			if(workDayManager.IsWorkDayOpen)
			{
				throw new MPControllerException(CultureStrings.WorkDayAlreadyOpened);
			}
			
            this.SynchronizationPrinterTime();
            this.SynchronizationPrinterTax();

            if (this.Profile.Parameters[CashPvg.StartByNullRec])
            {
                Presenter.SetWaitText(CultureStrings.PrintNullRecBeginWorkDay);
                // GetIntParameter returns a nullable int; when it is null, the lifted comparison
                // is false and no null receipts are printed.
                for (int i = 0; i < this.Profile.Parameters.GetIntParameter(CashPvg.LinesBeforeText); i++)
                {
                    DeviceManager.PrintManager.PrintNullRec();
                }
            }

			// Never reassigned, so this method always returns zero.
			Money cashInSum=new Money(0);

			Presenter.SetWaitText(CultureStrings.WorkDayOpening);
				
			// The opened WorkDay is installed in the manager before database cleanup, so a cleanup
			// failure leaves the day open.
			workDayManager.WorkDay = WorkDayService.OpenWorkDay
				(Profile.CashDeskId, Profile.SareaId, 
				cashier.Id,
				GetGateway<IWorkDayGateway>(), GetGateway<ICashReqGateway>(),
				GetGateway<IRPArtDirGateway>());
                
            Presenter.SetWaitText(CultureStrings.CleanDataBase);
			// Falls back to keeping 5 days when NumOfStoredDay is not set; the parameter is read
			// twice.
			int cleanDaysCount = Profile.Parameters.GetIntParameter(CashPvg.NumOfStoredDay) != null ? Profile.Parameters.GetIntParameter(CashPvg.NumOfStoredDay).Value : 5;
			DataBaseService.GetUniqueInstance().CleanDataBase(cleanDaysCount); 

			return cashInSum;
		}

        #region Synchronization

        /// <summary>
        /// The wait text is set even when synchronization is then skipped by the flag or a printer
        /// that cannot set taxes. Any exception, including from LoadTaxesFromDataBase, is logged,
        /// sent as TaxSyncCancel with its message and shown, and is not rethrown.
        /// </summary>
        private void SynchronizationPrinterTax()
        {
            Presenter.SetWaitText(CultureStrings.SynchronizationPrinterTax);
            Hashtable printerTaxes = new Hashtable();
            Hashtable dataBaseTaxes = new Hashtable();
            Hashtable htInfo = new Hashtable();
            try
            {
                if (!this.Profile.Parameters[CashPvg.NeedSyncPrinterTax])
                {
                    return;
                }
                if (!DeviceManager.PrintManager.GetPrinterFeatures(PrintManager.PrinterType.Default).SetTaxes)
                {
                    return;
                }
                printerTaxes = DeviceManager.PrintManager.Taxes;
                dataBaseTaxes = this.LoadTaxesFromDataBase();
                bool needToSynchronizatonTax = false;
                IDictionaryEnumerator dataBaseEnum = dataBaseTaxes.GetEnumerator();
                // Only database-side groups are compared, skipping zeroTaxRate; a group missing on
                // the printer or with a different PrinterTaxGrp value triggers sync, while extra
                // printer groups do not.
                while (dataBaseEnum.MoveNext())
                {
                    if ((TaxGrp)dataBaseEnum.Key == TaxGrp.zeroTaxRate)
                    {
                        continue;
                    }
                    if (!(printerTaxes.Contains(dataBaseEnum.Key) && (PrinterTaxGrp)printerTaxes[dataBaseEnum.Key] == (PrinterTaxGrp)dataBaseEnum.Value))
                    {
                        needToSynchronizatonTax = true;
                        break;
                    }
                }
                // The cashier is asked only when a difference was found; declining ends silently
                // without events.
                if (!needToSynchronizatonTax || !MessageService.ShowQuestion(CultureStrings.NeedSynchronizationPrinterTax))
                {
                    return;
                }
                htInfo.Add(CashDeskEventInfo.PrinterTax, printerTaxes);
                htInfo.Add(CashDeskEventInfo.DataBaseTax, dataBaseTaxes);
                CashDeskSys.EventCenter.SendEvent(CashDeskEvents.TaxSyncBegin, htInfo);
                if (!Session.PermissionChecker.Check(CashDeskPermissions.GetPermission(CashierPermissions.TaxRatesSync)))
                {
                    htInfo.Add(CashDeskEventInfo.Message, CultureStrings.LogPermissionsDenied);
                    CashDeskSys.EventCenter.SendEvent(CashDeskEvents.TaxSyncCancel, htInfo);
                    return;
                }
                // The whole database table replaces the printer's taxes, not just the differing
                // groups.
                DeviceManager.PrintManager.Taxes = dataBaseTaxes;
                CashDeskSys.EventCenter.SendEvent(CashDeskEvents.TaxSyncComplete, htInfo);
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                htInfo.Add(CashDeskEventInfo.Message, ex.Message);
                CashDeskSys.EventCenter.SendEvent(CashDeskEvents.TaxSyncCancel, htInfo);
                MessageService.ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Builds a map from TaxGrp to PrinterTaxGrp, combining each group's type and rate with the
        /// rates of its member taxes in load order. An id outside TaxGrp throws
        /// MPControllerException, and a repeated id makes Hashtable.Add throw.
        /// </summary>
        private Hashtable LoadTaxesFromDataBase()
        {
            Hashtable dataBaseTaxes = new Hashtable();
            TaxGroup[] taxGroups = GetGateway<ITaxGroupGateway>().LoadAll();
            foreach (TaxGroup taxGroup in taxGroups)
            {
                if (!Enum.IsDefined(typeof(TaxGrp), taxGroup.TaxGroupID))
                {
                    throw new MPControllerException(CultureStrings.CorruptTaxGrpId);
                }
                TaxGrp taxGrp = (TaxGrp)taxGroup.TaxGroupID;
                System.Collections.Generic.List<Percent> rates = new System.Collections.Generic.List<Percent>();
                rates.Clear();
                foreach (Tax tax in taxGroup.Taxes)
                {
                    rates.Add(tax.TaxRate);
                }
                PrinterTaxGrp ptg = new PrinterTaxGrp((PrinterTaxGrp.TaxType)taxGroup.TaxGroupType,
                    taxGroup.TaxGroupRate, rates.ToArray());
                dataBaseTaxes.Add(taxGrp, ptg);
            }
            return dataBaseTaxes;
        }

        /// <summary>
        /// A difference under 60 seconds in either direction is ignored: a printer clock 45 s off
        /// is left alone, while 75 s off prompts the cashier. Exceptions are logged, reported as
        /// TimeSyncCancel and shown, not rethrown.
        /// </summary>
        private void SynchronizationPrinterTime()
        {
            Presenter.SetWaitText(CultureStrings.SynchronizationPrinterTime);
            if (!this.Profile.Parameters[CashPvg.NeedSynchPrinterTime])
            {
                return;
            }
            Hashtable htInfo = new Hashtable();
            try
            {
                DateTime printerTime = DeviceManager.PrintManager.PrinterTime;
                DateTime pcTime = DateTime.Now;
                if (Math.Abs((pcTime - printerTime).TotalSeconds) < 60)
                {
                    return;
                }
                if (!MessageService.ShowQuestion(CultureStrings.NeedSynchronizationPrinterTime))
                {
                    return;
                }
                htInfo.Add(CashDeskEventInfo.OldTime, printerTime);
                htInfo.Add(CashDeskEventInfo.NewTime, pcTime);
                CashDeskSys.EventCenter.SendEvent(CashDeskEvents.TimeSyncBegin, htInfo);
                if (!Session.PermissionChecker.Check(CashDeskPermissions.GetPermission(CashierPermissions.PrintTimeSync)))
                {
                    htInfo.Add(CashDeskEventInfo.Message, CultureStrings.LogPermissionsDenied);
                    CashDeskSys.EventCenter.SendEvent(CashDeskEvents.TimeSyncCancel, htInfo);
                    return;
                }
                // A fresh DateTime.Now is written, so the printer may receive a slightly later
                // time than the NewTime logged in the event.
                DeviceManager.PrintManager.PrinterTime = DateTime.Now;
                CashDeskSys.EventCenter.SendEvent(CashDeskEvents.TimeSyncComplete, htInfo);
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                htInfo.Add(CashDeskEventInfo.Message, ex.Message);
                CashDeskSys.EventCenter.SendEvent(CashDeskEvents.TimeSyncCancel, htInfo);
                MessageService.ShowError(ex.Message);
            }
        }

        #endregion

        /// <summary>
        /// Проверка истечения срока службы
        /// </summary>
        private void ShowEndLic()
        {
            // Zero or less shows the expiry warning; 1 to 10 shows the days-left warning with the
            // count; larger values, including the Int32.MaxValue fallback, show nothing.
            int day = this.EndLicDay;
            if (day <= 0)
            {
                MessageService.ShowWarning(CultureStrings.EndLic);
            }
            else if (day <= 10)
            {
                MessageService.ShowWarning(string.Format(CultureStrings.EndLic2, day));
            }
        }

        /// <summary>
        /// Days left are the whole-day truncation of the time remaining plus one: 2.6 days left
        /// gives 3, 0.4 gives 1, and because truncation goes toward zero, 0.5 days past gives 1 and
        /// 1.5 days past gives 0. A missing or unparsable value yields Int32.MaxValue.
        /// </summary>
        private int EndLicDay
        {
            get
            {
                string dateStr = GetGateway<IDataSyncClntGateway>().Load(QuaneRen.MP2003.Globals.SyncConst.DataSyncClients.LicExpiredDate);
                if (!String.IsNullOrEmpty(dateStr))
                {
                    try
                    {
                        DateTime dt = DateTimeHelper.LogToDate(dateStr);
                        TimeSpan ts = dt - DateTime.Now;
                        return (int)ts.TotalDays + 1;
                    }
                    catch (Exception lEx)
                    {
                        Log.Write(lEx, this);
                    }
                }

                // В случае некорректного лога, будем считать, что срок не вышел
                return Int32.MaxValue;
            }
        }

        /// <summary>
        /// The fiscal number and trimmed serial are read before printing. Sales and refunds left
        /// unset by a 24-hour exception keep whatever GreateNew gave them, and the time falls back
        /// to the PC clock. The record is saved only after PrintZReport succeeds.
        /// </summary>
        private void PrintZReport(WorkDay workDay)
        {
            Presenter.SetWaitText(CultureStrings.PrintZReport);
            ZRep zRep = GetGateway<IZRepGateway>().GreateNew(workDay);

            Cashier cashier = SessionManager.Instance.CurrentSession.Cashier;
            zRep.CashierID = cashier.Id;
            zRep.ZRepFiscNum = DeviceManager.PrintManager.NextZRepNum;
            zRep.ZRepFPSN = DeviceManager.PrintManager.SerialNum.Trim();
            try
            {
                zRep.ZRepSales = DeviceManager.PrintManager.SalesSumByTax;
            }
            catch (Session24HoursException ex)
            {
                Log.Write(ex, this);
            }
            try
            {
                zRep.ZRepRefs = DeviceManager.PrintManager.RefundSumByTax;
            }
            catch (Session24HoursException ex)
            {
                Log.Write(ex, this);
            }
            try
            {
                zRep.ZRepTime = DeviceManager.PrintManager.PrinterTime;
            }
            catch (Session24HoursException ex)
            {
                Log.Write(ex, this);
                zRep.ZRepTime = DateTime.Now;
            }
            DeviceManager.PrintManager.PrintZReport();

            GetGateway<IZRepGateway>().Save(zRep);
        }

        /// <summary>
        /// Sets the wait text from cashIn, then hands the sum to cashIOController.CashIO with fixed
        /// false, false and null arguments.
        /// </summary>
        private void CashIO(Money sum, bool cashIn, bool saveToDb)
        {
            Presenter.SetWaitText(cashIn ? CultureStrings.CashIn : CultureStrings.CashOut);
            cashIOController.CashIO(sum, false, false, null);
        }

        /// <summary>
        /// The wait indicator is hidden so the modal dialog can be used, then restored
        /// asynchronously with the text it had before. A throw from the dialog leaves it hidden.
        /// </summary>
        private Money ShowCashIO(CashIOMode cashIOMode, bool saveToDb)
        {
            Presenter.HideWait();
            Money cashInSum = cashIOController.ShowModal(cashIOMode, saveToDb);
            Presenter.ShowWaitAsync(Presenter.WaitText);
            return cashInSum;
        }

        #region Properties

        /// <summary>
        /// Read from the printer on each access, so the two reads in the closing methods each query
        /// the device.
        /// </summary>
        private Money SumInCashBox
        {
            get
            {
                return DeviceManager.PrintManager.CashSum;
            }
        }

        #endregion

        #endregion

		#endregion
    }
}
