using System;
using System.Resources;
using System.Text;
using System.IO.Ports;
using QuaneRen.Devices.Scales;
using System.Windows;

#region Класс упаковки жестких протоколов
namespace QuaneRen.Devices.Scales.Bizerba
{
	#region Класс Field
	/// <summary>
	/// One field of a data packet: a four-character type followed by value text in the scale's
	/// character set.
	/// </summary>
	internal class Field
	{
		private string fieldType;
		private string value;
		/// <summary>
		/// Конструктор получения полей из пакета данных
		/// </summary>
		/// <param name="data">Массив байт - поле без идентификатора типа</param>
		public Field(Byte[] data)
		{
			// The type code is read as plain Windows-1251 without the table conversion; only the
			// value is remapped.
			string cmd = System.Text.Encoding.GetEncoding(1251).GetString(data);
			if (cmd.Length < 4)
				throw new ScaleException(CultureStrings.PacketNotCorrect);
			fieldType = cmd.Substring(0, 4);
			// Each byte becomes one character, so the string's length equals data.Length.
			cmd = ByteArrayToString(data);
			// With exactly four bytes there is no value text, and value stays null.
			if (cmd.Length > 4)
			{
				value = cmd.Substring(4, data.Length - 4);
			}
		}

		/// <summary>
		/// Конструктор пакета эл-та поля
		/// </summary>
		/// <param name="fieldType">Символьное представление типа эл-та</param>
		/// <param name="value">Текст поля</param>
		public Field(string fieldType, string value)
		{
			this.fieldType = fieldType;
			this.value = value;
		}

		/// <summary>
		/// Конструктор пакета эл-та поля
		/// </summary>
		/// <param name="fieldType">Символьное представление типа эл-та</param>
		/// <param name="value">Текст поля</param>
		public Field(string fieldType, int value)
		{
			this.fieldType = fieldType;
			this.value = value.ToString();
		}

		/// <summary>
		/// Атрибут типа поля
		/// </summary>
		public string FieldType
		{
			get { return fieldType; }
		}

		/// <summary>
		/// Атрибут значения поля
		/// </summary>
		public string Value
		{
			get { return value; }
		}

		/// <summary>
		/// Атрибут возвращает строку данных поля для передачи
		/// </summary>
		public string FieldData
		{
			get
			{
				// Only the value is remapped into the scale's character set. The type prefix is
				// kept as is.
				return FieldType + System.Text.Encoding.GetEncoding(1251).GetString(StringToByteArray(Value));
			}
		}

		/// <summary>
		/// Метод возвращает строку, полученную из массива байт
		/// </summary>
		/// <param name="data">Массив байт</param>
		/// <returns>Строка</returns>
		private string ByteArrayToString(Byte[] data)
		{
			StringBuilder res = new StringBuilder(data.Length);
			Encoding currEncoding = Encoding.GetEncoding(1251);
			foreach (Byte curr in data)
			{
				// A zero entry means the byte has no special mapping, so it is decoded as
				// Windows-1251 instead.
				if (Const.BizerbaToWin[curr] != 0)
				{
					res.Append(Const.BizerbaToWin[curr]);
				}
				else
				{
                    res.Append(currEncoding.GetString(new byte[] { curr }));
				}
			}
			return res.ToString();
		}

		/// <summary>
		/// Метод преобразует строку в массив байт
		/// </summary>
		/// <param name="packetData">Исходная строка</param>
		/// <returns>Массив байт для отсылки</returns>
		private Byte[] StringToByteArray(string packetData)
		{
			Byte[] res = Encoding.GetEncoding(1251).GetBytes(packetData);
			for (int i = 0; i < res.Length; i++)
			{
				// Bytes with a zero table entry are sent unchanged in their Windows-1251 form.
				if (Const.WinToBizerba[res[i]] != 0)
				{
					res[i] = Const.WinToBizerba[res[i]];
				}
			}
			return res;
		}
	}
	#endregion

	#region Класс Команд
	#region Базовые классы команд обмена
	/// <summary>
	/// Класс для формирования команд,
	/// отправляемых на весы
	/// </summary>
	public class Command
	{
		/// <summary>
		/// Single-letter exchange command codes sent to the scale.
		/// </summary>
		public const string Send = "S";
		public const string Get = "H";
		public const string Cancel = "L";
		public const string Message = "N";
		public const string HeaderInfo = "K";
	}
	#endregion
	#endregion
}
#endregion
