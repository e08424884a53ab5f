/*
 * Keeps a journal of bank operations as an XML file. Under the BankJournal root there is one Item
 * element per operation, with Time, UN, RRN, Type, TransactionAmount, Currency, FlagCancel and PAN
 * children. The constructor fixes the file path and creates the file when it is absent. Every
 * later call loads the whole file again, so the file is the only state the methods share. The RRN
 * lookups return the first matching sale or reversal, GetListOperation reads all entries,
 * AddJournalItem appends one, and ClearJournal starts an empty file. Static helpers pad report
 * lines to a width and give names for currency codes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;
using AlriLia.BaseTypes;

namespace AlriLia.JournalOfOperations
{
    internal class JournalOperationsManager {
        /// <summary>
        /// This is the full path of the XML file. Nothing read from it is cached between calls.
        /// </summary>
        private readonly string _journalPath;

        internal JournalOperationsManager(string journalFolderPath)
        {
            if (string.IsNullOrEmpty(journalFolderPath))
            {
                throw new ArgumentException("journalFolderPath is not correct!");
            }

            // The file name is appended directly to the folder path, so the folder path must end
            // with a directory separator. Otherwise the name is glued onto the last folder name.
            _journalPath = journalFolderPath + "journalOfBankOperations.xml";
            CreateOrNothing();
        }

        /// <summary>
        /// Поиск сообщения по RRN, для продажи
        /// </summary>
        /// <param name="rrn"></param>
        /// <returns>Сообщение</returns>
        internal JournalItem GetItemByRRNSale(string rrn)
        {
            // Scans the root's children in file order. It returns the first entry whose RRN text
            // equals rrn exactly and whose Type is 0 (Sale). Entries with the same RRN but another
            // type are skipped, and the scan goes on.
            try
            {
                var xDoc = new XmlDocument();
                xDoc.Load(_journalPath);
                if (xDoc.DocumentElement != null)
                    foreach (XmlNode node in xDoc.DocumentElement.ChildNodes)
                    {
                        var xRrn = node["RRN"];
                        if (xRrn != null && xRrn.InnerText.Equals(rrn))
                        {
                            var xUn = node["UN"];
                            var xTime = node["Time"];
                            var xCurrency = node["Currency"];
                            var xFlagCancel = node["FlagCancel"];
                            var xType = node["Type"];
                            var xPan = node["PAN"];
                            var xTransactionAmount = node["TransactionAmount"];
                            // This check covers only Currency, RRN, TransactionAmount and Type. A
                            // missing Time, UN, FlagCancel or PAN element, or an unparsable value,
                            // throws. The catch below turns that into null.
                            if (xCurrency != null && xRrn != null && xTransactionAmount != null && xType != null)
                            {
                                var iTem = new JournalItem
                                {
                                    Time = xTime.InnerText,
                                    UN = xUn.InnerText,
                                    RRN = xRrn.InnerText,
                                    FlagCancel = Boolean.Parse(xFlagCancel.InnerText),
                                    Type = Byte.Parse(xType.InnerText),
                                    TransactionAmount = Decimal.Parse(xTransactionAmount.InnerText),
                                    Currency = xCurrency.InnerText,
                                    PAN = xPan.InnerText
                                };
                                if (iTem.Type == (byte)BankOperationTypeEnum.Sale)
                                    return iTem;
                            }
                        }
                    }

                return null;
            }

            catch (Exception )
            {
                // Any failure, including a missing or malformed file, gives the same null as
                // finding no match.
                return null;
            }
        }

        /// <summary>
        /// Поиск сообщения по RRN, для отмены
        /// </summary>
        /// <param name="rrn"></param>
        /// <returns>Сообщение</returns>
        internal JournalItem GetItemByRRNReversal(string rrn)
        {
            // Same scan as GetItemByRRNSale, but it accepts only Type 4 (Reversal). xRrn2 reads
            // the same RRN element a second time.
            try
            {
                var xDoc = new XmlDocument();
                xDoc.Load(_journalPath);
                if (xDoc.DocumentElement != null)
                    foreach (XmlNode node in xDoc.DocumentElement.ChildNodes)
                    {
                        var xRrn = node["RRN"];
                        if (xRrn != null && xRrn.InnerText.Equals(rrn))
                        {
                            var xUn = node["UN"];
                            var xTime = node["Time"];
                            var xCurrency = node["Currency"];
                            var xRrn2 = node["RRN"];
                            var xFlagCancel = node["FlagCancel"];
                            var xType = node["Type"];
                            var xPan = node["PAN"];
                            var xTransactionAmount = node["TransactionAmount"];
                            if (xCurrency != null && xRrn2 != null && xTransactionAmount != null && xType != null)
                            {
                                var iTem = new JournalItem
                                {
                                    Time = xTime.InnerText,
                                    UN = xUn.InnerText,
                                    RRN = xRrn2.InnerText,
                                    FlagCancel = Boolean.Parse(xFlagCancel.InnerText),
                                    Type = Byte.Parse(xType.InnerText),
                                    TransactionAmount = Decimal.Parse(xTransactionAmount.InnerText),
                                    Currency = xCurrency.InnerText,
                                    PAN = xPan.InnerText
                                };
                                if (iTem.Type == (byte)BankOperationTypeEnum.Reversal)
                                    return iTem;
                            }
                        }
                    }

                return null;
            }

            catch (Exception )
            {
                return null;
            }
        }


        /// <summary>
        /// Добавление новой записи в Журнал
        /// </summary>
        /// <param name="item">Запись</param>
        internal void AddJournalItem(JournalItem item)
        {
            try
            {
                // Loads the whole file, adds one Item under the root, and then rewrites the whole
                // file.
                var xDoc = new XmlDocument();
                xDoc.Load(_journalPath);
                var xRows = xDoc.CreateElement("Item");
                XmlElement xtime = xDoc.CreateElement("Time");
                xtime.InnerText = item.Time;
                var xUn = xDoc.CreateElement("UN");
                xUn.InnerText = item.UN;
                var xRrn = xDoc.CreateElement("RRN");
                xRrn.InnerText = item.RRN;
                var xTransactionAmount = xDoc.CreateElement("TransactionAmount");
                // The amount and type are written with the current culture. The readers'
                // Decimal.Parse and Byte.Parse use the current culture too. FlagCancel is written
                // as True or False, which Boolean.Parse reads back.
                xTransactionAmount.InnerText =
                    item.TransactionAmount.ToString(CultureInfo.CurrentCulture); 
                var xCurrency = xDoc.CreateElement("Currency");
                xCurrency.InnerText = item.Currency;
                var xType = xDoc.CreateElement("Type");
                xType.InnerText = item.Type.ToString(CultureInfo.CurrentCulture);
                var xPan = xDoc.CreateElement("PAN");
                xPan.InnerText = item.PAN;
                var xFlagCancel = xDoc.CreateElement("FlagCancel");
                xFlagCancel.InnerText = item.FlagCancel.ToString(CultureInfo.CurrentCulture);
                // The order of these calls sets the element order in the file. The readers look
                // children up by name, so the order does not matter to them.
                xRows.AppendChild(xtime);
                xRows.AppendChild(xUn);
                xRows.AppendChild(xRrn);
                xRows.AppendChild(xType);
                xRows.AppendChild(xTransactionAmount);
                xRows.AppendChild(xCurrency);
                xRows.AppendChild(xFlagCancel);
                xRows.AppendChild(xPan);
                if (xDoc.DocumentElement != null)
                    xDoc.DocumentElement.AppendChild(xRows);
                var xTw = new XmlTextWriter(_journalPath, null)
                {
                    Formatting = Formatting.Indented
                };
                xDoc.Save(xTw);
                xTw.Close();
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as a plain Exception that carries only the original
                // message, not the original exception.
                throw new Exception("Ошибка! Невозможно добавить запись в журнал операций\n" + ex.Message);
            }
        }

        /// <summary>
        /// Список операций совершенных кассой за прошедшую смену
        /// </summary>
        internal List<JournalItem> GetListOperation()
        {
            try
            {
                // Entries are queued in file order and then copied into the list, so the result
                // keeps the journal order.
                var queue = new Queue<JournalItem>();
                var xDocument = new XmlDocument();
                xDocument.Load(_journalPath);
                if (xDocument.DocumentElement == null)
                {
                    throw new Exception("Не удалось прочитать журнал кассы:");
                }

                foreach (XmlNode node in xDocument.DocumentElement.ChildNodes)
                {
                    var item = new JournalItem();
                    var xPan = node["PAN"];
                    var xTime = node["Time"];
                    var xTransactionAmount = node["TransactionAmount"];
                    var xCurrency = node["Currency"];
                    var xRrn = node["RRN"];
                    var xType = node["Type"];
                    var xUn = node["UN"];
                    // Each entry needs PAN, Time, TransactionAmount, Currency, RRN, Type and UN.
                    // If any is missing or a number is bad, the whole call fails. FlagCancel is
                    // never read, so it stays false.
                    item.PAN = xPan.InnerText;
                    item.Time = xTime.InnerText;
                    item.TransactionAmount = Decimal.Parse(xTransactionAmount.InnerText);
                    item.Currency = xCurrency.InnerText;
                    item.RRN = xRrn.InnerText;
                    item.Type = Byte.Parse(xType.InnerText);
                    item.UN = xUn.InnerText;
                    // Unless the global DoNotShowCoins flag is set, the stored amount is divided
                    // by 100. For example, a stored 1250 is returned as 12.5.
                    if (!QuaneRen.Globals.Units.Money.DoNotShowCoins)
                    {
                        item.TransactionAmount = item.TransactionAmount/100;
                    }
                    queue.Enqueue(item);
                }
                return new List<JournalItem>(queue);
            }
            catch (Exception )
            {
                // Every failure, including the missing-root case above, comes out with this one
                // message.
                throw new Exception("Ошибка при чтении Журнала операций");
            }
        }

        internal void ClearJournal()
        {
            try
            {
                // Deleting and then recreating leaves a file with only an empty BankJournal root.
                // File.Delete does not throw when the file is absent.
                File.Delete(_journalPath);
                CreateOrNothing();
            }
            catch (Exception )
            {
                throw new Exception("Не удаётся очисть журнал операций");
            }
        }

        /// <summary>
        /// Строка с текстом слева и справа
        /// </summary>
        /// <param name="leftString"></param>
        /// <param name="rightString"></param>
        /// <param name="lineLength"></param>
        /// <returns></returns>
        internal static string CreateFullLine(string leftString, string rightString, int lineLength)
        {
            // Pads between the two texts so that exactly lineLength characters come before the
            // 0x1A end mark. For example, width 20 with "Total" and "12.50" gives space 10:
            // "Total", ten spaces, "12.50", then 0x1A.
            int space = (lineLength - leftString.Length) - rightString.Length;
            if (space <= -1)
            {
                // When the two texts together are longer than the width, they are joined and cut
                // to lineLength characters, so the right text loses its tail.
                return String.Format("{0}{1}", leftString, rightString).Substring(0, lineLength) + '\x001A';
            }
            return String.Format("{0}{1}{2}{3}", leftString, new string(' ', space), rightString, '\x001A');
        }

        /// <summary>
        /// Строка с текстом по центру
        /// </summary>
        /// <param name="midString"></param>
        /// <param name="lineLength"></param>
        /// <returns></returns>
        internal static string CreateMidLine(string midString, int lineLength)
        {
            // Centres the text by putting the same padding on both sides. For example, width 10
            // with "abc" gives space 3 and 9 characters before 0x1A, while "abcd" gives 3+4+3,
            // exactly 10.
            int space = (lineLength - midString.Length)/2;
            // Text at least as long as the line is cut to lineLength characters and gets no
            // padding.
            if (midString.Length >= lineLength)
            {
                return String.Format("{0}{1}", midString.Substring(0, lineLength), '\x001A');
            }
            return String.Format("{0}{1}{2}{3}", new string(' ', space), midString, new string(' ', space), '\x001A');
        }

        internal static string GetCurrencyName(string strCurrencyCode)
        {
            // Maps a numeric currency code string to a short name that starts with a space.
            // Unknown codes, and null, fall to the generic name.
            switch (strCurrencyCode)
            {
                case "974":
                    return " BYR";
                case "933":
                    return " BYN";
                case "840":
                    return " USD";
                case "643":
                    return " RUB";
                case "980":
                    return " UAH";
                case "978":
                    return " EUR";
                default:
                    return " ден.ед.";
            }
        }

        private void CreateOrNothing()
        {
            // Returns at once when the file exists, so existing entries are never overwritten.
            if (File.Exists(_journalPath)) return;

            // The file is created and closed straight away. The writer then saves a document that
            // has only the empty BankJournal root, indented.
            File.Create(_journalPath).Close();
            var xDocument = new XmlDocument();
            xDocument.CreateXmlDeclaration("1.0", "utf-8", null);
            XmlElement element = xDocument.CreateElement("BankJournal");
            xDocument.AppendChild(element);

            var xTw = new XmlTextWriter(_journalPath, null)
            {
                Formatting = Formatting.Indented
            };
            xDocument.Save(xTw);
            xTw.Close();
        }
    }
}
