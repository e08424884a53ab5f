/*
 * Stores the same single counter as the Firebird manager, but in SQL Server: table REPORTINFO, row
 * REPORTID 1001. Settings come from the FileSettings keys ending in MSSQL. The constructor checks
 * for the table immediately, so an unreachable server throws there, and the 600-second connection
 * timeout sets how long that wait can last. One SqlConnection is reused; every call opens it and
 * then closes it in finally, even when a command throws.
 */
using System.Data;
using System.Data.SqlClient;
using QuaneRen.Globals;

namespace LorvoLix.DataBase
{
    public class MsSqlDbManager : IDbManager
    {
        private readonly SqlConnection _db;

        private const int ReportId = 1001;

        public MsSqlDbManager()
        {
            _db = new SqlConnection(
                string.Format(
                    "Data Source={0};Initial Catalog={1};User Id={2};Password={3};Connection Timeout=600",
                    FileSettings.GetString("srvLocationMSSQL"),
                    FileSettings.GetString("dbNameMSSQL"),
                    FileSettings.GetString("loginMSSQL"),
                    FileSettings.GetString("pswMSSQL")));

            CreateTable();
        }

        /// <summary>
        /// information_schema.tables is matched on the table name alone, so a REPORTINFO in any
        /// schema counts as present. MP_ID has to exist as a type in the database for the CREATE to
        /// succeed; otherwise the SqlException escapes the constructor.
        /// </summary>
        private void CreateTable()
        {
            try
            {
                var isTableExist = false;
                _db.Open();

                using (
                    var command = new SqlCommand(
                        "SELECT TABLE_NAME FROM information_schema.tables WHERE TABLE_NAME = 'REPORTINFO'", _db))
                using (SqlDataReader dr = command.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        isTableExist = true;
                    }
                }
                if (!isTableExist)
                {
                    using (
                        var command = new SqlCommand(
                            "CREATE TABLE REPORTINFO ( REPORTID MP_ID NOT NULL, REPORTNUMBER MP_ID NOT NULL)", _db))
                        command.ExecuteNonQuery();
                }
            }
            finally
            {
                if (_db.State != ConnectionState.Closed)
                {
                    _db.Close();
                }
            }
        }

        /// <summary>
        /// A missing row and a NULL value both map to -1, and a stored -1 does too. That -1 is
        /// replaced by 1 and written back, so this method never returns -1. If several rows match,
        /// the reader loop keeps the last row's value.
        /// </summary>
        public int GetCounterNumber()
        {
            var reportNumber = -1;
            try
            {
                _db.Open();

                using (
                    var command = new SqlCommand(
                        "SELECT REPORTNUMBER  FROM REPORTINFO  WHERE REPORTID = @REPORTID", _db))
                {
                    command.Parameters.AddWithValue("@REPORTID", ReportId);

                    using (SqlDataReader dr = command.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            reportNumber = dr.IsDBNull(0) ? -1 : dr.GetInt32(0);
                        }
                    }
                }
            }
            finally
            {
                if (_db.State != ConnectionState.Closed)
                {
                    _db.Close();
                }
            }

            if (reportNumber == -1)
            {
                reportNumber = 1;
                SetCounterNumber(reportNumber);
            }
            return reportNumber;
        }

        /// <summary>
        /// Acts as update-or-insert in two statements: i counts the rows the UPDATE changed, and
        /// only a count of 0 leads to the INSERT. For example, the first save of 5 on an empty
        /// table updates nothing and inserts (1001, 5); the next save of 6 updates that row.
        /// </summary>
        public void SetCounterNumber(int reportNumber)
        {
            try
            {
                _db.Open();

                using (
                    var command = new SqlCommand(
                        "UPDATE REPORTINFO  SET REPORTNUMBER = @REPORTNUMBER WHERE REPORTID = @REPORTID ", _db))
                {
                    command.Parameters.AddWithValue("@REPORTID", ReportId);
                    command.Parameters.AddWithValue("@REPORTNUMBER", reportNumber);
                    int i = command.ExecuteNonQuery();
                    if (i == 0)
                    {
                        using (
                            var command1 = new SqlCommand(
                                "INSERT INTO REPORTINFO(REPORTID, REPORTNUMBER) VALUES (@REPORTID, @REPORTNUMBER)", _db))
                        {
                            command1.Parameters.AddWithValue("@REPORTID", ReportId);
                            command1.Parameters.AddWithValue("@REPORTNUMBER", reportNumber);
                            command1.ExecuteNonQuery();
                        }
                    }
                }
            }
            finally
            {
                if (_db.State != ConnectionState.Closed)
                {
                    _db.Close();
                }
            }
        }
    }
}
