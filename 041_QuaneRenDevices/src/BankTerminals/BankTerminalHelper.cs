using System;
using System.Collections.Generic;

namespace QuaneRen.Devices.BankTerminals
{
    public static class BankTerminalHelper
    {
        /// <summary>
        /// Maps a mode to its localized text. A value outside the listed cases yields an empty
        /// string, not an exception.
        /// </summary>
        public static string BankTerminalTransactionModeToString(this BankTerminalTransactionMode transactionMode) 
        {
            switch (transactionMode)
            {
                case BankTerminalTransactionMode.Sales:
                    return CultureStrings.BankTerminalTransactionModeSales;
                case BankTerminalTransactionMode.Bonus:
                    return CultureStrings.BankTerminalTransactionModeBonus;
                case BankTerminalTransactionMode.ClosedLoop:
                    return CultureStrings.BankTerminalTransactionModeClosedLoop;
                case BankTerminalTransactionMode.Ext1:
                    return CultureStrings.BankTerminalTransactionModeExt1;
                case BankTerminalTransactionMode.Ext2:
                    return CultureStrings.BankTerminalTransactionModeExt2;
                case BankTerminalTransactionMode.Ext3:
                    return CultureStrings.BankTerminalTransactionModeExt3;  
            }
            return string.Empty;
        }

        /// <summary>
        /// Reverse of the method above, compared ordinally against the current culture's strings.
        /// If two modes share a text, the earlier check wins.
        /// </summary>
        public static BankTerminalTransactionMode StringToBankTerminalTransactionMode(this string description) 
        {
            if (description == CultureStrings.BankTerminalTransactionModeSales)
            {
                return BankTerminalTransactionMode.Sales;
            }

            if (description == CultureStrings.BankTerminalTransactionModeBonus)
            {
                return BankTerminalTransactionMode.Bonus;
            }

            if (description == CultureStrings.BankTerminalTransactionModeClosedLoop)
            {
                return BankTerminalTransactionMode.ClosedLoop;
            }

            if (description == CultureStrings.BankTerminalTransactionModeExt1)
            {
                return BankTerminalTransactionMode.Ext1;
            }

            if (description == CultureStrings.BankTerminalTransactionModeExt2)
            {
                return BankTerminalTransactionMode.Ext2;
            }

            if (description == CultureStrings.BankTerminalTransactionModeExt3)
            {
                return BankTerminalTransactionMode.Ext3;
            }

            // Any unmatched text, including null, empty or text from another culture, falls back
            // to Sales.
            return BankTerminalTransactionMode.Sales;

        }

        /// <summary>
        /// One entry per enum member, in the enum's numeric order. A member without a case above
        /// appears as an empty string.
        /// </summary>
        public static string[] GetBankTerminalTransactionModeDescriptions()
        {
            List<string> descriptions = new List<string>();
            foreach (BankTerminalTransactionMode type in Enum.GetValues(typeof(BankTerminalTransactionMode)))
            {
                descriptions.Add(BankTerminalTransactionModeToString(type));
            }
            return descriptions.ToArray();
        }

        /// <summary>
        /// Only the three Ext modes, always in this fixed order.
        /// </summary>
        public static string[] GetBankTerminalTransactionModeCpDescriptions()
        {
            List<string> descriptions = new List<string> 
                {BankTerminalTransactionModeToString(BankTerminalTransactionMode.Ext1), 
                 BankTerminalTransactionModeToString(BankTerminalTransactionMode.Ext2),
                 BankTerminalTransactionModeToString(BankTerminalTransactionMode.Ext3)};

            return descriptions.ToArray();
        }   
    }
}
