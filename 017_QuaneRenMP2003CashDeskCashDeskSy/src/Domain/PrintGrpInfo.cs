/*
 * Names a printer group and holds its printer list. A group's identity is its id alone, because
 * Equals, == and GetHashCode all look only at printGrpId. Two instances with the same id but
 * different names or printers therefore count as equal.
 */
using System;
using System.Collections.Generic;
using static QuaneRen.MP2003.Globals.SyncConst;
using QuaneRen.MP2003.CashDesk.Globals.Exceptions;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.Domain
{
	/// <summary>
	/// Описывает структуру, хранящую информацию о группе принтеров
	/// </summary>
	[Serializable]
	public class PrintGrpInfo
	{
		#region Fields

		private string name;
		int printGrpId;
		/// <summary>
		/// The list is created once and has no setter, so callers fill it through the Printers
		/// getter.
		/// </summary>
		private PrinterInfoCollection printers = new PrinterInfoCollection();
		#endregion

		#region Constructor

		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="printGrpId">Printer Group ID</param>
		public PrintGrpInfo(int printGrpId)
		{
			this.printGrpId = printGrpId;
		}
		#endregion
		#region Public properties

		/// <summary>
		/// Имя группы
		/// </summary>
		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		/// <summary>
		/// Принтера
		/// </summary>
		public PrinterInfoCollection Printers
		{
			get
			{
				return printers;
			}
		}
		#endregion
		#region ObjectBase Methods

		public static bool operator ==(PrintGrpInfo a1, PrintGrpInfo a2)
		{
			// Calls the static object.Equals, which returns true when both sides are null, false
			// when only one is, and otherwise uses the override below.
			return Equals(a1, a2);
		}

		public static bool operator !=(PrintGrpInfo a1, PrintGrpInfo a2)
		{
			return !(a1 == a2);
		}


		public override bool Equals(object obj)
		{
			if (obj == null)
				return false;
			// Requires the exact same runtime type, so a subclass instance with the same id is not
			// equal.
			if (GetType() != obj.GetType())
				return false;

			PrintGrpInfo inf = (obj as PrintGrpInfo);
			if (printGrpId != inf.printGrpId)
				return false;

			return true;
		}


		public override int GetHashCode()
		{
			// The id itself is the hash, which stays consistent with Equals comparing only the id.
			return printGrpId;
		}
		#endregion

		#region PrinterInfoCollection
		[Serializable]
		public class PrinterInfoCollection : List<PrinterInfo>
		{
			public PrinterInfoCollection()
			{
			}
		}
		#endregion
	}
}
