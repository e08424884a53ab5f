/*
 * Converts bank terminal transaction modes to display text and back.
 * BankTerminalTransactionModeToString gives the localized CultureStrings text for six modes and
 * the enum name for any other mode. StringToBankTerminalTransactionMode checks those same six
 * texts first, then enum names, and otherwise returns Sales. The two list methods build their
 * entries through BankTerminalTransactionModeToString, so the entries are in the form the parser
 * compares against.
 */
using System;
using System.Collections.Generic;

namespace QuaneRen.Devices.BankTerminals
{
    public static class BankTerminalHelper
    {
        /// <summary>
        /// Maps a mode to its localized text.
        /// </summary>
        public static string BankTerminalTransactionModeToString(this BankTerminalTransactionMode transactionMode) 
        {
            // Only these six modes have localized text; every other value, including a number with
            // no named member, leaves the switch and is named by ToString below.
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
            // The modes of single drivers have no localized text: they go by their names.
            return transactionMode.ToString();
        }

        /// <summary>
        /// Comparisons use string ==, so they are exact and case-sensitive, and they run in a fixed
        /// order: a text equal to two localized strings maps to whichever mode is checked first.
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

            // Enum.IsDefined with a string matches member names exactly, so "Ext1" passes while
            // "ext1" or a numeric text such as "1" does not and falls to Sales; passing this check
            // keeps Enum.Parse from throwing.
            if (!string.IsNullOrEmpty(description) && Enum.IsDefined(typeof(BankTerminalTransactionMode), description))
            {
                return (BankTerminalTransactionMode)Enum.Parse(typeof(BankTerminalTransactionMode), description);
            }

            // Any other text, including null, empty or text from another culture, falls back
            // to Sales.
            return BankTerminalTransactionMode.Sales;

        }

        /// <summary>
        /// One entry per mode, in the enum's numeric order.
        /// </summary>
        public static string[] GetBankTerminalTransactionModeDescriptions()
        {
            List<string> descriptions = new List<string>();
            foreach (BankTerminalTransactionMode type in Enum.GetValues(typeof(BankTerminalTransactionMode)))
            {
                // Names of one value under other branches' names give its text once.
                if (!descriptions.Contains(BankTerminalTransactionModeToString(type)))
                    descriptions.Add(BankTerminalTransactionModeToString(type));
            }
            return descriptions.ToArray();
        }

        /// <summary>
        /// Returns exactly three entries, the texts of Ext1, Ext2 and Ext3 in that order; unlike
        /// GetBankTerminalTransactionModeDescriptions, it does not drop equal texts.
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
