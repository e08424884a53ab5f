/*
 * Drives one receipt exchange with the server for a terminal client, keyed by
 * PacketOperEnum.eRcptSvrOut. Params must be set to a Parameters object before the first Process
 * call. Process(null) builds the opening request for the chosen operation, and each later call
 * takes the server's reply and returns the next packet to send, or null once the exchange is over.
 * Item-list replies become ReceiptItem objects collected in the receipt list. When the exchange
 * ends, GetResult returns a Result holding either the server's error message or that list.
 */
#region Using directives

using System.Collections;
using QuaneRen.Parsers.Binary.FieldTypes.BaseTypes;
using QuaneRen.Parsers.Binary.PacketBuilder;
using QuaneRen.Parsers.Binary.PacketBuilder.CommonDataPacket;
using QuaneRen.Parsers.Binary.PacketBuilder.DataPacket;
using QuaneRen.Parsers.Binary.PacketBuilder.TableData;

#endregion

namespace QuaneRen.MP2003.MobileDataServer.Proxy.ReceiptServiceProxy
{
	#region Перечисления

	/// <summary>
	/// The values run from eErr as 0 up to eSetPropertyScrSaver as 8 and are compared directly with
	/// the data-type field read from server packets, so inserting or reordering members changes
	/// which packets match.
	/// </summary>
	public enum ReceiptDataTypeEnum
	{
		eErr,
		eConfirm,
		eReceiptNew,
		eReceiptAddItem,
		eReceiptCancelItem,
		eReceiptItemsList,
		eReceiptCurrentItems,
		ePropertyGetScrSaver,
		eSetPropertyScrSaver,
		// names the terminal client uses for the receipt operations above (same numbers)
		eNewReceipt = eReceiptNew,
		eAddItem = eReceiptAddItem,
		eRemoveItem = eReceiptCancelItem
	}

	/// <summary>
	/// Column positions inside each item row returned by GetItemsList; ProcessPacket indexes rows
	/// by these values, so the order has to follow the layout of the row.
	/// </summary>
	internal enum ReceiptFieldsEnum
	{
		eBarCode,
		eArticleCode,
		eArticleName,
		ePrice,
		eUnitName,
		eTotalDiscountSum,
		eTotalCost,
		eCount,
		eReceiptSum
	}

	#endregion

	/// <summary>
	/// Обработки штрих-кодов.
	/// </summary>
	[ClientOperation(PacketOperEnum.eRcptSvrOut)]
	public class OperClientReceipt : BusinessLogicClientOperation
	{
		#region Переменные и константы

		/// <summary>
		/// Позиции чека.
		/// </summary>
		private ArrayList receipt = new ArrayList();

		/// <summary>
		/// Параметры транзакции.
		/// </summary>
		private Parameters parameters;

		/// <summary>
		/// Построитель пакетов.
		/// </summary>
		private DataPackParserReceipt packetBuilder = null;

		/// <summary>
		/// Результат работы операции.
		/// </summary>
		private Result result = null;

		#endregion

		#region Конструкторы

		/// <summary>
		/// Конструктор транзакции.
		/// </summary>
		public OperClientReceipt()
		{
			packetBuilder = DataPackParserReceipt.GetUniqueInstance();
		}

		#endregion

		#region Методы

		/// <summary>
		/// "Мозг" операции.
		/// </summary>
		/// <param name="packet">Принятый пакет.</param>
		/// <returns>Пакет который следует отослать.</returns> 
		public override byte[] Process(byte[] packet)
		{
			lock (Guard)
			{
				CheckSyncDisposed();

				// A null packet means no reply has arrived yet, so the request for the chosen
				// operation is built; any operation other than the three receipt ones is rejected
				// here.
				if (packet == null)
				{
					switch (parameters.Operation)
					{
						case ReceiptDataTypeEnum.eReceiptNew:
							// Only a new receipt empties the item list; add and cancel requests
							// keep what this instance has already collected, so later item-list
							// replies are appended to it.
							receipt.Clear();
							return packetBuilder.CreateNewReceiptPacket();

						case ReceiptDataTypeEnum.eReceiptAddItem:
							return packetBuilder.CreateAddItemPacket(parameters.Code, parameters.Encoding);

						case ReceiptDataTypeEnum.eReceiptCancelItem:
							return packetBuilder.CreateCancelItemPacket(parameters.Code, parameters.Encoding);

						default:
							throw new BusinessLogicException(CultureStrings.InvalidOperation);
					}
				}

				ReceiptDataTypeEnum recDataType =
					(ReceiptDataTypeEnum)((Field32)(DataCommonPackParser.GetDataType(packet))).Value;

				// An error reply ends the exchange whatever operation was requested: the message
				// becomes the result, and the null packet returned tells the caller nothing more
				// is sent.
				if (recDataType == ReceiptDataTypeEnum.eErr)
				{
					result = new Result(ResultTypeEnum.eErrMsg, MessageDataPackParser.GetMessage(packet));
					packet = null;
				}
				else
				{
					byte[] res = null;

					switch (parameters.Operation)
					{
						case ReceiptDataTypeEnum.eReceiptAddItem:
						case ReceiptDataTypeEnum.eReceiptCancelItem:
							// Add and cancel expect an items-list reply, while a new receipt
							// expects only a confirmation; any other data type throws instead of
							// being ignored.
							if (recDataType != ReceiptDataTypeEnum.eReceiptItemsList)
							{
								throw new BusinessLogicException(CultureStrings.InvalidPacketOperation);
							}

							res = ProcessPacket(packet);
							break;

						case ReceiptDataTypeEnum.eReceiptNew:
							if (recDataType != ReceiptDataTypeEnum.eConfirm)
							{
								throw new BusinessLogicException(CultureStrings.InvalidPacketOperation);
							}

							// A confirmation carries no items, so the exchange finishes at once
							// with the current, just cleared, list as the result.
							res = null;
							break;

						default:
							throw new BusinessLogicException(CultureStrings.InvalidOperation);
					}

					// A null res marks the last packet of the exchange; the result holds the
					// receipt ArrayList itself rather than a copy, so it reflects later changes to
					// that list.
					if (res == null)
					{
						result = new Result(ResultTypeEnum.eReceipt, receipt);
					}
					packet = res;
				}
				return packet;
			}
		}

		/// <summary>
		/// Возвращает результат работы операции.
		/// </summary>
		/// <returns>Результат работы операции.</returns>
		public override object GetResult()
		{
			return result;
		}

		/// <summary>
		/// Параметры транзакции.
		/// </summary>
		public override object Params
		{
			get { return parameters; }
			set { parameters = (Parameters)value; }
		}

		/// <summary>
		/// Обрабатывает пришедшие пакеты чека.
		/// </summary>
		/// <param name="packet">Принятый пакет.</param>
		/// <returns>Отсылаемый пакет.</returns> 
		private byte[] ProcessPacket(byte[] packet)
		{
			// One reply may carry several item rows, and each value is read as a string, so counts
			// and sums stay in the server's text form.
			Field[][] receiptItemsArr = packetBuilder.GetItemsList(packet);

			foreach (Field[] receiptItemFields in receiptItemsArr)
			{
				// The ReceiptItem constructor takes its arguments in a different order from the
				// row columns, so each value is picked by its ReceiptFieldsEnum position rather
				// than by place.
				ReceiptItem receiptItem = new ReceiptItem(
					((FieldString)receiptItemFields[(int)ReceiptFieldsEnum.eArticleCode]).Value,
					((FieldString)receiptItemFields[(int)ReceiptFieldsEnum.eArticleName]).Value,
					((FieldString)receiptItemFields[(int)ReceiptFieldsEnum.eBarCode]).Value,
					((FieldString)receiptItemFields[(int)ReceiptFieldsEnum.eCount]).Value,
					((FieldString)receiptItemFields[(int)ReceiptFieldsEnum.ePrice]).Value,
					((FieldString)receiptItemFields[(int)ReceiptFieldsEnum.eReceiptSum]).Value,
					((FieldString)receiptItemFields[(int)ReceiptFieldsEnum.eTotalCost]).Value,
					((FieldString)receiptItemFields[(int)ReceiptFieldsEnum.eTotalDiscountSum]).Value,
					((FieldString)receiptItemFields[(int)ReceiptFieldsEnum.eUnitName]).Value);

				this.receipt.Add(receiptItem);
			}

			// While the server marks a packet as not the last one, a confirmation echoing its
			// sequence number is sent back to ask for more; data type 1 is eConfirm in
			// ReceiptDataTypeEnum. The final packet returns null, which Process turns into the
			// result.
			int num = ((Field32)DataCommonPackParser.GetCurNumber(packet)).Value;
			bool isEof = ((FieldBool)DataCommonPackParser.GetIsEof(packet)).Value;

			if (!isEof)
				return NoDataPackParser.CreatePacket(PacketOperEnum.eRcptSvrOut, 1, num, true);
			return null;
		}

		#endregion

		#region Классы

		/// <summary>
		/// Read-only copy of one receipt row as sent by the server; every value, including price
		/// and count, is kept as a string.
		/// </summary>
		public class ReceiptItem
		{
			#region Переменные и константы

			private string articleCode;
			private string articleName;
			private string barCode;
			private string count;
			private string price;
			private string receiptSum;
			private string totalCost;
			private string totalDiscountSum;
			private string unitName;

			#endregion

			#region Конструкторы

			public ReceiptItem(string articleCode, string articleName, string barCode, string count, 
				string price, string receiptSum,  string totalCost, string totalDiscountSum, string unitName)
			{
				this.articleCode = articleCode;
				this.articleName = articleName;
				this.barCode = barCode;
				this.count = count;
				this.price = price;
				this.receiptSum = receiptSum;
				this.totalCost = totalCost;
				this.totalDiscountSum = totalDiscountSum;
				this.unitName = unitName;
			}

			#endregion

			#region Свойства

			public string ArticleCode
			{
				get { return articleCode; }
			}

			public string ArticleName
			{
				get { return articleName; }
			}

			public string BarCode
			{
				get { return barCode; }
			}

			public string Count
			{
				get { return count; }
			}

			public string Price
			{
				get { return price; }
			}

			public string ReceiptSum
			{
				get { return receiptSum; }
			}

			public string TotalCost
			{
				get { return totalCost; }
			}

			public string TotalDiscountSum
			{
				get { return totalDiscountSum; }
			}

			public string UnitName
			{
				get { return unitName; }
			}

			#endregion
		}

		/// <summary>
		/// Параметры транзакции.
		/// </summary>
		public class Parameters
		{
			#region Переменные и константы

			private string code;
			private int encoding;
			private ReceiptDataTypeEnum operation;

			#endregion

			#region Конструкторы

			public Parameters(ReceiptDataTypeEnum operation, string code, int encoding)
			{
				this.code = code;
				this.encoding = encoding;
				this.operation = operation;
			}

			#endregion

			#region Свойства

			public string Code
			{
				get { return code; }
			}

			public int Encoding
			{
				get { return encoding; }
			}

			public ReceiptDataTypeEnum Operation
			{
				get { return operation; }
			}

			#endregion
		}

		/// <summary>
		/// Типы результатов работы операции.
		/// </summary>
		public enum ResultTypeEnum
		{
			/// <summary>
			/// eFault and eOK are aliases with the same values as eErrMsg and eReceipt, so either
			/// name matches a result.
			/// </summary>
			eErrMsg,
			eReceipt,
			eFault = eErrMsg,
			eOK = eReceipt
		}

		/// <summary>
		/// Результат работы операции.
		/// </summary>
		public class Result
		{
			#region Переменные и константы

			private ResultTypeEnum resulType;
			private object val;

			#endregion

			#region Конструкторы

			/// <summary>
			/// Конструктор.
			/// </summary>
			/// <param name="resulType">Тип результата.</param>
			/// <param name="val">Значение результата.</param>
			public Result(ResultTypeEnum resulType, object val)
			{
				this.resulType = resulType;
				this.val = val;
			}

			#endregion

			#region Свойства

			/// <summary>
			/// Тип результата.
			/// </summary>
			public ResultTypeEnum ResulType
			{
				get { return resulType; }
			}

			/// <summary>
			/// Значение результата.
			/// </summary>
			public object Value
			{
				get { return val; }
			}

			#endregion
		}

		#endregion
	}
}
