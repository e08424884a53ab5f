/*
 * Names a user profile and maps privilege numbers to allowed flags.
 */
using System;
using System.Collections.Generic;

namespace QuaneRen.MP2003.Entities {
	[Serializable]
	public class SAUserProfile {
		private int id;
		private string name;
		private Dictionary<int, bool> userPrivileges = new Dictionary<int, bool>();

		public SAUserProfile(int id, string name, IDictionary<int, bool> userPrivileges) {
			this.id = id;
			this.name = name;
			// Copies the dictionary, so later changes to the caller's map do not reach the
			// profile; a null map throws ArgumentNullException.
			this.userPrivileges = new Dictionary<int, bool>(userPrivileges);
		}

		public SAUserProfile(int id, string name) {
			this.id = id;
			this.name = name;
		}

		public int Id {
			get { return id; }
		}

		public string Name {
			get { return name; }
		}

		public Dictionary<int, bool> UserPrivileges {
			get { return userPrivileges; }
		}
	}
}
