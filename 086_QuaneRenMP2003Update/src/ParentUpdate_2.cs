/*
 * Rewrites stored user permission values, moving bit 64 into another bit for two permission kinds.
 * Run loads the whole SAUserPvg table and walks the rows not marked deleted. It converts each
 * value through ConvertSaUserPvgValue and writes the table back with UpdateDir, inside a
 * transaction it opens only when none is active. An unknown permission key throws, and a
 * transaction opened here is rolled back.
 */
using System;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.Update
{
    /// <summary>
    /// Обновление локальных прав пользователя до 4.6
    /// 
    /// Используется по умолчанию, не следует делать отдельный класс, если данные по
    /// обновлению выполняются на всех системах.
    /// </summary>
    class ParentUpdate_2
    {
        private string newVersion;
        private SystemType systemType;

        public ParentUpdate_2(string newVersion, SystemType systemType)
        {
            this.newVersion = newVersion;
            this.systemType = systemType;
        }
        public void Run(IMPDataBase dataBase)
        {
            bool transBegin = false;

            // The table is read before the transaction starts and outside the try block, so a
            // failing read propagates with nothing to roll back.
            System.Data.DataTable table = dataBase.GetDir(
                SyncConst.SAUserPvg.TableName);
            try
            {
                // если нет транзакции, откроем свою
                if (!dataBase.InTransaction())
                {
                    dataBase.BeginTransaction();
                    transBegin = true;
                }

                foreach (System.Data.DataRow row in table.Rows)
                {
                    int delFlag = Convert.ToInt32(row[SyncConst.DelFlagField]);
                    // Rows whose delete flag is 1 keep their value untouched.
                    if (delFlag == 1)
                        continue;
                    int keyID = Convert.ToInt32(row[SyncConst.SAUserPvg.SAUserPvgKey]);
                    int val = Convert.ToInt32(row[SyncConst.SAUserPvg.SAUserPvgValue]);
                    // Every key must be a member of UserPermission.PermissionObject; otherwise the
                    // whole update is aborted.
                    if (!Enum.IsDefined(typeof(UserPermission.PermissionObject), keyID))
                        throw new MPException("Unknown pvgKey");
                    UserPermission.PermissionObject curKey =
                        (UserPermission.PermissionObject)keyID;
                    row[SyncConst.SAUserPvg.SAUserPvgValue] = ConvertSaUserPvgValue(curKey, val);
                }
                dataBase.UpdateDir(table);
                // закроем транзакцию
                if (transBegin)
                {
                    dataBase.EndTransaction(true);
                }
            }
            catch
            {
                if (transBegin)
                {
                    dataBase.EndTransaction(false);
                }
                throw;
            }
        }
        
        private static int ConvertSaUserPvgValue(UserPermission.PermissionObject key, int val)
        {
            // битовые флаги прав
            int rightE = 64;
            // Masking with 63 keeps only the low six bits, so it clears bit 64 and any higher
            // bits.
            int inversionE = 63;
            int flagA = 8;
            int flagV = 1;

            int result = val;
            switch (key)
            {
                case UserPermission.PermissionObject.RetailEdit:
                    {
                        // если выставлен флаг 64, то выставляем флаг 8
                        // и отменяем флаг 64
                        if ((val & rightE) == rightE)
                        {
                            result = val | flagA;
                            result &= inversionE;
                        }

                        break;
                    }
                case UserPermission.PermissionObject.AgreementConfirm:
                    { 
                        // если выставлен флаг 64, то выставляем флаг 1
                        // и отменяем флаг 64
                        if ((val & rightE) == rightE)
                        {
                            // Example: val 65 becomes 65|1 = 65, then 65&63 = 1.
                            result = val | flagV;
                            result &= inversionE;
                        }

                        break;
                    }
                default:
                    {
                        result = val;
                        break;
                    }
            }
            return result;
        }

    }
}
