using System.Data;
using System.Data.SqlServerCe;

namespace QuaneRen.MP2003.DataProviders.MSSqlCEDataProvider
{
    /// <summary>
    /// Thông tin kết nối cơ sở dữ liệu
    /// </summary>
	internal struct ConnectionParam
	{
        /// <summary>
        /// Trạng thái giao dịch
        /// </summary>
		public bool inTransaction;

        /// <summary>
        /// Đối tượng kết nối
        /// </summary>
		public SqlCeConnection dbConn;

        /// <summary>
        /// Đối tượng giao dịch
        /// </summary>
		public SqlCeTransaction dbTrans;
	}

    /// <summary>
    /// Thông tin mô tả các cột dữ liệu
    /// </summary>
	internal struct BaseColTypeInfo
	{
        /// <summary>
        /// Chỉ số vị tự trong bảng
        /// </summary>
		public int ordinal;

        /// <summary>
        /// Tên trường dữ liệu
        /// </summary>
		public string fieldName;

        /// <summary>
        /// kiểu dữ liệu
        /// </summary>
		public SqlDbType DataType;

		/// <summary>
		/// Marks whether Precision and Scale apply to this column; when false those two bytes carry
		/// no meaning for its type.
		/// </summary>
		public bool hasPrecision;

		public byte Precision;

		public byte Scale;

		/// <summary>
		/// Column size taken from the table schema, used together with DataType to describe the
		/// column.
		/// </summary>
		public int MaxLength;
	}

	/// <summary>
	/// Position of a column and whether it belongs to the primary key.
	/// </summary>
	internal struct ColInfo
	{
		public int index;

        public bool isPrimaryKey;
	}
}
