using System.IO;
using System.Windows.Forms;
using QuaneRen.Globals;
using QuaneRen.MP2003.CashDesk.CashDeskSys;
using QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway;
using QuaneRen.MP2003.CashDesk.Globals;
using QuaneRen.MP2003.CashDesk.Globals.Exceptions;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.Tests.Firebird;
using Xunit;

namespace QuaneRen.Tests.CashDeskGlobals
{
    public class CashProfileTests
    {
        [Fact]
        public void ProfileLoadsDevicesSettingsAndKeysOfItsDeskFromTheDatabase()
        {
            if (!FileSettings.IsInitialized)
                FileSettings.Init(Path.Combine(Path.GetTempPath(), "quaneren-tests-settings.xml"));
            System.Collections.Hashtable prms = FirebirdTestDb.Params(FirebirdTestDb.Create("cashprofile"));
            MPBaseMediator db = new MPBaseMediator();
            db.Open(prms);
            try
            {
                foreach (string sql in new string[] {
                    "insert into FIRM (FIRMID, FIRMNAME, CURRENCYID) values (1, 'Firm', 1)",
                    "insert into CASHPROFILE (CASHPROFILEID, CASHPROFILENAME) values (1, 'Shop profile')",
                    "insert into CASHPROFILE (CASHPROFILEID, CASHPROFILENAME) values (2, 'Other profile')",
                    "insert into SAREA (SAREAID, PRCLEVELID, SAREANAME, FIRMID, CASHPROFILEID, CURRENCYID) values (1, 1, 'Shop', 1, 1, 1)",
                    "insert into LOCALCASHPROFILE (LOCALCASHPROFILEID, LOCALCASHPROFILENAME, ISACTIVE, CASHDESKID, CASHDESKNAME, SAREAID, DATASERVERNAME, TRAININGMODE, ASEXPLORER, SHOTDOWNCOMP, GUINAME, CASHDESKEXTID) values (1, 'Desk', 1, 7, 'Desk 7', 1, 'localhost:5030', 0, 0, 0, '1', 7)",
                    "insert into LOCALCASHDEVICE (LOCALCASHDEVICEID, LOCALCASHPROFILEID, DEVICENAME, DEVICETYPE, PORTTYPE, PORTNUMBER, PORTADDRESS) values (1, 1, 'BDA1C227-3FE0-4156-8929-00B5AF8CC025', 'FiscalPrinter', 'NONE', 0, '')",
                    "insert into LOCALCASHSYSTYPE (LOCALCASHDEVICEID, LOCALCASHSYSTYPEID) values (1, 'PrimaryPrinter')",
                    "insert into CASHPROFILEPVG (CASHPROFILEPVGKEY, CASHPROFILEID, CASHPROFILEPVGVALUE) values (" + (int)CashPvg.ShowCancelReceiptItems + ", 1, 1)",
                    "insert into CASHPROFILEPVG (CASHPROFILEPVGKEY, CASHPROFILEID, CASHPROFILEPVGVALUE) values (" + (int)CashPvg.AdditionalCurrency + ", 1, 3)",
                    "insert into CASHPROFILEPVG (CASHPROFILEPVGKEY, CASHPROFILEID, CASHPROFILEPVGVALUE) values (" + (int)CashPvg.JoinReceiptItems + ", 2, 1)",
                    "insert into CASHPROFILESPVG (CASHPROFILESPVGKEY, CASHPROFILEID, CASHPROFILESPVGVALUE) values (" + (int)CashSPvg.Directions + ", 1, '1=Kyiv;2=Lviv')",
                    "insert into CASHPROFILEKEY (CASHPROFILEKEYKEY, CASHPROFILEID, CASHPROFILEKEYVALUE) values (" + (int)FastKeys.OperationCash + ", 1, " + (int)Keys.F5 + ")" })
                {
                    db.ExecuteNonQuery(sql);
                }

                CashProfile profile = CashProfile.GetUniqueInstance();
                profile.LoadSettings(db, 1);

                Assert.Equal(7, profile.CashDeskId);
                CashProfile.Device[] printers = profile.Subsystems.GetDevices(Const.Subsystems.PrimaryPrinter);
                Assert.Single(printers);
                Assert.Equal("BDA1C227-3FE0-4156-8929-00B5AF8CC025", printers[0].DeviceName);
                Assert.Empty(profile.Subsystems.GetDevices(Const.Subsystems.SecondaryPrinter));

                // the settings of the sales area's cash profile only, absent ones off
                Assert.True(profile.Parameters[CashPvg.ShowCancelReceiptItems]);
                Assert.False(profile.Parameters[CashPvg.JoinReceiptItems]);
                Assert.Equal(3, profile.Parameters.AdditionalCurrency);
                Assert.Equal("Lviv", profile.Parameters.Directions[2]);
                // a stored key replaces the default one, the others keep theirs
                Assert.Equal(Keys.F5, profile.CashFastKeys[FastKeys.OperationCash].Key);
                Assert.Equal(Keys.F11, profile.CashFastKeys[FastKeys.AnnulPositionCash].Key);
                // with no administrator password in the profile no key signs in as the administrator
                DataHolder holder = new DataHolder();
                holder.Connect(prms);
                try { Assert.Throws<MPDomainException>(() => new Cashier(holder, profile, "admin")); }
                finally { holder.Disconnect(); }
            }
            finally
            {
                db.Close();
                new MPBaseMediator().DeleteDatabase(prms);
            }
        }
    }
}
