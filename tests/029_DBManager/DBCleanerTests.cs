using System;
using System.Collections;
using System.Data;
using System.Threading;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.DBManager.Cleaner;
using QuaneRen.MP2003.Globals;
using QuaneRen.Tests.Firebird;
using Xunit;

namespace QuaneRen.Tests.DBManager
{
    public class DBCleanerTests : IClassFixture<FirebirdDbFixture>
    {
        private readonly Hashtable dbParams;

        public DBCleanerTests(FirebirdDbFixture fixture)
        {
            dbParams = fixture.Params;
        }

        [Fact]
        public void OldEventLogRowsArePurgedUnlessStillUnsent()
        {
            MPBaseMediator db = new MPBaseMediator();
            db.Open(dbParams);
            try
            {
                // (SEQ, EVENTTIME, EVENTCODE, UPDATENUM): codes 10000-99999 and 100000-145000 wait
                // for an update number before they go
                object[][] rows = {
                    new object[] { 1, "20000101000000", 5000, 0 },
                    new object[] { 2, "20000101000000", 12000, 0 },
                    new object[] { 3, "20000101000000", 12000, 1 },
                    new object[] { 4, DateTime.Now.ToString("yyyyMMddHHmmss"), 5000, 1 } };
                string[] fields = { "SEQ", "EVENTTIME", "EVENTCODE", "UPDATENUM" };
                foreach (object[] r in rows)
                {
                    QueryParamCollection pars = new QueryParamCollection();
                    for (int i = 0; i < fields.Length; i++)
                        pars.Add(new QueryParam("SYSLOG", fields[i], fields[i], r[i]));
                    db.ExecuteNonQuery(new PrepQuery(string.Format(
                        "insert into SYSLOG (SYSTEMID, SEQ, EVENTTIME, EVENTCODE, UPDATENUM) values (3, {0}SEQ, {0}EVENTTIME, {0}EVENTCODE, {0}UPDATENUM)",
                        QueryParam.ParamsPref), pars));
                }

                DBCleaner cleaner = new DBCleaner(RoleType.cashDesk);
                ManualResetEvent finished = new ManualResetEvent(false);
                cleaner.BaseCleaningFinished += delegate { finished.Set(); };
                cleaner.Start(30, 30, db, new ArrayList());
                Assert.True(finished.WaitOne(60000));

                DataTable left = db.GetDir("SYSLOG", 0, "SYSTEMID=3", "SEQ");
                Assert.Equal(new[] { 2, 4 }, new[] { Convert.ToInt32(left.Rows[0]["SEQ"]), Convert.ToInt32(left.Rows[1]["SEQ"]) });
                Assert.Equal(2, left.Rows.Count);
            }
            finally
            {
                db.Close();
            }
        }
    }
}
