using QuaneRen.Parsers.Binary.FieldTypes.CommonTypes;
using QuaneRen.Parsers.Binary.FieldTypes.BaseTypes;
using QuaneRen.Parsers.Binary.FieldTypes.DataPacketTypes;
using QuaneRen.Parsers.Binary.PacketBuilder.TableData;

namespace QuaneRen.Parsers.Binary.PacketBuilder.DataFile
{
	/// <summary>
	/// Позволяет работать с бинарной таблицей данных, находящейся в файле.
	/// </summary>
	public class DataFileParser : TableDataParser
	{
		/// <summary>
		/// Файл с данными.
		/// </summary>
		System.IO.FileInfo fileInfo;

		/// <summary>
		/// Поток для работы с файлом.
		/// </summary>
		System.IO.FileStream fileStream;

		/// <summary>
		/// Имя бинарной таблицы.
		/// </summary>
		string tableName;

		/// <summary>
		/// Кодировка таблицы.
		/// </summary>
		int encoding;

		/// <summary>
		/// Список свойств полей бинарной таблицы.
		/// </summary>
		PacketFieldProp[] fieldPropList;
		/// <summary>
		/// Список размеров полей бинарной таблицы.
		/// </summary>
		int[] fieldSizeList;
		/// <summary>
		/// Размер бинарной записи в байтах.
		/// </summary>
		int recordSize;

        /// <summary>
        /// Конструктор по умолчанию.
        /// </summary>
        public DataFileParser():base(0)
        {
        }

		/// <summary>
		/// Проверяет открыл ли объект бинарную таблицу для работы.
		/// </summary>
		/// <returns>True - открыл, False - нет.</returns>
		public bool IsOpened()
		{
			// Being open is judged by fileInfo alone. Close clears it together with fileStream.
			if (fileInfo != null)
				return true;
			else
				return false;
		}

		/// <summary>
		/// Создает и открывает для работы бинарную таблицу с данными.
		/// </summary>
		/// <param name="path">Путь к файлу с данными.</param>
		/// <param name="tableName">Имя бинарной таблицы.</param>
		/// <param name="encoding">Кодировка бинарной таблицы.</param>
		/// <param name="propList">Список свойств полей бинарной таблицы.</param>
		public void Create(string path, string tableName, int encoding, PacketFieldProp[] propList)
		{
			// Any previously opened table is flushed and closed before its fields are replaced.
			this.Close();

			fileInfo = new System.IO.FileInfo(path);
			// FileInfo.Create truncates an existing file at this path.
			fileStream = fileInfo.Create();
			this.tableName = tableName;
			this.encoding = encoding;
			this.fieldPropList = propList;

			// The field sizes and record size are cached here. Every later read and write depends
			// on them matching the header.
			this.fieldSizeList = FieldSizeList(propList, encoding);
			this.recordSize = RecordSize(propList, encoding);

			// The header is written with a record count of 0, so a new table starts empty.
			SetTableDataHeader(fileStream, new PacketTableName(tableName),
				new PacketEncoding(encoding), new PacketRecNumber(0), 
				new PacketFieldNumber(propList.Length), propList);
		}

		/// <summary>
		/// Открывает существующую бинарную таблицу с данными.
		/// </summary>
		/// <param name="path">Путь к файлу с данными.</param>
		public void Open(string path)
		{
			this.Close();

			fileInfo = new System.IO.FileInfo(path);
			// FileMode.Open throws if the file does not exist. The layout is then rebuilt from the
			// file's own header.
			fileStream = fileInfo.Open(System.IO.FileMode.Open);
			this.tableName = this.GetTableName(fileStream).Value;
			this.encoding = this.GetEncodingType(fileStream).Value;
			this.fieldPropList = this.GetFieldPropList(fileStream);

			this.fieldSizeList = FieldSizeList(this.fieldPropList, this.encoding);
			this.recordSize = RecordSize(this.fieldPropList, this.encoding);
		}

		/// <summary>
		/// Закрывает файл с данными.
		/// </summary>
		public void Close()
		{
			if (IsOpened())
			{
				// Flushing before Close makes sure buffered record writes reach the disk.
				this.fileStream.Flush();
				this.fileStream.Close();
				this.fileStream = null;
				this.fileInfo = null;
			}
		}

		/// <summary>
		/// Закрывает и удаляет файл с данными.
		/// </summary>
		/// <param name="path">Путь к файлу с данными.</param>
		public void Delete(string path)
		{
			this.Close();

			// The stream is closed first, because an open handle would block the delete.
			System.IO.File.Delete(path);
		}

		/// <summary>
		/// Добавляет запись в бинарную таблицу.
		/// </summary>
		/// <param name="packetRecord">Запись, аналогичная записи, формируемой при вызове метода PolLib.Packets.PacketParser.GetRecord</param>.
		/// <param name="index">Позиция добавляемой записи.</param>
		/// <exception cref="PolLib.ParserException">Если позиция добавляемой записи больше, чем индекс следующей добавляемой записи.</exception>
		public void Add(Field[] packetRecord, int index)
		{
			// The count is read from the header on every call, not from a cached value.
			int recAmount = GetRecNumber(fileStream).Value;

			// An index equal to the count appends a record, and a smaller index overwrites one.
			// Larger indexes would leave a gap, so they are rejected.
			if (index > recAmount)
				throw new ParserException(CultureStrings.InvalidRecordIndex);

			SetRecord(fileStream, packetRecord, index, encoding, fieldSizeList, recordSize);

			// The count only grows. Overwriting an existing record leaves it unchanged. For
			// example, adding at index 5 to a table of 5 records sets the count to 6.
			if (recAmount < (index + 1))
				SetRecNumber(fileStream, new PacketRecNumber(index + 1));

			fileStream.Flush();
		}

        /// <summary>
        /// Добавляет записи в бинарную таблицу.
        /// </summary>
        /// <param name="packet">Пакет с бинарной таблицей, аналогичный и получаемый при вызове метода
        /// Packet.BuildBinaryPacket бинарной таблицы с данными.</param>
        /// <param name="pos">Позиция в пакете с которой начинается хранение бинарной таблицы с данными.</param>
        /// <param name="recAmount">Количество добавляемых записей.</param>
        public void Add(byte[] packet, int pos, int recAmount)
        {
            // The records are appended at the physical end of the file, so a file is assumed to
            // hold nothing after its last record.
            fileStream.Seek(fileStream.Length, System.IO.SeekOrigin.Begin);

            // Skips the packet's own header, whose size depends on the number of fields, to reach
            // the first record.
            int recPos = pos + RecordPos(0, recordSize, fieldPropList.Length); ;    // позиция записей таблицы
            // Everything from the first record to the end of the packet is copied.
            int recLength = packet.Length - recPos;                                // длина записей таблицы

            fileStream.Write(packet, recPos, recLength);


            PacketRecNumber newRecAmount = GetRecNumber(fileStream);
            // The count is increased by the recAmount argument, not derived from the number of
            // bytes written, so the caller must keep the two consistent.
            newRecAmount.Value += recAmount;
            SetRecNumber(fileStream, newRecAmount);

            fileStream.Flush();
        }

		/// <summary>
		/// Получает запись из бинарной таблицы.
		/// </summary>
		/// <param name="index">Индекс записи.</param>
		/// <returns>Запись, соотвествующая записям, получаемым из PolLib.Packets.PacketParser.</returns>
		public Field[] this[int index]
		{
			get
			{
				return GetRecord(fileStream, index, encoding, fieldPropList);
			}
		}
        
        /// <summary>
        /// Заполняет пакет записями из бинарной таблицы.
        /// </summary>
        /// <param name="packet">Пакет с бинарной таблицей, аналогичный и получаемый при вызове метода
        /// Packet.BuildBinaryPacket бинарной таблицы с данными.</param>
        /// <param name="pos">Позиция в пакете с которой начинается хранение бинарной таблицы с данными.</param>
        /// <param name="recIndex">Индекс первой добавляемой записи.</param>
        /// <param name="recAmount">Количество добавляемых записей.</param>
        public void FillPacket(byte[] packet, int pos, int recIndex, int recAmount)
        {
            
            int recPos = pos + RecordPos(0, recordSize, fieldPropList.Length);  // позиция записей таблицы
            // RecordPos includes the file header, so this is an absolute file offset. For record 0
            // it equals the header size.
            int offset = RecordPos(recIndex, recordSize, fieldPropList.Length); // смещение от первой записи в бинарной таблице
            // Example: 10 records of 25 bytes read 250 bytes.
            int length = recAmount * recordSize;                                // длина записей

            fileStream.Seek(offset, System.IO.SeekOrigin.Begin);
            // The packet must already be large enough to hold length bytes from recPos.
            fileStream.Read(packet, recPos, length);
        }

		/// <summary>
		/// Проверяет существует ли файл с бинарной таблицей.
		/// </summary>
		/// <param name="path">Путь к файлу с бинарной таблицей.</param>
		/// <returns>True - существует, False - нет.</returns>
		public static bool Exists(string path)
		{
			return System.IO.File.Exists(path);
		}

		/// <summary>
		/// Имя бинарной таблицы.
		/// </summary>
		public string TableName
		{
			get
			{
				return this.tableName;
			}
		}

		/// <summary>
		/// Кодировка бинарной таблицы.
		/// </summary>
		public int Encoding
		{
			get
			{
				return this.encoding;
			}
		}

		/// <summary>
		/// Список свойств полей бинарной таблицы.
		/// </summary>
		public PacketFieldProp[] FieldPropList
		{
			get
			{
				return this.fieldPropList;
			}
		}

		/// <summary>
		/// Количество записей в бинарной таблице.
		/// </summary>
		public int RecAmount
		{
			get
			{
				// Read from the file header on each access, so it reflects Add calls immediately.
				PacketRecNumber recAmountValue = GetRecNumber(fileStream);
				return recAmountValue.Value;
			}
		}

	}
}
