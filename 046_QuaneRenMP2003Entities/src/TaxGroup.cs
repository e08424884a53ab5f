/*
 * Tax group with a fixed id, a name, rate and type, and a private list of Tax objects exposed as a
 * copied array.
 */
using System;
using System.Collections.Generic;
using QuaneRen.Globals.Units;

namespace QuaneRen.MP2003.Entities
{
	/// <summary>
	/// Summary description for TaxGroup.
	/// </summary>
	[Serializable]
	public class TaxGroup
	{
		private int taxGroupID;
		private string taxGroupName;
		private Percent taxGroupRate;
		private int taxGroupType;

		private List<Tax> taxList = new List<Tax>();

		public TaxGroup(int taxGroupID)
		{
			this.taxGroupID = taxGroupID;
		}
		
		public int TaxGroupType
		{
			get { return taxGroupType; }
			set { taxGroupType = value; }
		}

		public Percent TaxGroupRate
		{
			get { return taxGroupRate; }
			set { taxGroupRate = value; }
		}

		public string TaxGroupName
		{
			get { return taxGroupName; }
			set { taxGroupName = value; }
		}

		public int TaxGroupID
		{
			get { return taxGroupID; }
		}

		public Tax[] Taxes
		{
			// A new array on each call, so edits to it do not change the group; use AddTax,
			// AddTaxes or ReplaceTaxes.
			get { return taxList.ToArray(); }
		}

		#region Методы

		public void AddTax(Tax tax)
		{
			this.taxList.Add(tax);
		}

		public void AddTaxes(ICollection<Tax> taxes)
		{
			this.taxList.AddRange(taxes);
		}

		/// <summary>
		/// Clears before adding, so a null argument leaves the list empty as well as throwing.
		/// </summary>
		public void ReplaceTaxes(ICollection<Tax> taxes)
		{
			this.taxList.Clear();
			this.taxList.AddRange(taxes);
		}

		#endregion
	}
}
