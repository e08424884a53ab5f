/*
 * Price level with an id, a name, an optional key and a list of SAreaPrc links; the constructors
 * chain so the name defaults to empty and the key stays null unless the three-argument form is
 * used.
 */
using System;
using System.Collections.Generic;

namespace QuaneRen.MP2003.Entities
{
	/// <summary>
	/// Хранит информацию о ключе и уровне цен
	/// </summary>
	[Serializable]
	public class PrcLevel
	{
		private int prcLevelID;
				private string prcLevelName = string.Empty;
				private List<SAreaPrc> sareas = new List<SAreaPrc>();
				private int? prcLevelKey;
		
		public PrcLevel(int prcLevelID)
			: this(prcLevelID, string.Empty)
		{
		}

		public PrcLevel(int prcLevelID, string prcLevelName, int prcLevelKey)
			:this(prcLevelID, prcLevelName)
		{
			this.prcLevelKey = prcLevelKey;
		}
		
		public PrcLevel(int prcLevelID, string prcLevelName)
		{
			this.prcLevelID = prcLevelID;
			this.prcLevelName = prcLevelName;
		}

		public int PrcLevelID
		{
			get {return prcLevelID;}
		}

		public string PrcLevelName
		{
			get {return prcLevelName;}
			set {prcLevelName = value;}
		}

		public int? PrcLevelKey
		{
			get { return prcLevelKey; }
			set { prcLevelKey = value; }
		}

		public SAreaPrc[] SAreas
		{
			// Returns a new array on each call, so changing it does not affect the level; use the
			// Add and Replace methods instead.
			get{ return sareas.ToArray();}
		}

		public override string ToString()
		{
			return this.PrcLevelName;
		}

		#region Методы

		public void AddSAreaPrc(SAreaPrc sareaPrc)
		{
			this.sareas.Add(sareaPrc);
		}

		/// <summary>
		/// Appends without checking for duplicates.
		/// </summary>
		public void AddSAreaPrc(ICollection<SAreaPrc> sareaPrcArray)
		{
			this.sareas.AddRange(sareaPrcArray);
		}

		public void ReplaceSAreaPrcList(ICollection<SAreaPrc> sareaPrcArray)
		{
			// The list is cleared before AddRange runs, so a null argument leaves it empty as well
			// as throwing.
			this.sareas.Clear();
			this.sareas.AddRange(sareaPrcArray);
		}

		#endregion
	}
}
