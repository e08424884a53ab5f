/*
 * Tax record with a fixed id and a settable name, rate and tax group id.
 */
using System;
using QuaneRen.Globals.Units;

namespace QuaneRen.MP2003.Entities
{
	/// <summary>
	/// Summary description for Tax.
	/// </summary>
	[Serializable]
	public class Tax
	{
		private int taxID;
		private int taxGroupID;
		private string taxName;
		private Percent taxRate;

		public Tax(int taxID)
		{
			this.taxID = taxID;
		}

		public Percent TaxRate
		{
			get { return taxRate; }
			set { taxRate = value; }
		}
		
		public string TaxName
		{
			get { return taxName; }
			set { taxName = value; }
		}

		/// <summary>
		/// Plain id, not linked to a TaxGroup object; TaxGroup keeps its own list of Tax instances.
		/// </summary>
		public int TaxGroupID
		{
			get { return taxGroupID; }
			set { taxGroupID = value; }
		}

		public int TaxID
		{
			get { return taxID; }
		}
	}
}
