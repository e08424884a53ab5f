using System.Text;

namespace LorvoLix.TLVDecoding
{
    /// <summary>
    /// Базовый TLV-элемент: тег, длина, значение; разбор одного элемента из ответа хоста.
    /// Тег - один байт, или несколько, если младшие 5 бит первого равны 0x1F (далее пока бит 0x80).
    /// Длина - один байт (как пишет HelperOperations.LengthToByteArray), 0x81/0x82 - длина в 1/2
    /// следующих байтах.
    /// </summary>
    public class TLVData
    {
        public byte[] Tag { get; set; }
        public int Length { get; set; }
        public byte[] Value { get; set; }
        public TlvDataObjectType DataObjectType { get; set; }

        /// <summary>
        /// Тег шестнадцатеричной строкой, например "9B".
        /// </summary>
        public string TagName
        {
            get
            {
                var name = new StringBuilder();
                foreach (var b in Tag)
                    name.Append(b.ToString("X2"));
                return name.ToString();
            }
        }

        public void ParseSingle(byte[] data)
        {
            var counter = 0;
            Parse(data, ref counter);
        }

        /// <summary>
        /// Разбирает элемент с позиции counter и ставит counter за него; в конце данных counter = -1.
        /// </summary>
        public void Parse(byte[] data, ref int counter)
        {
            var start = counter;
            if ((data[counter++] & 0x1F) == 0x1F)
            {
                while ((data[counter++] & 0x80) != 0)
                {
                }
            }
            Tag = new byte[counter - start];
            System.Array.Copy(data, start, Tag, 0, Tag.Length);
            DataObjectType = (Tag[0] & 0x20) != 0 ? TlvDataObjectType.ContructedDataObject : TlvDataObjectType.PrimitiveDataObject;

            int length = data[counter++];
            if (length == 0x81)
                length = data[counter++];
            else if (length == 0x82)
            {
                length = (data[counter] << 8) | data[counter + 1];
                counter += 2;
            }
            Length = length;
            Value = new byte[length];
            System.Array.Copy(data, counter, Value, 0, length);
            counter += length;

            if (counter >= data.Length)
                counter = -1;
        }
    }
}
