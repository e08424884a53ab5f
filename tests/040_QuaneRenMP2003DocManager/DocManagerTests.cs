using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.DocManager;
using QuaneRen.MP2003.DocManager.Enviroment;
using QuaneRen.MP2003.Documents.Domain;
using QuaneRen.MP2003.Documents.Services;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.MobileDataServer.ProxyManager;
using QuaneRen.MP2003.MobileDataServer.StandIn;
using QuaneRen.Tests.Globals;
using Xunit;

namespace QuaneRen.Tests.DocManager
{
    /// <summary>
    /// DocManager's jobs without its windows, each in a start of its own (settings file, local
    /// database and the MobileDataServer stand-in in a temporary folder): the seeded user's
    /// password is 1111, the server holds task 101 for him.
    /// </summary>
    public class DocManagerTests
    {
        [Fact]
        public void ExchangeSettingsAndDatabasePasswordSurviveSaveAndLoad()
        {
            Assert.Equal("7|Network|127.0.0.1:5021|secret", FreshStart.Run(AppDomain.CurrentDomain.BaseDirectory, SaveAndLoadSettings, NewFolder()));
        }

        [Fact]
        public void LogonRefusesEmptyAndWrongPasswordAndOpensTheSeededUser()
        {
            Assert.Equal("refused|refused|1", FreshStart.Run(AppDomain.CurrentDomain.BaseDirectory, LogOn, NewFolder()));
        }

        [Fact]
        public void PostponedTaskComesBackFromTheServerWithItsCollectedItems()
        {
            Assert.Equal("unknown user refused|3|3", FreshStart.Run(AppDomain.CurrentDomain.BaseDirectory, PostponeAndReceiveAgain, NewFolder()));
        }

        static void SaveAndLoadSettings()
        {
            Start(false);
            AppSettings settings = AppSettings.GetUniqueInstance();
            settings.ServerSystemID = 7;
            settings.ServerPort = 5021;
            settings.ChannelType = AppSettings.DeviceChannelType.Network;
            settings.Save();
            settings.ServerSystemID = 1;
            settings.ServerPort = 1;
            settings.ChannelType = AppSettings.DeviceChannelType.IrDA;
            settings.Load();

            DBParam param = DBSettings.GetUniqueInstance().LoadDBSettings();
            param.Password = "secret";
            DBSettings.GetUniqueInstance().SaveDBSettings(param);

            FreshStart.Result = settings.ServerSystemID + "|" + settings.ChannelType + "|" + settings.ServerAddress + ":" + settings.ServerPort
                + "|" + DBSettings.GetUniqueInstance().LoadDBSettings().Password;
        }

        static void LogOn()
        {
            Start(false);
            FreshStart.Result = TryLogOn("") + "|" + TryLogOn("9999") + "|" + TryLogOn("1111");
        }

        static string TryLogOn(string password)
        {
            try
            {
                Program.OpenSession(password);
                return Program.UserSession.CurUser.UserID.ToString();
            }
            catch (NotFoundException)
            {
                return "refused";
            }
        }

        static void PostponeAndReceiveAgain()
        {
            Start(true);
            DataProvider dataProvider = DataProvider.GetUniqueInstance();
            string unknownUser = Run(dataProvider.ReceiveUser("9999")) == null ? "unknown user taken" : "unknown user refused";

            Program.OpenSession("1111");
            Session session = Program.UserSession;
            int userID = session.CurUser.UserID;
            int serverSystemID = AppSettings.GetUniqueInstance().ServerSystemID;
            string machine = session.EnviromentSettings.MachineName;

            Check(Run(dataProvider.ReceiveTaskList(userID, serverSystemID)));
            int taskDocID = Task.LoadAll(session)[0].TaskDocumentID;
            Check(Run(dataProvider.ReceiveTask(userID, taskDocID, serverSystemID, machine, true)));

            // Collected as CollectForm does: 3 more of the pack found by its barcode
            SimpleTaskDocument document = SimpleTaskDocument.Load(taskDocID, session);
            Pack pack = Pack.FindQuantityByBarcode("4600000000011", session)[0].Key;
            GoodItem item = document.FindDocumentItems(pack)[0];
            item.PackQuantity += new Quantity(3m, item.PackQuantity.Type, item.PackQuantity.PartialType);
            document.AddDocumentItem(item);
            Check(Run(dataProvider.PostponeTask(userID, taskDocID, serverSystemID, false, machine)));
            string onServer = Server.Database.Select("LOCALDOCITEMS", "select QUANTITY from LOCALDOCITEMS where DOCID={0} and PACKID={1}", taskDocID, pack.PackID).Rows[0][0].ToString();

            document.DeleteDocumentItems();
            Check(Run(dataProvider.ReceiveTask(userID, taskDocID, serverSystemID, machine, true)));
            document = SimpleTaskDocument.Load(taskDocID, session);
            FreshStart.Result = unknownUser + "|" + onServer + "|" + document.FindDocumentItems(pack)[0].PackQuantity.Amount;
        }

        static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "docmanager-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// The settings file and a new local database, as the connection dialog leaves them; with a
        /// server, the stand-in on a free port and the exchange settings pointing at it.
        /// </summary>
        static void Start(bool withServer)
        {
            string dir = (string)FreshStart.Argument;
            FileSettings.Init(Path.Combine(dir, "DocMobile.xml"));
            DBParam param = DBSettings.GetUniqueInstance().LoadDBSettings();
            param.DBName = Path.Combine(dir, "DocMobile.sdf");
            DBSettings.GetUniqueInstance().SaveDBSettings(param);
            QuaneRen.MP2003.DocManager.Enviroment.EnviromentSettings.InitEnviroment();
            AppSettings.GetUniqueInstance().Load();
            if (!withServer)
                return;

            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Server.Start(port, Path.Combine(dir, "MobileDataServer.sdf"));
            AppSettings.GetUniqueInstance().ServerPort = port;
            AppSettings.GetUniqueInstance().Save();
        }

        /// <summary>
        /// Runs the exchange as InfoForm does; the error message, or null when it went well.
        /// </summary>
        static string Run(SessionClient session)
        {
            DataProviderEventArgs end = null;
            ManualResetEvent done = new ManualResetEvent(false);
            EventHandler<DataProviderEventArgs> handler = delegate(object sender, DataProviderEventArgs args)
            {
                end = args;
                done.Set();
            };
            DataProvider.GetUniqueInstance().EndOperation += handler;
            try
            {
                session.Start();
                if (!done.WaitOne(60000))
                    return "no answer";
                return end.IsError ? end.Message : null;
            }
            finally
            {
                DataProvider.GetUniqueInstance().EndOperation -= handler;
            }
        }

        static void Check(string error)
        {
            if (error != null)
                throw new Exception(error);
        }
    }
}
