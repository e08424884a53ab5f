using System;

namespace QuaneRen.Devices
{
    /// <summary>
    /// Данные поступившие с устройства
    /// </summary>
    public class StringDataInputedEventArgs : EventArgs
    {
        private string message;
        private bool pieceOfMessage;

        /// <summary>
        /// Конструктор класса
        /// </summary>
        /// <param name="message">Сообщение</param>
        /// <param name="pieceOfMessage">Признак того, что сообщение есть часть
        /// сообщения полученного не полностью</param>
        public StringDataInputedEventArgs(string message, bool pieceOfMessage)
        {
            // pieceOfMessage is true when Message holds only part of a message that has not fully
            // arrived, so receivers may need to join pieces.
            this.pieceOfMessage = pieceOfMessage;
            this.message = message;
        }

        /// <summary>
        /// Сообщение
        /// </summary>
        public string Message
        {
            get
            {
                return message;
            }
        }

        /// <summary>
        /// Признак того, что сообщение есть часть
        /// сообщения полученного не полностью
        /// </summary>
        public bool PieceOfMessage
        {
            get
            {
                return pieceOfMessage;
            }
        }
    }
}
