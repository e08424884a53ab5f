/*
 * Builds the byte message sent for each bank operation. BuildMessage picks a per-operation
 * builder. Each builder appends TLV-encoded fields from TagsBulder to a byte list in a fixed
 * order, and CorrectingMessage then puts the list's own length in front of it. Sale, cancel and
 * refund share HelperBuilder, which adds amount and currency, while the service operations add a
 * single subfunction byte instead. Nothing is kept between calls.
 */
using System.Collections.Generic;
using LorvoLix.BaseTypes;
using LorvoLix.Builders.Enums;

namespace LorvoLix.Builders
{
    internal static class MessageBuilder
    {
        /// <summary>
        /// Only the arguments the chosen operation needs are read, through .Value, so a null in one
        /// of them throws InvalidOperationException. For example, Sale needs ecrNumber,
        /// ecrRecNumber and transactionAmount, while PinpadTest needs only ecrNumber. currency is
        /// passed through as is. An operation type with no case here yields an empty array rather
        /// than an error.
        /// </summary>
        internal static byte[] BuildMessage(OperationsTypesEnum operationType, int? ecrNumber, int? ecrRecNumber = null, int? transactionAmount = null, string currency = null, string srvSubfunction = null, SessionReportTypeEnum? reportType = null)
        {
            switch (operationType)
            {
                case OperationsTypesEnum.AutoCancel:
                    return BuildAutoCancelMessage(ecrNumber.Value, ecrRecNumber.Value);
                case OperationsTypesEnum.Sale:
                    return BuildSaleMessage(ecrNumber.Value, ecrRecNumber.Value, transactionAmount.Value, currency);
                case OperationsTypesEnum.Cancel:
                    return BuildCancelMessage(ecrNumber.Value, ecrRecNumber.Value, transactionAmount.Value, currency);
                case OperationsTypesEnum.Refund:
                    return BuildRefundMessage(ecrNumber.Value, ecrRecNumber.Value, transactionAmount.Value, currency);
                case OperationsTypesEnum.Settlement:
                    return BuildSettlementMessage(ecrNumber.Value, ecrRecNumber.Value);
                case OperationsTypesEnum.PinpadTest:
                    return BuildTestPinpadMessage(ecrNumber.Value);
                case OperationsTypesEnum.ReadJournal:
                    return BuildReadJournalMessage(ecrNumber.Value, ecrRecNumber.Value);
                case OperationsTypesEnum.Report:
                    return BuildReportMessage(ecrNumber.Value, reportType.Value);
            }
            return new byte[0];
        }

        /// <summary>
        /// Uses the same message id as a cancel but adds no amount or currency tags, so the message
        /// carries only the EcrNumber and EcrRecNumber tags.
        /// </summary>
        private static byte[] BuildAutoCancelMessage(int ecrNumber, int ecrRecNumber)
        {
            var bulderList = new List<byte>();

            bulderList.AddRange(TagsBulder.MessageIdBuilder("VOI"));
            bulderList.AddRange(TagsBulder.EcrNumberBuilder(ecrNumber));
            bulderList.AddRange(TagsBulder.EcrRecNumberBuilder(ecrRecNumber));

            return CorrectingMessage(bulderList);
        }

        /// <summary>
        /// Writes the EcrRecNumber tag ahead of the EcrNumber tag, the reverse of the other
        /// builders, and then subfunction 2.
        /// </summary>
        private static byte[] BuildSettlementMessage(int ecrNumber, int ecrRecNumber)
        {
            var builderList = new List<byte>();

            builderList.AddRange(TagsBulder.MessageIdBuilder("SRV"));
            builderList.AddRange(TagsBulder.EcrRecNumberBuilder(ecrRecNumber));
            builderList.AddRange(TagsBulder.EcrNumberBuilder(ecrNumber));
            builderList.AddRange(TagsBulder.SrvSubfunction(2)); // 2 - Параметр подфункции сверки итогов

            return CorrectingMessage(builderList);
        }
        /// <summary>
        /// Cancel and refund differ from sale only in the message id string.
        /// </summary>
        private static byte[] BuildSaleMessage(int ecrNumber, int ecrRecNumber, int transactionAmount, string currency)
        {
            return CorrectingMessage(HelperBuilder("PUR", ecrNumber, ecrRecNumber, transactionAmount, currency));
        }
        private static byte[] BuildCancelMessage(int ecrNumber, int ecrRecNumber, int transactionAmount, string currency)
        {
            return CorrectingMessage(HelperBuilder("VOI", ecrNumber, ecrRecNumber, transactionAmount, currency));
        }
        private static byte[] BuildRefundMessage(int ecrNumber, int ecrRecNumber, int transactionAmount, string currency)
        {
            return CorrectingMessage(HelperBuilder("REF", ecrNumber, ecrRecNumber, transactionAmount, currency));
        }

        /// <summary>
        /// Adds no EcrRecNumber tag, so only the ECR number is needed.
        /// </summary>
        private static byte[] BuildTestPinpadMessage(int ecrNumber)
        {
            var builderList = new List<byte>();

            builderList.AddRange(TagsBulder.MessageIdBuilder("SRV"));
            builderList.AddRange(TagsBulder.EcrNumberBuilder(ecrNumber));
            builderList.AddRange(TagsBulder.SrvSubfunction(4)); // 4 - Параметр подфункции тестового обращения

            return CorrectingMessage(builderList);
        }

        /// <summary>
        /// A reportType outside the three cases adds no subfunction tag, which leaves only the
        /// message id and the ECR number.
        /// </summary>
        private static byte[] BuildReportMessage(int ecrNumber, SessionReportTypeEnum reportType)
        {
            var builderList = new List<byte>();

            builderList.AddRange(TagsBulder.MessageIdBuilder("SRV"));
            builderList.AddRange(TagsBulder.EcrNumberBuilder(ecrNumber));

            switch (reportType)
            {
                case SessionReportTypeEnum.ShortReport:
                    {
                        builderList.AddRange(TagsBulder.SrvSubfunction(15)); // 15 - Параметр подфункции печати отчета (суммарный)
                        break;
                    }
                case SessionReportTypeEnum.FullReport:
                    {
                        builderList.AddRange(TagsBulder.SrvSubfunction(13)); // 13 - Параметр подфункции печати отчета (полный)
                        break;
                    }
                case SessionReportTypeEnum.OperationRegister:
                    {
                        builderList.AddRange(TagsBulder.SrvSubfunction(12)); // 12 - Параметр подфункции печати отчета (журнальный)
                        break;
                    }
            }

            return CorrectingMessage(builderList);
        }

        private static byte[] BuildReadJournalMessage(int ecrNumber, int ecrRecNumber)
        {
            var builderList = new List<byte>();

            builderList.AddRange(TagsBulder.MessageIdBuilder("JRN"));
            builderList.AddRange(TagsBulder.EcrNumberBuilder(ecrNumber));
            builderList.AddRange(TagsBulder.EcrRecNumberBuilder(ecrRecNumber));

            return CorrectingMessage(builderList);
        }

        // ReSharper disable once InconsistentNaming
        private static List<byte> HelperBuilder(string messageId, int ecrNumber, int ecrRecNumber, int transactionAmount, string currency)
        {
            // Returns the list without a length prefix so that each caller passes it to
            // CorrectingMessage. Field order is id, ECR number, ECR record number, amount,
            // currency.
            var builderList = new List<byte>();

            builderList.AddRange(TagsBulder.MessageIdBuilder(messageId));
            builderList.AddRange(TagsBulder.EcrNumberBuilder(ecrNumber));
            builderList.AddRange(TagsBulder.EcrRecNumberBuilder(ecrRecNumber));
            builderList.AddRange(TagsBulder.TransactionAmountBuilder(transactionAmount));
            builderList.AddRange(TagsBulder.CurrencyBuilder(currency));

            return builderList;
        }
        /// <summary>
        /// Inserts the encoded length of the body in front of it. The length is measured before the
        /// insert, so the prefix does not count itself. When LengthToByteArray returns a single
        /// byte, a zero byte goes in front of it to make a two-byte prefix: a 40-byte body whose
        /// length encodes as one byte goes out as 0x00, then that byte, then the 40 bytes. The list
        /// passed in is modified in place.
        /// </summary>
        private static byte[] CorrectingMessage(List<byte> message)
        {
            var messageLength = new List<byte>();

            messageLength.AddRange(HelperOperations.LengthToByteArray(message.Count));

            message.InsertRange(0, messageLength);

            if (messageLength.Count < 2)
            {
                message.Insert(0, 0);
            }

            return message.ToArray();
        }
    }
}
