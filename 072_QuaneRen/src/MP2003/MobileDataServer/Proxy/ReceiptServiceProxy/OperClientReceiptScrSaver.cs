/*
 * Runs the screen-saver exchange for a terminal client. It first asks the server for the start
 * time. When the reply says the screen saver is shown, it hands over to the OperClientDirSync base
 * to bring the local directory in line with the server's file list. Params must be a Parameters
 * object before Process is called. Once Process returns null, GetResult returns either the
 * server's error message or the ScrSaverParams read from the time reply.
 */
#region Using directives

using System;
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
	/// Values 0 to 7 are matched against the data-type field of incoming packets, and the base
	/// constructor call passes five of them as the packet types used during directory sync.
	/// </summary>
	public enum RcptScrSvrDataTypeEnum
	{
		eErr,
		eConfirm,
		eGetFileList,
		eFileList,
		eGetFile,
		eFile,
		eGetTime,
		eTime
	}

	#endregion

	/// <summary>
	/// Обработки скрин-сейверов.
	/// </summary>
	[ClientOperation(PacketOperEnum.eScreenSaverComm)]
	public class OperClientReceiptScrSaver : OperClientDirSync
	{
		#region Переменные и константы

		/// <summary>
		/// Параметры транзакции.
		/// </summary>
		private Parameters parameters = null;

		/// <summary>
		/// Построитель пакетов.
		/// </summary>
		private DataPackParserReceipt packetBuilder = null;

		/// <summary>
		/// Параметры скрин-сейверов.
		/// </summary>
		private ScrSaverParams scrSaverParams = new ScrSaverParams();

		/// <summary>
		/// Результат работы операции.
		/// </summary>
		private Result result = null;

		#endregion

		#region Конструкторы

		/// <summary>
		/// Arguments follow the base constructor order: request list, request file, file list,
		/// file, confirmation.
		/// </summary>
		public OperClientReceiptScrSaver() : base(PacketOperEnum.eScreenSaverComm, (int)RcptScrSvrDataTypeEnum.eGetFileList, (int)RcptScrSvrDataTypeEnum.eGetFile, (int)RcptScrSvrDataTypeEnum.eFileList, (int)RcptScrSvrDataTypeEnum.eFile, (int)RcptScrSvrDataTypeEnum.eConfirm)
		{
			packetBuilder = DataPackParserReceipt.GetUniqueInstance();
		}

		#endregion

		#region Методы

		/// <summary>
		/// Параметры транзакции.
		/// </summary>
		public override object Params
		{
			get { return parameters; }
			set
			{
				// The base class keeps its own reference as IParameters for DirPath and Encoding,
				// so it has to be set too; the cast to Parameters fails for any other object.
				base.Params = value;
				parameters = (Parameters)value;
			}
		}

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

				if (packet == null)
				{
					// The exchange always starts with a time request, not with the base class's
					// file-list request.
					return packetBuilder.CreateTimeReqPacket(parameters.Encoding);
				}

				RcptScrSvrDataTypeEnum recDataType =
					(RcptScrSvrDataTypeEnum)((Field32)(DataCommonPackParser.GetDataType(packet))).Value;

				byte[] res = null;

				switch (recDataType)
				{
					case RcptScrSvrDataTypeEnum.eErr:
						result = new Result(ResultTypeEnum.eErrMsg, MessageDataPackParser.GetMessage(packet));
						res = null;
						break;

					// A time reply either ends the exchange at once or, when Show is set, returns
					// the base class's file-list request; the result is set only in the first
					// case.
					case RcptScrSvrDataTypeEnum.eTime:
						res = ProcessTime(packet);

						if (res == null)
						{
							result = new Result(ResultTypeEnum.eScrSaverParams, scrSaverParams);
						}
						break;

					// Every other data type goes to the base class, which uses its own state to
					// handle file-list and file packets. Its lock on Guard is taken again on the
					// same thread, which a C# lock allows. If no sync is under way, it throws
					// BusinessLogicException. It returns null once no more files are to be
					// requested.
					default:
						res = base.Process(packet);

						if (res == null)
						{
							result = new Result(ResultTypeEnum.eScrSaverParams, scrSaverParams);
						}
						break;
				}

				return res;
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
		/// Обрабатывает пришедшие пакеты времени запуска скрин-сейверов.
		/// </summary>
		/// <param name="packet">Принятый пакет.</param>
		/// <returns>Отсылаемый пакет.</returns> 
		protected byte[] ProcessTime(byte[] packet)
		{
			bool show = false;
			TimeSpan time = TimeSpan.Zero;
			TimeSpan interval = TimeSpan.Zero;
            bool turnOffScaner = false;

			// Fills the four values from the time packet; they are copied into the one
			// ScrSaverParams instance that later becomes the result value.
			packetBuilder.GetTime(packet, out show, out time, out interval, out turnOffScaner);

			scrSaverParams.Show = show;
			scrSaverParams.Time = time;
			scrSaverParams.Interval = interval;
            scrSaverParams.TurnOffScaner = turnOffScaner;

			if (scrSaverParams.Show)
			{
				return base.Process(null);
			}

			return null;
		}

		#endregion

		#region Классы

		/// <summary>
		/// Mutable holder for the screen-saver settings from the time reply; a single instance
		/// lives for the whole operation.
		/// </summary>
		public class ScrSaverParams
		{
			#region Переменные и константы

			private bool show;
			private TimeSpan time;
			private TimeSpan interval;
			private bool turnOffScaner;

			#endregion

			#region Конструкторы

			public ScrSaverParams()
			{
			}

			#endregion

			#region Свойства

			public bool Show
			{
				get { return show; }
				set { show = value; }
			}

			public TimeSpan Time
			{
				get { return time; }
				set { time = value; }
			}

			public TimeSpan Interval
			{
				get { return interval; }
				set { interval = value; }
			}

			public bool TurnOffScaner
			{
				get { return turnOffScaner; }
				set { turnOffScaner = value; }
			}

			#endregion
		}

		/// <summary>
		/// Параметры транзакции.
		/// </summary>
		public class Parameters : IParameters
		{
			#region Переменные и константы

			private string dirPath;
			private int encoding;

			#endregion

			#region Конструкторы

			public Parameters(string dirPath, int encoding)
			{
				this.dirPath = dirPath;
				this.encoding = encoding;
			}

			#endregion

			#region Свойства

			public string DirPath
			{
				get { return dirPath; }
				set { dirPath = value; }
			}

			public int Encoding
			{
				get { return encoding; }
			}

			#endregion
		}

		/// <summary>
		/// Типы результатов работы операции.
		/// </summary>
		public enum ResultTypeEnum
		{
			/// <summary>
			/// eFault and eOK share the values of eErrMsg and eScrSaverParams.
			/// </summary>
			eErrMsg,
			eScrSaverParams,
			eFault = eErrMsg,
			eOK = eScrSaverParams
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
