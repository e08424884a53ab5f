/*
 * Identifies a client by a numeric ID and a trimmed area string, with value equality so instances
 * can serve as dictionary keys. Equality compares both fields, and the hash comes from Key, which
 * is built from the same two fields.
 */
using System;

namespace QuaneRen.MP2003.Globals
{
	/// <summary>
	/// Summary description for ClientKey.
	/// </summary>
	public sealed class ClientKey
	{
		#region Members and variables

		private int clientID;
		private string sareaID = "";

		#endregion

		#region ctor's

		public ClientKey(int curClientID, string curSAreaID)
		{
			clientID = curClientID;
			// A null area ID throws here when Trim is called.
			sareaID = curSAreaID.Trim();
		}

		#endregion

		#region Properties

		public int ClientID
		{
			get{ return clientID; }
			set {clientID = value; }
		}

		public string SAreaID
		{
			get{ return sareaID.Trim(); }
			// The setter stores the value trimmed, so Key, GetHashCode and Equals all use the
			// same text.
			set {sareaID = value.Trim(); }
		}

		public string Key
		{
			get
			{
				// An ID of zero with an empty area yields an empty key; otherwise, ID 5 with area
				// "AB" gives "5#AB".
				if(clientID == 0 && sareaID.Length == 0)
					return "";
				return String.Format("{0}#{1}", clientID, sareaID);
			}
		}

		#endregion

		#region Methods

		public override string ToString()
		{
			return this.Key;
		}

		public ClientKey Copy()
		{
			return new ClientKey(clientID, sareaID);
		}

		public override bool Equals(object obj)
		{
			if(obj == null) return false;
			if(this.GetType() != obj.GetType()) return false;
			ClientKey arg2 = (ClientKey)obj;

			// The area comparison is case-sensitive.
			if(this.ClientID != arg2.ClientID || this.SAreaID != arg2.SAreaID) return false;

			return true;
		}

		public static bool operator == (ClientKey obj1, ClientKey obj2)
		{
			return Object.Equals(obj1, obj2);
		}

		public static bool operator != (ClientKey obj1, ClientKey obj2)
		{
			return !(obj1 == obj2);
		}

		public override int GetHashCode()
		{
			return this.Key.GetHashCode();
		}

		#endregion
	}
}
