using FirebirdSql.Data.FirebirdClient;

namespace QuaneRen.MP2003.DataProviders.FirebirdDataProvider
{
	/// <summary>
	/// Locates a column by index and records whether it belongs to the primary key.
	/// </summary>
	internal struct ColInfo
	{
		public int index;
		public bool isPrimaryKey;
	}

	/// <summary>
	/// Carries the Firebird type of a base column; Precision and Scale are only meaningful when
	/// hasPrecision is true.
	/// </summary>
	internal struct BaseColTypeInfo
	{
		public int ordinal;
		public string fieldName;
		public FbDbType DataType;
		public bool hasPrecision;
		public byte Precision;
		public byte Scale;
		public int MaxLength;
	}

	/// <summary>
	/// Connection state passed between calls; dbTrans is only meaningful while inTransaction is
	/// true.
	/// </summary>
	internal struct ConnectionParam
	{
		public bool inTransaction;
		public FbConnection dbConn;
		public FbTransaction dbTrans;
		public int dbTimeout;
	}
}
