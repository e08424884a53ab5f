using System;
using System.Collections;
using System.Data;
using System.IO;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.DBManager.Updater;
using QuaneRen.MP2003.Globals;
using QuaneRen.Tests.Firebird;
using Xunit;

namespace QuaneRen.Tests.DBManager
{
    /// <summary>DBUpdater against a Firebird database made from db/firebird.</summary>
    public class DBUpdaterTests : IClassFixture<FirebirdDbFixture>, IDisposable
    {
        private readonly MPBaseMediator db = new MPBaseMediator();
        private readonly string scriptPath = Path.Combine(Path.GetTempPath(), "dbscript_" + Guid.NewGuid().ToString("N") + ".xml");

        public DBUpdaterTests(FirebirdDbFixture fixture)
        {
            db.Open(fixture.Params);
            db.ExecuteNonQuery("delete from PKHOLDER");
            db.ExecuteNonQuery("delete from MPDBINFO where INFOKEY='APPLICATION'");
            db.ExecuteNonQuery("update MPDBINFO set INFOVAL='1.0' where INFOKEY='VERSION'");
            ScriptFile.CreateFile(scriptPath);
        }

        public void Dispose()
        {
            db.Close();
            File.Delete(scriptPath);
        }

        private void AddStep(string version, string sql)
        {
            AddStep(version, sql, ScriptType.SQLScript);
        }

        private void AddStep(string version, string sql, ScriptType type)
        {
            ScriptFile file = new ScriptFile(scriptPath, false);
            ScriptUpdateKey key = new ScriptUpdateKey();
            key.dbType = db.GetEngineType();
            key.dbVersion = new BaseVersion(version);
            key.systemType = SystemType.CashDesk;
            file.AddScript(key, sql, type);
            file.Close();
        }

        private int Holder(string table)
        {
            QueryParamCollection pars = new QueryParamCollection();
            pars.Add(new QueryParam("PKHOLDER", "TABLENAME", "TABLENAME", table));
            DataTable t = ((IMPDataBase)db).GetDir(new PrepQuery(string.Format("select * from PKHOLDER where TABLENAME={0}TABLENAME", QueryParam.ParamsPref), pars), true);
            return t.Rows.Count == 0 ? -1 : Convert.ToInt32(t.Rows[0]["LASTPK"]);
        }

        [Fact]
        public void ReadsTheBaseVersionAndSystemType()
        {
            Assert.Equal("1.0", DBUpdater.GetBaseVersion(db).Ver);
            Assert.Equal((SystemType)0, DBUpdater.GetBaseSystemType(db));

            db.ExecuteNonQuery("insert into MPDBINFO values ('APPLICATION', 'CashDesk')");
            Assert.Equal(SystemType.CashDesk, DBUpdater.GetBaseSystemType(db));
        }

        [Fact]
        public void UpdateRunsNewerStepsInVersionOrderBelowTheCeiling()
        {
            db.ExecuteNonQuery("insert into MPDBINFO values ('APPLICATION', 'CashDesk')");
            AddStep("1.2", "update PKHOLDER set LASTPK=LASTPK*10 where TABLENAME='A'");
            AddStep("1.1", "insert into PKHOLDER values ('A', 'ID', 1); insert into PKHOLDER values ('B', 'ID', 2)");
            AddStep("1.0", "insert into PKHOLDER values ('OLD', 'ID', 0)");
            AddStep("2.0", "insert into PKHOLDER values ('NEW', 'ID', 0)");

            DBUpdater.UpdateBase(db, SystemType.CashDesk, 2, scriptPath);

            Assert.Equal("1.2", DBUpdater.GetBaseVersion(db).Ver);
            Assert.Equal(new[] { 10, 2, -1, -1 }, new[] { Holder("A"), Holder("B"), Holder("OLD"), Holder("NEW") });
        }

        [Fact]
        public void AFailingStepIsRolledBackWithItsVersion()
        {
            db.ExecuteNonQuery("insert into MPDBINFO values ('APPLICATION', 'CashDesk')");
            AddStep("1.1", "insert into PKHOLDER values ('A', 'ID', 1)");
            AddStep("1.2", "insert into PKHOLDER values ('B', 'ID', 2); insert into NOSUCHTABLE values (1)");

            Assert.Throws<MPDbException>(() => DBUpdater.UpdateBase(db, SystemType.CashDesk, 2, scriptPath));

            Assert.Equal("1.1", DBUpdater.GetBaseVersion(db).Ver);
            Assert.Equal(-1, Holder("B"));
            Assert.False(db.InTransaction());
        }

        [Fact]
        public void ADllStepRunsTheCodeUpgradeOfItsVersion()
        {
            db.ExecuteNonQuery("insert into MPDBINFO values ('APPLICATION', 'CashDesk')");
            db.ExecuteNonQuery("create table SALESHEAD (ID integer not null primary key)");
            db.ExecuteNonQuery("alter table SALES add HEADID integer references SALESHEAD (ID)");
            ISchemaProvider schema = db.CreateSchemaProvider();
            ForeignKeyInfo fk = schema.LoadForeignKeyInfo("SALES")[0];
            Assert.Equal(new[] { "SALESHEAD", "ID", "HEADID" }, new[] { fk.ParentTableName, fk.ParentTableColumns[0], fk.ChildTableColumns[0] });
            AddStep("4.1", "", ScriptType.DLLScript);

            // CashDesk 4.1 (086) drops the foreign key of SALES
            DBUpdater.UpdateBase(db, SystemType.CashDesk, 5, scriptPath);

            Assert.Equal("4.1", DBUpdater.GetBaseVersion(db).Ver);
            Assert.Empty(schema.LoadForeignKeyInfo("SALES"));
        }

        [Fact]
        public void CreateBaseMakesTheDatabaseAndRunsItsSchemaScriptsInOrder()
        {
            ScriptFile file = new ScriptFile(scriptPath, false);
            string[] scripts = { "insert into T values (2)", "create table T (A integer)", "create table OTHER (A integer)" };
            for (int i = 0; i < scripts.Length; i++)
            {
                ScriptSchemaKey key = new ScriptSchemaKey();
                key.dbType = db.GetEngineType();
                key.scriptOrder = i == 0 ? 2 : 1;
                key.systemType = i == 2 ? SystemType.DataServer : SystemType.CashDesk;
                file.AddScript(key, scripts[i]);
            }
            file.Close();
            Hashtable p = FirebirdTestDb.Params("/var/lib/firebird/3.0/data/created_" + Guid.NewGuid().ToString("N") + ".fdb");

            DBUpdater.CreateBase(p, SystemType.CashDesk, scriptPath);

            MPBaseMediator created = new MPBaseMediator();
            created.Open(p, false, false);
            try
            {
                Assert.Equal(2, Convert.ToInt32(created.GetDir("T").Rows[0]["A"]));
                Assert.False(created.HasDir("OTHER"));
            }
            finally
            {
                created.Close();
                created.DeleteDatabase(p);
            }
        }

        [Fact]
        public void ADatabaseOfAnotherSystemIsNotUpdated()
        {
            db.ExecuteNonQuery("insert into MPDBINFO values ('APPLICATION', 'DataServer')");
            AddStep("1.1", "insert into PKHOLDER values ('A', 'ID', 1)");

            Assert.Throws<MPDbException>(() => DBUpdater.UpdateBase(db, SystemType.CashDesk, 2, scriptPath));
            Assert.Equal(-1, Holder("A"));
        }
    }
}
