using System;
using System.Collections;
using System.Data;
using System.IO;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.DataProviders.MSSqlCEDataProvider;
using QuaneRen.MP2003.Globals;
using Xunit;

namespace QuaneRen.Tests.SqlCe
{
    /// <summary>The SQL Compact provider on the SQLite replacement of System.Data.SqlServerCe.</summary>
    public class SqlCeProviderTests : IDisposable
    {
        private readonly string file = Path.Combine(Path.GetTempPath(), "sqlce_" + Guid.NewGuid().ToString("N") + ".sdf");
        private readonly Hashtable dbParams = new Hashtable();
        private readonly MPBaseMediator db = new MPBaseMediator();

        public SqlCeProviderTests()
        {
            dbParams[DBConst.dbType] = "SQLCE2005";
            dbParams[DBConst.dbName] = file;
            db.CreateDatabase(dbParams);
            db.Open(dbParams, false, false);
            db.ExecuteNonQuery("create table DOC (DOCID int not null primary key, NAME nvarchar(10), DELFLAG smallint, UPDATENUM int)");
            db.ExecuteNonQuery("create unique index DOC_PK on DOC (DOCID)");
            db.ExecuteNonQuery("create table PKHOLDER (TABLENAME nvarchar(31) not null, FIELDNAME nvarchar(31) not null, LASTPK int, primary key (TABLENAME, FIELDNAME))");
        }

        public void Dispose()
        {
            db.Close();
            File.Delete(file);
        }

        private DataTable Doc(params object[][] rows)
        {
            DataTable t = db.GetDirSchema("DOC");
            t.Columns["NAME"].MaxLength = -1;
            foreach (object[] r in rows) t.Rows.Add(r);
            return t;
        }

        [Fact]
        public void FactoryOpensTheFileDatabaseAndWritesThroughUpdateDir()
        {
            Assert.Equal(DBType.SQLCE2005, db.GetEngineType());
            Assert.True(File.Exists(file));
            Assert.True(db.HasDir("doc"));

            Assert.Equal(2, db.UpdateDir(Doc(new object[] { 1, "first", 0, 0 }, new object[] { 2, "a name too long", 0, 0 })));
            DataTable back = db.GetDir("DOC", 0, "", "DOCID");
            Assert.Equal("first", back.Rows[0]["NAME"]);
            Assert.Equal("a name too", back.Rows[1]["NAME"]);
            Assert.Equal("DOCID", back.PrimaryKey[0].ColumnName);
            Assert.Single(db.GetDir("DOC", 1).Rows);
        }

        [Fact]
        public void RolledBackTransactionLeavesNoRow()
        {
            db.BeginTransaction();
            db.UpdateDir(Doc(new object[] { 5, "gone", 0, 0 }));
            db.EndTransaction(false);

            Assert.Empty(db.GetDir("DOC").Rows);
        }

        [Fact]
        public void DirectWritesSeekThePrimaryKeyIndex()
        {
            MSSqlCEDB ce = new MSSqlCEDB();
            ce.Open(dbParams, false, false);
            try
            {
                DataTable schema = ce.GetDirSchema("DOC");
                ce.DirectInsert(Doc(new object[] { 7, "seven", 0, 0 }), schema);
                ce.DirectUpdate(Doc(new object[] { 7, "SEVEN", 0, 1 }, new object[] { 8, "eight", 0, 0 }), "DOC_PK", schema);

                DataTable seven = ce.DirectLoad("DOC", "DOC_PK", 7);
                Assert.Equal("SEVEN", seven.Rows[0]["NAME"]);
                Assert.Equal(1, Convert.ToInt32(seven.Rows[0]["UPDATENUM"]));
                Assert.Single(ce.DirectLoad("DOC", "DOC_PK", 8).Rows);
                Assert.Empty(ce.DirectLoad("DOC", "DOC_PK", 9).Rows);
            }
            finally
            {
                ce.Close();
            }
        }

        [Fact]
        public void SecondOpenIsRefusedAndLeavesTheConnectionOpen()
        {
            MSSqlCEDB ce = new MSSqlCEDB();
            ce.Open(dbParams, false, false);
            try
            {
                Assert.Throws<MPDbException>(() => ce.Open(dbParams, false, false));
                Assert.True(ce.IsOpened());
            }
            finally
            {
                ce.Close();
            }
        }

        [Fact]
        public void ReservePKCountsOnFromTheHolder()
        {
            db.ExecuteNonQuery("insert into PKHOLDER values ('DOC', 'DOCID', 10)");

            Assert.Equal(new[] { 11, 12 }, db.ReservePK("DOC", "DOCID", 2));
            Assert.Throws<MPDbException>(() => db.ReservePK("NONE", "ID", 1));
        }
    }
}
