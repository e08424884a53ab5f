/*
 * Collects the answer items of one filled client form under a fixed key made of area, system and
 * result IDs. Items enter only through the add methods, which stamp that key onto each item, and
 * leave as a fresh array, so callers cannot change the list itself, though the items are shared.
 */
using System;
using System.Collections.Generic;

namespace QuaneRen.MP2003.Entities {
	[Serializable]
	public class LocalClientFormResult {
		private int sareaID;
		private int systemID;
		private int clientFormResultID;
		private int clientFormID;
		private int targetSystem;
		private DateTime fillTime;
		private int? clientID;

		private List<ClientFormResultItems> resultItems = new List<ClientFormResultItems>();

		public LocalClientFormResult(int sareaID, int systemID, int clientFormResultID) {
			this.sareaID = sareaID;
			this.systemID = systemID;
			this.clientFormResultID = clientFormResultID;
		}

		public int SAreaID { get { return sareaID; } }

		public int SystemID { get { return systemID; } }

		public int ClientFormResultID { get { return clientFormResultID; } }

		public int ClientFormID {
			get { return clientFormID; }
			set {clientFormID = value;}
		}

		public int TargetSystem {
			get { return targetSystem; }
			set { targetSystem = value; }
		}

		public int ItemsCount {
			get { return resultItems.Count; }
		}

		public DateTime FillTime {
			get { return fillTime; }
			set { fillTime = value; }
		}

		public int? ClientID {
			get { return clientID; }
			set { clientID = value; }
		}

		public ClientFormResultItems[] ResultItems {
			get { return resultItems.ToArray(); }
		}

		/// <summary>
		/// Mutates the caller's item before storing it; an item added to two results ends up
		/// carrying the second result's key.
		/// </summary>
		public void AddResultItem(ClientFormResultItems resultItem) {
			resultItem.SAreaID = SAreaID;
			resultItem.SystemID = SystemID;
			resultItem.ClientFormResultID = ClientFormResultID;
			resultItems.Add(resultItem);
		}

		/// <summary>
		/// The parameter hides the field of the same name; each element still passes through
		/// AddResultItem and is stamped.
		/// </summary>
		public void AddRangeResultItem(IEnumerable<ClientFormResultItems> resultItems) {
			foreach(var item in resultItems) {
				AddResultItem(item);
			}
		}
	}
}
