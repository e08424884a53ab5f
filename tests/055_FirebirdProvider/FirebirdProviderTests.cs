using System;
using System.Collections;
using System.Data;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.DataProviders.FirebirdDataProvider;
using QuaneRen.MP2003.Globals;
using Xunit;

namespace QuaneRen.Tests.Firebird
{
    /// <summary>One database made from db/firebird for the whole class, dropped at the end.</summary>
    public class FirebirdDbFixture : IDisposable
    {
        public readonly Hashtable Params;

        public FirebirdDbFixture()
        {
            Params = FirebirdTestDb.Params(FirebirdTestDb.Create("provider"));
        }

        public void Dispose()
        {
            new MPBaseMediator().DeleteDatabase(Params);
        }
    }

    public class FirebirdProviderTests : IClassFixture<FirebirdDbFixture>, IDisposable
    {
        private readonly MPBaseMediator db = new MPBaseMediator();
        private readonly Hashtable dbParams;

        public FirebirdProviderTests(FirebirdDbFixture fixture)
        {
            dbParams = fixture.Params;
            db.Open(fixture.Params);
        }

        public void Dispose()
        {
            db.Close();
        }

        private static PrepQuery Insert(string table, string field, int lastPK)
        {
            QueryParamCollection pars = new QueryParamCollection();
            pars.Add(new QueryParam(DBConst.PkHolder.TableName, DBConst.PkHolder.pkTableName, "t", table));
            pars.Add(new QueryParam(DBConst.PkHolder.TableName, DBConst.PkHolder.pkFieldName, "f", field));
            pars.Add(new QueryParam(DBConst.PkHolder.TableName, DBConst.PkHolder.lastPK, "l", lastPK));
            char p = QueryParam.ParamsPref;
            return new PrepQuery(string.Format("insert into PKHOLDER (TABLENAME, FIELDNAME, LASTPK) values ({0}t, {0}f, {0}l)", p), pars);
        }

        private DataTable SelectHolder(string table)
        {
            QueryParamCollection pars = new QueryParamCollection();
            pars.Add(new QueryParam("t", DbType.AnsiString, 31, 0, 0, table));
            PrepQuery q = new PrepQuery(string.Format("select * from PKHOLDER where TABLENAME={0}t", QueryParam.ParamsPref), pars);
            return ((IMPDataBase)db).GetDir(q, true);
        }

        [Fact]
        public void ParameterisedCommandRunsAndReadsBack()
        {
            Assert.Equal(1, db.ExecuteNonQuery(Insert("ART", "ARTID", 41)));

            DataTable res = SelectHolder("ART");
            Assert.Single(res.Rows);
            Assert.Equal(41, Convert.ToInt32(res.Rows[0]["LASTPK"]));
            Assert.Equal(DBType.dbFirebird, db.GetEngineType());
        }

        [Fact]
        public void RolledBackTransactionLeavesNoRow()
        {
            db.BeginTransaction();
            Assert.True(db.InTransaction());
            db.ExecuteNonQuery(Insert("ROLLED", "ID", 1));
            Assert.Single(SelectHolder("ROLLED").Rows);
            db.EndTransaction(false);

            Assert.False(db.InTransaction());
            Assert.Empty(SelectHolder("ROLLED").Rows);
            Assert.Throws<MPDbException>(() => db.EndTransaction(true));
        }

        [Fact]
        public void ReservePKHandsOutConsecutiveKeysFromTheHolder()
        {
            db.ExecuteNonQuery(Insert("CLIENT", "CLIENTID", 100));

            Assert.Equal(new[] { 101, 102, 103 }, db.ReservePK("client", "clientid", 3));
            Assert.Equal(104, db.ReservePK("CLIENT", "CLIENTID"));
            Assert.Throws<MPDbException>(() => db.ReservePK("NOSUCH", "ID", 1));
            Assert.Throws<MPDbException>(() => db.ReservePK("CLIENT", "CLIENTID", 0));
        }

        [Fact]
        public void SyncKeysRaisesTheHolderToTheTablesMaximum()
        {
            db.ExecuteNonQuery(Insert("SYSLOG", "SEQ", 0));
            db.SaveToSysLog(7, 1, 2, 300, "started");
            db.SaveToSysLog(7, 1, 2, 301, "stopped");

            db.SyncKeys();

            DataTable log = db.GetDir("SYSLOG", 0, "SYSTEMID=7", "SEQ");
            Assert.Equal(2, log.Rows.Count);
            Assert.Equal("stopped", log.Rows[1]["EVENTDATA"]);
            Assert.Equal(Convert.ToInt32(log.Rows[1]["SEQ"]), Convert.ToInt32(SelectHolder("SYSLOG").Rows[0]["LASTPK"]));
        }

        [Fact]
        public void UpdateDirInsertsNewRowsAndUpdatesChangedOnes()
        {
            DataTable dir = db.GetDirSchema("PKHOLDER");
            dir.Rows.Add("GOODS", "GOODSID", 5);
            dir.Rows.Add("GOODS", "PACKID", 6);
            Assert.Equal(2, db.UpdateDir(dir));

            dir.Rows[1]["LASTPK"] = 60;
            Assert.Equal(1, db.UpdateDir(dir));
            DataTable back = db.GetDir("PKHOLDER", 0, "TABLENAME='GOODS'", "FIELDNAME");
            Assert.Equal(new object[] { 5, 60 }, new object[] { back.Rows[0]["LASTPK"], back.Rows[1]["LASTPK"] });

            Assert.Equal(2, db.ClearDir(back, false));
        }

        [Fact]
        public void UpdateDirWritesDatesDecimalsAndTextBlobs()
        {
            db.ExecuteNonQuery("create table TYPED (ID integer not null primary key, PRICE numeric(15,2), D date, TS timestamp, NOTE blob sub_type text, Q double precision)");
            DataTable t = db.GetDirSchema("TYPED");
            object[] row = { 1, 12.34m, new DateTime(2020, 1, 2), new DateTime(2020, 1, 2, 3, 4, 5), "long text", 0.5 };
            t.Rows.Add(row);

            Assert.Equal(1, db.UpdateDir(t));
            Assert.Equal(row, db.GetDir("TYPED").Rows[0].ItemArray);
        }

        [Fact]
        public void UpdateDirWritesTimeAndBooleanColumns()
        {
            db.ExecuteNonQuery("create table TIMED (ID integer not null primary key, T time, B boolean)");
            DataTable t = db.GetDirSchema("TIMED");
            object[] row = { 1, new TimeSpan(3, 4, 5), true };
            t.Rows.Add(row);

            Assert.Equal(1, db.UpdateDir(t));
            Assert.Equal(row, db.GetDir("TIMED").Rows[0].ItemArray);
        }

        [Fact]
        public void DoubleColumnTypeHasItsClrType()
        {
            Type helper = typeof(FirebirdDB).Assembly.GetType("QuaneRen.MP2003.DataProviders.FirebirdDataProvider.FireBirdBaseHelper");
            Assert.Equal(typeof(double), helper.GetMethod("GetTypeBySql").Invoke(null, new object[] { FirebirdSql.Data.FirebirdClient.FbDbType.Double }));
        }

        [Fact]
        public void UpdateDirStoresNumbersGivenForTextColumns()
        {
            db.ExecuteNonQuery("create table CODES (ID integer not null primary key, CODE varchar(20))");
            DataTable t = new DataTable("CODES");
            t.Columns.Add("ID", typeof(int));
            t.Columns.Add("CODE", typeof(int));
            t.Rows.Add(1, 4600);

            Assert.Equal(1, db.UpdateDir(t));
            t.Rows[0]["CODE"] = 4601;
            Assert.Equal(1, db.UpdateDir(t));
            Assert.Equal("4601", db.GetDir("CODES").Rows[0]["CODE"]);
        }

        [Fact]
        public void ReadStreamReturnsBatchesUntilEof()
        {
            for (int i = 0; i < 5; i++)
                db.SaveToDataSyncLog(9, i, "batch" + i);

            db.OpenReadStream(SyncConst.DataSyncLog.TableName, "SYSTEMID=9", "SEQ", "", false);
            bool isEof;
            Assert.Equal(3, db.ReadRecords(3, out isEof).Rows.Count);
            Assert.False(isEof);
            DataTable rest = db.ReadRecords(3, out isEof);
            db.FinishReading();
            Assert.True(isEof);
            Assert.Equal("batch4", rest.Rows[1]["SYNCDATA"]);
        }

        [Fact]
        public void ReadingWithMarkSetsTheUpdateNumberOfTheRowsRead()
        {
            db.SaveToDataSyncLog(11, 1, "first");
            db.SaveToDataSyncLog(12, 1, "other");

            DataTable read = db.GetDir(SyncConst.DataSyncLog.TableName, "SYSTEMID=11", "", "", true);

            Assert.Equal(0, Convert.ToInt32(read.Rows[0]["UPDATENUM"]));
            Assert.Equal(1, Convert.ToInt32(db.GetDir(SyncConst.DataSyncLog.TableName, 0, "SYSTEMID=11", "").Rows[0]["UPDATENUM"]));
            Assert.Equal(0, Convert.ToInt32(db.GetDir(SyncConst.DataSyncLog.TableName, 0, "SYSTEMID=12", "").Rows[0]["UPDATENUM"]));
            Assert.False(db.InTransaction());
        }

        [Fact]
        public void SecondOpenIsRefusedAndLeavesTheConnectionOpen()
        {
            FirebirdDB fb = new FirebirdDB();
            fb.Open(dbParams, false, false);
            try
            {
                Assert.Throws<MPDbException>(() => fb.Open(dbParams, false, false));
                Assert.True(fb.IsOpened());
            }
            finally
            {
                fb.Close();
            }
        }

        [Fact]
        public void SchemaProviderNamesThePrimaryKey()
        {
            ISchemaProvider schema = db.CreateSchemaProvider();
            Assert.StartsWith("INTEG_", schema.LoadPKName("PKHOLDER"));
            Assert.Equal("", schema.LoadPKName("NOSUCHTABLE"));
            Assert.True(db.HasDir("syslog"));
            Assert.False(db.HasDir("NOSUCHTABLE"));
        }
    }
}
