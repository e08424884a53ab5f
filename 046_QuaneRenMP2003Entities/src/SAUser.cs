/*
 * Holds a user's name, password, disabled and area-control flags, the IDs of the areas they belong
 * to, and a profile given either as an object or as its bare ID. ProfileId prefers the profile
 * object's ID when one is set, so assigning Profile changes it.
 */
using System;
using System.Collections.Generic;

namespace QuaneRen.MP2003.Entities {
	[Serializable]
	public class SAUser {
		private int id;
		private string password;
		private string name;
		private bool disabled;
		private SAUserProfile profile;
		private bool sareaControl;
		private int profileId;
		private List<int> sareas = new List<int>();

		/// <summary>
		/// Copies the given area IDs into the user's own list; List.AddRange throws
		/// ArgumentNullException if sareas is null.
		/// </summary>
		public SAUser(int id, string name, bool disabled, bool sareaControl, string password, ICollection<int> sareas, SAUserProfile profile) {
			this.id = id;
			this.name = name;
			this.disabled = disabled;
			this.profile = profile;
			this.sareaControl = sareaControl;
			this.password = password;
			this.sareas.AddRange(sareas);
		}

		public SAUser(int id, string name, bool disabled, bool sareaControl, string password, int profileId) {
			this.id = id;
			this.name = name;
			this.disabled = disabled;
			this.sareaControl = sareaControl;
			this.password = password;
			this.sareas.AddRange(sareas);
			this.profileId = profileId;
		}

		public int ProfileId {
			get { return profile != null ? profile.Id : profileId; }
		}

		public bool SareaControl {
			get { return sareaControl; }
		}

		public string Password {
			get { return password; }
		}

		/// <summary>
		/// Returns the live list, so a caller's changes alter this user.
		/// </summary>
		public List<int> Sareas {
			get { return sareas; }
		}

		public SAUserProfile Profile {
			get { return profile; }
			set { profile = value; }
		}

		public int Id {
			get { return id; }
		}

		public string Name {
			get { return name; }
		}

		public bool Disabled {
			get { return disabled; }
		}
	}
}
