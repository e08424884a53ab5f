using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.DocManager;
using QuaneRen.MP2003.DocManager.Enviroment;
using QuaneRen.MP2003.DocManager.Forms;
using QuaneRen.MP2003.Documents.Domain;
using QuaneRen.MP2003.Documents.Services;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.MobileDataServer.ProxyManager;
using QuaneRen.MP2003.MobileDataServer.StandIn;
using QuaneRen.Tests.Devices;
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

        [Fact]
        public void ArticleNotInTheTaskIsAddedToItBesideTheReceivedLines()
        {
            Assert.Equal("1::0|-1:4600000000028:2", FreshStart.Run(AppDomain.CurrentDomain.BaseDirectory, AddArticleNotInTheTask, NewFolder()));
        }

        [Fact]
        public void ReceiveFromTheDataTerminalAddsItsRowsToTheTaskAsTheArticlesOfTheirBarcodes()
        {
            Assert.Equal("Информация|1::0|1::1|-1:4600000000028:1|-1:2000000000015:1", FreshStart.Run(AppDomain.CurrentDomain.BaseDirectory, ReceiveFromTheDataTerminal, NewFolder()));
        }

        [Fact]
        public void ReceiveFromTheDataTerminalAddsItsRowsToACreatedTask()
        {
            Assert.Equal("Информация|1::10|2::5|1::1|2::1|-1:2000000000015:1", FreshStart.Run(AppDomain.CurrentDomain.BaseDirectory, ReceiveFromTheDataTerminalIntoACreatedTask, NewFolder()));
        }

        /// <summary>
        /// DocManager's scanner is the Casio IT-600 driver beside it: a code read by the scanner
        /// (appended to the Calib stand-in's scan file) arrives once as an article message.
        /// </summary>
        [Fact]
        public void ScannedCodeArrivesAsOneArticleMessage()
        {
            Assert.Equal("4600000000011", FreshStart.Run(AppDomain.CurrentDomain.BaseDirectory, Scan, null));
        }

        static void Scan()
        {
            List<string> articles = new List<string>();
            InputDeviceManagerBase manager = EnviromentFactory.GetDeviceManager();
            manager.ArticleMessage += delegate(object sender, InputDeviceManagerEventArgs args) { lock (articles) articles.Add(args.Message); };
            manager.Start();
            File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Scanner.txt"), "4600000000011\n");
            for (int i = 0; i < 100 && articles.Count == 0; i++)
                Thread.Sleep(100);
            Thread.Sleep(500);
            manager.Dispose();
            lock (articles)
                FreshStart.Result = string.Join("|", articles.ToArray());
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

            int taskDocID = LogOnAndReceiveTask();
            Session session = Program.UserSession;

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

        static void AddArticleNotInTheTask()
        {
            Start(true);
            DataProvider dataProvider = DataProvider.GetUniqueInstance();
            int taskDocID = LogOnAndReceiveTask();
            Session session = Program.UserSession;

            // Kefir is not in the task, so the terminal has not received its pack: CollectForm takes
            // it as an unknown pack, makes a new line (its number reserved) and keeps the barcode
            SimpleTaskDocument document = SimpleTaskDocument.Load(taskDocID, session);
            string barcode = "4600000000028";
            Assert.Empty(Pack.FindQuantityByBarcode(barcode, session));
            Assert.Empty(document.FindDocumentItemsByBarcode(barcode));
            GoodItem item = document.CreateDocumentItem(Pack.CreateUnknownPack(session));
            item.Barcode = barcode;
            item.PackQuantity += new Quantity(2m, item.PackQuantity.Type, item.PackQuantity.PartialType);
            document.AddDocumentItem(item);
            Check(Run(dataProvider.PostponeTask(userID, taskDocID, serverSystemID, false, machine)));

            List<string> lines = new List<string>();
            foreach (System.Data.DataRow row in Server.Database.Select("LOCALDOCITEMS", "select PACKID, BARCODE, QUANTITY from LOCALDOCITEMS where DOCID={0} order by DOCITEMNUM", taskDocID).Rows)
                lines.Add(row[0] + ":" + row[1] + ":" + row[2]);
            FreshStart.Result = string.Join("|", lines.ToArray());
        }

        static void ReceiveFromTheDataTerminal()
        {
            Start(true);
            FreshStart.Result = ReceiveFromTheDataTerminal(LogOnAndReceiveTask());
        }

        static void ReceiveFromTheDataTerminalIntoACreatedTask()
        {
            Start(true);
            LogOnAndReceiveTask();
            // "Создать задание" on the delivery order 100, then the task list and the new task
            DataProvider dataProvider = DataProvider.GetUniqueInstance();
            Check(Run(dataProvider.CreateTask(userID, 100, serverSystemID, machine)));
            Check(Run(dataProvider.ReceiveTaskList(userID, serverSystemID)));
            Task[] tasks = Task.LoadAll(Program.UserSession);
            int taskDocID = tasks[tasks.Length - 1].TaskDocumentID;
            Check(Run(dataProvider.ReceiveTask(userID, taskDocID, serverSystemID, machine, true)));
            FreshStart.Result = ReceiveFromTheDataTerminal(taskDocID);
        }

        /// <summary>
        /// "Принять с ТСД" in the task's collection window with the terminal on a pty pair: the
        /// message shown and the task's lines (pack, barcode, quantity).
        /// </summary>
        static string ReceiveFromTheDataTerminal(int taskDocID)
        {
            string shown = null;
            using (PtyPair pty = new PtyPair())
            {
                // the terminal in its cradle on the far end: two articles and a barcode no one knows
                pty.Far.ReadTimeout = SerialPort.InfiniteTimeout;
                Thread terminal = new Thread(delegate()
                {
                    try { CipherLabTerminal.Terminal.Serve(pty.Far.BaseStream, pty.Far.BaseStream, new string[] { "4600000000011;3", "4600000000028;2", "2000000000015;1" }); }
                    catch (Exception) { }
                });
                terminal.IsBackground = true;
                terminal.Start();
                // the device profile as the settings file holds it: a CipherLab terminal in DataTerminals on the pty
                FileSettings.SetParameter("DeviceProfile", "DataTerminals|1|DataTerminal|Cipher Lab 8xxx|COM|" + pty.Number + "||\n");
                ProfileSettings.GetUniqueInstance().LoadProfile();

                // "Принять с ТСД" in the collection window, its message closed, then the window
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
                timer.Interval = 300;
                timer.Tick += delegate
                {
                    foreach (Form form in Application.OpenForms)
                    {
                        if (form.Visible && !(form is CollectForm))
                        {
                            shown = form.Text;
                            form.Close();
                            return;
                        }
                    }
                    foreach (Form form in Application.OpenForms)
                    {
                        if (!(form is CollectForm))
                            continue;
                        if (shown == null)
                        {
                            // clicked after this tick, so that the timer ticks on under the message box
                            shown = "";
                            Button receive = (Button)form.Controls.Find("btnReceiveFromPDT", true)[0];
                            form.BeginInvoke((MethodInvoker)delegate { receive.PerformClick(); });
                        }
                        else if (shown.Length > 0)
                            form.Close();
                        return;
                    }
                };
                timer.Start();
                new CollectForm().Execute(SimpleTaskDocument.Load(taskDocID, Program.UserSession), true);
                timer.Stop();
            }

            List<string> lines = new List<string>();
            foreach (GoodItem item in Task.Load(taskDocID, false, Program.UserSession).TaskDocument.DocumentItems)
                lines.Add(item.PackID + ":" + item.Barcode + ":" + item.PackQuantity.Amount);
            return shown + "|" + string.Join("|", lines.ToArray());
        }

        static int userID, serverSystemID;
        static string machine;

        /// <summary>
        /// Logs on with 1111 and takes the task list and the user's first task from the server, as
        /// the main window does; the task's document ID.
        /// </summary>
        static int LogOnAndReceiveTask()
        {
            Program.OpenSession("1111");
            Session session = Program.UserSession;
            userID = session.CurUser.UserID;
            serverSystemID = AppSettings.GetUniqueInstance().ServerSystemID;
            machine = session.EnviromentSettings.MachineName;
            DataProvider dataProvider = DataProvider.GetUniqueInstance();
            Check(Run(dataProvider.ReceiveTaskList(userID, serverSystemID)));
            int taskDocID = Task.LoadAll(session)[0].TaskDocumentID;
            Check(Run(dataProvider.ReceiveTask(userID, taskDocID, serverSystemID, machine, true)));
            return taskDocID;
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
