namespace QuaneRen.MP2003.Globals {
	
	/// <summary>
	/// Numeric values may be stored in settings, so keep existing numbers unchanged when adding
	/// engines.
	/// </summary>
	public enum DBType {
		/// <summary>
		/// No engine (a provider that is not connected)
		/// </summary>
		NO_DB=0,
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
		dbMySql=9,
		ODBC=10,
		ODBCDispConnection=11,
		MSQuery=12,
		MQSLSocket=13,
		MSQLTCI=14,
		MSQLODBCSocket=15,
		// Names the callers use for the engines above; each stands for the same number, so any of
		// them stored in settings parses back to the same engine.
		SQLServer=dbMSSqlServer2000,
		MSSQL=dbMSSqlServer2000,
		MSSQL2000=dbMSSqlServer2000,
		MSSQLServer=dbMSSqlServer2000,
		MsSqlServer=dbMSSqlServer2000,
		msSql=dbMSSqlServer2000,
		dbMSSql=dbMSSqlServer2000,
		DbSqlServer=dbMSSqlServer2000,
		Firebird=dbFirebird,
		Firebird2=dbFirebird,
		FB=dbFirebird,
		FB25SSLoc=dbFirebird,
		DbFirebird=dbFirebird,
		InterBase=dbFirebird,
		DbdBase=dbDBFOleDB,
		Oracle=dbOracle,
		DbOracle=dbOracle,
		SqlCE=dbMSSqlCE2005,
		SQLCE2005=dbMSSqlCE2005,
		DbSqlCe=dbMSSqlCE2005
	}
}
