/*
 * Turns a terminal response into a ResponseCode by parsing it as TLV tags and walking the tags in
 * order. Each recognised tag name sets one or more fields; unknown tags are ignored, and the
 * fields of absent tags keep their defaults. Text tags are read one byte per char through
 * DataToString, except the check and the host message, which are decoded as Windows-1251.
 */
using System.Text;
using LorvoLix.TLVDecoding;

namespace LorvoLix.ProcessingResponse
{
    internal class ProcessingResponseCode
    {
        /// <summary>
        /// Windows-1251 (Cyrillic) code page, used for the two free-text tags.
        /// </summary>
        private static readonly Encoding CurrentEncoding = Encoding.GetEncoding(1251);

        /// <summary>
        /// Tag order matters. The tag 84 amount check looks at the operation id seen so far, so it
        /// passes only if tag 81 came earlier with PUR or VOI. With a null summ the values never
        /// compare equal, so MatchTags stays false. Once that check is reached, a non-numeric value
        /// makes int.Parse throw. Tag A1 overwrites Approved, so 9B "00" followed by A1 "N" ends
        /// unapproved.
        /// </summary>
        internal static ResponseCode ProcessingResponse(byte[] response, int? summ)
        {
            var parsedMessage = TLVTag.ParseAll(response);
            var responseCode = new ResponseCode();
            var operationType = string.Empty;
            foreach (var tag in parsedMessage)
            {
                switch (tag.TagName)
                {
                    case "81":
                        {
                            operationType = tag.DataToString.ToUpper();
                            break;
                        }
                    case "84":
                        {
                            // Amount matching applies only when the id from tag 81 is PUR or VOI;
                            // otherwise this tag is skipped.
                            if (!(operationType == "PUR" || operationType == "VOI")) break;

                            if (int.Parse(tag.DataToString) != summ) break;

                            responseCode.MatchTags = true;
                            break;
                        }
                    case "9B":
                        {
                            // RCode and B9Code get the same value. Only the codes listed below set
                            // a flag; any other code sets none.
                            responseCode.B9Code = tag.DataToString;
                            responseCode.RCode = tag.DataToString;
                            switch (responseCode.B9Code)
                            {
                                case "00":
                                    {
                                        responseCode.Approved = true;
                                        break;
                                    }
                                case "B4":
                                    {
                                        responseCode.ToNextOperation = true;
                                        break;
                                    }
                                case "B9":
                                    {
                                        responseCode.ToAutoCancel = true;
                                        break;
                                    }
                                case "TT":
                                    {
                                        responseCode.NotDefined = true;
                                        break;
                                    }
                                case "RT":
                                    {
                                        responseCode.NotIncrement = true;
                                        break;
                                    }
                            }
                            break;
                        }
                    case "9C":
                        {
                            responseCode.Check = CurrentEncoding.GetString(tag.Value);
                            break;
                        }
                    case "8B":
                        {
                            responseCode.ACode = tag.DataToString;
                            break;
                        }
                    case "89":
                        {
                            responseCode.Pan = tag.DataToString;
                            break;
                        }
                    case "A1":
                        {
                            responseCode.Approved = tag.DataToString == "Y";
                            break;
                        }
                    case "A0":
                        {
                            responseCode.VisualHostResponse = CurrentEncoding.GetString(tag.Value);
                            break;
                        }
                }
            }

            return responseCode;
        }
    }
    /// <summary>
    /// Filled only by ProcessingResponse. Its properties are internal, so other assemblies can see
    /// the type but none of its values.
    /// </summary>
    public class ResponseCode
    {
        internal bool Approved { get; set; }
        internal bool ToNextOperation { get; set; }
        internal bool ToAutoCancel { get; set; }
        internal bool NotDefined { get; set; }
        internal string VisualHostResponse { get; set; }
        internal bool MatchTags { get; set; }
        internal string B9Code { get; set; }
        internal bool NotIncrement { get; set; }
        internal string ACode { get; set; }
        internal string RCode { get; set; }
        internal string Pan { get; set; }
        internal string Check { get; set; }
    }
}
