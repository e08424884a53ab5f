/*
 * Declares value holders with public fields: a column's position and primary-key flag, a column's
 * SQL Server type with optional precision, scale and maximum length, and a connection with its
 * transaction, transaction flag and timeout.
 */
using System.Data.SqlClient;
using System.Data;
using System.Data.Common;
using Mp = QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.DataProviders.MSSqlDataProvider
{
    #region utils
    internal struct ColInfo
    {
        public int index;
        public bool isPrimaryKey;
    }
    #endregion

    internal struct BaseColTypeInfo
    {
        public int ordinal;
        public string fieldName;
        public SqlDbType DataType;
        public bool hasPrecision;
        public byte Precision;
        public byte Scale;
        public int MaxLength;
    }
    internal struct ConnectionParam
    {
        public bool inTransaction;
        public SqlConnection dbConn;
        public SqlTransaction dbTrans;
        public int dbTimeout;
    }
}
