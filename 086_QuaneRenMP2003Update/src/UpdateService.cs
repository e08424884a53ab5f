/*
 * Chooses and runs the data update for one system type and target version. Run compares the system
 * type and the exact major and minor numbers against a fixed list. It constructs the matching
 * update class, calls its Run with the same database, and returns, so at most one update runs per
 * call. A combination with no entry, such as a cash desk at 4.2, raises MPException with the
 * ScriptNotFound text.
 */
using System;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.Update
{
    /// <summary>
    /// класс запускает стандартное обновление данных
    /// </summary>
    public class UpdateService
    {
        /// <summary>
        /// No version ranges are checked: each supported system and version pair must match exactly
        /// one of the conditions below.
        /// </summary>
        public void Run(IMPDataBase dataBase,
            SystemType systemType,
            ushort majorVer, ushort minorVer)
        {
            if (systemType == SystemType.CashDesk &&
                majorVer == 4 && minorVer == 1)
            {
                CashDeskUpdate_4_1 update = new CashDeskUpdate_4_1();
                update.Run(dataBase);
                return;
            }
            if (systemType == SystemType.CashDesk &&
                majorVer == 4 && minorVer == 3)
            {
                CashDeskUpdate_4_3 update = new CashDeskUpdate_4_3();
                update.Run(dataBase);
                return;
            }
            // minorVer 22 is a different number from 2 or 20, so version 4.22 matches only here.
            if (systemType == SystemType.CashDesk &&
                majorVer == 4 && minorVer == 22)
            {
                CashDeskUpdate_4_22 update = new CashDeskUpdate_4_22();
                update.Run(dataBase);
                return;
            }
            if (systemType == SystemType.DataServer &&
                majorVer == 4 && minorVer == 4)
            {
                DataServerUpdate_4_4 update = new DataServerUpdate_4_4();
                update.Run(dataBase);
                return;
            }

            if (systemType == SystemType.DataServer &&
                majorVer == 4 && minorVer == 10)
            {
                DataServerUpdate_4_10 update = new DataServerUpdate_4_10();
                update.Run(dataBase);
                return;
            }
            if (systemType == SystemType.SAManager &&
                majorVer == 4 && minorVer == 3)
            {
                SAManagerUpdate_4_3 update = new SAManagerUpdate_4_3();
                update.Run(dataBase);
                return;
            }
            if (systemType == SystemType.SAManager &&
                majorVer == 4 && minorVer == 6)
            {
                SAManagerUpdate_4_6 update = new SAManagerUpdate_4_6();
                update.Run(dataBase);
                return;
            }
            // The TS server update also requires a SQL Server database. On other engines, version
            // 4.2 falls through to the exception.
            if (systemType == SystemType.TSServer &&
                dataBase.GetEngineType() == DBType.SQLServer &&
                majorVer == 4 && minorVer == 2)
            {
                TSServerUpdate_4_2 update = new TSServerUpdate_4_2();
                update.Run(dataBase);
                return;
            }

            // Example: majorVer 4 and minorVer 5 give "4.5" in the message.
            string version = String.Format("{0}.{1}", majorVer, minorVer);
            string message = String.Format(CultureStrings.ScriptNotFound,
                systemType.ToString(),
                dataBase.GetEngineType().ToString(),
                version);
            throw new MPException(message);
        }
    }
}
