using System; 
using System.Data; 
using System.Xml; 
using System.Xml.Schema; 
using System.Text; 
using System.Collections.Generic; 
using System.Collections.Specialized; 
using System.IO; 
using System.Threading;

using QuaneRen.Globals; 
using QuaneRen.MP2003.DataProviders; 
using QuaneRen.MP2003.Globals; 
using QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Support;
using QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Service; 

namespace QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Service
{
	public abstract class QueryBase : IDisposable, IWGCashDeskQuery  
	{
		/// <summary>
		/// Captured once when the object is created, from the culture of the creating thread.
		/// </summary>
		private readonly string systemDecimalSeparator = Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator;
		
		protected string queryID;
		protected string name;
		protected string description;

		private bool isActive = true;                 
		protected bool needAuthentication;
		protected bool isInitialized; 

		private string errorMessage = string.Empty;

		private ValidationEventHandler validationEventHandler;

		//Базовый текст запроса, для опредления вида меню 
		private string baseQueryText = string.Empty;

		#region Abstract 

		/// <summary>
		/// Инициализация 
		/// </summary>
		public abstract void Iniialize(); 

		/// <summary>
		/// IWGCashDeskQuery
		/// Обработка внешнего запроса 
		/// </summary>
		/// <param name="queryParams">Параметры запроса (Путь url после имени плагина)</param>
		/// <param name="dataProvider">точка входа в БД для выполнения запросов</param>
		/// <param name="body">тело запроса</param>
		/// <param name="encoding">кодировка тела запроса</param>
		/// <returns>Ответ сервера DataSet, который будет сериализоваться в XML</returns>
		public abstract DataSet ExecuteQuery(NameValueCollection queryParams, DataProvider dataProvider, byte[] body, Encoding encoding);

		/// <summary>
		/// Проверка, нужен ли эксклюзивный доступ по соединению 
		/// Нельзя использовать в случае начала или закрытия транзакции 
		/// </summary>
		/// <param name="queryParams">Параметры запроса</param>
		/// <returns>Признак необходимости эксклюзивного соединения </returns>
		public abstract bool IsNeedExclusiveConnection(NameValueCollection queryParams);

		#endregion

		/// <summary>
		/// Идентификатор запроса
		/// </summary>
		public string QueryID
		{
			get { return this.queryID; }
			protected set { this.queryID = value;  }
		}

		/// <summary>
		/// Имя запроса. По имени регистр не учитывается.
		/// Имя запроса регистр не учитывается. Имя запроса испоьзуется для определения запроса,
		/// который обрабатывается в связке с данными полученными в нем. В запросы (Dataset) это
		/// имя запроса станет названием таблицы!
		/// Важно!!! Имя не должно содержать пробелов 
		/// </summary>
		public string Name
		{
			get { return this.name; }
			protected set { this.name = value; }
		}

		/// <summary>
		/// Описание запроса
		/// </summary>
		public string Description
		{
			get { return this.description; } 
			protected set { this.description = value; }
		}

		
		/// <summary>
		/// Признак активности запроса, регистр 
		/// </summary>
		public bool IsActive
		{
			get { return this.isActive; }
			set { this.isActive = value; }
		}

		/// <summary>
		/// Признак, что запрос проинициализирован
		/// </summary>
		public bool IsInitialized
		{
			get { return this.isInitialized;  }
			protected set { this.isInitialized = value; }
		}

		/// <summary>
		/// Признак, что для запроса необходима верификация
		/// </summary>
		public bool NeedAuthentication
		{
			get { return this.needAuthentication; }
			protected set { this.needAuthentication = value; }
		}

		#region IDisposable Members

		public void Dispose()
		{
			this.IsInitialized = false; 
		}

		#endregion

		protected string BaseQueryText
		{
			get { return this.baseQueryText; }
			set { this.baseQueryText = value; }
		}

		/// <summary>
		/// Returns null for null or unparsable input instead of throwing.
		/// </summary>
		protected Int32? ConvertToInt32(object val)
		{
			if (val == null) return null; 

			int result;
			if (!Int32.TryParse(val.ToString(), out result))
				return null; 
		
			return result; 
		}

		protected decimal? ConvertToDecimal(object val)
		{
			if (val == null) return null; 

			decimal result;
			// Both comma and point are turned into the current separator first, so "12,5" and
			// "12.5" both parse; input with thousands separators then fails and returns null.
			if (!Decimal.TryParse(val.ToString().Replace(",", this.systemDecimalSeparator).Replace(".", this.systemDecimalSeparator), out result))
				return null; 

			return result;

		}


		/// <summary>
		/// Получит данные из справочника по имени. Рекомендуется использовать этот метод 
		/// для получения доступа к резальтирующим сетам. 
		/// </summary>
		/// <param name="dirName">имя справочника</param>
		/// <param name="dataProvider">точка входа в БД</param>
		/// <returns>таблица данных, null - если справочника не существует</returns>
		protected DataTable GetDirByName(string dirName, DataProvider dataProvider)
		{
			if (dataProvider == null) throw new ArgumentNullException("dataProvider");
			if (string.IsNullOrEmpty(dirName)) throw new ArgumentNullException("dirName"); 

			return dataProvider.GetDir(dirName);
		}

		protected DataSet GetResultDataset(PrepQuery[] queries, DataProvider dataProvider)
		{
			DataSet resultSet = new DataSet(PluginConst.DefaultResultDataSetName); 

			if (queries == null || queries.Length == 0)
				return resultSet; 
			if (dataProvider == null) throw new ArgumentNullException("dataProvider"); 

			for(int index = 0; index < queries.Length; index++)
			{
				DataTable table = dataProvider.GetDir(queries[index]); 
				// First table is named after the query and later ones get the index appended, e.g.
				// for Name "Sale": Sale, Sale1, Sale2.
				table.TableName = index == 0 ? this.Name : this.Name + index; 
				resultSet.Tables.Add(table); 
			}

			return resultSet; 
		}

		protected DataSet GetResultDataset(PrepQuery query, DataProvider dataProvider)
		{
			if (query == null) throw new ArgumentNullException("query"); 
			
			return GetResultDataset(new PrepQuery[] {query}, dataProvider);
		}

		#region Методы, вспомогательные для работы с xml-шаблонами 

		/// <summary>
		/// Преобразование из string в DateTime значения формата yyyyMMdd(Example:20051014)
		/// к формату yyyyMMddHHmmss (Example:20051014000000)
		/// </summary>
		/// <param name="val">дата</param>
		/// <returns>дата и время</returns>
		protected string ConvertToLogDate(int val)
		{
			// Keeps at most 8 digits and pads with zeros to 14, e.g. 20051014 becomes
			// 20051014000000.
			string digits = val.ToString(); 
			if (digits.Length > 8) digits = digits.Substring(0, 8); 
			return digits + new string('0', 14 - digits.Length); 
		}

		/// <summary>
		/// Преобразование из string в DateTime значения формата yyyyMMdd(Example:20051014)
		/// к формату yyyyMMddHHmmss (Example:20051014000000)
		/// </summary>
		/// <param name="val">дата</param>
		/// <returns>дата и время</returns>
		protected string ConvertToLogDateTime(int val)
		{
			string digits = val.ToString(); 
			// No truncation here: a value longer than 14 digits makes the pad count negative and
			// throws.
			return digits + new string('0', 14 - digits.Length);
		}

		/// <summary>
		/// Создание объекта XmlDocument на основе заданной схемы 
		/// </summary>
		/// <param name="documentSchema">схема </param>
		/// <returns>XmlDocument</returns>
		protected XmlDocument CreateXmlDocument(string documentSchema)
		{
			try
			{
				// Only the empty string is rejected here; a null schema fails inside StringReader
				// and is caught, returning null.
				if (documentSchema == string.Empty) 
					throw new ArgumentNullException("documentSchema"); 
				
				errorMessage = string.Empty; 

				//создаем схему
				validationEventHandler = new ValidationEventHandler(OnValidation);
				// Also resets the handler used by LoadAndValidateData, so this method must run
				// before validation.
				XmlReader reader = XmlReader.Create(new StringReader(documentSchema)); 
				XmlDocument xmlDocSchema = new XmlDocument();
				xmlDocSchema.Schemas.Add(null, reader);

				return xmlDocSchema; 
			}
			catch (Exception)
			{
				// Any schema error returns null instead of throwing.
				return null; 
			}
		}

		/// <summary>
		/// Загрузка, форматирование и валидация данных
		/// </summary>
		/// <param name="xmlDocument">XmlDocument</param>
		/// <param name="data">данные для загрузки</param>
		/// <param name="tagList">список формируемых тагов, undarsored в mixedcase</param>
		/// <returns>null если все хорошо или в противном случае сообщение</returns>
		protected string LoadAndValidateData(XmlDocument xmlDocument, byte[] data, List<string> tagList, Encoding encoding)
		{
			//Проверка параметров 
			if (xmlDocument == null) throw new ArgumentNullException("xmlDocument"); 
			if (data == null) throw new ArgumentNullException("data"); 
			if (encoding == null) throw new ArgumentNullException("encoding"); 

			errorMessage = string.Empty;

			try
			{
				string xmlData = string.Empty; 
				// Skips a UTF-8 byte order mark (EF BB BF) so LoadXml does not fail on it.
				if (data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF) //possible Byte Order Mask - skip 3
					xmlData = encoding.GetString(data, 3, data.Length - 3); 
				else
					xmlData = encoding.GetString(data); 
				
				//Внешние сущности не загружаются
				xmlDocument.XmlResolver = null; 
				xmlDocument.LoadXml(xmlData);
			
				//Преобразование чисел вручную
				if (tagList != null)
				{
					foreach (string tag in tagList)
					{
						foreach(XmlNode node in xmlDocument.GetElementsByTagName(tag))
							if (node.NodeType == XmlNodeType.Element)
							{
								// Decimal tags are rewritten to a point before
								// validation, so the schema sees a single form of decimal point.
								node.InnerText = node.InnerText.Replace(",", "."); 
								node.InnerText = node.InnerText.Replace(systemDecimalSeparator, "."); 
							}
					}
				}

				//Проверка схемы на соответствие 
				xmlDocument.Validate(validationEventHandler);
			}
			catch (XmlException exc)
			{
				// XML that is not well formed is reported in the returned message instead of
				// thrown.
				this.errorMessage += System.Environment.NewLine + exc.Message; 
			}
			catch (XmlSchemaValidationException exc)
			{
				// Raised only when no validation handler was passed; with a handler, schema errors
				// are collected by OnValidation.
				throw new WebGateException(CultureStrings.IncorrectSchemaForInputData, exc); 
			}
			catch (Exception)
			{
				throw; 
			}

			// Empty string means success; the callers' contract is that anything else is an error
			// text.
			return this.errorMessage; 
		}


		//Обработка ошибок валидации 
		private void OnValidation(object sender, ValidationEventArgs e)
		{
			// Warnings are ignored; only errors are collected into the message.
			if ( e.Severity == XmlSeverityType.Error)  
				this.errorMessage += string.Format("Error: {0}{1}", e.Message, Environment.NewLine); 
		}

		#endregion

	
	}

}
