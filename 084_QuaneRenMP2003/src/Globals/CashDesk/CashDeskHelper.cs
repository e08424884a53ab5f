using System.Globalization;

namespace QuaneRen.MP2003.Globals.CashDesk
{
    public static class CashDeskHelper
    {
        /// <summary>
        /// Создает штрих-код для чека-продажи потенциального чека-возврата
        /// </summary>
        public static string CreateReceiptBarcode(int sareaId, int systemId, int sessionId, int systemNumber)
        {
            // Each id is cut to its low 16 bits and written as four uppercase hex digits, e.g. (1,
            // 2, 300, 15) gives "00010002012C000F". Values outside 0..65535 do not parse back
            // unchanged.
            return string.Format("{0:X4}{1:X4}{2:X4}{3:X4}", (short)sareaId, (short)systemId, (short)sessionId, (short)systemNumber);
        }

        /// <summary>
        /// Производит парсинг штрих-кода чека возврата на id участка, id системы, id смены и номер чека продажи.
        /// </summary>
        /// <param name="barcode">штрих-код</param>
        /// <param name="sareaId">id участка</param>
        /// <param name="systemId">id системы</param>
        /// <param name="sessionId">id смены</param>
        /// <param name="systemNumber">Системный номер чека</param>
        public static bool TryParseReceiptBarcode(string barcode, out int sareaId, out int systemId, out int sessionId, out int systemNumber)
        {
            sareaId = 0;
            systemId = 0;
            sessionId = 0;
            systemNumber = 0;
            // Exactly four 4-digit fields; any other length is rejected before parsing.
            if (string.IsNullOrEmpty(barcode) || barcode.Length != 16)
            {
                return false;
            }

            // HexNumber also accepts surrounding whitespace within a field. On false, fields
            // parsed before the failing one keep their values.
            if (!int.TryParse(barcode.Substring(0, 4), NumberStyles.HexNumber, null, out sareaId))
            {
                return false;
            }
            if (!int.TryParse(barcode.Substring(4,4), NumberStyles.HexNumber, null, out systemId))
            {
                return false;
            }
            if (!int.TryParse(barcode.Substring(8, 4), NumberStyles.HexNumber, null, out sessionId))
            {
                return false;
            }
            if (!int.TryParse(barcode.Substring(12, 4), NumberStyles.HexNumber, null, out systemNumber))
            {
                return false;
            }
            return true;
        }
    }
}
