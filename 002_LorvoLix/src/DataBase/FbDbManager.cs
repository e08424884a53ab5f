/*
 * Keeps a single counter value in the Firebird table REPORTINFO, in the row whose REPORTID is
 * 1001. The constructor builds the connection string from FileSettings and immediately makes sure
 * the table exists, so an unreachable or missing database throws from the constructor. Each public
 * call opens the shared connection, runs its commands and closes the connection in finally. Two
 * calls running at once on one instance would both open the same connection object.
 */
using System.Data.Common;
using FirebirdSql.Data.FirebirdClient;
using QuaneRen.Globals;

namespace LorvoLix.DataBase
{
    public class FbDbManager : IDbManager
    {
        private readonly FbConnection _fb;

        private const int ReportId = 1001;

        public FbDbManager()
        {
            var conStr = string.Format("data source={0};initial catalog={1};user id={2};password={3};dialect=3;pooling=True;character set=UNICODE_FSS",
                                       FileSettings.GetString("srvLocation"),
                                       FileSettings.GetString("dbNameFB"),
                                       FileSettings.GetString("loginFB"),
                                       FileSettings.GetString("pswFB"));
            _fb = new FbConnection(conStr);

            CreateTable();
        }

        /// <summary>
        /// Any row from the system relations query (user tables only, SYSTEM_FLAG 0) means the
        /// table exists. The CREATE uses the column type MP_ID, which must already be defined in
        /// the database; otherwise the statement fails and the exception escapes the constructor.
        /// </summary>
        private void CreateTable()
        {
            try
            {
                var isTableExist = false;
                _fb.Open();
                using (var command = new FbCommand("select RDB$RELATION_NAME from RDB$RELATIONS where (RDB$SYSTEM_FLAG = 0) AND RDB$RELATION_NAME = 'REPORTINFO' order by RDB$RELATION_NAME", _fb))
                using (FbDataReader dr = command.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        isTableExist = true;
                    }
                }
                if (!isTableExist)
                {
                    using (var command = new FbCommand("CREATE TABLE REPORTINFO ( REPORTID MP_ID NOT NULL, REPORTNUMBER MP_ID NOT NULL)", _fb))
                        command.ExecuteNonQuery();
                }
            }
            finally
            {
                if (_fb.State != System.Data.ConnectionState.Closed)
                {
                    _fb.Close();
                }
            }
        }

        /// <summary>
        /// Returns the stored value, or -1 when the row is missing or NULL. In that case it stores
        /// 1 and returns 1, so the first call on an empty table yields 1 and creates the row. If
        /// several rows share the id, the last one read wins. The connection is closed before
        /// SetCounterNumber reopens it.
        /// </summary>
        public int GetCounterNumber()
        {
            var reportNumber = -1;
            try
            {
                _fb.Open();
                using (var command = new FbCommand("SELECT REPORTNUMBER  FROM REPORTINFO  WHERE REPORTID = @REPORTID", _fb))
                {
                    command.Parameters.AddWithValue("@REPORTID", ReportId);

                    using (FbDataReader dr = command.ExecuteReader())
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
                if (_fb.State != System.Data.ConnectionState.Closed)
                {
                    _fb.Close();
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
        /// Tries an UPDATE first and runs the INSERT only when the UPDATE touched zero rows, so
        /// repeated calls keep one row for id 1001 rather than adding new ones.
        /// </summary>
        public void SetCounterNumber(int reportNumber)
        {
            try
            {
                _fb.Open();

                using (var command = new FbCommand("UPDATE REPORTINFO  SET REPORTNUMBER = @REPORTNUMBER WHERE REPORTID = @REPORTID ", _fb))
                {
                    command.Parameters.AddWithValue("@REPORTID", ReportId);
                    command.Parameters.AddWithValue("@REPORTNUMBER", reportNumber);
                    var rows = command.ExecuteNonQuery();
                    if (rows == 0)
                    {
                        using (var command1 = new FbCommand("INSERT INTO REPORTINFO(REPORTID, REPORTNUMBER) VALUES (@REPORTID, @REPORTNUMBER)", _fb))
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
                if (_fb.State != System.Data.ConnectionState.Closed)
                {
                    _fb.Close();
                }
            }
        }
    }
}
