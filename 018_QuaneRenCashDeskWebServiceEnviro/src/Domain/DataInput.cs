/*
 * Serializable payload that carries one piece of input text, with a flag that starts as true
 * unless it is set otherwise.
 */
using System;

namespace QuaneRen.CashDesk.WebService.Environment.Domain
{
    [Serializable]
    public sealed class DataInput
    {
        private bool pieceOfMessage = true;
        public bool PieceOfMessage
        {
            get { return pieceOfMessage; }
            set { pieceOfMessage = value; }
        }

        private string data;
        public string Data
        {
            get { return data; }
            set { data = value; }
        }
    }
}
