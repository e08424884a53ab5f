using PrintManager = QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement.PrintManager;
using System;
using System.Collections;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.CashDesk.CashDeskSys;
using QuaneRen.MP2003.CommonUnits.ControllerManagement;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.CommonUnits.SessionManagement;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Gateways;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Domain;
using QuaneRen.MP2003.ProcessingCashDesk.Gateways;
using QuaneRen.MP2003.ProcessingCashDesk.SessionManagement;
using QuaneRen.MP2003.ProcessingCashDesk.WorkDayManagement;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.WorkDayManagement {
	
	/// <summary>
	/// Контроллер, отвечающий за внесение/изъятие денежных средств из кассы.
	/// </summary>
	public class CashIOController : GuiController<ICashIOPresenter> {
		#region Члены-переменные
		QuaneRen.Globals.Units.Money cashIOSum;
		CashIOMode cashIOMode;
		bool saveToDb;
		#endregion

		#region Конструкторы
		/// <summary>
		/// Конструктор.
		/// </summary>
		/// <param name="session">Сессия</param>
		public CashIOController(ISession session)
			: base(session) {
			this.saveToDb = true;
			// By default all actions are allowed and the sum is zero until an operation or
			// ShowModal changes them.
			this.cashIOMode = CashIOMode.CashIn | CashIOMode.CashOut | CashIOMode.Cancel;
			this.cashIOSum = new QuaneRen.Globals.Units.Money(0);
		}
		#endregion

		#region Свойства
		/// <summary>
		/// Возможные действия с денежными средствами.
		/// </summary>
		public CashIOMode CashIOMode {
			get {
				return this.cashIOMode;
			}
		}

		/// <summary>
		/// Сумма вносимых/изымаемых из кассы денежных средств.
		/// </summary>
		public QuaneRen.Globals.Units.Money CashIOSum {
			get {
				return this.cashIOSum;
			}
		}

		/// <summary>
		/// Сумма денежных средств в денежном ящике, полученная из устройства.
		/// </summary>
		public Money SumInCashBox {
			get {
				return DeviceManager.PrintManager.CashSum;
			}
		}
		#endregion

		#region CashIO (основной метод)
		/// <summary>
		/// Внесение/изъятие денежных средств из кассы (с информированием об 
		/// ошибках пользователя).
		/// </summary>
		/// <param name="sum">сумма, на которую необходимо выполнить 
		/// внесение/изъятие денежных средств</param>
		public void CashIO(QuaneRen.Globals.Units.Money sum, bool cashIn, TxtBin txtBin) {
			Hashtable ht = new Hashtable();
			ht.Add(CashDeskEventInfo.IOSum, sum);
			if(cashIn) {
				ht.Add(CashDeskEventInfo.CashInType, true);
				EventCenter.SendEvent(CashDeskEvents.CashIOStart, ht);

				if(!Session.PermissionChecker.Check(
					CashDeskPermissions.GetPermission(
					CashierPermissions.CashIn))) {
					ht.Add(CashDeskEventInfo.ErrorInfo, CultureStrings.LogPermissionsDenied);
					EventCenter.SendEvent(CashDeskEvents.CashIOError, ht);
					return;
				}
			} else {
				ht.Add(CashDeskEventInfo.CashInType, false);

				EventCenter.SendEvent(CashDeskEvents.CashIOStart, ht);
				if(!Session.PermissionChecker.Check(
					CashDeskPermissions.GetPermission(
					CashierPermissions.CashOut))) {
					ht.Add(CashDeskEventInfo.ErrorInfo, CultureStrings.LogPermissionsDenied);
					EventCenter.SendEvent(CashDeskEvents.CashIOError, ht);
					return;
				}
			}
			try {
				// A null TxtBin is passed on as a null operation kind id rather than read.
				CashIO(sum, cashIn, saveToDb, ((object)txtBin == null) ? (int?)null : txtBin.TxtBinID);
				// Finished follows the inner overload's return, which also happens for a zero sum
				// where nothing is done.
				EventCenter.SendEvent(CashDeskEvents.CashIOFinished, ht);
			} catch(Exception ex) {
				MessageService.ShowAndLogException(ex);

				ht.Add(CashDeskEventInfo.ErrorInfo, ex.Message);
				EventCenter.SendEvent(CashDeskEvents.CashIOError, ht);
			}
		}

		/// <summary>
		/// Внесение/изъятие денежных средств из кассы.
		/// </summary>
		/// <param name="sum">сумма, на которую необходимо выполнить 
		/// внесение/изъятие денежных средств</param>
		public void CashIO(QuaneRen.Globals.Units.Money sum, bool cashIn, bool saveToDb, int? txtBinID) {
			// The sum is stored first so ShowModal returns it even when the operation stops early
			// or throws.
			this.cashIOSum = sum;
			// A zero sum does nothing: no balance check, no drawer opening and no record.
			if(sum == new QuaneRen.Globals.Units.Money(0)) {
				return;
			}
			WorkDayManager wdm = WorkDayManager.GetUniqueInstance();
			Cashier cashier = SessionManager.Instance.CurrentSession.Cashier;
			Money sumInCashBox = SumInCashBox;
			CashIO cio = null;

			// The balance check applies only to withdrawals and only when the internal printer
			// reports drawer control; taking out 500 with 300 in the drawer throws.
			if(DeviceManager.PrintManager.GetPrinterFeatures(PrintManager.PrinterType.Internal).CashBoxControl && !cashIn && sumInCashBox < sum) {
				throw new MPControllerException(CultureStrings.CashBoxHaveNotMoney);
			}

			// The record is built before the device is touched, so a closed shift stops the
			// operation before the drawer opens.
			if(saveToDb) {
				if(!wdm.IsSessionOpen) {
					throw new MPControllerException(CultureStrings.SessionNotOpened);
				}
				// The final balance is worked out from the balance read earlier, e.g. 300 in the
				// drawer plus 200 deposited is stored as 500.
				Money finalSumInCashBox = sumInCashBox;
				if(cashIn) {
					finalSumInCashBox = sumInCashBox + sum;
				} else {
					finalSumInCashBox = sumInCashBox - sum;
				}
				// Заполняем необходимые свойства
				cio = base.GetGateway<ICashIOGateway>().CreateNew(wdm.Session);

				cio.CashierID = cashier.Id;
				cio.CashIOFinal = finalSumInCashBox;
				cio.CashIOInp = cashIn;
				cio.CashIOSum = sum;
				cio.CashIOTime = DateTime.Now;
				cio.TxtBinID = txtBinID;
			}

			// The drawer is opened before the device registers the deposit or withdrawal.
			if(cashIn) {
				DeviceManager.PrintManager.OpenDrawer();
				DeviceManager.PrintManager.CashIn(sum);
			} else {
				DeviceManager.PrintManager.OpenDrawer();
				DeviceManager.PrintManager.CashOut(sum);
			}

			// The record is saved only after the device call returns, so a device failure leaves
			// nothing written.
			if(saveToDb) {
				base.GetGateway<ICashIOGateway>().Save(cio);
			}
		}
		#endregion

		#region ShowModal
		/// <summary>
		/// Отображение представления в модальном режиме.
		/// </summary>
		/// <param name="cashIOMode">возможные действия с денежными средствами</param>
		/// <param name="saveToDb">сохранить в БД</param>
		/// <returns></returns>
		public Money ShowModal(CashIOMode cashIOMode, bool saveToDb) {
			// These settings stay on the controller after the dialog closes and apply to later
			// calls too.
			this.cashIOMode = cashIOMode;
			this.saveToDb = saveToDb;
			this.Presenter.ShowModal();
			return this.CashIOSum;
		}
		#endregion

		/// <summary>
		/// Загрузить список видов операций с денежными средствами.
		/// </summary>
		/// <returns>Список видов операций с денежными средствами</returns>
		public TxtBin[] LoadTxtBins() {
			ITxtBinGateway gateway
				= Session.GetGateway<ITxtBinGateway>();
			return gateway.Load(this.Profile.SareaId, TxtBinCls.CashIO);
		}
	}
}
