/*
 * Drives a label-printing scale for ILabelPrintScale callers. Open builds a serial or Ethernet
 * IDataIo and a TigerScaleProtocol over it, and every later device call goes through that protocol
 * object. WriteDir turns a DataRow from one of the named reference tables into a fixed-layout byte
 * record (article, tare, operator, fixed key or extended text) and sends it. ReadDir walks the
 * scale's sales reports record by record into new DataTables. Settings arrive through the
 * Parameters setter and shape the encoding, and every device exchange passes through four retry
 * wrappers that reconnect only for the OldScale version.
 */
using System;
using System.Collections;
using System.Data;
using System.Globalization;
using QuaneRen.Devices;
using QuaneRen.Globals;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.Devices.Scales.Tiger
{
	/// <summary>
	/// Класс, предоставляющий доступ к методам весов.
	/// </summary>
	public class TigerScale : ILabelPrintScale
	{

		#region EnumParametersKey

		/// <summary>
		/// Keys identify each Parameter; the Parameters setter matches the incoming parameter.Key
		/// against these integers, so a renumbered value no longer matches parameters built with
		/// the old number.
		/// </summary>
		private enum ParametersKey
		{
			Version					= 1,
			Precision				= 2,
			ExtTextLineCount		= 3,
			Language				= 4,
			MaxETxtId				= 5,
			ChangeLabelNumberForShelfLife	= 6,
			DecimalPoint			= 7,
			LabelPath				= 8,
			IsBarcMaskWrite			= 9,
		}
		#endregion

		#region EnumVersion

		/// <summary>
		/// TwoString and Standart share the 60-character names, the 9999999 price ceiling and the
		/// later report offsets; all other versions use the narrow layout, and only OldScale gets
		/// reconnect-and-retry on device errors.
		/// </summary>
		private enum Version
		{
			OneString	= 0,
			TwoString	= 1,
			OldScale	= 2,
			Light		= 3,
			Standart	= 4,
		}
		#endregion

		#region ScaleVersion
		/// <summary>
		/// Класс обеспечивает доступ к версии весов.
		/// </summary>
		private class ScaleVersion
		{
			/// <summary>
			/// These texts double as the Version parameter value passed in and out through
			/// Parameters; GetVersionByDescription matches them exactly and case-sensitively.
			/// </summary>
			private const string OneStringVersion		= "Однострочные";
			private const string TwoStringVersion		= "Двустрочные";
			private const string OldScaleVersion		= "Старые";
			private const string LightScaleVersion		= "Light";
			private const string StandartScaleVersion	= "Standart";

			private readonly Version _version;

			/// <summary>
			/// Возвращает версию ПО весов.
			/// </summary>
			public Version Version
			{
				get {return _version;}
			}

			/// <summary>
			/// Конструктор класса.
			/// </summary>
			/// <param name="description">Описание версии.</param>
			public ScaleVersion(string description)
			{
				// Throws ScaleException for any text not equal to one of the five constants, so a
				// bad Version parameter fails inside the Parameters setter.
				_version = GetVersionByDescription(description);
			}

			/// <summary>
			/// Конструктор класса.
			/// </summary>
			/// <param name="version">Версия.</param>
			public ScaleVersion(Version version)
			{
				_version = version;
			}

			/// <summary>
			/// Возвращает описание версии.
			/// </summary>
			public string VersionDescription
			{
				get {return GetVersionDescription(_version);}
			}

			/// <summary>
			/// Возвращает описание версии.
			/// </summary>
			/// <param name="version">Версия.</param>
			/// <returns>Описание версии.</returns>
			public static string GetVersionDescription(Version version)
			{
				switch (version)
				{
					case Version.OneString:
						return OneStringVersion;
					case Version.TwoString:
						return TwoStringVersion;
					case Version.OldScale:
						return OldScaleVersion;
					case Version.Light:
						return LightScaleVersion;
					case Version.Standart:
						return StandartScaleVersion;
					default:
						// Reached only for an integer cast to Version outside the five defined
						// values.
						throw new ScaleException(TigerStrings.GetString(19));
				}
			}

			private static Version GetVersionByDescription(string versionDescription)
			{
				switch (versionDescription)
				{
					case OneStringVersion:
						return Version.OneString;
					case TwoStringVersion:
						return Version.TwoString;
					case OldScaleVersion:
						return Version.OldScale;
					case LightScaleVersion:
						return Version.Light;
					case StandartScaleVersion:
						return Version.Standart;
					default:
						throw new ScaleException(TigerStrings.GetString(19));
				}
			}

			/// <summary>
			/// Возвращает описания всех версий.
			/// </summary>
			public static string[] AllVersionsDescription
			{
				// Offers only OneString, TwoString and OldScale as choices for the Version
				// parameter, although Light and Standart still parse in the setter; a new array is
				// built on each read.
				get {return (string[])(new ArrayList{GetVersionDescription(Version.OneString),
					GetVersionDescription(Version.TwoString), GetVersionDescription(Version.OldScale)}).ToArray(typeof(string));}
			}
		}
		#endregion

		/// <summary>
		/// Transport chosen in Open by port type and handed to _scale there.
		/// </summary>
		private IDataIo _dataIo;
		/// <summary>
		/// Protocol object that every read, write and delete goes through; it is created in Open.
		/// </summary>
		private TigerScaleProtocol _scale;
		private bool _isOpen;
		/// <summary>
		/// Default offered by GetDefaultParameters; it differs from the OldScale value that
		/// _scaleVersion holds until the Parameters setter runs.
		/// </summary>
		private const Version DefaultScaleVersion = Version.TwoString;
		private ScaleVersion _scaleVersion = new ScaleVersion(Version.OldScale);
		/// <summary>
		/// Rounding step used by RoundTare; the parameter offers 2 or 5. It must not be zero,
		/// because RoundTare takes a modulo by it.
		/// </summary>
		private int _precision = 2;
		/// <summary>
		/// Number of consecutive extended-text slots each ETXTID occupies (1 to 3); both text and
		/// article writes map an id to slot ExtTextLineCount*(id-1)+1.
		/// </summary>
		private int _extTextLineCount = 1;
		/// <summary>
		/// Selects the price divisor in WriteArticle: 0 divides by 100, 1 by 10, and any other
		/// value by 1.
		/// </summary>
		private int _decimalPoint;
		/// <summary>
		/// Highest slot number allowed after the id-to-slot mapping; a write beyond it throws
		/// ScaleException.
		/// </summary>
		private int _maxETxtId = 2000;
		private bool _changeLabelNumberForShelfLife;
		/// <summary>
		/// SHELFLIFE values at or above this offset select label-change code 3 in WriteArticle,
		/// which then subtracts the offset before range-checking; for example, 1000010 becomes 10.
		/// </summary>
		private const int ShelfLifePrefixForChangeLabel = 1000000;
		private bool _isBarcMaskWrite;
		/// <summary>
		/// Localized yes/no texts; yes/no parameters are compared against these exact strings, so
		/// any other value is read as false.
		/// </summary>
		private readonly string _yes = TigerStrings.GetString(36);
		private readonly string _no = TigerStrings.GetString(37);
		/// <summary>
		/// When it is non-blank, ClearAllDirs reads this file as code page 866 and sends its
		/// contents to the scale as the label.
		/// </summary>
		private string _labelFile = string.Empty;
		private readonly LabelHelper _labelHelper = new LabelHelper();

		/// <summary>
		/// Событие вызывается, когда во время работы с весами происходит информационное событие.
		/// </summary>
		public event ScaleMessageEventHandler ScaleMessage;
		/// <summary>
		/// Вызывает событие <see cref="ScaleMessage"/>.
		/// </summary>
		/// <param name="message">Уведомление.</param>
		protected void OnScaleMessage(string message)
		{
			if(ScaleMessage != null)
				ScaleMessage(this, new ScaleMessageArgs(message));
		}

		/// <summary>
		/// Возвращает <see langword="true"/>, если есть активное соединение с весами, иначе - <see langword="false"/>.
		/// </summary>
		public bool IsOpened
		{
			get {return _isOpen;}
		}

		/// <summary>
		/// Массив имен справочных таблиц.
		/// </summary>
		public string[] NomDirsList
		{
			// A new array is built on each read. The names must match DataTable.TableName exactly
			// for WriteDir dispatch.
			get {return (string[])(new ArrayList{"SCALETARE", "SCALECASHIER", "SCALEETXT", "SCALEART", "SCALEFASTKEYS"}).ToArray(typeof(string));}
		}

		/// <summary>
		/// Массив имен справочных таблиц с отчетами.
		/// </summary>
		public string[] ReportDirsList
		{
			get {return (string[])(new ArrayList{"SCALEARTREP", "SCALECASHIERREP"}).ToArray(typeof(string));}
		}

		/// <summary>
		/// Открывает соединение с весами через указанный порт.
		/// </summary>
		/// <param name="port">Настройки порта.</param>
		public void Open(Port port)
		{
			// Only serial and Ethernet ports get a data channel; any other port type stops here,
			// before anything is opened.
			if(port.Type != PortType.SerialPort && port.Type != PortType.EthernetPort)
				throw new ScaleException(TigerStrings.GetString(1));

			switch (port.Type)
			{
				case PortType.SerialPort:
					_dataIo = new ComPortDataIo();
					break;
				case PortType.EthernetPort:
					_dataIo = new EthernetDataIo();
					break;
			}

			// The transport is opened before the protocol object is created and given it. _isOpen
			// becomes true only if both opens return without throwing.
			_dataIo.Open(port);

			_scale = new TigerScaleProtocol();
			_scale.Open(port, _dataIo);

			_isOpen = true;
		}

		/// <summary>
		/// Закрывает соединение с весами.
		/// </summary>
		public void Close()
		{
			_scale.Close();
			_isOpen = false;
		}

		/// <summary>
		/// Записывает запись в справочную таблицу весов.
		/// </summary>
		/// <param name="record">Запись, которая должна быть записана в справочную таблицу.</param>
		public void WriteDir(DataRow record)
		{
			// Every public data method checks IsOpened first and throws ScaleException if Open has
			// not completed.
			if(!IsOpened)
				throw new ScaleException(TigerStrings.GetString(5));

			// Report table names pass this check but fall to the default branch below and throw,
			// because report tables are handled only by ReadDir.
			if(!HasDir(record.Table.TableName))
				throw new ScaleException(string.Format(TigerStrings.GetString(18), record.Table.TableName));

			// Dispatch is by the DataRow's table name, so the row's DataTable must carry one of
			// the NomDirsList names.
			switch (record.Table.TableName)
			{
				case "SCALETARE":
					WriteTare(record);
					return;
				case "SCALECASHIER":
					WriteOperator(record);
					return;
				case "SCALEFASTKEYS":
					WriteFixedKey(record);
					return;
				case "SCALEETXT":
					WriteExtendedText(record);
					return;
				case "SCALEART":
					WriteArticle(record);
					return;
				default:
					throw new ScaleException(string.Format(TigerStrings.GetString(18), record.Table.TableName));
			}
		}

		/// <summary>
		/// Возвращает справочные данные из весов.
		/// </summary>
		/// <param name="dirName">Имя справочника.</param>
		/// <returns>Таблица с запрашиваемыми данными.</returns>
		public DataTable ReadDir(string dirName)
		{
			if(!IsOpened)
				throw new ScaleException(TigerStrings.GetString(5));

			if(!HasDir(dirName))
				throw new ScaleException(string.Format(TigerStrings.GetString(18), dirName));

			// Reference table names pass HasDir but reach the default branch and throw; only the
			// two report tables can be read.
			switch (dirName)
			{
				case "SCALECASHIERREP":
					return ReadOperatorSales();
				case "SCALEARTREP":
					return ReadArticleSales();
				default:
					throw new ScaleException(string.Format(TigerStrings.GetString(18), dirName));
			}
		}

		/// <summary>
		/// Проверяет существование справочныго таблицы.
		/// </summary>
		/// <param name="dirName">Имя справочника.</param>
		/// <returns><see langword="true"/>, если справочная таблица существует, иначе - <see langword="false"/>.</returns>
		public bool HasDir(string dirName)
		{
			// Exact, case-sensitive comparison over both name lists.
			foreach (string s in NomDirsList)
			{
				if(s == dirName)
					return true;
			}

			foreach (string s in ReportDirsList)
			{
				if(s == dirName)
					return true;
			}

			return false;
		}

		/// <summary>
		/// Очищает все справочные и отчетные данные в весах.
		/// </summary>
		public void ClearAllDirs()
		{
			if(!IsOpened)
				throw new ScaleException(TigerStrings.GetString(5));

			// Articles and extended texts are wiped with whole-directory deletes, while fixed keys
			// and tares are overwritten slot by slot below.
			DeleteDir(Const.Command.Article);
			DeleteDir(Const.Command.ExtText);
			ClearReports();
			// Each fixed-key record is the key number followed by zeros, so writing one blanks
			// that key. The buffer is reused and only its first two bytes change per iteration.
			byte[] byteArray = new byte[14];
			for (short i = 1; i <= 109; i++)
			{
				Array.Copy(TigerScaleProtocol.Int16ToByteArray(i), byteArray, 2);
				WriteData(Const.Command.FixedKey, byteArray);
			}

			// Same approach for tare slots 1 to 16: the slot number followed by a zeroed weight.
			byteArray =  new byte[6];
			for (short i = 1; i <= 16; i++)
			{
				Array.Copy(TigerScaleProtocol.Int16ToByteArray(i), byteArray, 2);
				WriteData(Const.Command.Tare, byteArray);
			}

			// The label and barcode mask are resent after the wipe, only when configured; because
			// of Trim, a path made only of whitespace is skipped.
			if(!string.IsNullOrEmpty(_labelFile.Trim()))
				WriteLabel(System.IO.File.ReadAllText(_labelFile,System.Text.Encoding.GetEncoding(866)));

			if(_isBarcMaskWrite)
				WriteBarcMask();
		}

		/// <summary>
		/// Очищает все отчетные данные весов.
		/// </summary>
		public void ClearReports()
		{
			if(!IsOpened)
				throw new ScaleException(TigerStrings.GetString(5));

			// One whole-directory delete with the article-report command; no separate
			// operator-report delete is sent.
			DeleteDir(Const.Command.DelArtReports);
		}

		/// <summary>
		/// Очищает указанную справочную таблицу весов. Если справочник отчетный - очищаются показатели.
		/// </summary>
		/// <param name="dirName">Имя справочника.</param>
		public void ClearDir(string dirName)
		{
			if(!IsOpened)
				throw new ScaleException(TigerStrings.GetString(5));

			if(!HasDir(dirName))
				throw new ScaleException(string.Format(TigerStrings.GetString(18), dirName));

			throw new Exception("The method or operation is not implemented.");
		}

		/// <summary>
		/// Возвращает список типов подключений, поддерживаемых весами.
		/// </summary>
		public PortType[] PortTypes
		{
			// IsPortSupported consults only this list, so it returns true for EthernetPort alone.
			get {return new []{PortType.EthernetPort};}
		}

		/// <summary>
		/// Возвращает идентификатор устройства.
		/// </summary>
		public string DeviceName
		{
			// Fixed identifier string, independent of the connection and the settings.
			get {return "06F55AF3-3128-4da3-8A7D-3E94E549DDBB";}
		}

		/// <summary>
		/// Возвращает название весов в понятном для пользователя формате.
		/// </summary>
		public string DeviceFriendlyName
		{
			get { return TigerStrings.GetString(32); }
		}

		/// <summary>
		/// Возвращает массив параметров весов.
		/// </summary>
		/// <param name="portType">Тип подключения</param>
		/// <returns>Массив пареметров.</returns>
		public Parameter[] GetParameters(PortType portType)
		{
			// Returns the current settings, not the defaults, for either supported type; any other
			// port type throws.
			switch (portType)
			{
				case PortType.SerialPort:
				case PortType.EthernetPort:
					return Parameters;
			}
			throw new ScaleException(TigerStrings.GetString(1));
		}

		/// <summary>
		/// Возвращает и устанавливает массив параметров весов.
		/// </summary>
		public Parameter[] Parameters
		{
			get
			{
				ArrayList arrayList = new ArrayList();

				// Each Parameter carries its key, its current value, either allowed choices or two
				// bounds, and a localized caption; callers receive them in this order.
				arrayList.Add(new Parameter((int)ParametersKey.Version, _scaleVersion.VersionDescription,
					ScaleVersion.AllVersionsDescription, TigerStrings.GetString(20)));

				arrayList.Add(new Parameter((int)ParametersKey.Precision, _precision, new []{2,5}, TigerStrings.GetString(30)));

				arrayList.Add(new Parameter((int)ParametersKey.ExtTextLineCount, _extTextLineCount,
					new []{1,2,3}, TigerStrings.GetString(31)));

				// Language is read through the TigerScaleProtocol type itself, so the setting is
				// shared by every TigerScale instance.
				arrayList.Add(new Parameter((int)ParametersKey.Language, TigerScaleProtocol.Language.ToString(),
					new []{Const.Language.Russian.ToString(), Const.Language.Armenian.ToString()}, TigerStrings.GetString(34)));

				arrayList.Add(new Parameter((int)ParametersKey.MaxETxtId, _maxETxtId, 0, 50000, TigerStrings.GetString(35)));

				arrayList.Add(new Parameter((int)ParametersKey.ChangeLabelNumberForShelfLife,
					(_changeLabelNumberForShelfLife ? _yes : _no), new []{_yes, _no}, TigerStrings.GetString(38)));

				arrayList.Add(new Parameter((int)ParametersKey.DecimalPoint, _decimalPoint,
					new []{0, 1, 2}, TigerStrings.GetString(39)));

				arrayList.Add(new Parameter((int)ParametersKey.LabelPath, _labelFile, 0, 512, TigerStrings.GetString(40)));
				arrayList.Add(new Parameter((int)ParametersKey.IsBarcMaskWrite, (_isBarcMaskWrite ? _yes : _no), new []{_yes, _no}, TigerStrings.GetString(41)));

				return (Parameter[])arrayList.ToArray(typeof(Parameter));
			}
			set
			{
				// Parameters are applied in array order and unknown keys are ignored, so a partial
				// array changes only the settings it lists; values are not range-checked here.
				foreach (Parameter parameter in value)
				{
					switch (parameter.Key)
					{
						case (int)ParametersKey.Version:
							// Throws ScaleException on an unknown description, leaving parameters
							// earlier in the array already applied.
							_scaleVersion = new ScaleVersion(parameter.StringValue);
							break;
						case (int)ParametersKey.Precision:
							_precision = parameter.IntValue;
							break;
						case (int)ParametersKey.ExtTextLineCount:
							_extTextLineCount = parameter.IntValue;
							break;
						case (int)ParametersKey.Language:
							// Enum.Parse throws ArgumentException if the string names no
							// Const.Language member.
							TigerScaleProtocol.Language = (Const.Language)Enum.Parse(typeof(Const.Language), parameter.StringValue);
							break;
						case (int)ParametersKey.MaxETxtId:
							_maxETxtId = parameter.IntValue;
							break;
						case (int)ParametersKey.ChangeLabelNumberForShelfLife:
							_changeLabelNumberForShelfLife = parameter.StringValue == _yes;
							break;
						case (int)ParametersKey.DecimalPoint:
							_decimalPoint = parameter.IntValue;
							break;
						case (int)ParametersKey.LabelPath:
							_labelFile = parameter.StringValue;
							break;
						case (int)ParametersKey.IsBarcMaskWrite:
							_isBarcMaskWrite = parameter.StringValue == _yes;
							break;
					}
				}
			}
		}

		/// <summary>
		/// Возвращает значения параметров по умолчанию.
		/// </summary>
		/// <param name="portType">Тип подключения.</param>
		/// <returns>Массив параметров.</returns>
		public Parameter[] GetDefaultParameters(PortType portType)
		{
			// Same keys and choices as the Parameters getter, but with fixed defaults; the list is
			// built before the port type is checked, so an unsupported type still throws at the
			// end.
			ArrayList arrayList = new ArrayList();

			arrayList.Add(new Parameter((int)ParametersKey.Version, ScaleVersion.GetVersionDescription(DefaultScaleVersion),
				ScaleVersion.AllVersionsDescription, TigerStrings.GetString(20)));

			arrayList.Add(new Parameter((int)ParametersKey.Precision, 2, new []{2,5}, TigerStrings.GetString(30)));

			arrayList.Add(new Parameter((int)ParametersKey.ExtTextLineCount, 1, new []{1,2,3}, TigerStrings.GetString(31)));

			arrayList.Add(new Parameter((int)ParametersKey.Language, Const.Language.Russian.ToString(),
				new []{Const.Language.Russian.ToString(), Const.Language.Armenian.ToString()}, TigerStrings.GetString(34)));

			arrayList.Add(new Parameter((int)ParametersKey.MaxETxtId, 2000, 0, 50000, TigerStrings.GetString(35)));

			arrayList.Add(new Parameter((int)ParametersKey.ChangeLabelNumberForShelfLife, _no, new []{_yes, _no}, TigerStrings.GetString(38)));

			arrayList.Add(new Parameter((int)ParametersKey.DecimalPoint, 0,	new []{0, 1, 2}, TigerStrings.GetString(39)));

			arrayList.Add(new Parameter((int) ParametersKey.LabelPath, string.Empty, 0, 512, TigerStrings.GetString(40)));
			arrayList.Add(new Parameter((int)ParametersKey.IsBarcMaskWrite, (_no), new []{_yes, _no}, TigerStrings.GetString(41)));

			switch (portType)
			{
				case PortType.SerialPort:
				case PortType.EthernetPort:
					return (Parameter[])arrayList.ToArray(typeof(Parameter));
			}
			throw new ScaleException(TigerStrings.GetString(1));
		}

		/// <summary>
		/// Возвращает настройки выбора подключения весов по умолчанию.
		/// </summary>
		public Port DefaultPort
		{
			get {return new Port(PortType.EthernetPort, 3001, "127.0.0.1");}
		}

		/// <summary>
		/// Проверяет существование запрашиваемого типа подключения у весов.
		/// </summary>
		/// <param name="portType">Тип подключения.</param>
		/// <returns><see langword="true"/>, если запрашиваемый тип подключения поддерживается, иначе - <see langword="false"/>.</returns>
		public bool IsPortSupported(PortType portType)
		{
			foreach (PortType port in PortTypes)
			{
				if(port == portType)
					return true;
			}

			return false;
		}

		#region Write methods

		/// <summary>
		/// Builds the article record in field order: number, 13-digit code, padded name with a
		/// terminator, price, label-change code, tare, four zero words, flags, two shelf-life words
		/// and the text slot.
		/// </summary>
		private void WriteArticle(DataRow record)
		{
			ArrayList articleArrayList = new ArrayList(100);
			int articleId = Convert.ToInt32(record["ARTNUM"]);
			// Only an upper bound is checked here; a negative number passes.
			if(articleId > 999999)
				throw new ScaleException(string.Format(TigerStrings.GetString(21),999999));

			articleArrayList.AddRange(TigerScaleProtocol.Int32ToByteArray(articleId));
			// For a deletion, only the article number is sent, as a delete request.
			if(Convert.ToInt32(record["DELFLAG"]) == 1) //Удалить артикул
			{
				DeleteData(Const.Command.Article, (byte[])articleArrayList.ToArray(typeof(byte)));
				return;
			}

			// ARTCODE is read as an Int32, so it has at most ten digits plus a sign, and the left
			// pad to 13 characters never goes negative; for example, 4600 becomes 0000000004600.
			string artCode = Convert.ToInt32(record["ARTCODE"]).ToString(CultureInfo.InvariantCulture);

			artCode = new string('0',13 - artCode.Length) + artCode;
			articleArrayList.AddRange(TigerScaleProtocol.StringToByteArray(artCode));

			int maxArticleNameLength = _scaleVersion.Version == Version.TwoString ||
				_scaleVersion.Version == Version.Standart	? 60 : 28;

			// The short name ARTSNAME wins when present and non-empty; otherwise ARTNAME is cast
			// to string, which throws InvalidCastException if it is DBNull.
			string artName = (record["ARTSNAME"] is DBNull || ((string)record["ARTSNAME"]).Length == 0)
				? (string)record["ARTNAME"] : (string)record["ARTSNAME"];

			if(artName.Length > maxArticleNameLength)
				artName = artName.Substring(0, maxArticleNameLength);

			articleArrayList.AddRange(TigerScaleProtocol.StringToByteArray(artName));//ARTSNAME
			// Zero bytes pad the name to its fixed width, and one more zero byte follows it.
			articleArrayList.AddRange(new Byte[maxArticleNameLength - artName.Length]);
			articleArrayList.Add((Byte)0);

			// The integer price is divided as a float and truncated toward zero: 12345 becomes 123
			// with _decimalPoint 0, 1234 with 1, and stays unchanged with 2.
			int price = (int)(Convert.ToInt32(record["ARTPRICE"]) / (float)(_decimalPoint == 0 ? 100 : _decimalPoint == 1 ? 10 : 1));
			int maxPrice = _scaleVersion.Version == Version.TwoString ||
				_scaleVersion.Version == Version.Standart	? 9999999 : 999999;

			if(price > maxPrice)
				throw new ScaleException(string.Format(TigerStrings.GetString(22), maxPrice));

			articleArrayList.AddRange(TigerScaleProtocol.Int32ToByteArray(price));		//ARTPRICE
			byte changeLabelNumber = 0;

			// Label-change code is 0 when the option is off; otherwise it is 2 for a missing or
			// zero shelf life, 3 for values at or above the 1000000 offset, and 1 for anything
			// else.
			if (_changeLabelNumberForShelfLife)
			{
				if (record["SHELFLIFE"] is DBNull || Convert.ToInt32(record["SHELFLIFE"]) == 0)
				{
					changeLabelNumber = 2;	
				}
				else if (Convert.ToInt32(record["SHELFLIFE"]) >= ShelfLifePrefixForChangeLabel)
				{
					changeLabelNumber = 3;	
				}
				else
				{
					changeLabelNumber = 1;
				}
			}

			articleArrayList.Add(changeLabelNumber);	

			// A tare id up to 16 is written as one byte; a missing tare writes 0.
			if(!(record["TAREID"] is DBNull))
			{
				int tare = Convert.ToInt32(record["TAREID"]);
				if(tare > 16)
					throw new ScaleException(string.Format(TigerStrings.GetString(23), 16));

				articleArrayList.Add((Byte)tare);		//TAREID
			}
			else
				articleArrayList.Add((Byte)0);

			// Four two-byte fields are sent as zeros.
			articleArrayList.AddRange(new Byte[2]);		//BARCID?
			articleArrayList.AddRange(new Byte[2]);		//FIXINGTIME?
			articleArrayList.AddRange(new Byte[2]);		//USELAG?
			articleArrayList.AddRange(new Byte[2]);		//BARCMASK?

			// Only ARTTYPE 1 sets bit 0 of the flags word; every other type leaves the flags zero.
			int artType = Convert.ToInt32(record["ARTTYPE"]);
			Int16 flag = 0;
			if(artType == 1) //Весовой
				flag |= 0x0001;

			articleArrayList.AddRange(TigerScaleProtocol.Int16ToByteArray(flag));//Флаги

			if(!(record["SHELFLIFE"] is DBNull))
			{
				// The offset is removed before the 999 limit check, so 1000365 is written as 365
				// while 1365 throws; the same value fills both shelf-life fields.
				int shelflife = Convert.ToInt32(record["SHELFLIFE"]);
				if(shelflife >= ShelfLifePrefixForChangeLabel)
				{
					shelflife -= ShelfLifePrefixForChangeLabel;
				}

				if(shelflife > 999)
					throw new ScaleException(string.Format(TigerStrings.GetString(24), 999));

				articleArrayList.AddRange(TigerScaleProtocol.Int16ToByteArray((Int16)shelflife));//Срок хранения по упаковке?
				articleArrayList.AddRange(TigerScaleProtocol.Int16ToByteArray((Int16)shelflife));//Срок хранения реализации?
			}
			else
			{
				articleArrayList.AddRange(new Byte[2]);
				articleArrayList.AddRange(new Byte[2]);
			}

			// Articles store the first slot of their text, using the same mapping as
			// WriteExtendedText: with 2 lines per text, ETXTID 5 becomes slot 9.
			if(!(record["ETXTID"] is DBNull))
			{
				int etId = Convert.ToInt32(record["ETXTID"]);
				etId = _extTextLineCount*(etId - 1) + 1;
				if(etId > _maxETxtId)
					throw new ScaleException(string.Format(TigerStrings.GetString(25), _maxETxtId));
				articleArrayList.AddRange(TigerScaleProtocol.Int16ToByteArray((Int16)(etId)));		//ETXTID
			}
			else
				articleArrayList.AddRange(new Byte[2]);

			WriteData(Const.Command.Article, (byte[])articleArrayList.ToArray(typeof(byte)));
		}

		/// <summary>
		/// The tare record is the tare number followed by the rounded weight. A deletion keeps the
		/// number and zeroes the weight rather than sending a delete request.
		/// </summary>
		private void WriteTare(DataRow record)
		{
			ArrayList tareArrayList = new ArrayList(6);
			int tareId = Convert.ToInt32(record["TAREID"]);
			if(tareId > 16)
				throw new ScaleException(string.Format(TigerStrings.GetString(23), 16));

			tareArrayList.AddRange(TigerScaleProtocol.Int16ToByteArray((Int16)tareId));

			// RoundTare runs before the DELFLAG check, so TAREWEIGHT must convert to an integer
			// even for a deletion.
			int weight = RoundTare(Convert.ToInt32(record["TAREWEIGHT"]));

			if(Convert.ToInt32(record["DELFLAG"]) == 1)
				weight = 0;

			// The 9999 ceiling applies to the rounded weight.
			if(weight > 9999)
				throw new ScaleException(string.Format(TigerStrings.GetString(26), 9999));

			tareArrayList.AddRange(TigerScaleProtocol.Int32ToByteArray(weight));	//TAREWEIGHT

			WriteData(Const.Command.Tare, (byte[])tareArrayList.ToArray(typeof(byte)));
		}

		/// <summary>
		/// Splits one text across _extTextLineCount consecutive slots of 194 characters each; any
		/// text beyond _extTextLineCount*194 characters is not sent.
		/// </summary>
		private void WriteExtendedText(DataRow record)
		{
			int etId = Convert.ToInt32(record["ETXTID"]);
			etId = _extTextLineCount*(etId - 1) + 1;
			if(etId > _maxETxtId)
				throw new ScaleException(string.Format(TigerStrings.GetString(25), _maxETxtId));

			bool delFlag = Convert.ToInt32(record["DELFLAG"]) == 1;
			string eTxtText = "";
			if(!(record["ETXTTEXT"] is DBNull))
				eTxtText = (string)record["ETXTTEXT"];

			for (int i = 0; i < _extTextLineCount; i++)
			{
				int from = 194*i;
				int to = 194*(i + 1);
				string txt = "";
				if(eTxtText.Length > from)
					txt = eTxtText.Length > to ? eTxtText.Substring(from, 194) : eTxtText.Substring(from, eTxtText.Length - from);
			
				// On every slot but the last, when more text follows, a two-character marker and
				// the four-digit number of the next slot are appended, making 194+2+4=200
				// characters. Example: 2 lines, slot 9, 300 characters: slot 9 gets characters 0
				// to 193 plus the marker and 0010, and slot 10 gets 194 to 299.
				if(i != _extTextLineCount - 1 && eTxtText.Length > to)
					txt = string.Format("{0}{1}{2:0000}", txt, "☼}", etId + i + 1);

				// Every slot is written or deleted even when its text is empty, so a shorter text
				// blanks the unused slots.
				WriteExtendedText(etId + i, delFlag , txt);
			}
		}

		/// <summary>
		/// A line record is the slot number followed by the text, zero-padded to 200 characters; a
		/// deletion sends only the number.
		/// </summary>
		private void WriteExtendedText(int eTxtId, bool delFlag, string eTxtText)
		{
			ArrayList extendedTextArrayList = new ArrayList(202);
			extendedTextArrayList.AddRange(TigerScaleProtocol.Int16ToByteArray((short)eTxtId));		//number
			if(delFlag)
			{
				DeleteData(Const.Command.ExtText, (byte[])extendedTextArrayList.ToArray(typeof(byte)));
				return;
			}
			extendedTextArrayList.AddRange(TigerScaleProtocol.StringToByteArray(eTxtText));			//line
			extendedTextArrayList.AddRange(new Byte[200 - eTxtText.Length]);
			WriteData(Const.Command.ExtText, (byte[])extendedTextArrayList.ToArray(typeof(byte)));
		}

		/// <summary>
		/// The fixed-key record is the key number, a constant two-byte mode value, the article
		/// number and six zero bytes. Deleting a key assigns article 0 instead of sending a delete
		/// request.
		/// </summary>
		private void WriteFixedKey(DataRow record)
		{
			ArrayList fixedKeyArrayList = new ArrayList(14);
			int fixedkeyId = Convert.ToInt32(record["KEYNUMBER"]);
			if(fixedkeyId > 109)
				throw new ScaleException(string.Format(TigerStrings.GetString(27), 109));

			fixedKeyArrayList.AddRange(TigerScaleProtocol.Int16ToByteArray((Int16)(fixedkeyId)));
			fixedKeyArrayList.AddRange(new Byte[]{0x01, 0x00});		//mode (value)
			int articleId = Convert.ToInt32(record["ARTNUM"]);
			if(Convert.ToInt32(record["DELFLAG"]) == 1)//удалить клавишу
			{
				articleId = 0;
			}
			if(articleId > 999999)
				throw new ScaleException(string.Format(TigerStrings.GetString(21), 999999));
			fixedKeyArrayList.AddRange(TigerScaleProtocol.Int32ToByteArray((articleId)));//code
			fixedKeyArrayList.AddRange(new Byte[6]);				//x rezerve (6)
			WriteData(Const.Command.FixedKey, (byte[])fixedKeyArrayList.ToArray(typeof(byte)));
		}

		/// <summary>
		/// Operator numbers go up to 4, and a deletion sends the number alone. A row whose
		/// CASHIERNAME is DBNull writes nothing and returns without error.
		/// </summary>
		private void WriteOperator(DataRow record)
		{
			ArrayList operatorArrayList = new ArrayList(28);
			int operatorId = Convert.ToInt32(record["CASHIERID"]);
			if(operatorId > 4)
				throw new ScaleException(string.Format(TigerStrings.GetString(28), 4));

			operatorArrayList.AddRange(TigerScaleProtocol.Int16ToByteArray((Int16)(operatorId)));
			if(Convert.ToInt32(record["DELFLAG"]) == 1) //удрлить присваивание
			{
				DeleteData(Const.Command.Operator, (byte[])operatorArrayList.ToArray(typeof(byte)));
				return;
			}
			if(record["CASHIERNAME"] is DBNull)
				return;
			string opName = (string)record["CASHIERNAME"];
			// The name is truncated to 20 characters and zero-padded to 20, then six zero bytes
			// follow.
			if(opName.Length > 20)
				opName = opName.Substring(0, 20);

			operatorArrayList.AddRange(TigerScaleProtocol.StringToByteArray(opName));	//CASHIERNAME
			operatorArrayList.AddRange(new Byte[20 - opName.Length]);
			operatorArrayList.AddRange(new Byte[6]);			//audit
			WriteData(Const.Command.Operator, (byte[])operatorArrayList.ToArray(typeof(byte)));
		}

		/// <summary>
		/// LabelHelper turns the label text into the payload, which is sent as a single write.
		/// </summary>
		private void WriteLabel(string data)
		{
			Log.Write("Отправка этикетки на весы!", Log.MessageType.Information, this);
			WriteData(Const.Command.Label, _labelHelper.GetLabelData(data));	
		}

		/// <summary>
		/// Reads the barcode table from the database, takes the mask of the first row whose delete
		/// flag is not 1, and sends it to the scale eight times.
		/// </summary>
		private void WriteBarcMask()
		{
			Log.Write("Отправка маски штрихкодов на весы!", Log.MessageType.Information, this);
			
			IMPDataBase dataBase = new MPBaseMediator();
			dataBase.Open(null, false, false);

			bool isTransaction = false;
			DataTable dataTable = dataBase.GetDir(SyncConst.Barc.TableName);
			
			try
			{
				// A transaction is begun only if none is active, and only a transaction begun here
				// is ended by this method.
				if(!dataBase.InTransaction())
				{
					dataBase.BeginTransaction();
					isTransaction = true;
				}

				string currentBarcMask = string.Empty;

				foreach (DataRow row in dataTable.Rows)
				{
					if (Convert.ToInt32(row[SyncConst.DelFlagField]) != 1)
					{
						currentBarcMask = Convert.ToString(row[SyncConst.Barc.BarcMask]);
						// Text up to and including the first colon is dropped; with no colon,
						// IndexOf returns -1 and the whole string is kept. Every K or k then
						// becomes C.
						currentBarcMask = currentBarcMask.Substring(currentBarcMask.IndexOf(':') + 1).Replace("K", "C").Replace("k", "C");
						break;
					}
				}
				
				// The transaction is committed once the mask is read, before anything is sent to
				// the scale.
				if(isTransaction)
					dataBase.EndTransaction(true);

				// If no row qualifies, or the mask is empty, nothing is sent.
				if (!string.IsNullOrEmpty(currentBarcMask))
				{
					ArrayList arrayList = new ArrayList {(byte) 0x01, (byte) 0x30};

					// The mask is forced to exactly 18 characters: shorter ones are space-padded
					// and longer ones are cut.
					currentBarcMask = currentBarcMask.Length < 18
					                  	? currentBarcMask + new string(' ', 18 - currentBarcMask.Length)
					                  	: currentBarcMask.Substring(0, 18);

					arrayList.AddRange(TigerScaleProtocol.StringToByteArray(currentBarcMask));
					WriteData(Const.Command.BarcMask, (byte[]) arrayList.ToArray(typeof (byte)));
					// The same payload is resent with only the first byte changing, from 0x02 up
					// to 0x08; the second byte stays 0x30.
					arrayList[0] = (byte) 0x02;
					WriteData(Const.Command.BarcMask, (byte[]) arrayList.ToArray(typeof (byte)));
					arrayList[0] = (byte) 0x03;
					WriteData(Const.Command.BarcMask, (byte[]) arrayList.ToArray(typeof (byte)));
					arrayList[0] = (byte) 0x04;
					WriteData(Const.Command.BarcMask, (byte[]) arrayList.ToArray(typeof (byte)));
					arrayList[0] = (byte) 0x05;
					WriteData(Const.Command.BarcMask, (byte[]) arrayList.ToArray(typeof (byte)));
					arrayList[0] = (byte) 0x06;
					WriteData(Const.Command.BarcMask, (byte[]) arrayList.ToArray(typeof (byte)));
					arrayList[0] = (byte) 0x07;
					WriteData(Const.Command.BarcMask, (byte[]) arrayList.ToArray(typeof (byte)));
					arrayList[0] = (byte) 0x08;
					WriteData(Const.Command.BarcMask, (byte[]) arrayList.ToArray(typeof (byte)));
				}
			}
			catch
			{
				// Any failure ends only a transaction begun here, with false, then rethrows the
				// original exception.
				if(isTransaction)
					dataBase.EndTransaction(false);
				throw;
			}
		}
		#endregion

		#region Read methods

		/// <summary>
		/// Walks the operator report: the first request uses key 1 in ReadCurrentOrNext mode, and
		/// each ReadNext uses the previous record's key, until the scale returns an empty array.
		/// </summary>
		private DataTable ReadOperatorSales()
		{
			DataTable dataTable = CreateOperatorSalesTable();
			byte[] data = ReadData(Const.Command.OperatorSales, TigerScaleProtocol.Int32ToByteArray(1),
				Const.AccessMode.ReadCurrentOrNext);

			while(data.Length != 0)
			{
				byte[] b = new Byte[4];
				DataRow record = dataTable.NewRow();
				// The operator number comes from a single byte; revenue and weight are four-byte
				// values at offsets 2 and 6.
				record["CASHIERID"] = data[0];
				Array.Copy(data, 2, b, 0, 4);
				record["REVENUE"] = TigerScaleProtocol.ByteArrayToInt32(b);
				Array.Copy(data, 6, b, 0, 4);
				record["WEIGHT"] = TigerScaleProtocol.ByteArrayToInt32(b);

				dataTable.Rows.Add(record);

				// The key for the next read is taken back from the row; the column is typed int,
				// so the cast succeeds.
				data = ReadData(Const.Command.OperatorSales, TigerScaleProtocol.Int32ToByteArray((int)record["CASHIERID"]),
					Const.AccessMode.ReadNext);
			}

			return dataTable;
		}

		/// <summary>
		/// Same walk for article sales, keyed by article number.
		/// </summary>
		private DataTable ReadArticleSales()
		{
			DataTable dataTable = CreateArticleSalesTable();
			byte[] data = ReadData(Const.Command.ArtSales, TigerScaleProtocol.Int32ToByteArray(1),
				Const.AccessMode.ReadCurrentOrNext);

			while(data.Length != 0)
			{
				byte[] b = new Byte[4];
				DataRow record = dataTable.NewRow();
				record["ARTNUM"] = TigerScaleProtocol.ByteArrayToInt32(data);
				// Revenue and weight start at offsets 48 and 52 for TwoString and Standart, and at
				// 46 and 50 for other versions.
				Array.Copy(data, (_scaleVersion.Version == Version.TwoString ||
					_scaleVersion.Version == Version.Standart ? 48 : 46), b, 0, 4);
				record["REVENUE"] = TigerScaleProtocol.ByteArrayToInt32(b);
				Array.Copy(data, (_scaleVersion.Version == Version.TwoString ||
					_scaleVersion.Version == Version.Standart ? 52 : 50), b, 0, 4);
				record["WEIGHT"] = TigerScaleProtocol.ByteArrayToInt32(b);

				dataTable.Rows.Add(record);

				data = ReadData(Const.Command.ArtSales, TigerScaleProtocol.Int32ToByteArray((int)record["ARTNUM"]),
					Const.AccessMode.ReadNext);
			}

			return dataTable;
		}

		private DataTable CreateArticleSalesTable()
		{
			// The table names match the ReportDirsList entries used by ReadDir.
			return new DataTable("SCALEARTREP")
				{
					Columns = 
						{
							{ "ARTNUM", typeof(int) },
							{ "REVENUE", typeof(int) },
							{ "WEIGHT", typeof(int) }
						}
				};
		}

		private DataTable CreateOperatorSalesTable()
		{
			return new DataTable("SCALECASHIERREP")
				{
					Columns =
						{
							{ "CASHIERID", typeof(int) },
							{ "REVENUE", typeof(int) },
							{ "WEIGHT", typeof(int) }
						}
				};
		}

		#endregion 

		#region Private methods
		/// <summary>
		/// Отправляет запрос на запись в весы
		/// </summary>
		/// <param name="command">Команда</param>
		/// <param name="data">Данные</param>
		private void WriteData(Const.Command command, byte[] data)
		{
			// This placeholder is thrown only if all three attempts fail; each caught
			// DeviceException replaces it with the latest one.
			DeviceException deviceException = new DeviceException();
			// Up to three attempts. A ScaleException is logged and rethrown at once; a
			// DeviceException is rethrown at once for non-OldScale versions, and for OldScale is
			// followed by Reconnect and another try, including after the third failure just before
			// the final throw.
			for (int i = 0; i < 3; i++)
			{
				try
				{
					_scale.WriteData(command, data);
				}
				catch (ScaleException ex)
				{
					Log.Write(ex, this);
					throw;
				}
				catch (DeviceException dex)
				{
					Log.Write(dex, this);
					deviceException = dex;
					if(_scaleVersion.Version != Version.OldScale)
						throw;
					_scale.Reconnect();
					continue;
				}
				return;
			}
			throw deviceException;
		}

		/// <summary>
		/// Отправляет запрос на удаление записи в весах
		/// </summary>
		/// <param name="command">Команда</param>
		/// <param name="data">Данные</param>
		private void DeleteData(Const.Command command, byte[] data)
		{
			// Same retry rule as WriteData, applied to single-record deletes.
			DeviceException deviceException = new DeviceException();
			for (int i = 0; i < 3; i++)
			{
				try
				{
					_scale.DeleteData(command, data);
				}
				catch (ScaleException ex)
				{
					Log.Write(ex, this);
					throw;
				}
				catch (DeviceException dex)
				{
					Log.Write(dex, this);
					deviceException = dex;
					if(_scaleVersion.Version != Version.OldScale)
						throw;
					_scale.Reconnect();
					continue;
				}
				return;
			}
			throw deviceException;
		}

		/// <summary>
		/// Отправка запроса на удаление всего справочника
		/// </summary>
		/// <param name="command">Команда</param>
		private void DeleteDir(Const.Command command)
		{
			// Same retry rule, applied to whole-directory deletes.
			DeviceException deviceException = new DeviceException();
			for (int i = 0; i < 3; i++)
			{
				try
				{
					_scale.DeleteDir(command);
				}
				catch (ScaleException ex)
				{
					Log.Write(ex, this);
					throw;
				}
				catch (DeviceException dex)
				{
					Log.Write(dex, this);
					deviceException = dex;
					if(_scaleVersion.Version != Version.OldScale)
						throw;
					_scale.Reconnect();
					continue;
				}
				return;
			}
			throw deviceException;
		}

		/// <summary>
		/// Отправка запроса на чтение из весов
		/// </summary>
		/// <param name="command">Команда</param>
		/// <param name="data">Данные</param>
		/// <param name="accessMode">Режим доступа</param>
		/// <returns>Данные из весов</returns>
		private byte[] ReadData(Const.Command command, byte[] data, Const.AccessMode accessMode)
		{
			// Same retry rule; the first successful read is returned as is, and an empty array is
			// what the report readers treat as the end of data.
			DeviceException deviceException = new DeviceException();
			for (int i = 0; i < 3; i++)
			{
				try
				{
					return _scale.ReadData(command, data, accessMode);
				}
				catch (ScaleException ex)
				{
					Log.Write(ex, this);
					throw;
				}
				catch (DeviceException dex)
				{
					Log.Write(dex, this);
					deviceException = dex;
					if(_scaleVersion.Version != Version.OldScale)
						throw;
					_scale.Reconnect();
				}
			}
			throw deviceException;
		}

		/// <summary>
		/// Округляет вес тары до Precision
		/// </summary>
		/// <param name="tareWeigth">Вес тары</param>
		/// <returns>Вес тары округленный до Precision</returns>
		private int RoundTare(int tareWeigth)
		{
			// Adding _precision first keeps the remainder non-negative for weights down to
			// -_precision. Since excess is below _precision, _precision/excess is at least 1 and
			// the weight drops to a multiple: with precision 5, both 12 and 14 become 10.
			int excess = (_precision + tareWeigth)%_precision;

			if(excess != 0)
			{
				if (_precision/excess > 0)
					tareWeigth -= excess;
				else
					tareWeigth += _precision - excess;
			}

			return tareWeigth;
		}
		#endregion
	}
}
