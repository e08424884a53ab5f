/*
 * Holds a client group's settings and links it to an optional discount and bonus by ID, fetching
 * each object on first read through a loader passed to the constructor. The loader is not
 * serialized, so a deserialized copy keeps its stored IDs but has only the objects already fetched
 * or assigned.
 */
namespace QuaneRen.MP2003.Entities {
	using System;

	[Serializable]
	public class ClientGroup {
		private int clientGroupID;
		private string clientGroupName;
		private bool clientGroupManual;
		private int clientGroupType;
		private int? discID;
		private int? bonusID;

		[NonSerialized]
		private IClientGroupLoader clientGroupLoader;
		private Disc discont;
		private Bonus bonus;

		public ClientGroup(int clientGroupID, int? discID, int? bonusID, IClientGroupLoader clientGroupLoader) {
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

		public string ClientGroupName {
			get {
				return clientGroupName;
			}
			set {
				clientGroupName = value;
			}
		}

		public bool ClientGroupManual {
			get {
				return clientGroupManual;
			}
			set {
				clientGroupManual = value;
			}
		}

		public int ClientGroupType {
			get {
				return clientGroupType;
			}
			set {
				clientGroupType = value;
			}
		}

		/// <summary>
		/// Reports the loaded or assigned discount's ID when one exists, else the ID given at
		/// construction; assigning a different Disc changes this value.
		/// </summary>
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
				// Fetches only once: after a non-null result is cached, later reads skip the
				// loader, while a null result or a missing ID leaves this returning null. Bonus
				// below works the same way.
				if((discont == null) && (clientGroupLoader != null) && discID.HasValue) {
					discont = clientGroupLoader.GetDiscont(discID.Value);
				}
				return discont;
			}
			set {
				discont = value;
			}
		}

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

		public override string ToString() {
			return ClientGroupName;
		}
	}
}
