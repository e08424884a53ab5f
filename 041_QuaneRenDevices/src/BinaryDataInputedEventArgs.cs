using System;

namespace QuaneRen.Devices
{
    /// <summary>
    /// Передатчик информации о поступлении сообщения.
    /// </summary>
    public class BinaryDataInputedEventArgs : EventArgs
    {
        private byte[] data;

        /// <summary>
        /// Создает передатчик информации о поступлении сообщения.
        /// </summary>
        /// <param name="data">Сообщение</param>
        public BinaryDataInputedEventArgs(byte[] data)
        {
            // The array is kept as passed, so the receiver sees the same bytes the sender holds.
            this.data = data;
        }

        /// <summary>
        /// Сообщение.
        /// </summary>
        public byte[] Data
        {
            get
            {
                return data;
            }
        }
    }
}
