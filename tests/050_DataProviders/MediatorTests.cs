using System;
using System.Collections;
using System.IO;
using QuaneRen.Globals;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;
using QuaneRen.Tests.Firebird;
using QuaneRen.Tests.Globals;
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
            string settings = Path.Combine(Path.GetTempPath(), "settings_" + Guid.NewGuid().ToString("N") + ".xml");
            string[] arg = { settings, (string)dbParams[DBConst.dbName], (string)dbParams[DBConst.psw] };
            try
            {
                // FileSettings holds one file per start, so the program's start is played in an
                // AppDomain of its own
                Assert.Equal("True|True|Firebird|DBFIREBIRD|False", FreshStart.Run(AppDomain.CurrentDomain.BaseDirectory, OpenFromSettings, arg));
            }
            finally
            {
                File.Delete(settings);
            }
        }

        private static void OpenFromSettings()
        {
            string[] arg = (string[])FreshStart.Argument;
            FileSettings.Init(arg[0]);
            FileSettings.SetParameter(DBConst.dbType, "DBFIREBIRD");
            FileSettings.SetParameter(DBConst.srvLocation, FirebirdTestDb.Server);
            FileSettings.SetParameter(DBConst.dbName, arg[1]);
            FileSettings.SetParameter(DBConst.login, "SYSDBA");
            FileSettings.SetParameter(DBConst.psw, arg[2], true);

            MPBaseMediator db = new MPBaseMediator();
            db.Open(null);
            string result = db.IsOpened() + "|" + (db.GetEngineType() == DBType.dbFirebird) + "|" + db.GetRDMSName() + "|" + db.DBParam[DBConst.dbType];
            db.Close();
            FreshStart.Result = result + "|" + db.IsOpened();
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
