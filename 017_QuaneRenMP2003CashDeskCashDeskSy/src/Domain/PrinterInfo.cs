using System;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.Domain
{
	/// <summary>
	/// Описывает структуру, хранящую информацию о принтере
	/// </summary>
	[Serializable]
	public class PrinterInfo
	{
		/// <summary>
		/// All values are fixed at construction and exposed read-only.
		/// </summary>
		string printServerName;
		int printServerPort;
		string printerName;

		/// <summary>
		/// Конструктор.
		/// </summary>
		/// <param name="printServerName">Print Server Name</param>
		/// <param name="printServerPort">Print Server Port</param>
		/// <param name="printerName">Printer Name</param>
		public PrinterInfo(string printServerName, int printServerPort, string printerName)
		{
			this.printServerName = printServerName;
			this.printServerPort = printServerPort;
			this.printerName = printerName;
		}

		/// <summary>
		/// Имя сервера печати
		/// </summary>
		public string PrintServerName
		{
			get
			{
				return printServerName;
			}
		}
		
		/// <summary>
		/// Порт сервера печати
		/// </summary>
		public int PrintServerPort
		{
			get
			{
				return printServerPort;
			}
		}
		
		/// <summary>
		/// Имя принтера
		/// </summary>
		public string PrinterName
		{
			get
			{
				return printerName;
			}
		}
	}
}
