using System;
using System.Collections;
using System.IO;
using QuaneRen.Globals;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;
using QuaneRen.Tests.Firebird;
using Xunit;

namespace QuaneRen.Tests.DataProviders
{
    public class MediatorTests : IClassFixture<FirebirdDbFixture>
    {
        private readonly Hashtable dbParams;

        public MediatorTests(FirebirdDbFixture fixture)
        {
            dbParams = fixture.Params;
        }

        [Fact]
        public void OpenWithoutParamsPicksTheProviderNamedInTheSettingsFile()
        {
            if (!FileSettings.IsInitialized)
                FileSettings.Init(Path.Combine(Path.GetTempPath(), "quaneren-tests-settings.xml"));
            foreach (string key in new[] { DBConst.srvLocation, DBConst.dbName, DBConst.login, DBConst.psw })
                FileSettings.SetParameter(key, (string)dbParams[key]);
            FileSettings.SetParameter(DBConst.dbType, "DBFIREBIRD");

            MPBaseMediator db = new MPBaseMediator();
            db.Open(null);
            try
            {
                Assert.True(db.IsOpened());
                Assert.Equal(DBType.dbFirebird, db.GetEngineType());
                Assert.Equal("Firebird", db.GetRDMSName());
                Assert.Equal("DBFIREBIRD", db.DBParam[DBConst.dbType]);
            }
            finally
            {
                db.Close();
            }
            Assert.False(db.IsOpened());
            Assert.Null(db.DBParam);
        }

        [Fact]
        public void AnEngineWithNoProviderLeavesTheMediatorClosed()
        {
            Hashtable p = (Hashtable)dbParams.Clone();
            p[DBConst.dbType] = DBType.dbOracle.ToString();
            MPBaseMediator db = new MPBaseMediator();

            Assert.Throws<MPDbException>(() => db.Open(p));
            Assert.False(db.IsOpened());
            Assert.Throws<MPDbException>(() => db.GetDir("MPDBINFO"));

            // the MS SQL provider is found too; it creates no databases
            p[DBConst.dbType] = "dbMSSql";
            Assert.Contains("not supported", Assert.Throws<MPDbException>(() => db.CreateDatabase(p)).Message);
        }
    }
}
