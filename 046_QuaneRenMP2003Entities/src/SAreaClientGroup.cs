/*
 * Links a client group in one area to an optional discount and bonus, loading each by ID on first
 * read through the loader; the loader is not serialized, so a deserialized copy keeps its IDs but
 * has only the objects already loaded or assigned.
 */
namespace QuaneRen.MP2003.Entities {
	using System;

	[Serializable]
	public class SAreaClientGroup {
		private int sareaID;
		private int clientGroupID;
		private int? discID;
		private int? bonusID;

		[NonSerialized]
		private IClientGroupLoader clientGroupLoader;
		private Disc discont;
		private Bonus bonus;

		public SAreaClientGroup(
			int sareaID
			, int clientGroupID
			, int? discID
			, int? bonusID
			, IClientGroupLoader clientGroupLoader) {

			this.sareaID = sareaID;
			this.clientGroupID = clientGroupID;
			this.discID = discID;
			this.bonusID = bonusID;

			this.clientGroupLoader = clientGroupLoader;
		}

		public int ClientGroupID {
			get {
				return clientGroupID;
			}
		}

		public int SAreaID {
			get {
				return sareaID;
			}
		}

		public int? DiscID {
			get {
				if(discont != null) {
					return discont.DiscID;
				} else {
					return discID;
				}
			}
		}

		public Disc Discont {
			get {
				if((discont == null) && (clientGroupLoader != null) && discID.HasValue) {
					discont = clientGroupLoader.GetDiscont(discID.Value);
				}
				return discont;
			}
			set {
				discont = value;
			}
		}

		/// <summary>
		/// Reports the loaded or assigned bonus's ID if there is one, else the constructor's ID;
		/// setting Bonus to null returns it to that ID and lets the getter fetch again.
		/// </summary>
		public int? BonusID {
			get {
				if(bonus != null) {
					return bonus.BonusID;
				} else {
					return bonusID;
				}
			}
		}

		public Bonus Bonus {
			get {
				if((bonus == null) && (clientGroupLoader != null) && bonusID.HasValue) {
					bonus = clientGroupLoader.GetBonus(bonusID.Value);
				}
				return bonus;
			}
			set {
				bonus = value;
			}
		}
	}
}
