/*
 * Describes a discount whose ID is fixed at construction, while name, value, condition, time and
 * date are kept as plain strings with no parsing or checks, plus a manual-input flag; unset
 * strings stay null.
 */
namespace QuaneRen.MP2003.Entities {
	using System;

	[Serializable]
	public class Disc {
		private int  discID;
		private string discName;
		private string discVal;
		private string discCond;
		private string discTime;
		private string discDate;
		private bool discManualInp;

		public Disc(int discID) {			
			this.discID  = discID;
		}

		public bool DiscManualInp {
			get {return this.discManualInp;}
			set {this.discManualInp = value;}
		}

		public string DiscDate {
			get {return this.discDate;}
			set {this.discDate = value;}
		}

		public string DiscTime {
			get {return this.discTime;}
			set {this.discTime = value;}
		}

		public string DiscCond {
			get {return this.discCond;}
			set {this.discCond = value;}
		}

		public string DiscVal {
			get {return this.discVal;}
			set {this.discVal = value;}
		}

		public string DiscName {
			get {return this.discName;}
			set {this.discName = value;}
		}

		/// <summary>
		/// ClientGroup and SAreaClientGroup read this to report the ID of a loaded discount.
		/// </summary>
		public int DiscID {
			get {return this.discID;}
		}
	}
}
