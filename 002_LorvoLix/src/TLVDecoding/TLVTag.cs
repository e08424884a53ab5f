/*
 * Builds and reads primitive TLV tags on top of TLVData. CreateTag packs a tag name with raw or
 * text data, ToByteArray writes the tag, length and value back out, and ParseAll splits a whole
 * incoming message into tags after dropping its first two bytes.
 */
using System.Collections.Generic;
using System.Text;

namespace LorvoLix.TLVDecoding
{
    public class TLVTag : TLVData
    {
        /// <summary>
        /// Maps each byte straight to the char with the same code, so 0xC0 becomes U+00C0, not a
        /// Cyrillic letter.
        /// </summary>
        public string DataToString
        {
            get
            {
                var dataStr = new StringBuilder();
                foreach (var c in Value)
                {
                    dataStr.Append((char)c);
                }
                return dataStr.ToString();
            }
        }

        /// <summary>
        /// Keeps only the low byte of each char, so text round-trips through DataToString only for
        /// chars up to U+00FF.
        /// </summary>
        public static TLVTag CreateTag(byte[] tagName, string data)
        {
            var byteData = new List<byte>();
            for (int i = 0; i < data.Length; i++)
            {
                byteData.Add((byte)data[i]);
            }
            return CreateTag(tagName, byteData.ToArray());
        }
        public static TLVTag CreateTag(byte[] tagName, byte[] data)
        {
            return new TLVTag
            {
                Tag = tagName,
                DataObjectType = TlvDataObjectType.PrimitiveDataObject,
                Value = data,
                Length = data.Length
            };
        }

        public static TLVTag Parse(byte[] data)
        {
            var tlvTag = new TLVTag();
            tlvTag.ParseSingle(data);
            return tlvTag;
        }

        public static List<TLVTag> ParseAll(byte[] data)
        {
            List<TLVTag> tlvTags = new List<TLVTag>();
            var counter = 0;
            var parsedMessage = CorrectingMessage(data);
            // The loop stops only when Parse sets counter below zero, and the tag read on that
            // last pass is still added.
            while (counter >= 0)
            {
                var tlvTag = new TLVTag();
                tlvTag.Parse(parsedMessage, ref counter);
                tlvTags.Add(tlvTag);
            }
            return tlvTags;
        }

        public byte[] ToByteArray()
        {
            var byteArray = new List<byte>();

            byteArray.AddRange(Tag);
            byteArray.AddRange(HelperOperations.LengthToByteArray(Length));
            byteArray.AddRange(Value);

            return byteArray.ToArray();
        }
        private static byte[] CorrectingMessage(byte[] message)
        {
            var correctedMessage = new List<byte>(message);
            correctedMessage.RemoveRange(0, 2);
            return correctedMessage.ToArray();
        }
    }
}
