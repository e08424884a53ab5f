/*
 * Controller for the report selection window. Show and ShowReport each send a "before" event,
 * check a cashier permission, and send either an exception event or an "on show" event. All events
 * in one call share the same info table. Reports lists the *.fr3 files in the configured
 * FastReport folder. ShowReport passes the chosen file to a new FastReportPrintController.
 */
using System;
using System.Collections.Generic;
using QuaneRen.MP2003.CommonUnits.SessionManagement;
using QuaneRen.MP2003.ProcessingCashDesk.Globals;
using System.IO;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.CashDesk.CashDeskSys;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Domain;
using System.Collections;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.Reports
{
    /// <summary>
    /// Контроллер окна выбора отчета
    /// </summary>
    public class ChooseFastReportController : GuiController<IChooseFastReportPresenter>
    {
        /// <summary>
        /// Интерфейс выбора отчета
        /// </summary>
        /// <param name="session">Сессия</param>
        public ChooseFastReportController(ISession session)
            : base(session)
        {
        }

        public override void Show()
        {
            // One table goes to every event of this call, so the denial text added below reaches
            // the exception event.
            Hashtable info = new Hashtable();
            EventCenter.SendEvent(CashDeskEvents.BeforeShowSelectReportView, info);
            if (!Session.PermissionChecker.Check(
                CashDeskPermissions.GetPermission(CashierPermissions.ViewSelectReportView)))
            {
                // On denial the view is not shown and OnShowSelectReportView is not sent.
                info.Add(CashDeskEventInfo.Exception, CultureStrings.LogPermissionsDenied);
                EventCenter.SendEvent(CashDeskEvents.SelectReportViewException, info);
                return;
            }
            base.Show();
            // Sent after base.Show() returns.
            EventCenter.SendEvent(CashDeskEvents.OnShowSelectReportView, info);
        }

        /// <summary>
        /// доступные для печати отчеты
        /// </summary>
        public FastReportInfo[] Reports
        {
            get
            {
                List<FastReportInfo> reportList = new List<FastReportInfo>();
                // A missing folder gives an empty array rather than an error.
                if (Directory.Exists(EnvironmentFactory.Instance().SysEnvironmentFactory.FastReportsPath))
                {
                    DirectoryInfo di = new DirectoryInfo(EnvironmentFactory.Instance().SysEnvironmentFactory.FastReportsPath);
                    FileInfo[] reports = di.GetFiles("*.fr3");
                    foreach (FileInfo report in reports)
                    {
                        // The name drops the ".fr3" extension, 4 characters. Example: "Daily.fr3",
                        // 9 characters, gives "Daily".
                        reportList.Add(new FastReportInfo(report.Name.Substring(0, report.Name.Length - ("fr3".Length + 1)), report.FullName));
                    }
                }
                return reportList.ToArray();
            }
        }

        /// <summary>
        /// Выводит на экран реоборт
        /// </summary>
        /// <param name="fastReportInfo"></param>
        public void ShowReport(FastReportInfo fastReportInfo)
        {
            Hashtable info = new Hashtable();
            // The table carries the report's display name, not its path, under FileName.
            info.Add(CashDeskEventInfo.FileName, fastReportInfo.Name);
            EventCenter.SendEvent(CashDeskEvents.BeforeShowFastReportView, info);
            if (!Session.PermissionChecker.Check(
                CashDeskPermissions.GetPermission(CashierPermissions.ViewFastReport)))
            {
                info.Add(CashDeskEventInfo.Exception, CultureStrings.LogPermissionsDenied);
                EventCenter.SendEvent(CashDeskEvents.FastReportViewException, info);
                return;
            }
            // Each report gets a new print controller, which loads the file given by FileName.
            new FastReportPrintController(Session).ShowReport(fastReportInfo);
            EventCenter.SendEvent(CashDeskEvents.OnShowFastReportView, info);
        }


    }
}
