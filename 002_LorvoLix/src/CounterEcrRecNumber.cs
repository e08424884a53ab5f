/*
 * Keeps an operation counter in the cash-desk database. Reads and writes go through either a SQL
 * Server manager or a Firebird manager, chosen once in the constructor.
 */
using System;
using LorvoLix.DataBase;
using QuaneRen.Globals;

namespace LorvoLix
{
    internal class CounterEcrRecNumber
    {
        private readonly IDbManager _dbManager;

        internal int CurrentEcrRecNumber
        {
            get { return _dbManager.GetCounterNumber(); }
        }

        internal CounterEcrRecNumber() 
        {
            // Only the exact text "dbMSSqlServer2000" selects SQL Server; any other value selects
            // Firebird.
            _dbManager = (FileSettings.GetString("dbTypeCashDesk") == "dbMSSqlServer2000")
                             ? (IDbManager) new MsSqlDbManager()
                             : new FbDbManager();
        }

        internal void Increment()
        {
            var num = CurrentEcrRecNumber;
            // The counter wraps instead of overflowing. For example, 41 becomes 42, and
            // int.MaxValue becomes 1.
            if (num == int.MaxValue)
            {
                num = 1;
                WriteEcrRecNum(num);
            }
            else
            {
                WriteEcrRecNum(++num);
            }
        }

        private void WriteEcrRecNum(int ecrRecNum)
        {
            try
            {
                _dbManager.SetCounterNumber(ecrRecNum);
            }
            catch (Exception)
            {
                // Any database failure surfaces as this one generic exception.
                throw new Exception("Невозможно увеличить номер операции!"); 
            }
        }
    }
}
