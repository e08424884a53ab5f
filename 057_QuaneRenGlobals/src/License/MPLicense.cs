/*
 * Loads a license from an encrypted file and exposes its terms. The constructor decrypts the
 * file's first line with the application key, verifies a 16-bit checksum, checks that the serial
 * number field matches a MAC address of this machine, and then parses the workplace count, expiry
 * date and note from '#'-separated fields. GetField and GetNumFields do the splitting, and
 * ChechCRC uses them to separate the checksum from the rest of the record. The value getters throw
 * MPLicenseException on a corrupted license, so callers should test IsCorrupted and
 * IsValidForCurrentPC first.
 */
using System;
using System.IO;

namespace QuaneRen.Globals.License
{
	/// <summary>
	/// Ліцензія
	/// </summary>
	public class MPLicense
	{
		#region Fields

		// Crypt object
		private Crypt crypt;

		// Разрешенное количество рабочих мест
		private int workPlace;

		// Время окончания ліцензії
		private DateTime expTime = DateTime.Now;

		// Corrupted flag <see cref="IsCorrupted"/>
		private bool isCorrupted = true;

		// Note
		private string note = "";

		// Разделитель полей
		public static readonly char FieldDelim = '#';

		// Расширение файла ліцензії
		public static readonly string FileExtension = ".lic";

		// Поддиректория "Ліцензии"
		public static readonly string SubDirName = "Lic";

		// Нелимитированная дата.
		public static readonly string UnlimitedDate = "00000000000000";

		// Нелимитированное количество рабочих мест.
		public static readonly int UnlimitedWorkPlaces = -1;

		// Номер поля с контрольной суммой.
		public static readonly int CRCField = 0;

		// Номер поля с серийным номером.
		public static readonly int SerialNumberField = 1;

		// Номер поля с кол-вом рабочих мест.
		public static readonly int WorkPlaceField = 2;

		// Номер поля с датой завершения действия лицензии.
		public static readonly int ExpDateField = 3;

		// Номер поля с описанием лицензии.
		public static readonly int NoteField = 4;

		// Ліцензійний файл
		private string licFileName = "";

		// Дата не ограничена
		private bool dateIsUnlimited = false;

		// валидна ли лицензия для данного ПК
		private bool isValidForCurrentPC = false;
		#endregion Fields

		#region Constructors
		/// <summary>
		/// Конструктор класса <see cref="MPLicense"/>.
		/// </summary>
		/// <param name="fileName">Имя файла с ліцензією</param>
		/// <param name="applicationKey">Application Key, используемый для 
		/// дешифровки файла с ліцензією</param>
		public MPLicense(string fileName, byte[] applicationKey)
		{
			// Declared outside the try so the finally block can close the reader whichever step
			// fails.
			StreamReader sr = null;

			licFileName = fileName;

			try
			{
				crypt = new Crypt(applicationKey);

				// Only the first line of the file is read, so the whole encrypted license record
				// must be on that line.
				sr = new StreamReader(File.OpenRead(licFileName));
				string line = crypt.UncryptValue(sr.ReadLine());

				// проверка на целостность файла
				isCorrupted = !ChechCRC(line);
				// On a checksum mismatch the fields keep their defaults: workPlace 0, expTime the
				// construction time, note empty.
				if(isCorrupted)
					return;

				// установка параметров ліцензії
				if(!SerialNumberExists(GetField(line, SerialNumberField)))
				{
					// A license for another machine is not marked corrupted, so the getters return
					// these zeroed values instead of throwing; only IsValidForCurrentPC reports
					// the mismatch.
					workPlace = 0;
					expTime = DateTime.Now;
					isValidForCurrentPC = false;
					return;
				}

				// Parsed as decimal; a value equal to UnlimitedWorkPlaces (-1) means no workplace
				// limit, and non-numeric text raises a FormatException that is caught below.
				workPlace = Convert.ToInt32(GetField(line, WorkPlaceField), 10);
				string ds = GetField(line, ExpDateField);
				if(ds == UnlimitedDate)
				{
					dateIsUnlimited = true;
					// With an unlimited date, expTime holds only the construction time, so callers
					// should check IsDateUnlimited before relying on ExpTime.
					expTime = DateTime.Now;
				}
				else
					expTime = DateTimeHelper.LogToDate(ds);
				note = GetField(line, NoteField);

				// Only a full parse reaches this point. If an exception is caught below,
				// IsValidForCurrentPC stays false, and IsCorrupted stays true only when the
				// exception came before the checksum result was stored, such as a missing file.
				isCorrupted = false;
				isValidForCurrentPC = true;
			}
			catch(FormatException)
			{
			}
			catch(IOException)
			{
			}
			finally
			{
				if(sr != null)
					sr.Close();
			}
		}
		#endregion

		#region Properties

		/// <summary>
		/// Максимально разрешенное количество рабочих мест
		/// </summary>
		/// <exception cref="MPLicenseException">Thrown if license is corrupted
		/// <seealso cref="IsCorrupted"/>
		/// </exception>
		public int WorkPlace
		{
			get
			{
				if(IsCorrupted)
					throw new MPLicenseException(MsgCorrupted);
				return workPlace;
			}
		}

		/// <summary>
		/// Время окончания действия ліцензії.
		/// </summary>
		/// <exception cref="MPLicenseException">Thrown if license is corrupted
		/// <seealso cref="IsCorrupted"/>
		/// </exception>
		public DateTime ExpTime
		{
			get
			{
				if(IsCorrupted)
					throw new MPLicenseException(MsgCorrupted);
				return expTime;
			}
		}

		/// <summary>
		/// Произвольная заметка о ліцензії.
		/// </summary>
		/// <exception cref="MPLicenseException">Thrown if license is corrupted
		/// <seealso cref="IsCorrupted"/>
		/// </exception>
		public string Note
		{
			get
			{
				if(IsCorrupted)
					throw new MPLicenseException(MsgCorrupted);
				return note;
			}
		}

		/// <summary>
		/// Флаг указывает повреждена ли лицензия:
		/// <c>true</c> - лицензия повреждена, иначе - <c>false</c>
		/// </summary>
		public bool IsCorrupted
		{
			get { return isCorrupted; }
		}

		/// <summary>
		/// Проверяет лимитированна ли лицензия по дате:
		/// <c>true</c> - лицензия не лимитированна по дате, иначе - <c>false</c>
		/// </summary>
		public bool IsDateUnlimited
		{
			get { return dateIsUnlimited; }
		}

		/// <summary>
		/// Проверяет есть ли ограничения на количество рабочих мест:
		/// <c>true</c> - нет ограничений, иначе - <c>false</c>
		/// </summary>
		public bool IsWorkPlacesUnlimited
		{
			// Unlike WorkPlace, this does not throw on a corrupted license; it sees the default 0
			// and returns false.
			get { return workPlace == UnlimitedWorkPlaces; }
		}

		/// <summary>
		/// валидна ли лицензия для данного ПК
		/// </summary>
		public bool IsValidForCurrentPC
		{
			get
			{
				return isValidForCurrentPC;
			}
		}
		#endregion

		#region Mehods

        /// <summary>
        /// Returns only the first adapter's address, while SerialNumberExists accepts a match
        /// against any address of the machine.
        /// </summary>
        public static string GetSerialNumber()
        {
            Log.Write("Return MAC Address from first card", Log.MessageType.Info);
            return EnvironmentFactory.Instance.HardwareEnvironment.FirstMACAddress;
        }

		/// <summary>
		/// Проверяет наличие полученного серийнрго номера в списке MAC-адресов
		/// данного компьютера.
		/// Проверка происходит регистронезависимо
		/// </summary>
		/// <param name="numberToCheck">Номер для проверки</param>
		/// <returns>Возвращает <c>true</c> если найден введенный номер
		/// <c>false</c> в противном случае</returns>
		private static bool SerialNumberExists(string numberToCheck)
		{
            Log.Write("Check the existence of MAC Address in the card's list", Log.MessageType.Info);
            foreach (string compaterSerialNumber in EnvironmentFactory.Instance.HardwareEnvironment.MACAddresses)
			{
				// The third argument makes the comparison case-insensitive, so "ab12" matches
				// "AB12".
				if(String.Compare(compaterSerialNumber, numberToCheck, true) == 0)
					return true;
			}

			return false;
		}

		/// <summary>
		/// Определяет количество полей в строке.
		/// Разделителем является символ указанный в <see cref="FieldDelim"/>
		/// </summary>
		/// <param name="val">Строка, в которой нужно определить количество
		/// полей</param>
		/// <returns>Количество полей анализируемой строки</returns>
		private int GetNumFields(string val)
		{
			// Counts delimiters plus one, so an empty string gives 1 and a trailing delimiter adds
			// an empty last field: "a#b#" gives 3.
			int num = 1;
			while(val.Length > 0)
			{
				int pos = val.IndexOf(FieldDelim);
				if(pos < 0)
					break;

				// Avoids calling Substring past the end when the delimiter is the last character;
				// the emptied string then ends the loop.
				if(pos == (val.Length - 1))
					val = "";
				else
					val = val.Substring(pos + 1);
				num++;
			}
			return num;
		}

		/// <summary>
		/// Получает значение выбранного поля.
		/// Нумерация полей начинается с 0.
		/// В случае, если вдруг в одном и том же поле встречается несколько 
		/// значений, разделенных разделителем, в этом случае возвращается 
		/// только первое значение.
		/// </summary>
		/// <param name="val">Строка с полями</param>
		/// <param name="index">Значение поля</param>
		/// <returns>Если все хорошо, то вернет строку - значение поля, иначе
		/// будет сгенерированна <see cref="ArgumentException"/> </returns>
		private string GetField(string val, int index)
		{
			// Valid indexes run from 0 to the count minus one, so "5#AB#10" (3 fields) rejects
			// index 3 with an ArgumentException.
			if((index < 0) || (index > GetNumFields(val) - 1))
				throw new System.ArgumentException("Вказаний невірний індекс поля.");

			int pos = -1;
			// Each pass drops everything up to and including the next delimiter, so for "5#AB#10"
			// and index 1 this leaves "AB#10".
			for(int i = 0; i < index; i++)
			{
				pos = val.IndexOf(FieldDelim);
				if(pos == (val.Length - 1))
					val = "";
				else
					val = val.Substring(pos + 1);
			}

			pos = val.IndexOf(FieldDelim);
			if(pos < 0)
				return val;

			if(pos == 0)
				return "";

			// Returns the text before the next delimiter, "AB" in that example. A delimiter at
			// position 0 means an empty field, as in "a##b" at index 1.
			return val.Substring(0, pos);
		}

		/// <summary>
		/// Проверяет контрольную сумму лицензионной информации
		/// </summary>
		/// <param name="licInfo">Лицензионная информация</param>
		/// <returns>Возвращает <c>true</c> если длина строки не нулевая и у 
		/// лицензии лимсходится контрольная сумма - значит лицензия правильная,
		/// либо <c>false</c> если лицензия неправильная.</returns>
		private bool ChechCRC(string licInfo)
		{
			if(licInfo.Trim().Length == 0)
				return false;
			// количество полей равно нулю
			if(GetNumFields(licInfo) == 0)
				return false;

			string csum = GetField(licInfo, CRCField);
			// The checksum covers everything after its own digits, including the leading
			// delimiter: for "123#X#1" the data is "#X#1".
			string data = licInfo.Substring(csum.Length);
			// Non-numeric checksum text throws a FormatException, which the constructor catches.
			// The data is encoded with code page 1251 before crc16, so the stored checksum must be
			// computed from the same bytes.
			ushort csum2 = Convert.ToUInt16(csum);

			// вычисляем контрольную сумму для всех полей кроме полей с
			// контрольной суммой
			byte[] str = System.Text.Encoding.GetEncoding(1251).GetBytes(data);

			// сравниваем рассчитанную сумму с суммой в файле
			if(csum2 != CRC.crc16(str))
				return false;

			return true;
		}

		/// <summary>
		/// Резервирует текст сообщения об искаженности файла с лицензией 
		/// </summary>
		private string MsgCorrupted
		{
			// Includes the license file path so the error shows which file failed.
			get { return String.Format("Файл ліцензії пошкоджений ({0})", licFileName); }
		}
		#endregion
	}
}
