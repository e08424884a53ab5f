/*
 * Holds the receipt's mode switches, its saving to and restoring from a disk slot, and the
 * printing callbacks and footer text for the primary printer. Each mode setter takes a shared
 * status-change block so that nested changes raise one notification; the outermost holder releases
 * it and calls OnStatusChanged. OnStatusChanged serializes the whole receipt into its slot row,
 * refreshes the additional display and raises StatusChanged. InitAfterDeserialization rebuilds the
 * runtime-only parts after a slot is loaded and, for an open receipt whose printing may have
 * started, asks the printer whether it already holds the document. The print layer reports back
 * through the Show* methods, which block on showPrintInfoEvent until another thread signals it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Formatters.Binary;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.CashDesk.Globals;
using QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.Globals.CashDesk.MessageService;
using QuaneRen.Devices.Printers;
using PrinterReceiptType = QuaneRen.Devices.Printers.ReceiptType;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.Domain
{
	/// <summary>
	/// Название:        Чек
	/// -------------------------------------
	/// Описание. Главная доменная модель, содержит информацию о чеке.
	/// </summary>
	public partial class Receipt : IReceiptPrint, IPayment 
	{
		/// <summary>
		/// Режим чековой операции.
		/// </summary>
		public virtual bool IsPaymentMode
		{
			// Entering payment mode runs its checks in a fixed order: age-restricted goods,
			// anti-shoplifting goods, the permission for the receipt type, an open receipt, the
			// offline-refund item count, then a non-empty selection. The first failure sends
			// EnterPaymentModeEnabled with a ReturnValue and returns, leaving isPaymentMode
			// unchanged. Setting the current value does nothing beyond the finally block.
			set
			{
				// Only the outermost setter gets true here; nested calls get false and leave the
				// release and the notification to their caller.
				bool blocked = BlockStatusChanged();
				try
				{
					CashProfile cashProfile = domainCommon.CurrentCashProfile;
					if (isPaymentMode != value)
					{
						Hashtable eventInfo = new Hashtable();
						eventInfo.Add(CashDeskEventInfo.Object, this);
						if (value)
						{
							EventCenter.SendEvent(CashDeskEvents.EnterPaymentModePressed, eventInfo);
							if (HasAgeRestrictionItems && !domainCommon.CheckPermission(CashierPermissions.SellRestrictedGoodAllowed))
							{
								eventInfo.Add(CashDeskEventInfo.ReturnValue, CashDeskSysStrings.GetString(17));
								EventCenter.SendEvent(CashDeskEvents.EnterPaymentModeEnabled, eventInfo);
								return;
							}
							if (HasAntiShopliftingDeviceItems
								&& !domainCommon.CheckPermission(CashierPermissions.AntiShopliftingDeviceMessageAllowed))
							{
								eventInfo.Add(CashDeskEventInfo.ReturnValue, CashDeskSysStrings.GetString(17));
								EventCenter.SendEvent(CashDeskEvents.EnterPaymentModeEnabled, eventInfo);
								return;
							}
							// The switch has no default, so a receipt type other than the three
							// listed keeps false and is refused.
							bool isPermissed = false;
							switch (Type)
							{
								case ReceiptType.Payment:
									isPermissed = domainCommon.CheckPermission(CashierPermissions.PaymentAllowed);
									break;
								case ReceiptType.Refund:
									isPermissed = domainCommon.CheckPermission(CashierPermissions.RefundAllowed);
									break;
								case ReceiptType.Nulabel:
									isPermissed = true;
									break;
							}
							if (!isPermissed)
							{
								eventInfo.Add(CashDeskEventInfo.ReturnValue, CashDeskSysStrings.GetString(17));
								EventCenter.SendEvent(CashDeskEvents.EnterPaymentModeEnabled, eventInfo);
								return;
							}
							if (!IsOpen)
							{
								eventInfo.Add(CashDeskEventInfo.ReturnValue, CashDeskSysStrings.GetString(1030));
								EventCenter.SendEvent(CashDeskEvents.EnterPaymentModeEnabled, eventInfo);
								domainCommon.ShowDomainMessage(MessageType.Error, CashDeskSysStrings.GetString(1030));
								return;
							}
							// For example, a refund with OfflineRefundGoodSelectability on and two
							// offline items (count 2 > 1) is refused with string 1198, both as a
							// return value and as an on-screen error.
							if (Type == ReceiptType.Refund
								&& cashProfile.Parameters[CashPvg.OfflineRefundGoodSelectability]
								&& OfflineReceiptItemCount > 1)
							{
								eventInfo.Add(CashDeskEventInfo.ReturnValue, CashDeskSysStrings.GetString(1198));
								EventCenter.SendEvent(CashDeskEvents.EnterPaymentModeEnabled, eventInfo);
								domainCommon.ShowDomainMessage(MessageType.Error, CashDeskSysStrings.GetString(1198));
								return;
							}
							// Since && binds tighter than ||, this refuses a payment with no
							// uncancelled items, a refund with nothing selected, or a nulabel
							// receipt with nothing selected.
							if (this.ReceiptItemsWithoutCancel.Length == 0 && this.Type == ReceiptType.Payment
								|| ((!this.IsSelectItemForRefund && this.Type == ReceiptType.Refund)
								|| (!this.IsSelectItemForNulabel && this.Type == ReceiptType.Nulabel)))
							{
								eventInfo.Add(CashDeskEventInfo.ReturnValue, CashDeskSysStrings.GetString(1031));
								EventCenter.SendEvent(CashDeskEvents.EnterPaymentModeEnabled, eventInfo);
								domainCommon.ShowDomainMessage(MessageType.Error, CashDeskSysStrings.GetString(1031));
								return;
							}
							// The mode is stored only after every check passes, and the discount
							// is recalculated for the new mode.
							isPaymentMode = value;
							// скидка
							CalcDiscount();
							paymentWindowMessages2.Clear();
							EventCenter.SendEvent(CashDeskEvents.EnterPaymentModePerformed, eventInfo);
							// The block is released before OnStatusChanged, which returns at once
							// while the block is held.
							if (blocked)
							{
								ReleaseStatusChanged();
								OnStatusChanged();
							}
							// Printer payment info is shown after the status notification, so the
							// saved slot already has the receipt in payment mode.
							ShowPaymentInfoOnPrinter();
						}
						else
						{
							EventCenter.SendEvent(CashDeskEvents.LeavePaymentModePressed, eventInfo);
							// Leaving payment mode needs only the ReceiptBackward permission; on
							// refusal the mode stays on.
							if (!domainCommon.CheckPermission(CashierPermissions.ReceiptBackward))
							{
								eventInfo.Add(CashDeskEventInfo.ReturnValue, CashDeskSysStrings.GetString(17));
								EventCenter.SendEvent(CashDeskEvents.LeavePaymentModeEnabled, eventInfo);
								return;
							}
							isPaymentMode = value;
							CalcDiscount();
							if (blocked)
							{
								ReleaseStatusChanged();
								OnStatusChanged();
							}
							EventCenter.SendEvent(CashDeskEvents.LeavePaymentModePerformed, eventInfo);
						}
					}
				}
				finally
				{
					// Runs on every path, including refusals and an unchanged value, so the
					// indicator always reflects the current state.
					ShowIndicatorInfo();
					// Releasing again after an earlier release in the try block only sets the flag
					// to false once more.
					if (blocked)
					{
						ReleaseStatusChanged();
					}
				}
			}
			get
			{
				return isPaymentMode;
			}
		}

		/// <summary>
		/// Режим выбора банковского терминала, на котором будет совершен платеж картой.
		/// </summary>
		public bool IsChoiceBankTerminalMode
		{
			get
			{
				return isChoiceBankTerminalMode;
			}
			set
			{
				// Turning the mode off needs no permission and drops paymentInProcess; a refused
				// turn-on drops it too, but returns before any status notification.
				bool blocked = BlockStatusChanged();
				try
				{
					if (!value)
					{
						isChoiceBankTerminalMode = false;
						this.paymentInProcess = null;
					}
					else
					{
						Hashtable eventInfo = new Hashtable();
						eventInfo.Add(CashDeskEventInfo.Object, this);
						EventCenter.SendEvent(CashDeskEvents.EnterChoiceBankTerminalModePressed, eventInfo);
						if (!domainCommon.CheckPermission(CashierPermissions.SelectingTerminal))
						{
							eventInfo.Add(CashDeskEventInfo.ReturnValue, CashDeskSysStrings.GetString(17));
							EventCenter.SendEvent(CashDeskEvents.EnterChoiceBankTerminalModeEnabled, eventInfo);
							this.paymentInProcess = null;
							return;
						}
						isChoiceBankTerminalMode = true;
						EventCenter.SendEvent(CashDeskEvents.EnterChoiceBankTerminalModePerformed, eventInfo);
					}
					// Reached on a successful turn-on and on every turn-off, so both trigger one
					// status notification when this call holds the block.
					if (blocked)
					{
						ReleaseStatusChanged();
						OnStatusChanged();
					}
				}
				finally
				{
					if (blocked)
					{
						ReleaseStatusChanged();
					}
				}
			}
		}

		/// <summary>
		/// Банковские терминалы для выбора терминала.
		/// </summary>
		public DeviceManager.BankTerminal[] BankTerminalsForChoice
		{
			get
			{
				return this.bankTerminalsForChoice;
			}
		}

		/// <summary>
		/// Режим информации о товарной позиции.
		/// </summary>
		public bool IsReceiptItemInfoMode
		{
			set
			{
				bool blocked = BlockStatusChanged();
				try
				{
					// An unchanged value returns without showing anything; the finally block still
					// frees the block if it was taken here.
					if(this.isReceiptItemInfoMode == value)
						return;
					// currentReceiptItem must be set when turning the mode on; a cancelled item is
					// refused with string 1096 and the mode stays off.
					if (value
						&& this.currentReceiptItem.IsCancel)
					{
						domainCommon.ShowDomainMessage(MessageType.Error, CashDeskSysStrings.GetString(1096));
						return;
					}
					if(value)
					{
						// The item enters its info mode before the receipt flag is set, so the
						// notification below sees an item already prepared.
						this.currentReceiptItem.BeginItemInfoMode();
					}
					if(this.isReceiptItemInfoMode != value)
					{
						isReceiptItemInfoMode = value;
						ReleaseStatusChanged();
						OnStatusChanged();
					}
				}
				finally
				{
					if (blocked)
					{
						ReleaseStatusChanged();
					}
				}
			}
			get
			{
				return isReceiptItemInfoMode;
			}
		}

		/// <summary>
		/// Режим изменения цены товарной позиции для кода общей номенклатуры.
		/// </summary>
		public bool IsReceiptItemMaualPriceMode
		{
			set
			{
				bool blocked = BlockStatusChanged();
				try
				{
					if(this.isReceiptItemManualPriceMode == value)
						return;
					if (value
						&&  this.currentReceiptItem.IsCancel)
					{
						domainCommon.ShowDomainMessage(MessageType.Error, CashDeskSysStrings.GetString(1096));
						return;
					}
					// Turning the manual-price mode off is always allowed; only turning it on
					// checks the current item for cancellation.
					isReceiptItemManualPriceMode = value;
					if (blocked)
					{
						ReleaseStatusChanged();
						OnStatusChanged();
					}
				}
				finally
				{
					if(blocked)
					{
						ReleaseStatusChanged();
					}
				}
			}
			get
			{
				return isReceiptItemManualPriceMode;
			}
		}

		/// <summary>
		/// Состояние чека - активен/неактивен.
		/// </summary>
		public bool IsClear
		{
			get
			{
				return isClear;
			}
		}

		/// <summary>
		/// Признак наличия скидки по чеку.
		/// </summary>
		public bool IsReceiptDiscount
		{
			get
			{
				// True when a receipt-level discount object exists or at least one coupon code has
				// been entered, even if no discount was applied.
				return ReceiptDiscount != null || couponCodes.Count > 0;
			}
		}

		/// <summary>
		/// The attribute puts the event's backing delegate out of BinaryFormatter's reach, so
		/// subscribers are not written into the receipt slot by SaveReceiptSlot.
		/// </summary>
		[field: NonSerialized]
		public event StatusChangedEventHandler StatusChanged;
		/// <summary>
		/// While any setter holds the block nothing happens here; otherwise the receipt is saved to
		/// its slot first, then the additional display is updated, then subscribers are told.
		/// </summary>
		protected virtual void OnStatusChanged()
		{
			if (isStatusChangedBlocked)
				return;
			SaveReceiptSlot();
			DeviceManager dm = DeviceManager.GetUniqueInstance();
			dm.IndicatorManager.ShowAddDisplayReceiptInfo(this);
			if (this.StatusChanged != null)
				this.StatusChanged(this, EventArgs.Empty);
		}
		/// <summary>
		/// Returns true only to the caller that took the block; a caller that got false must not
		/// release it, or it would end an outer caller's block early.
		/// </summary>
		protected bool BlockStatusChanged()
		{
			if (isStatusChangedBlocked)
				return false;
			isStatusChangedBlocked = true;
			return true;
		}
		protected void ReleaseStatusChanged()
		{
			isStatusChangedBlocked = false;
		}

		/// <summary>
		/// Инициализирует объекты доступа к данным.
		/// </summary>
		/// <param name="dataHolder"></param>
		protected virtual void CreateGateways(DataHolder dataHolder)
		{
			// All receipt gateways share one ReceiptDataSet, while the slot gateway gets its own
			// CashSlotDataset so saving or clearing a slot touches only the CASHSLOT table.
			cashSlotDataSet = new CashSlotDataset();
			dataSet = new ReceiptDataSet();

			prcLevelGateway = new PrcLevelGateway(dataHolder, dataSet);
			sareaPrcGateway = new SareaPrcGateway(dataHolder, dataSet);
			sareaGateway = new SareaGateway(dataHolder, dataSet);
			salesExtGateway = new SalesExtGateway(dataHolder, dataSet);
			salesBonusGateway = new SalesBonusGateway(dataHolder, dataSet);
			salesGateway = new SalesGateway(dataHolder, dataSet);
			cashReqGateway = new CashReqGateway(dataHolder, dataSet);
			avansRecGateway = new AvansRecGateway(dataHolder, dataSet);
			offerGateway = new OfferGateway(dataHolder, dataSet);
			rpArtDirGateway = new RpArtDirGateway(dataHolder, dataSet);
			cashSlotGateway = new CashSlotGateway(dataHolder, cashSlotDataSet);
		}

		/// <summary>
		/// Инициализирует объект чека после получения данных об объекте, которые были распакованы из последовательного
		/// представления из базы данных.
		/// </summary>
		/// <param name="domainCommon">Объект общих параметров доменной модели.</param>
		/// <param name="doNotCheckPrintError">Признак, указывающий, что проверять состояние документа на фискальном принтере не требуется (для 
		/// двигателей Контура-ККМ).</param>
		public void InitAfterDeserialization(IDomainCommon domainCommon, bool doNotCheckPrintError)
		{
			// These objects are not restored from the slot, so this method must run before a
			// deserialized receipt is used; the gateways and wait events are created anew each
			// time.
			this.domainCommon = domainCommon;
			discountCalculator = domainCommon.DiscountLib;
			receiptTmpEnvironment = new Dictionary<Guid, object>();
			CreateGateways(domainCommon.DataHolder);
			showPrintInfoEvent = new AutoResetEvent(false);
			receiptErrorQuestionEvent = new AutoResetEvent(false);
			// The current item is initialized here only when it is no longer in receiptItems;
			// otherwise the loop below initializes it, so no item is initialized twice.
			if (currentReceiptItem != null
				&& receiptItems.Find(
					delegate(ReceiptItem cri) { return cri.ItemId == currentReceiptItem.ItemId; }
				) == null)
			{
				// Если активная товарная позиция является аннулированной при изменении количества - её не нужно инициализировать
				currentReceiptItem.InitAfterDeserialization(domainCommon, this);
			}
			#region инициализация активной и списка товарных позиций
			// Every item is initialized, and if no current item was restored the first uncancelled
			// one becomes current.
			foreach (ReceiptItem ri in receiptItems)
			{
				ri.InitAfterDeserialization(domainCommon, this);
				if (currentReceiptItem == null
					&& !ri.IsCancel)
				{
					currentReceiptItem = ri;
				}
			}
			// With only cancelled items the first item becomes current anyway; with no items the
			// current item stays null.
			if (currentReceiptItem == null
				&& receiptItems.Count > 0)
			{
				// если вдруг все позиции аннулированы или их нет вообще
				currentReceiptItem = receiptItems[0];
			}
			#endregion инициализация активной и списка товарных позиций

			#region инициализация списка товарных позиций для возврата оффлайн
			foreach (OfflineReceiptItem ori in offlineReceiptItems)
			{
				ori.InitAfterDeserialization(domainCommon, this);
			}
			#endregion инициализация списка товарных позиций для возврата оффлайн
			if (receiptDiscount != null)
			{
				receiptDiscount.InitAfterDeserialization(domainCommon);
			}
			// Three states mean the printer may already hold this receipt: printing was under way,
			// a payment question was pending before any print, or the receipt was printed but
			// still has items and was not closed.
			if (!doNotCheckPrintError && IsOpen)
			{
				if (isPrinting // выводится на печать
					|| (!isPrinted // чек не печатался, но печать уже была инициализована
						&& !string.IsNullOrEmpty(paymentQuestion))
					|| (isPrinted && receiptItems.Count > 0))	// чек был напечатан, но еще не был закрыт
				{
					// нужно получить номер чека на принтере и закрыть его
					// на принтере у нас содержимое чека не должно быть сохранено
					#region Искать уже отпечатанный чек
					PrinterReceiptType rt = 0;
					// rt stays 0 for a receipt type other than these three.
					if (this.Type == ReceiptType.Payment)
						rt = PrinterReceiptType.Payment;
					else if (this.Type == ReceiptType.Refund)
						rt = PrinterReceiptType.Refund;
					else if(this.Type == ReceiptType.Nulabel)
						rt = PrinterReceiptType.Nulabel;
					// The search is retried after every exception, each time logged and shown to
					// the cashier, so the loop only ends once FindReceipt returns without
					// throwing.
					while (true)
					{
						try {
							string uid = PrintManager.PrimaryPrinter.FindReceipt(rt, ReceiptBarcode, out fiscalNumber);
							// A non-empty fiscal number means the printer has the receipt, so it
							// is closed with the returned uid and number; an empty one clears
							// isPrinting instead.
							if(!string.IsNullOrEmpty(fiscalNumber))
							{
								printErrorInfo = string.Empty;
								fiscalUid = uid;
								// значит чек найден и мы можем его закрыть
								this.Close();
							}
							else
							{
								isPrinting = false;
							}
						}
						catch(Exception ex)
						{
							Log.Write(ex, this);
							domainCommon.ShowDomainMessage(MessageType.Error, ex.Message);
							continue;
						}
						break;
					}
					#endregion Искать уже отпечатанный чек
				}
			}
			// Cleared on every path, so a restored receipt starts with no pending error text or
			// payment question before its payment types are set up.
			printErrorInfo = string.Empty;
			paymentQuestion = "";
			SetPaymentTypes();
		}

		/// <summary>
		/// Сохраняет информацию о чеке в слот на диске.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected virtual void SaveReceiptSlot()
		{
			// Synchronized locks on this receipt, so saves and slot clears from different threads
			// run one at a time. Any exception is logged and swallowed, so a failed save never
			// interrupts the status change that called it.
			try
			{
				if(IsOpen)
				{
					//Если в настройках не разрешено сохранять слот, игнорируем
					if(!domainCommon.CurrentCashProfile.Parameters[CashPvg.SavingCashSlot])
						return;

					// The whole receipt graph is serialized into one CASHSLOT row keyed by
					// receiptSlot; the table is emptied before and after so only this row is saved
					// and the bytes are not kept in memory.
					BinaryFormatter bf = new BinaryFormatter();
					MemoryStream ms = new MemoryStream();
					bf.Serialize(ms, this);
					cashSlotDataSet.CASHSLOT.Clear();
					cashSlotDataSet.CASHSLOT.AddCASHSLOTRow(receiptSlot, ms.GetBuffer());
					cashSlotGateway.Save();
					ms.Close();
					cashSlotDataSet.CASHSLOT.Clear();
				}
				else
					ClearSavedReceiptSlot();
			}
			catch(Exception ex)
			{
				Log.Write(ex, this);
			}
		}
		/// <summary>
		/// Очищает слот чека.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected virtual void ClearSavedReceiptSlot()
		{
			// Записываем пустое значение в таблицу и записи с пустыми слотами
			// удаляем в базе
			cashSlotDataSet.CASHSLOT.Clear();
			// A row added and then deleted would simply vanish from the DataTable; AcceptChanges
			// first marks it Unchanged, so Delete leaves it marked Deleted for DeleteMarkedRecords
			// to remove the stored slot.
			cashSlotDataSet.CASHSLOT.AddCASHSLOTRow(receiptSlot, new byte[0]);
			cashSlotDataSet.CASHSLOT.AcceptChanges();
			cashSlotDataSet.CASHSLOT[0].Delete();
			cashSlotGateway.DeleteMarkedRecords();
		}
		
		#region Функции помеченные internal - используются либо в НП-шлюзе либо в классе Receipt
		/// <summary>
		/// The slot number and barcode are set before SaveReceiptSlot, so the receipt is written to
		/// the new slot under its head-office system type and loaded system number.
		/// </summary>
		internal void InitAfterLoadPostponed(int currentSlotNumber, string postponedBarcode)
		{
			this.postponedBarcode = postponedBarcode; 
			this.receiptSlot = currentSlotNumber;
			this.receiptSystemType = SystemType.HeadOffice;
			this.LoadSystemNumber();
			this.SaveReceiptSlot();
		}
		#endregion Функции помеченные internal - используются либо в НП-шлюзе либо в классе Receipt

		#region вывод сообщений на печать
		/// <summary>
		/// Событие вывода сообщения об ошибке на печать.
		/// </summary>
		/// <param name="msg">Текст сообщения.</param>
		public void ShowError(string msg)
		{
			// нужно задать текст сообщения, вывести его для отображения в 
			// экранной форме и синхронно дождаться отображения
			SetPrintErrorInfo(msg, false);
			// Blocks the printing thread until another thread signals showPrintInfoEvent; being an
			// AutoResetEvent, one signal releases one wait and resets.
			showPrintInfoEvent.WaitOne();
		}

		/// <summary>
		/// Событие вывода на печать вопроса о повторном цикле платежа.
		/// </summary>
		/// <param name="msg">Текст сообщения.</param>
		public PaymentQuestionAction ShowPaymentQuestion(string msg)
		{
			// blocked is fixed to true, so after the answer arrives this method always releases
			// the block and raises a status notification, although it never took the block itself.
			bool blocked = true;
			try
			{
				SetPaymentQuestion(msg);
				showPrintInfoEvent.WaitOne();
				// repeatPayment is read only after the wait, so it holds the answer set before the
				// event was signalled; Repeat marks the receipt as printing again.
				if (repeatPayment == PaymentQuestionAction.Repeat)
					this.isPrinting = true;
				if (blocked)
				{
					ReleaseStatusChanged();
					OnStatusChanged();
				}
				return repeatPayment;
			}
			finally
			{
				if (blocked)
				{
					ReleaseStatusChanged();
				}
			}
		}

		/// <summary>
		/// Событие вывода сообщения об ошибке печати на принтере.
		/// </summary>
		/// <param name="msg">Текст сообщения.</param>
		public void ShowPaymentError(string msg)
		{
			bool blocked = true;
			try
			{
				// The second argument marks this as a payment print error, unlike ShowError; after
				// the wait the block is released and a notification raised.
				SetPrintErrorInfo(msg, true);
				showPrintInfoEvent.WaitOne();
				if (blocked)
				{
					ReleaseStatusChanged();
					OnStatusChanged();
				}
			}
			finally
			{
				if(blocked)
				{
					ReleaseStatusChanged();
				}
			}
		}
		#endregion вывод сообщений на печать

		#region Реализация интерфейса IReceiptPrint
		/// <summary>
		/// Номер чека.
		/// </summary>
		public virtual int SystemNumber
		{
			get {return systemNumber;}	
		}

		/// <summary>
		/// Комментарий к чеку.
		/// </summary>
		public string Comment
		{
			get { return comment; }
		}

		/// <summary>
		/// Время печати чека.
		/// </summary>
		public string SalesTime
		{
			get
			{
				// Only payment receipts have a sales time; a cancelled payment receipt shows the
				// current time instead of the printer's time.
				if (this.Type == Receipt.ReceiptType.Payment)
					return Globals.Const.DateTimeToString(isCancel ? DateTime.Now : timePrint);
				return string.Empty;
			}
		}

		/// <summary>
		/// Платежи по чеку.
		/// </summary>
		public PaymentData[] Payments
		{
			get
			{
				// Returns a copy taken under _syncPayment, so callers can enumerate it while
				// payments are added on another thread.
				lock (this._syncPayment)
				{
					return payments.ToArray(typeof(PaymentData)) as PaymentData[];
				}
			}
		}
		/// <summary>
		/// Платежи, позволяющие возврашать товар (при оффлайн-возврате) (!!!внутри слоя печати превращаются во внутренний объект)
		/// </summary>
		public PaymentData[] RefundPayments
		{
			get
			{
				return this.offlinePayments.ToArray();
			}
		}

		/// <summary>
		/// Вызывается при успешном завершении печати
		/// </summary>
		public void ReceiptPrinted()
		{
            // Close runs only when the receipt is already marked printed; isPrinting is cleared in
            // every case, after Close.
            if (this.IsPrinted)
            {
                Close();
            }
            isPrinting = false;
		}

		/// <summary>
		/// Устанавливает в чеке данные, полученные с принтера при его печати.
		/// </summary>
		/// <param name="receiptNumber"></param>
		/// <param name="printerTime"></param>
		/// <param name="printerZReportNumber"></param>
		public void SetExtPrintData(string receiptNumber, DateTime printerTime, string printerZReportNumber, string fiscalUid)
		{
			// Stores what the printer reported for this receipt: fiscal number, print time,
			// Z-report number and fiscal uid, which SalesTime and later closing rely on.
			this.fiscalNumber = receiptNumber;
			this.timePrint = printerTime;
			this.zReportNumber = printerZReportNumber;
			this.fiscalUid = fiscalUid;
		}

		/// <summary>
		/// При ошибке во время печати.
		/// </summary>
		public void ReceiptNotPrinted()
		{
			bool blocked = BlockStatusChanged();
			try
			{
				// Clearing isPrinting keeps InitAfterDeserialization from searching the printer
				// for this receipt after a restart.
				this.isPrinting = false;
				if (blocked)
				{
					ReleaseStatusChanged();
					OnStatusChanged();
				}
			}
			finally
			{
				if (blocked)
				{
					ReleaseStatusChanged();
				}
			}
		}

		/// <summary>
		/// Завершающие сообщения на основном принтере
		/// </summary>
		public string[] BottomReceiptCommentForPrimary
		{
			get
			{
				// Footer lines appear in the order they are added here; each block depends on its
				// own profile flag, and most label-and-value pairs take two lines.
				CashProfile cashProfile = domainCommon.CurrentCashProfile;
				List<string> bottomReceiptCommentForPrimary = new List<string>();
				//Количество товарных позиций в чеке
				if (cashProfile.Parameters[CashPvg.NumberOfLineInDocPrn])
				{
					bottomReceiptCommentForPrimary.Add(string.Format(CashDeskSysStrings.GetString(2840), ReceiptCountArtForPrimary));
				}
				// сумма платежа БОНУСНОЙ КАРТОЙ
				if (cashProfile.Parameters[CashPvg.PrintPaymentByBonusCard]
					&& BonusPaymentSum > new Money(0))
				{
					bottomReceiptCommentForPrimary.Add(cashProfile.Parameters.BonusPaymentSum);
					bottomReceiptCommentForPrimary.Add(BonusPaymentSum.ToString());
				}
				//Баланс бонусной карты клиента
				if(cashProfile.Parameters[CashPvg.PrintBonus])
				{
					if (ReceiptDiscount != null 
						&& ReceiptDiscount.Client != null
						&& ReceiptDiscount.Client.ClientBonusSumma != new Money(0))
					{
						// The client balance update time is printed as dd.MM.yy HH:mm, or left
						// empty when the client has none.
						string clientSummaUpdateTime = ReceiptDiscount.Client.ClntSummaUpdateTime.HasValue 
							? ReceiptDiscount.Client.ClntSummaUpdateTime.Value.ToString("dd.MM.yy HH:mm") : string.Empty;
						bottomReceiptCommentForPrimary.Add(string.Format(cashProfile.Parameters.ClientBonuses, clientSummaUpdateTime));
						bottomReceiptCommentForPrimary.Add(GetBonusSum(domainCommon.CurrentCashProfile, ReceiptDiscount.Client.ClientBonusSumma).ToString());
					}
					if(this.TotalBonus != new Money(0))
					{
						bottomReceiptCommentForPrimary.Add(cashProfile.Parameters.Bonuses);
						bottomReceiptCommentForPrimary.Add(GetBonusSum(domainCommon.CurrentCashProfile, this.TotalBonus).ToString());
					}
				}

				if (cashProfile.Parameters[CashPvg.PrintCardPaymentMode])
				{
					// Enumerates the payments list itself rather than the locked copy from
					// Payments used further down.
					foreach (PaymentData pd in payments)
					{
						if (pd.CardPaymentParameters != null
							&& pd.CardPaymentParameters.DataForPrint != null)
						{
							bottomReceiptCommentForPrimary.AddRange(pd.CardPaymentParameters.DataForPrint);
						}
					}
				}
				//Печатать данные о бонусной карте
				if(cashProfile.Parameters[CashPvg.PrintCardName] 
					&& receiptDiscount != null 
					&& receiptDiscount.Client != null 
					&& receiptDiscount.Client.ClientName != "")
				{
					bottomReceiptCommentForPrimary.Add(CashDeskSysStrings.GetString(2293));
					bottomReceiptCommentForPrimary.Add(receiptDiscount.Client.ClientName);
				}				
				//Печатать данные о бонусной карте
				if(cashProfile.Parameters[CashPvg.PrintCardBalance]
					&& receiptDiscount != null 
					&& receiptDiscount.Client != null)
				{
					bottomReceiptCommentForPrimary.Add(CashDeskSysStrings.GetString(2295));
					bottomReceiptCommentForPrimary.Add(receiptDiscount.Client.ClientSumma.ToString());
				}
				//Печатать данные о бонусной карте
				if(cashProfile.Parameters[CashPvg.PrintCardCode] 
					&& receiptDiscount != null 
					&& receiptDiscount.Client != null)
				{
					bottomReceiptCommentForPrimary.Add(CashDeskSysStrings.GetString(2294));
					bottomReceiptCommentForPrimary.Add(receiptDiscount.Client.CardCode);
				}
				
				//Печатать данные о скидке
				if(cashProfile.Parameters[CashPvg.PrintDiscountFromSrvc] 
					&& receiptDiscount != null 
					&& receiptDiscount.DiscName != "")
				{
					bottomReceiptCommentForPrimary.Add(CashDeskSysStrings.GetString(2296));
					bottomReceiptCommentForPrimary.Add(receiptDiscount.DiscName);
				}

				//Печатать Название типа дисконтной карта
				if(cashProfile.Parameters[CashPvg.PrintCardClass] 
					&& receiptDiscount != null 
					&& receiptDiscount.Client != null
					&& receiptDiscount.Client.CardName != "")
				{
					bottomReceiptCommentForPrimary.Add(CashDeskSysStrings.GetString(2876));
					bottomReceiptCommentForPrimary.Add(receiptDiscount.Client.CardName);
				}
				//подписпь кассира
				if (cashProfile.Parameters[CashPvg.CashierSignAfterFooter])
					bottomReceiptCommentForPrimary.Add(string.Format(
						"{0} {1}",
						CashDeskSysStrings.GetString(2839),
						(cashProfile.PrinterFeatures.FiscalCommentLineLength
							- (CashDeskSysStrings.GetString(2839).Length + 1)) > 0
							? new string('_', cashProfile.PrinterFeatures.FiscalCommentLineLength - (CashDeskSysStrings.GetString(2839).Length + 1))
							: string.Empty
						));
				if (cashProfile.Parameters[CashPvg.ExtensionInfoAfterPayment])
				{
					if (SalesExtData.ContainsKey(SalesExtKeys.ExtensionInfo3))
					{
						bottomReceiptCommentForPrimary.Add(string.Format("{0}: {1}", CashDeskSysStrings.GetString(2888), SalesExtData[SalesExtKeys.ExtensionInfo3]));
					}
					if (SalesExtData.ContainsKey(SalesExtKeys.ExtensionInfo2))
					{
						bottomReceiptCommentForPrimary.Add(string.Format("{0}: {1}", CashDeskSysStrings.GetString(2887), SalesExtData[SalesExtKeys.ExtensionInfo2]));
					}
					if (SalesExtData.ContainsKey(SalesExtKeys.ExtensionInfo1))
					{
						bottomReceiptCommentForPrimary.Add(string.Format("{0}: {1}", CashDeskSysStrings.GetString(2886), SalesExtData[SalesExtKeys.ExtensionInfo1]));
					}
				}
				if (cashProfile.Parameters[CashPvg.ExtensionInfoAfterPayment2])
				{
					if (SalesExtData.ContainsKey(SalesExtKeys.ExtensionInfo4))
					{
						bottomReceiptCommentForPrimary.Add(string.Format("{0}: {1}", CashDeskSysStrings.GetString(2899), SalesExtData[SalesExtKeys.ExtensionInfo4]));
					}
					if (SalesExtData.ContainsKey(SalesExtKeys.ExtensionInfo5))
					{
						bottomReceiptCommentForPrimary.Add(string.Format("{0}: {1}", CashDeskSysStrings.GetString(2889), SalesExtData[SalesExtKeys.ExtensionInfo5].ToString()));
					}
					// A direction id that parses as an integer prints its name from the profile,
					// or the bare number when the name is unknown; a non-numeric id prints
					// nothing.
					int dir;
					if(SalesExtData.ContainsKey(SalesExtKeys.DirectionId) &&
						int.TryParse(SalesExtData[SalesExtKeys.DirectionId], out dir))
					{
						string dirValue = cashProfile.Parameters.Directions.ContainsKey(dir) ? cashProfile.Parameters.Directions[dir] : dir.ToString();
						bottomReceiptCommentForPrimary.Add(string.Format("{0}: {1}", CashDeskSysStrings.GetString(2943), dirValue));
					}
				}
				// Печатать номер фискального чека в комении
				if (cashProfile.Parameters[CashPvg.PrintReceiptNumberInFiscalComment])
				{
					bottomReceiptCommentForPrimary.Add(string.Format("{0} {1}",
						CashDeskSysStrings.GetString(2602),
						SystemNumber));
				}
				// Печатать идентификатор кассы
				if (cashProfile.Parameters[CashPvg.OfflineReceiptPrintReceiptBarcode])
				{
					bottomReceiptCommentForPrimary.Add(string.Format("{0} {1}",
						CashDeskSysStrings.GetString(2937),
						CurrentCashDeskId));
				}
				//Печатать штриков чека
				if(cashProfile.Parameters[CashPvg.PrintReceiptBarcode])
				{
					bottomReceiptCommentForPrimary.Add(CashDeskSysStrings.GetString(2397));
					bottomReceiptCommentForPrimary.Add(ReceiptBarcode);
				}
				//Выводить дополнительную инфомрацию по маске в ФС-чек
				if(cashProfile.Parameters[CashPvg.PrintAdditonalInfo])
				{
					bottomReceiptCommentForPrimary.AddRange(CreateAdditionalPrintInfo(cashProfile.Parameters.AdditionalPrintInfoMask));
				}
				if(cashProfile.Parameters[CashPvg.PrintForeignCurrencyRateBottom])
				{
					// A dash line separates the currency rates from earlier footer lines, added
					// once before the first foreign currency and only if the footer already has
					// lines.
					bool emptyDelimiterAdded = bottomReceiptCommentForPrimary.Count > 0;
					List<int> usedCurrencyIds = new List<int>();
					List<PrinterCurrency> usedCurrencies = cashProfile.PrinterCurrency;
					foreach (PaymentData pd in Payments)
					{
						int[] ids = pd.UseCurrencies;
						for (int i = 0; i < ids.Length; i++)
						{
							int curId = ids[i];
							// -1 and the desk's own currency are skipped, and each foreign
							// currency is printed once however many payments use it.
							if (curId != -1 && curId != cashProfile.CurrencyId)
							{
								PrinterCurrency pc = usedCurrencies.Find(delegate(PrinterCurrency o) { return o.Id == curId; });
								if (emptyDelimiterAdded)
								{
									bottomReceiptCommentForPrimary.Add(new string('-', cashProfile.PrinterFeatures.FiscalCommentLineLength));
									emptyDelimiterAdded = false;
								}
								if (!usedCurrencyIds.Exists(delegate(int o) { return o == curId; }))
								{
									usedCurrencyIds.Add(curId);
									// The rate is scaled by 10 or 100 when the currency is in
									// those profile lists; for example a rate of 0.35 in
									// CurrencyPer100 prints as "100 <name> Курс 35".
									int multiplier = cashProfile.Parameters.CurrencyPer10.Contains(curId) ? 10 :
														(cashProfile.Parameters.CurrencyPer100.Contains(curId) ? 100 : 1);
									bottomReceiptCommentForPrimary.Add(
										string.Format("{0} {1} Курс {2}",
										multiplier.ToString().PadLeft(3, ' '),
										pc.Name,
										(pc.Rate * multiplier).ToString("0.######")));
								}
							}
						}
					}
				}
				// Mask-based messages follow all the fixed blocks, ahead of the discount lines.
				bottomReceiptCommentForPrimary.AddRange(CreateBottomPrintMessages());
				// With either discount option on, a dash line goes before the discount lines, but
				// only when the footer already has lines and the position discount is above zero.
				if (cashProfile.Parameters[CashPvg.PrintSumWithoutDiscountInBottom]
					|| cashProfile.Parameters[CashPvg.PrintDiscountAmt])
				{
					if (bottomReceiptCommentForPrimary.Count > 0)
					{
						//Разделитель
						Money discSum = ReceiptDiscountPositionSumForPrimary;
						if (discSum > new Money(0))
						{
							bottomReceiptCommentForPrimary.Add(new string('-', cashProfile.PrinterFeatures.FiscalCommentLineLength));
						}
					}
				}
				// Вывод суммы без скидки товара в нижней части чека
				if (cashProfile.Parameters[CashPvg.PrintSumWithoutDiscountInBottom])
				{
					Money totalSum = ReceiptSumWithoutDiscount;
					Money discSum = ReceiptDiscountPositionSumForPrimary;
					if (discSum > new Money(0))
					{
						string text = cashProfile.Parameters.GetStringParameter(CashSPvg.TextPossibleDiscSumPositionItem);
						if (string.IsNullOrEmpty(text))
							text = CashDeskSysStrings.GetString(2875);
						// Pads the line so the amount ends at the right edge; the {bold} marker is
						// left out of the count. For a width of 40, 20 characters of text and a
						// 10-character amount, 10 spaces are inserted; for a longer text there is
						// no padding.
						int spaceCount = cashProfile.PrinterFeatures.FiscalCommentLineLength
									- text.Replace("{bold}", string.Empty).Length - (totalSum).ToString("C").Length;
						bottomReceiptCommentForPrimary.Add(string.Format(
							"{0}{1}{2}",
							text,
							(spaceCount > 0) ? new string(' ', spaceCount) : string.Empty,
							totalSum.ToString("C")));
					}
				}
				// Вывод общей суммы скидки
				if (cashProfile.Parameters[CashPvg.PrintDiscountAmt])
				{
					Money discSum = ReceiptDiscountPositionSumForPrimary;
					if (discSum > new Money(0))
					{
						string text = cashProfile.Parameters.GetStringParameter(CashSPvg.TextDiscSumPositionItem);
						if (string.IsNullOrEmpty(text))
							text = CashDeskSysStrings.GetString(2841);
						int spaceCount = cashProfile.PrinterFeatures.FiscalCommentLineLength
									- text.Replace("{bold}", string.Empty).Length - (discSum).ToString("C").Length;
						// The bold marker is put before the padded line only when
						// FontSizeDiscountPositionSum is on, and it was left out of the width
						// count above.
						bottomReceiptCommentForPrimary.Add(
							(cashProfile.Parameters[CashPvg.FontSizeDiscountPositionSum] ? "{bold}" : string.Empty) +
							string.Format(
							"{0}{1}{2}",
								text,
								(spaceCount > 0) ? new string(' ', spaceCount) : string.Empty,
								(discSum).ToString("C")));
					}
				}
				return bottomReceiptCommentForPrimary.ToArray();
			}
		}

		/// <summary>
		/// Each stored message mask is expanded with its tags into lines as wide as the primary
		/// printer's comment line; a failing mask is logged and its exception text is printed in
		/// its place, so one bad mask does not stop the footer.
		/// </summary>
		private string[] CreateBottomPrintMessages()
		{
			List<string> res = new List<string>();
			foreach(MessageInfo mi in bottomPrintMessages2)
			{
				try
				{
					TextMaskParser tmp = new TextMaskParser(mi.Mask);
					tmp.StringLength = PrintManager.GetPrinterFeatures(PrinterType.Primary).FiscalCommentLineLength;
					res.AddRange(tmp.GetStrings(mi.Tags));
				}
				catch(Exception ex)
				{
					Log.Write(ex, null);
					res.Add(ex.Message);
				}
			}
			return res.ToArray();
		}
		#endregion Реализация интерфейса IReceiptPrint
	}
}
