/*
 * Turns an operation kind, an amount, a currency code and optional text into request bytes.
 * BuildMessage chooses the builder. Sale, refund and cancel all go through GenBody with code byte
 * 0, 1 or 4. These are the values BankOperationTypeEnum gives Sale, Return and Reversal. GetId
 * returns a fixed array instead.
 */
using System;
using System.Collections.Generic;
using System.Text;
using AlriLia.Builders.Enums;

namespace AlriLia.Builders
{
    internal static class MessageBuilder
    {
        private static byte[] ConvertSumma(int summa)
        {
            return BitConverter.GetBytes(summa);
        }

        private static byte[] ConvertCurrency(string currency)
        {
            // The currency string must parse as a decimal Int16, or Int16.Parse throws. It becomes
            // two bytes in the machine's byte order.
            return BitConverter.GetBytes(Int16.Parse(currency));
        }

        private static byte[] ConvertText(string text)
        {
            return Encoding.GetEncoding(1251).GetBytes(text);
        }

        private static byte[] BuildPayment(int summa, string currency, string text)
        {
            return GenBody(0, summa, currency, text);
        }

        private static byte[] BuildReturn(int summa, string currency, string text)
        {
            return GenBody(1, summa, currency, text);
        }

        private static byte[] BuildCancel(int summa, string currency, string text)
        {
            return GenBody(4, summa, currency, text);
        }

        /// <summary>
        /// The layout is one code byte, four amount bytes and two currency bytes, then code page
        /// 1251 text when text is not null or empty. For example, code 0, amount 1000 and currency
        /// "933" on a little-endian machine give the seven bytes 00 E8 03 00 00 A5 03.
        /// </summary>
        private static byte[] GenBody(byte code, int summa, string currency, string text)
        {
            var tlvBytes = new List<byte> { code };
            tlvBytes.AddRange(ConvertSumma(summa));
            tlvBytes.AddRange(ConvertCurrency(currency));
            if (!String.IsNullOrEmpty(text))
                tlvBytes.AddRange(ConvertText(text));

            return tlvBytes.ToArray();
        }

        public static byte[] BuildMessage(OperationsTypesEnum opType, int summ, string currency, string userParam = null)
        {
            byte[] message;

            switch (opType)
            {
                case OperationsTypesEnum.Sale:
                    message = BuildPayment(summ, currency, userParam);
                    break;
                case OperationsTypesEnum.Cancel:
                    message = BuildCancel(summ, currency, userParam);
                    break;
                case OperationsTypesEnum.Refund:
                    message = BuildReturn(summ, currency, userParam);
                    break;
                case OperationsTypesEnum.GetId:
                    // This kind ignores the amount, currency and text.
                    message = BuildGetId();
                    break;
                default:
                    throw new ArgumentOutOfRangeException("opType");
            }
            return message;
        }

        private static byte[] BuildGetId()
        {
            return new byte[] { 241, 0, 0, 0, 0, 0, 0, 0 };
        }
    }
}
