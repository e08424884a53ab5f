/*
 * Turns a raw terminal reply into a ResponseCode. The first byte selects not approved (0),
 * approved (2) or busy (3), and only the approved case reads the fixed-offset fields that follow.
 * Any other leading byte, including 1, throws.
 */
using System;

namespace AlriLia.ProcessingResponse
{
    internal class ProcessingResponseCode
    {
        #region Method
        /// <summary>
        /// On approval the reply is read as: byte 0 status, 1–8 UN, 9–20 RRN, 21 cancel flag, 22
        /// operation type, 23–26 amount, 27–28 currency, 29–47 PAN, then user data from 48.
        /// BitConverter reads the multi-byte numbers in the machine's byte order.
        /// </summary>
        internal static ResponseCode ProcessingResponse(byte[] response)
        {
            ResponseCode responseCode = new ResponseCode();
            switch (response[0])
            {

                case 0:
                    {
                        responseCode.Approved = false;
                        break;
                    }
                case 2:
                    {
                        responseCode.Approved = true;
                        responseCode.RRN = GetRRN(response);
                        responseCode.FlagCancel = GetFlagCancel(response);
                        responseCode.TypeOperation = GetTypeOperation(response);
                        responseCode.Summa = GetSumma(response);
                        responseCode.Currency = GetCurrency(response);
                        responseCode.Pan = GetPan(response);
                        responseCode.UserDatas = GetUserDatas(response);
                        responseCode.UN = GetUN(response);
                        // Time is the local clock when the reply is parsed, not a value carried in
                        // the reply.
                        responseCode.Time = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
                        break;
                    }
                case 3:
                    {
                        responseCode.Busy = true;
                        break;
                    }
                default:
                    {
                        throw new Exception();
                    }
            }
            return responseCode;

        }

        private static long GetUN(byte[] response)
        {
            return BitConverter.ToInt64(response, 1);
        }

        private static string GetUserDatas(byte[] response)
        {
            try
            {
                // BitConverter.ToString gives hyphen-separated hex pairs such as "0A-1B". A reply
                // too short for offset 48 makes it throw, and the catch turns that into null.
                return BitConverter.ToString(response, 48);
            }
            catch { return null; }
        }

        private static string GetPan(byte[] response)
        {
            return BytesToString(response, 29, 19);
        }

        private static int GetCurrency(byte[] response)
        {
            return BitConverter.ToInt16(response, 27);
        }

        private static decimal GetSumma(byte[] response)
        {
            // The Int32 goes through double into decimal with no scaling, so a stored 1234 becomes
            // 1234m.
            Double sum = BitConverter.ToInt32(response, 23);
            return new decimal(sum);
        }

        private static byte GetTypeOperation(byte[] response)
        {
            return response[22];
        }

        private static byte GetFlagCancel(byte[] response)
        {
            return response[21];
        }

        private static string GetRRN(byte[] response)
        {
            return BytesToString(response, 9, 12);
        }

        private static string BytesToString(byte[] bytes, int offset, int length)
        {
            string text = "";
            for (int i = 0; i < length; i++)
            {
                // Each byte becomes the char with the same code (0–255) and nothing is trimmed, so
                // padding bytes stay in the result.
                text += ((Char)bytes[offset + i]).ToString();
            }
            return text;
        }
        #endregion
    }
}
