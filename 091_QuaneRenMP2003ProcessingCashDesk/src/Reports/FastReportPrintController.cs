/*
 * Shows and prints a FastReport report file. ShowReport first writes an ADO connection string to
 * the registry under a fixed name. The string is built from the application's database parameters
 * for SQL Server or InterBase. It then creates the FastReport COM object bound to that name and
 * opens the view. PrepareReport loads the file, sets variables from the profile and the shared
 * client and card data, and prepares the report. ReportPrinter gives the printer name from the
 * profile's receipt print manager device.
 */
using System;
using System.Collections;
using QuaneRen.MP2003.CommonUnits.SessionManagement;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.ProcessingCashDesk.Services;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.ProcessingCashDesk.Globals;
using Microsoft.Win32;
using FastReport;
using QuaneRen.MP2003.CommonUnits.ControllerManagement;
using QuaneRen.Globals;
using System.Runtime.InteropServices;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.CashDesk.CashDeskSys;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Domain;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.Reports
{
	using Client = QuaneRen.MP2003.Entities.Client;

    /// <summary>
    /// Контроллер вывода на экран и на печать FastReport
    /// </summary>
    public class FastReportPrintController : GuiController<IFastReportPrintPresenter>
    {
        /// <summary>
        /// Both fields are set by ShowReport; PrepareReport, Report and ReportInfo depend on it
        /// having run.
        /// </summary>
        FastReport.TfrxReportClass report;
        FastReportInfo reportInfo;
        /// <summary>
        /// Отчет fastreport
        /// </summary>
        /// <param name="session">Сессия</param>
        public FastReportPrintController(ISession session)
            : base(session)
        {

        }

        /// <summary>
        /// Выводит житачную формочку
        /// </summary>
        /// <param name="fastReportInfo"></param>
        public void ShowReport(FastReportInfo fastReportInfo)
        {
            reportInfo = fastReportInfo;
            try
            {
                // The registry connection must be written before the report is created, because
                // the report refers to it by the name "QuaneRen".
                SetFastReportDefaultConnection();
                report = new TfrxReportClass();
                ((IfrxReportOptions)report.ReportOptions).ConnectionName = "QuaneRen";
            }
            catch (Exception exp)
            {
                // Any failure, such as a registry or COM error or an unsupported database type, is
                // shown and logged, and the view is not opened.
                MessageService.ShowAndLogException(exp);
                return;
            }
            this.Show();
        }

        /// <summary>
        /// Подготавливает репорт
        /// </summary>
        public void PrepareReport()
        {
            // Order matters: the file is loaded first, then variables are set on it, and only then
            // is the report prepared.
            report.LoadReportFromFile(reportInfo.FileName);
            SetVariables();
            report.PrepareReport(true);
        }

        private void SetVariables()
        {
            try
            {
                // SessId is set to 0, and the system and sales area ids come from the current
                // profile.
                report.SetVariable("SessId", 0);
                report.SetVariable("SystemId", this.Profile.CashDeskId);
                report.SetVariable("SareaId", this.Profile.SareaId);
                // Reads the values stored in shared application data under the keys "Client" and
                // "DCard"; either may be null.
                Client client = ApplicationConroller.SharedData.Read<Client>("Client");
                DCard dCard = ApplicationConroller.SharedData.Read<DCard>("DCard");
                if (client != null)
                {
                    report.SetVariable("ClientId", client.ClientID);
                    report.SetVariable("ClientName", client.ClientName);
                }
                else
                {
                    // Empty strings keep every variable defined when no client or card is present.
                    report.SetVariable("ClientId", "");
                    report.SetVariable("ClientName", "");
                }
                if (dCard != null)
                {
                    report.SetVariable("DCardCode", dCard.CardCode);
                    report.SetVariable("DCardId", dCard.CardID);
                    report.SetVariable("DCardName", dCard.CardName);
                }
                else
                {
                    report.SetVariable("DCardCode", "");
                    report.SetVariable("DCardId", "");
                    report.SetVariable("DCardName", "");
                }
            }
            catch (COMException exp)
            {
                // COM errors are logged and swallowed, so PrepareReport still prepares the report
                // with the variables set before the failure.
                Log.Write(exp, this);
            }
        }

        /// <summary>
        /// репорт
        /// </summary>
        public TfrxReportClass Report
        {
            get { return report; }
        }

        public FastReportInfo ReportInfo
        {
            get { return reportInfo; }
        }

        /// <summary>
        /// принтер, на который печатаются репорты
        /// </summary>
        public string ReportPrinter
        {
            get
            {
                // Uses parameter 1 of the first receipt print manager device. No device, no such
                // parameter, or an empty value throws MPControllerException.
                string printer = null;
                QuaneRen.MP2003.ProcessingCashDesk.Entities.Profile.Device[] devices = this.Profile.CurrentLocalProfile.DevicesProfile.GetDevices(DeviceSubsystems.PrintManagerReceipt);
                if (devices.Length > 0 && devices[0].Parameters.ContainsKey(1))
                {
                    printer = devices[0].Parameters[1];
                }
                if (string.IsNullOrEmpty(printer))
                {
                    throw new MPControllerException(CultureStrings.ReportPrinterNotFound);

                }
                return printer;
            }
        }

        private void SetFastReportDefaultConnection()
        {
            // Opened writable; the key is created when it does not exist. The fixed value name is
            // then overwritten each time.
            RegistryKey fastReportsKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Fast Reports\Connections", true);
            if (fastReportsKey == null)
            {
                fastReportsKey = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Fast Reports\Connections");
            }
            fastReportsKey.SetValue("QuaneRen", FastReportConnectionString);
        }

        private String FastReportConnectionString
        {
            get
            {
                Hashtable ht = DataBaseService.GetUniqueInstance().DataBaseParameters;
                // The type name is parsed case-insensitively; a name that is not a DBType member
                // makes Enum.Parse throw.
                DBType dbType = (DBType)Enum.Parse(typeof(DBType), (string)ht[DBConst.dbType], true);
                if (dbType == DBType.MsSqlServer)
                {
                    // SQL Server: the stored password, login, database name and server location
                    // become Password, User ID, Initial Catalog and Data Source.
                    return String.Format("Provider=SQLOLEDB.1;Password={0};" +
                        "Persist Security Info=True;User ID={1};" +
                        "Initial Catalog={2};Data Source={3}",
                        (string)ht[DBConst.psw], (string)ht[DBConst.login], (string)ht[DBConst.dbName],
                        (string)ht[DBConst.srvLocation]);
                }

                if (dbType == DBType.InterBase)
                {
                    // InterBase: Location is "server:database", taken from the server location and
                    // the database name.
                    return string.Format("Provider=LCPI.IBProvider.3.Free;" +
                        "Password={0};Persist Security Info=True;User ID={1};Data Source=CashDesk;" +
                        "Location={2}:{3};ctype=\"\";auto_commit=True;" +
                        "ctype=UNICODE_FSS;dbclient_library=\"\"",
                        (string)ht[DBConst.psw], (string)ht[DBConst.login], (string)ht[DBConst.srvLocation],
                        (string)ht[DBConst.dbName]);
                }
                // Any other database type is rejected.
                throw new MPControllerException(CultureStrings.DBTypeNotSupport);
            }
        }
    }
}
