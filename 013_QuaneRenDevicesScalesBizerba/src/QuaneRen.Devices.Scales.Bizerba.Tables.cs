using System;
using System.Resources;
using System.IO.Ports;

#region Словарный тип "таблица"
namespace QuaneRen.Devices.Scales.Bizerba
{
	#region Enum Tables
	/// <summary>
	/// Each member name is a four-letter scale table name, so renaming a member changes the name it
	/// stands for.
	/// </summary>
	internal enum Tables
	{
		PLST, //= Список баз PLUDATEI.BIZ
		TARA, //= TARA
		ATST, //= Уровень доступа по кн. тех. админ.
		FUCO, //= Дополнительный цифровой код
		BEST, //= Единицы измерения в/из EAN
		FUGL, //= Сообщения FUGL
		FUCN, //= Переменные FUNKTION
	}
	#endregion
}
#endregion
