using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;

using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using QuaneRen.Devices.BankTerminals;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.CashDesk.Globals;
using QuaneRen.MP2003.CashDesk.CashDeskSys;
using QuaneRen.MP2003.CashDesk.Globals.OnlineArticleServices;
using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;
using QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway;
using CashProfile = QuaneRen.MP2003.CashDesk.Globals.CashProfile;

namespace QuaneRen.MP2003.Wrappers
{
	/// <summary>
	/// АПИ на событийной модели. 
	/// Позволяет открывать чеки и производить действия с открытыми чеками в контексте сессии
	/// </summary>
	public abstract class ReceiptWrapperBase
	{
		/// <summary>
		/// Values that end in Question need the operator to confirm. After confirmation, the
		/// message is reported as the matching Error or Warning.
		/// </summary>
		public enum ActionMessageType
		{
			/// <summary>
			/// Тип - нет сообщения. Доступен в случае, если LastMessageType вызван не после метода, а после открытия чека
			/// </summary>
			None,
			/// <summary>
			/// Информационное сообщение
			/// </summary>
			Info,
			/// <summary>
			/// Сообщение типа предупреждения
			/// </summary>
			Warning,
			/// <summary>
			/// Сообщение типа ошибка.
			/// пример: попытка оплаты чужого чека
			/// </summary>
			Error,
			/// <summary>
			/// Сообщение типа вопрос
			/// </summary>
			Question,
			/// <summary>
			/// Сообщение типа ошибка, требующее подтверждения оператором
			/// </summary>
			ErrorQuestion, // Если пользователь подтвердит, то сообщение выйдет как ошибка
			/// <summary>
			/// Сообщение типа предупреждение, требующее подтверждения оператором
			/// </summary>
			WarningQuestion // Если пользователь подтвердит, то сообщение выйдет как предупреждение
		}

		static ReceiptWrapperBase()
		{ }

		/// <summary>
		/// Основной конструктор
		/// </summary>
		/// <param name="dbParam">Строка подключения к БД. Если null, то загружается из файла MP2003.config.xml(RDMS.Notebook)</param>
		public ReceiptWrapperBase(int sessID, int sareaID, int systemID, int cashierID, string cashierName,
			int workdayID, Hashtable dbParam, SystemType systemType, int cashProfileID)
		{
			this.sessID = sessID;
			this.cashierID = cashierID;
			this.workdayID = workdayID;
			this.systemType = systemType;
			this.cashProfileID = cashProfileID;
			this.cashierName = cashierName;
			Init(sareaID, systemID, cashProfileID, dbParam);
			// Only the IMPDataBase constructor creates a private DataHolder. In every other case
			// the wrapper uses the shared one.
			if (this.receiptDataHolder == null)
			{
				this.receiptDataHolder = SharedDataHolder.Instance.DataHolder;
			}
			RefreshConnection();
		}
		/// <summary>
		/// Основной конструктор.
		/// </summary>
		/// <param name="localDB">Открытое соединение с БД</param>
		/// <param name="systemType">Тип рабочей станции</param>
		/// <param name="cashProfileID">Идентификатор профиля касы приложения</param>
		public ReceiptWrapperBase(int sessID, int sareaID, int systemID, int cashierID, string cashierName,
			int workdayID, IMPDataBase localDB, SystemType systemType, int cashProfileID)
		{
			this.sessID = sessID;
			this.cashierID = cashierID;
			this.workdayID = workdayID;
			this.systemType = systemType;
			this.cashProfileID = cashProfileID;
			this.cashierName = cashierName;

			if (localDB == null)
			{
				Init(sareaID, systemID, cashProfileID, (Hashtable)null);
			}
			else
			{
				Init(sareaID, systemID, cashProfileID, localDB);
				receiptDataHolder = new DataHolder();
				receiptDataHolder.Connect(localDB);
			}
			if (this.receiptDataHolder == null)
			{
				this.receiptDataHolder = SharedDataHolder.Instance.DataHolder;
			}
			RefreshConnection();
		}
		/// <summary>
		/// Основной конструктор
		/// </summary>
		public ReceiptWrapperBase(int sessID, int sareaID, int systemID, int cashierID, string cashierName,
			int workdayID, SystemType systemType, int cashProfileID)	
            :	this (sessID, sareaID, systemID, cashierID, cashierName, 
				  workdayID,(Hashtable)null, systemType, cashProfileID)
		{}

		/// <summary>
		/// Конструктор для наследников
		/// </summary>
		protected ReceiptWrapperBase()
		{}

		#region Service properties
		public int SAreaID { 
			get { return sareaID; } 
			protected set { sareaID = value; } 
		}
		public int SystemID	{ 
			get { return systemID; } 
			protected set { systemID = value; }
		}
		public int SessID {
			get { return sessID; }
			protected set { sessID = value; } 
		}
		public int WorkdayID {
			get { return workdayID; }
			protected set { workdayID = value; }
		}
		public int CashierID { 
			get { return cashierID; }
			protected set { cashierID = value; }
		}
		public int OpenCashierID { 
			get {
				// Before a receipt exists, this falls back to the session cashier. Once a receipt
				// exists, it gives the cashier the receipt was opened under.
				if (Receipt != null) {
					return Receipt.CashierId;
				} else {
					return cashierID;
				}
			}
		}
		public string CashierName { 
			get { return cashierName; } 
			protected set { cashierName = value; } 
		}
		public string OpenCashierName {
			get {
				CheckCreated();
				return Receipt.CashierName;
			}
		}
		public int CashProfileID {
			get { return cashProfileID; }
			protected set { cashProfileID = value; }
		}
		#endregion Service properties

		#region Receipt properties
		public int ItemsCount { get { 
			CheckCreated();
			return Receipt.ReceiptItems.Length; 
		}}
		public int SystemNumber { get {
			CheckCreated();
			return Receipt.SystemNumber; 
		}}

		/// <summary>
		/// Сумма по чеку
		/// </summary>
		public Money ReceiptSum {
			get {
				CheckCreated();
				return Receipt.ReceiptSum;
			}
		}
		/// <summary>
		/// Сумма к оплате
		/// </summary>
		public Money ReceiptRestSum {
			get {
				CheckCreated();
				return Receipt.RestSum;
			}
		}
		/// <summary>
		/// Сумма скидки
		/// </summary>
		public Money TotalDiscount {
			get {
				CheckCreated();
				return Receipt.TotalDiscount;
			}
		}
		#endregion Receipt properties

		#region Other properties
		public SimpleReceiptItem CurrentReceiptItem {
			get {
				CheckCreated();
				if (Receipt.CurrentReceiptItem == null) {
					return null;
				}
				return CreateReceiptItem(Receipt.CurrentReceiptItem);
			}
		}
		public DateTime OpenTime {
			get {
				CheckCreated();
				return Receipt.OpenTime;
			}
		}
		/// <summary>
		/// Обновляет соединения с базой данных.
		/// Необходимо вызывать методы метода при разрыве соединения с БД.
		/// </summary>
		public void RefreshConnection() {
			// The shared holder is refreshed on every call. It is also called from the
			// constructors, so it requires that the shared DataHolder has already been created by
			// Init.
			SharedDataHolder.Instance.DataHolder.RefreshConnection();			
			if (receiptDataHolder != null) {
				receiptDataHolder.RefreshConnection();
			}
		}
		public bool IsWebRestaurant {
			get { CheckCreated();  return Receipt.IsWebRestaurant; }
		}
		/// <summary>
		/// Проверяет, открыт ли чек.
		/// </summary>
		public virtual bool IsOpen { 
			get { 
				return Receipt != null && Receipt.IsOpen; 
			} 
		}
		#endregion Other properties

		#region Actions
		/// <summary>
		/// Открывает чек. Пользователь, под котором открыт чек, при это пользователь до сессии.
		/// </summary>
		/// <returns>Успешность открытия чека</returns>
		public abstract bool Open();
		/// <summary>
		/// Открывает чек. Пользователь, под котором открыт чек, при это пользователь до сессии.
		/// </summary>
		/// <returns>Успешность открытия чека</returns>
		public abstract bool Open(bool useExternalBankTerminal);
		/// <summary>
		/// Открывает чек.
		/// </summary>
		/// <param name="cashierID">Пользователь, под которым открывается чек.</param>
		/// <param name="cashierName">Имя пользователя, под которым открывается чек.</param>
		/// <returns>Успешность открытия чека</returns>
		public abstract bool Open(int cashierID, string cashierName);
		/// <summary>
		/// Открывает чек.
		/// </summary>
		/// <param name="cashierID">Пользователь, под которым открывается чек.</param>
		/// <param name="cashierName">Имя пользователя, под которым открывается чек.</param>
		/// <param name="useExternalBankTerminal">
		/// Флаг использования внешнего банковского терминала
		/// для обработки операций типа "Оплата"
		/// и "Возврат" через банковскую карту
		/// </param>
		/// <returns>Успешность открытия чека</returns>
		public abstract bool Open(int cashierID, string cashierName, bool useExternalBankTerminal);

		/// <summary>
		/// Аннулирует чек.
		/// </summary>
		/// <returns>Успешно ли аннулирован чек</returns>
		public virtual bool CancelReceipt()	{
			return CancelReceipt(null);
		}
		/// <summary>
		/// Аннулирует чек.
		/// </summary>
		/// <param name="txtBinID">Идентификатор причины аннуляции чека</param>
		/// <param name="txtBinCls">Тип информации из справочника, хранящегося в конфигурационном файле</param>
		/// <param name="txtBinKey">Идентификатор записи в внешнем справочнике</param>
		/// <returns>Успешно ли аннулирован чек</returns>
		public virtual bool CancelReceipt(int txtBinID, int txtBinCls, int txtBinKey) {
			TxtBinInfo txtBinInfo = new TxtBinInfo(txtBinID, (TxtBinCls)txtBinCls, txtBinKey, "");
			return CancelReceipt(txtBinInfo);
		}

		/// <summary>
		/// Вносит наличные средства в кассу, т.е. фактически оплачивает чек
		/// </summary>
		/// <param name="sum">Сумма внесения наличных средств</param>
		public virtual void Payment(Money sum) {
			CheckCreated();
			// Payment reports domain messages by throwing, not through a return value. The text of
			// the exception is the domain message.
			DomainMessageFlag = false;
			Receipt.Payment(sum, null, null, null);
			if (DomainMessageFlag) {
				throw new Exception(Message);
			}
		}
		/// <summary>
		/// Проводит оплату чека.
		/// Параметры оплаты, такие как сумма и способ оплаты указываются в paymentParameters
		/// </summary>
		/// <param name="sum">Сумма оплаты</param>
		/// <param name="paymentParameters">Параметры оплаты (способ оплаты, сумма)</param>
		public virtual void Payment(Money sum, PaymentParameters paymentParameters) {
			CheckCreated();
			DomainMessageFlag = false;
			// The parameters are stored on DomainCommon before Payment is called, because the
			// domain reads them from there while the payment is processed.
			domainCommon.PaymentParameters = paymentParameters;
			Receipt.Payment(sum, null, null, null);
			if (DomainMessageFlag) {
				throw new Exception(Message);
			}
		}
		
		/// <summary>
		/// Текущий способ оплаты
		/// </summary>
		public virtual CashDeskPaymentType PaymentType {
			get {
				CheckCreated();
				return Receipt.CurrentPaymentType;
			}
		}

		/// <summary>
		/// Метод позволяет изменять способ оплаты чека
		/// </summary>
		/// <param name="paymentType">Тип оплаты</param>
		/// <returns>Результат установки способа оплаты</returns>
		public virtual bool SetPaymentType(CashDeskPaymentType paymentType){
			CheckCreated();
			// The payment type is rejected only through a domain message raised by the setter. The
			// setter itself returns nothing.
			domainMessageFlag = false;
			Receipt.CurrentPaymentType = paymentType;
			if (domainMessageFlag) {
				return false;
			}
			return true;
		}
		/// <summary>
		/// Добавляет дисконтную карту к текущему пользователю.
		/// Так как карта не может быть активной заранее, то этот метод применяется при регистрации карты
		/// </summary>
		/// <param name="code">Код дисконтной карты</param>
		/// <returns></returns>
		public virtual bool AddDiscountCard(string code) {
			CheckCreated();
			domainMessageFlag = false;
			// A result of false with no domain message is reported as an unknown error, so
			// LastMessage always explains a false return.
			bool result = Receipt.LoadDiscountCard(code, new QuaneRen.MP2003.CashDesk.Globals.CashProfile.Device());
			if (result && !domainMessageFlag) {
				return true;
			}
			if (domainMessageFlag) {
				return false;
			}
			if (!result) {
				this.messageType = ActionMessageType.Error;
				this.message = CultureStrings.ErrUnknownErr;
			}
			return false;
		}
		/// <summary>
		/// Добавляет дисконтную карту или товар к текущему пользователю.
		/// Если добавлен товар, то, считается, что дисконтная карта больше не нужна.
		/// Так как карта не может быть активной заранее, то этот метод применяется при регистрации карты
		/// или товара
		/// </summary>
		/// <param name="code">Штрихкод дисконтной карты или товара</param>
		/// <returns></returns>
		public bool AddReceiptItem(string code) {
			CheckCreated();
			domainMessageFlag = false;
			bool checkRes = Receipt.AddReceiptItem(code, new CashProfile.Device(), null, false, true);
			if (checkRes && !domainMessageFlag) {
				return true;
			}
			// The message from the failed item attempt is kept here. If the discount card attempt
			// also raises a domain message, both texts are joined with a space, so the caller sees
			// why each reading of the code failed.
			StringBuilder lastMessage = new StringBuilder(message);
			domainMessageFlag = false;
			// The same code is tried as a discount card only after it failed as a goods item. A
			// code that is accepted as an item is never tried as a card.
			checkRes = Receipt.LoadDiscountCard(code, new CashProfile.Device());
			if (domainMessageFlag) {
				lastMessage.Append(" ");
				// If the item attempt failed without a domain message, message still holds text
				// from an earlier action. That stale text becomes the first part of the combined
				// message.
				lastMessage.Append(message);
				message = lastMessage.ToString();
				return false;
			}
			// Reached only when the card attempt raised no domain message. A false result with no
			// message is reported as an unknown error, so LastMessage never keeps the stale
			// item-failure text on that path.
			if (!checkRes) {
				this.messageType = ActionMessageType.Error;
				this.message = CultureStrings.ErrUnknownErr;
			}
			return checkRes;
		}
		/// <summary>
		/// Добавляет модификатор к позиции чека.
		/// Пример: 5литров разлив карлсберга - 0.5л карлсберга
		/// </summary>
		/// <param name="parentItemID">Идентификатор позиции чека, к которой будет добавлен модификатор.</param>
		/// <param name="modificatorPackID">Пак добавляемого модификатора.</param>
		/// <param name="quantity">Количество добавляемого модификатора.</param>
		/// <returns>Успешность добавления модификатора.</returns>
		public virtual bool AddReceiptItem(int parentItemID, int modificatorPackID, Quantity quantity) {			
			CheckCreated();
			// The zero check comes before CurrentReceiptItem is set, so a zero quantity leaves the
			// current item unchanged. An unknown parentItemID throws from GetCashDeskReceiptItem.
			if (quantity.Amount == 0) {
				throw new ArgumentOutOfRangeException("quantity can't be 0");
			}
			// The modificator is added to whichever item is current, so the parent must be made
			// current first.
			Receipt.CurrentReceiptItem = GetCashDeskReceiptItem(parentItemID);
			return AddReceiptItem(modificatorPackID, quantity, true);
		}
		/// <summary>
		/// Добавляет модификатор к позиции чека.
		/// Пример: 5литров разлив карлсберга - 0.5л карлсберга
		/// </summary>
		/// <param name="parentItemID">Идентификатор позиции чека, к которой будет добавлен модификатор.</param>
		/// <param name="modificatorPackID">Пак добавляемого модификатора.</param>
		/// <param name="quantity">Количество добавляемого модификатора.</param>
		/// <returns>Созданную позицию чека. Если не успешно, то вернет null .</returns>
		public virtual SimpleReceiptItem AddTrackedReceiptItem(int parentItemID, int modificatorPackID, Quantity quantity) {			
			if (!AddReceiptItem(parentItemID, modificatorPackID, quantity)) {
				return null;
			}
			// The tracked variants rely on the domain leaving the newly added or changed item as
			// CurrentReceiptItem after a successful call.
			if (Receipt.CurrentReceiptItem == null) {
				throw new MPException("Current receipt item is null");
			}
			return CreateReceiptItem(Receipt.CurrentReceiptItem);
		}
		/// <summary>
		/// Добавляет товар в чек.
		/// </summary>
		/// <param name="packID">Пак добавляемого товара.</param>
		/// <param name="quantity">Количество добавляемого товара.</param>
		/// <returns>Успешность добавления товара</returns>
		public virtual bool AddReceiptItem(int packID, Quantity quantity) {
			return AddReceiptItem(packID, quantity, false);
		}
		/// <summary>
		/// Добавляет товар в чек.
		/// </summary>
		/// <param name="packID">Пак добавляемого товара.</param>
		/// <param name="quantity">Количество добавляемого товара.</param>
		/// <returns>Успешность добавления товара</returns>
		public virtual bool AddReceiptItem(int packID, decimal quantity) {
			return AddReceiptItem(packID, quantity, false);
		}
		/// <summary>
		/// Добавляет товар в чек.
		/// </summary>
		/// <param name="packID">Пак добавляемого товара.</param>
		/// <param name="quantity">Количество добавляемого товара.</param>
		/// <returns>Созданную позицию чека. Если не успешно, то вернет null .</returns>
		public virtual SimpleReceiptItem AddTrackedReceiptItem(int packID, Quantity quantity) {			
			if (!AddReceiptItem(packID, quantity)) {
				return null;
			}
			if (Receipt.CurrentReceiptItem == null) {
				throw new MPException("Current receipt item is null");
			}
			return CreateReceiptItem(Receipt.CurrentReceiptItem);
		}
		/// <summary>
		/// Возвращает текущее состояние позиции по идентификатору.
		/// </summary>
		/// <param name="itemID">Идентификатор позиции чека, которую надо получить</param>
		/// <returns></returns>
		public SimpleReceiptItem GetReceiptItem(int itemID) {
			CheckCreated();
			return CreateReceiptItem(GetCashDeskReceiptItem(itemID));
		}
		/// <summary>
		/// Устанавливает количество позиции чека.
		/// </summary>
		/// <param name="itemID">Идентификатор позиции чека</param>
		/// <param name="quantity">Новое количество позиции чека</param>
		/// <returns>Успешность операции</returns>
		public virtual bool SetItemQuantity(int itemID, Quantity quantity) {
			CheckCreated();
			if (quantity.Amount == 0) {
				throw new ArgumentOutOfRangeException("quantity can't be 0");
			}
			// Like the other actions, this one clears domainMessageFlag before it sets Count, so
			// a flag raised by an earlier action does not affect the result.
			domainMessageFlag = false;
			GetCashDeskReceiptItem(itemID).Count = quantity;
			if (domainMessageFlag) {
				return false;
			}
			// Info mode is switched off only after the quantity has been set, and the flag is
			// checked again because leaving that mode can raise its own domain message.
			if (Receipt.IsReceiptItemInfoMode) {
				Receipt.IsReceiptItemInfoMode = false;
				if (domainMessageFlag) {
					return false;
				}
			}
			return true;
		}
		/// <summary>
		/// Устанавливает количество позиции чека.
		/// </summary>
		/// <param name="itemID">Идентификатор позиции чека</param>
		/// <param name="quantity">Новое количество позиции чека</param>
		/// <returns>Измененная позиция. Если не успешно, то вернет null</returns>
		public virtual SimpleReceiptItem SetTrackedItemQuantity(int itemID, Quantity quantity) {			
			if (!SetItemQuantity(itemID, quantity)) {
				return null;
			}
			if (Receipt.CurrentReceiptItem == null) {
				throw new MPException("Current receipt item is null");
			}
			return CreateReceiptItem(Receipt.CurrentReceiptItem);
		}
		/// <summary>
		/// Аннулирует позицию чека.
		/// </summary>
		/// <param name="itemID">Идентификатор позиции чека</param>
		/// <param name="txtBinID">Идентификатор записи из внешего справочника</param>
		/// <param name="txtBinCls">Тип записи из внешего справочника</param>
		/// <param name="txtBinKey">Идентификатор типа записи из внешего справочника</param>
		/// <returns>Успешность аннулирования позиции чека</returns>
		public virtual bool CancelReceiptItem(int itemID, int txtBinID, int txtBinCls, int txtBinKey) {
			TxtBinInfo txtBinInfo = new TxtBinInfo(txtBinID, (TxtBinCls)txtBinCls, txtBinKey, "");
			return CancelReceiptItem(itemID, txtBinInfo);
		}
		/// <summary>
		/// Аннулирует позицию чека.
		/// </summary>
		/// <param name="itemID">Идентификатор позиции чека</param>
		/// <returns>Успешность аннулирования позиции чека</returns>
		public virtual bool CancelReceiptItem(int itemID) {
			return CancelReceiptItem(itemID, null);
		}
		/// <summary>
		/// Аннулирует позицию чека по штрих-коду.
		/// </summary>
		/// <param name="code">Штрих-код</param>
		/// <returns>Успешность аннулирования позиции чека</returns>
		public virtual bool CancelReceiptItem(string code) {
			CheckCreated();
			domainMessageFlag = false;
			bool itemIsFound = false;
			// Every receipt item that is not already cancelled is cancelled if either its article
			// code or its barcode matches. One call can therefore cancel several items, and
			// processing stops at the first one whose cancellation raises a domain message.
			foreach (Receipt.ReceiptItem item in Receipt.ReceiptItems) {
				if (item.IsCancel) {
					continue;
				}
				// BarCode.Equals is called on the item's value, so an item whose BarCode is null
				// would throw here rather than be skipped.
				if (item.ArticleCode.ToString().Equals(code) || item.BarCode.Equals(code)) {
					// Cancelling by code always clears the cancel reason, so a reason left over
					// from an earlier cancellation is not reused.
					Receipt.CancelReason = null;
					item.Cancel();
					if (domainMessageFlag) {
						return false;
					}
					itemIsFound = true;
				}
			}
			if (itemIsFound) {
				return true;
			}
			this.messageType = ActionMessageType.Error;
			this.message = CultureStrings.ErrItemNotFound;
			return false;
		}
		/// <summary>
		/// Получает все позиции чека
		/// </summary>
		/// <returns>Позиции чека</returns>
		public SimpleReceiptItem[] GetReceiptItems()	{
			CheckCreated();
			SimpleReceiptItem[] result = new SimpleReceiptItem[Receipt.ReceiptItems.Length];
			for (int i = 0; i < Receipt.ReceiptItems.Length; i++) {
				Receipt.ReceiptItem item = Receipt.ReceiptItems[i];
				result[i] = CreateReceiptItem(item);
			}
			return result;
		}
		/// <summary>
		/// Информация о результате выполнения последних действий над чеком
		/// </summary>
		public ActionMessageType LastMessageType {
			get {
				return this.messageType;
			}
		}
		/// <summary>
		/// Сообщение о последнем действий над чеком.
		/// </summary>
		public string LastMessage {
			get {
				return this.message;
			}
		}

		/// <summary>
		/// Получает сериализованный текущий чек
		/// </summary>
		public virtual byte[] SerializeReceipt()
		{
			CheckCreated();
			bool wasWebRestaurant = Receipt.IsWebRestaurant;
			Receipt.IsWebRestaurant = false;
			byte[] result;
			try
			{
				// SerializeReceipt clears IsWebRestaurant only while the receipt is being
				// serialized, and the finally block then restores the value it had on entry.
				BinaryFormatter formatter = new BinaryFormatter();
				MemoryStream stream = new MemoryStream();
				formatter.Serialize(stream, Receipt);
				stream.Close();
				// GetBuffer returns the stream's whole internal buffer, which can be longer than
				// the bytes written. A reader must not assume the array length equals the length
				// of the serialized receipt.
				result = stream.GetBuffer();
			}
			finally
			{
				Receipt.IsWebRestaurant = wasWebRestaurant;
			}
			return result;
		}

		public void BlockModificators()
		{
			Receipt.BlockModificators();
		}

		/// <summary>
		/// Добавляет товар в чек. Результирующее состояние не затрагивается
		/// </summary>
		/// <param name="packID">Пак добавляемого товара.</param>
		/// <param name="quantity">Количество добавляемого товара.</param>
		/// <param name="parameters">Параметры дополнительных атрибутов</param>
		/// <returns>Результат попытки добавления товара</returns>
		/// <exception cref="System.Exception"></exception>
		public OnlineItemActionResult TryAddOnlineReceiptItem(
			int packID,
			decimal quantity,
			SimpleOnlineArticleTransactionParameter[] parameters)
		{
			CheckCreated();
			DomainMessageFlag = false;
			try
			{
				#region Получение входных параметров
				// Two-phase protocol. With no parameters, this call only makes the domain collect
				// the online article's input parameters and returns them to the caller. The caller
				// then calls again with the filled values, and that call sends them and adds the
				// item.
				if (parameters == null || parameters.Length == 0)
				{
					domainCommon.InitOnlineArticleTransactionParameterForReceive();

					Receipt.AddReceiptItemFromPack(
						packID,
						new CashProfile.Device(),
						false,
						true,
						quantity,
						null,
						null
					);
					// A domain message that has empty text does not throw on this path. The method
					// then reports the collected parameters as usual.
					if (DomainMessageFlag && !String.IsNullOrEmpty(LastMessage)) {
						throw new Exception(CultureStrings.GetOnlineArtExtFailed + LastMessage);
					}

					List<SimpleOnlineArticleTransactionParameter> resultParameters = new List<SimpleOnlineArticleTransactionParameter>();
					// An empty parameter list is returned with false. The same flag is true when
					// parameters are returned for the caller to fill.
					if (domainCommon.OnlineArticleTransactionParameters.Length == 0)
					{
						return new OnlineItemActionResult(false, resultParameters.ToArray());
					}
					else
					{
						foreach (OnlineArticleTransactionParameter param in domainCommon.OnlineArticleTransactionParameters)
						{
							resultParameters.Add(new SimpleOnlineArticleTransactionParameter(param));
						}
						return new OnlineItemActionResult(true, resultParameters.ToArray());
					}
				}
				#endregion Получение входных параметров
				else
				{
					List<OnlineArticleTransactionParameter> param = new List<OnlineArticleTransactionParameter>();
					foreach (SimpleOnlineArticleTransactionParameter p in parameters)
					{
						OnlineArticleTransactionParameter newParam =
							new OnlineArticleTransactionParameter(
								p.Id,
								p.Description,
								p.IndicatorOut,
								p.NeedFill,
								p.FormOut
							);
						newParam.Value = p.Value;
						param.Add(newParam);
					}

					domainCommon.InitOnlineArticleTransactionParameterForSend(param.ToArray());

					OnlineItemActionResult result = new OnlineItemActionResult(
						true,
						new SimpleOnlineArticleTransactionParameter[0]);

					// A failed add is reported through IsAddItemError, not by an exception. The
					// result is still constructed with true and no parameters.
					if (!AddReceiptItem(packID, quantity))
					{
						result.IsAddItemError = true;
						return result;
					}

					return result;
				}
			}
			catch (Exception e)
			{
				Log.Write(e);
				domainCommon.ResetOnlineArticleTransactionParameters();
				throw;
			}
		}

		public DiscValues ReceiptDiscount {
			get {
				CheckCreated();
				return Receipt.ReceiptDiscount;
			}
		}

		#region Deleted options
		/// <summary>
		/// Аннулирует позицию чека.
		/// </summary>
		/// <param name="itemID">Идентификатор позиции чека</param>
		/// <param name="txtBinInfo">Причина аннуляции позиции чека</param>
		/// <returns>Успешность аннулирования позиции чека</returns>
		internal virtual bool CancelReceiptItem(int itemID, TxtBinInfo txtBinInfo) {
			CheckCreated();
			// Returns true when no item has the given ID, unlike GetCashDeskReceiptItem, which
			// throws in that case. Like the by-code overload, it clears domainMessageFlag first.
			domainMessageFlag = false;
			for (int i = 0; i < Receipt.ReceiptItems.Length; i++) {
				Receipt.ReceiptItem item = Receipt.ReceiptItems[i];
				if (item.ItemId == itemID) {
					this.Receipt.CancelReason = txtBinInfo;
					item.Cancel();
					if (domainMessageFlag) {
						return false;
					} 
					return true;
				}
			}
			return true;
		}
		/// <summary>
		/// Аннулирует чек
		/// </summary>
		/// <param name="txtBinInfo">Информация о причине аннуляции чека</param>
		/// <returns>Успешность операции</returns>
		internal virtual bool CancelReceipt(TxtBinInfo txtBinInfo) {
			// CheckCreated has already thrown if Receipt is null, so the null check below always
			// passes. The reason is set before cancelling so that the domain can use it.
			CheckCreated();
			Receipt.CancelReason = txtBinInfo;
			domainMessageFlag = false;
			if (Receipt != null) {
				Receipt.CancelReceipt();
				// The receipt reference is released and the wrapper stops listening to domain
				// messages. After this call, every member that calls CheckCreated throws until the
				// receipt is opened again.
				SetReceiptToNull();
			}
			if (domainCommon != null) {
			 domainCommon.MessageEvent -= OnDomainMessageEvent;
				domainCommon = null;
			}
			// A domain message raised while the receipt was being cancelled still leads to a false
			// result, even though the receipt has already been released.
			return !domainMessageFlag;
		}
		#endregion Deleted options
		#endregion //Actions

		#region Internal
		internal DomainCommon DomainCommon {
			get { return domainCommon; }
			set { domainCommon = value; }
		}
		internal PrintManager PrintManager{
			get { return printManager; }
			set { printManager = value; }
		}
		/// <summary>
		/// This handler is how the domain layer reports problems. It sets domainMessageFlag, which
		/// each action clears before it calls into Receipt and checks afterwards. An action that
		/// does not clear the flag first can see a message left over from an earlier call.
		/// </summary>
		internal void OnDomainMessageEvent(object sender, DomainCommon.MessageEventArgs arg) {
			domainMessageFlag = true;
			message = arg.Message;
			messageType = ToActionMessageType(arg.MessageType);
			// Asks the domain to stop the current operation, so a domain message is treated as
			// breaking the action in progress.
			domainCommon.SetBreakByError();
			Log.Write(arg.MessageType+": "+arg.Message, Log.MessageType.Error);
		}
		internal virtual void InitDeviceManager(int sareaID, int systemID, PrintManager printManager) {
			try {
				DeviceManager = DeviceManager.GetUniqueInstance();
				DeviceManager.DomainCommon = new DomainCommon(1, sareaID, systemID, 1, "", 1, 
					printManager, SharedDataHolder.Instance.DataHolder, ReceiptProfileFactory.CashProfileForDevices, false);
				DeviceManager.Init();
			} catch (System.Exception) {
				// On failure the static DeviceManager is reset to null, so that the next wrapper
				// that is constructed tries the initialisation again.
				DeviceManager = null;
				throw;
			}
		}
		#endregion Internal


		protected Receipt.ReceiptItem GetCashDeskReceiptItem(int itemID){
			CheckCreated();
			for (int i = 0; i < Receipt.ReceiptItems.Length; i++)
			{
				Receipt.ReceiptItem item = Receipt.ReceiptItems[i];
				if (item.ItemId == itemID) {
					return item;
				}
			}
			throw new MPException(CultureStrings.ErrItemNotFound);
		}
		protected virtual bool AddReceiptItem(int packID,
			Quantity quantity, bool isModificator)
		{
			CheckCreated();
			domainMessageFlag = false;
			if (quantity.Amount == 0) {
				throw new ArgumentOutOfRangeException("quantity can't be 0");
			}
			bool result = Receipt.AddReceiptItem(packID.ToString(), new CashProfile.Device(), ArticleInputType.Manual, isModificator, true, quantity);
			// A false result with no domain message is turned into an unknown error, so every
			// false return leaves a message and a message type to read.
			if (!result || domainMessageFlag) {
				if (!domainMessageFlag) {
					this.messageType = ActionMessageType.Error;
					this.message = CultureStrings.ErrUnknownErr;
				}
				return false;
			}
			return true;
		}
		protected virtual bool AddReceiptItem(int packID,
			decimal quantity, bool isModificator)
		{
			CheckCreated();
			domainMessageFlag = false;
			if (quantity == Decimal.Zero) {
				throw new ArgumentOutOfRangeException("quantity can't be 0");
			}
			bool result = Receipt.AddReceiptItemFromPack(packID, new CashProfile.Device(), isModificator, true, quantity, null, null);
			if (!result || domainMessageFlag) {
				if (!domainMessageFlag) {
					this.messageType = ActionMessageType.Error;
					this.message = CultureStrings.ErrUnknownErr;
				}
				return false;
			}
			return true;
		}

		#region Statics
		protected static SimpleReceiptItem CreateReceiptItem(Receipt.ReceiptItem item) {
			SimpleReceiptItem resultReceiptItem = new SimpleReceiptItem(
				item.BarCode,
				item.ArticleCode,
				item.PackId,
				item.ArticleName,
				item.ShortArticleName,
				item.UnitName);
			resultReceiptItem.Quantity = item.Count;
			resultReceiptItem.TotalCost = item.TotalCost;
			resultReceiptItem.TotalDiscountSum = item.TotalDiscountSum;
			resultReceiptItem.Price = item.Price;
			resultReceiptItem.IsCanceled = item.IsCancel;
			resultReceiptItem.IsModificator = item.IsModificator;
			resultReceiptItem.IsTariffication = item.IsTariffication;
			resultReceiptItem.IsParentModificator = item.IsParentModificator;
			resultReceiptItem.ItemWasServedUp = item.ItemWasServedUp;
			resultReceiptItem.ItemID = item.ItemId;
			resultReceiptItem.IsSaved = item.IsSaved;
			resultReceiptItem.IsFirstSaved = item.IsFirstSaved;
			resultReceiptItem.TotalBonusSum = item.TotalBonusSum;
			resultReceiptItem.BonusSum = item.BonusSum;
			resultReceiptItem.ReceiptBonusSum = item.ReceiptBonusSum;
			resultReceiptItem.CountView = item.CountView;
			resultReceiptItem.TarifficationStatus = ParseTarrificationStatus(item.TarifficationStatus);
			resultReceiptItem.RestForCanceledItemCount = item.RestForCanceledItemCount;
			if (item.ParentItem != null) {
				resultReceiptItem.ParentItemID = item.ParentItem.ItemId;
			} else {
				resultReceiptItem.ParentItemID = null;
			}
			return resultReceiptItem;
		}
		#endregion Statics
		#region Properties
		protected SystemType SystemType {
			get { return systemType; }
			set { systemType = value; }
		}
		protected abstract QuaneRen.MP2003.CashDesk.CashDeskSys.Domain.Receipt Receipt {
			get;
		}
		protected bool DomainMessageFlag {
			get { return domainMessageFlag; }
			set { domainMessageFlag = value; }
		}
		
		protected string Message {
			get { return message; }
			set { message = value; }
		}

		protected ActionMessageType MessageType {
			get { return messageType; }
			set { messageType = value; }
		}
		#endregion


		#region Protected
		protected virtual void CheckCreated() {
			if (Receipt == null) {
				throw new MPException(CultureStrings.ReceiptNotCreatedOrOpened);
			}
		}
		/// <summary>
		/// All wrappers share one DataHolder, one PrintManager and one DeviceManager (held in
		/// static fields). They are created once, under SharedDataHolder.Guard, by the first
		/// wrapper that is constructed. Later wrappers reuse them even if they pass a different
		/// cashProfileID.
		/// </summary>
		protected virtual void Init(int sareaID, int systemID, int cashProfileID, Hashtable dbParam) {
			this.sareaID = sareaID;
			this.systemID = systemID;

			lock (SharedDataHolder.Guard) {
				if (dbParam == null) {
					// A null dbParam means the connection parameters are loaded from the
					// configuration through RDMSCommon.
					dbParam = RDMSCommon.LoadConnectionParams();
				}
				if (SharedDataHolder.Instance.DataHolder == null) {
					SharedDataHolder.Instance.InitDataHolder(dbParam);
				}

				if (printManager == null) {
					printManager = new PrintManager();
				}
				if (DeviceManager == null) {
					// The cash profile must be initialised before the device manager, because
					// InitDeviceManager passes ReceiptProfileFactory.CashProfileForDevices into
					// DomainCommon.
					InitCashProfileForDevices(dbParam, cashProfileID);
					InitDeviceManager(sareaID, systemID, printManager);
				}
				
			}
		}
		protected virtual void Init(int sareaID, int systemID, int cashProfileID, IMPDataBase dataBase) {
			if (dataBase == null) {
				throw new ArgumentNullException("dataBase");
			}
			this.sareaID = sareaID;
			this.systemID = systemID;

			lock (SharedDataHolder.Guard) {
				if (SharedDataHolder.Instance.DataHolder == null) {
					SharedDataHolder.Instance.InitDataHolder(dataBase.DBParam);
				}

				if (printManager == null) {
					printManager = new PrintManager();
				}
				if (DeviceManager == null) {
					InitCashProfileForDevices(dataBase, cashProfileID);
					InitDeviceManager(sareaID, systemID, printManager);
				}

			}
		}

		protected virtual void InitCashProfileForDevices(IMPDataBase localDB, int cashProfileID) {
			// Loading the profile locks on the connection object, so other code that locks the
			// same database instance cannot use it at the same time.
			lock (localDB){
				ReceiptProfileFactory.InitCashProfileForDevices(localDB, cashProfileID);
			}
		}

		protected virtual void InitCashProfileForDevices(Hashtable dbParam, int cashProfileID) {
			MPBaseMediator mpMediator = new MPBaseMediator();
			try {
				// The temporary connection is used only to load the device cash profile, and it is
				// closed even if loading fails.
				mpMediator.Open(dbParam, false, false);
				InitCashProfileForDevices(mpMediator, cashProfileID);				
			} finally {
				mpMediator.Close();
			}
		}

		protected abstract void SetReceiptToNull();
		#endregion Protected

		#region Privates
		private int sareaID;
		private int systemID;
		private int sessID;
		
		private int cashierID;
		private string cashierName;
		private int workdayID;
		private int cashProfileID;

		private SystemType systemType;
		private string message = "";
		private DomainCommon domainCommon;
		private bool domainMessageFlag;

		private ActionMessageType messageType;

		private DataHolder receiptDataHolder;

		private static DeviceManager deviceManager;
		private static PrintManager printManager;
		#endregion
		protected static ActionMessageType ToActionMessageType(MessageType messageType) {
			if (messageType == QuaneRen.MP2003.CashDesk.CashDeskSys.Domain.MessageType.Error) {
				return ActionMessageType.Error;
			}
			if (messageType == QuaneRen.MP2003.CashDesk.CashDeskSys.Domain.MessageType.ErrorQuestion) {
				return ActionMessageType.ErrorQuestion;
			}
			if (messageType == QuaneRen.MP2003.CashDesk.CashDeskSys.Domain.MessageType.Info) {
				return ActionMessageType.Info;
			}
			if (messageType == QuaneRen.MP2003.CashDesk.CashDeskSys.Domain.MessageType.Question) {
				return ActionMessageType.Question;
			}
			if (messageType == QuaneRen.MP2003.CashDesk.CashDeskSys.Domain.MessageType.Warning) {
				return ActionMessageType.Warning;
			}
			if (messageType == QuaneRen.MP2003.CashDesk.CashDeskSys.Domain.MessageType.WarningQuestion) {
				return ActionMessageType.WarningQuestion;
			}
			// Any domain message type not mapped here throws, so a new domain type must be added
			// both to this method and to ActionMessageType.
			throw new MPException(String.Format(CultureStrings.UnknownCashDeskMessageType, messageType));
		}

		protected static SimpleReceiptItem.ReceiptItemTarifficationStatus ParseTarrificationStatus(
			Receipt.ReceiptItem.ReceiptItemTarifficationStatus status)
		{
			// Statuses are mapped by name, ignoring case. A domain status with no member of the
			// same name throws an ArgumentException.
			return (SimpleReceiptItem.ReceiptItemTarifficationStatus)
				Enum.Parse(typeof(SimpleReceiptItem.ReceiptItemTarifficationStatus), status.ToString(), true);
		}

		protected DataHolder ReceiptDataHolder {
			get { return receiptDataHolder; }
			set { receiptDataHolder = value; }
		}

		protected DeviceManager DeviceManager {
			get { return deviceManager; }
			set { deviceManager = value; }
		}
	}
}
