/*
 * Serializable connection settings: engine type, server location, database name, login, password.
 */
using System;

namespace QuaneRen.MP2003.Globals {

	[Serializable]
	public	struct DBParam {
		public QuaneRen.MP2003.Globals.DBType DBType;
		public string ServerLocation;
		public string	DBName;
		public string	Login;
		public string Password;
	}
}
