namespace QuaneRen.MP2003.Globals {
	
	/// <summary>
	/// Numeric values may be stored in settings, so keep existing numbers unchanged when adding
	/// engines.
	/// </summary>
	public enum DBType {
		/// <summary>
		/// Microsoft SQL Server version 2000
		/// </summary>
		dbMSSqlServer2000=1,
		/// <summary>
		/// Firebird build 1.5
		/// </summary>
		dbFirebird=2,
		/// <summary>
		/// Microsoft OLE DB (Dbase and another database types)
		/// </summary>
		dbOleDB=3,
		/// <summary>
		/// Microsoft OLE DB (Paradox database type)
		/// </summary>
		dbDBFOleDB=4,
		/// <summary>
		/// Data Server connection type (MP2005DS10 minimum)
		/// </summary>
		dbDataServer=5,
		/// <summary>
		/// Oracle database
		/// </summary>
		dbOracle=6,
		/// <summary>
		/// Microsoft SQL Server 2005 Compact Edition
		/// </summary>
		dbMSSqlCE2005=7,
		/// <summary>
		/// IBM DB2
		/// </summary>
		dbIBMDB2=8,
		/// <summary>
		/// MySql
		/// </summary>
		dbMySql=9
	}
}
