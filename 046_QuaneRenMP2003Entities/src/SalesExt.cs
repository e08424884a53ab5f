/*
 * Extra value attached to a sale, keyed by sale number, session, system, sales area and key, all
 * fixed at construction; only the string value can change, and it is null until set.
 */
using System;

namespace QuaneRen.MP2003.Entities
{
	/// <summary>
	/// Дополнительное значение продажи.
	/// </summary>
	[Serializable]
	public class SalesExt
	{
		private int salesNum;
		private int sessID;
		private int salesExtKey;
		private int systemID;
		private int sareaID;
		private string salesExtValue;

		/// <summary>
		/// Parameter order differs from field order: systemID and sareaID come before sessID.
		/// </summary>
		public SalesExt(int salesNum, int systemID, int sareaID, int sessID, int salesExtKey)
		{
			this.salesNum = salesNum;
			this.sessID = sessID;
			this.salesExtKey = salesExtKey;
			this.systemID = systemID;
			this.sareaID = sareaID;
		}

		public int SalesNum
		{
			get { return salesNum; }
		}

		public int SessID
		{
			get { return sessID; }
		}

		public int SalesExtKey
		{
			get { return salesExtKey; }
		}

		public int SystemID
		{
			get { return systemID; }
		}

		public int SAreaID
		{
			get { return sareaID; }
		}

		public string SalesExtValue
		{
			get { return salesExtValue; }
			set { salesExtValue = value; }
		}
	}
}
