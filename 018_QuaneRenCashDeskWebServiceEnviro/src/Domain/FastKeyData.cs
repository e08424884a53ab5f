/*
 * Serializable pair of a fast key number and the input text tied to it.
 */
using System;

namespace QuaneRen.CashDesk.WebService.Environment.Domain
{
    [Serializable]
    public sealed class FastKeyData
    {
        public FastKeyData()
        {
        }

        /// <summary>
        /// Sets only the key; InputData stays null until it is assigned.
        /// </summary>
        public FastKeyData(int keyID)
        {
            this.keyID = keyID;
        }

        private int keyID;
        public int KeyID
        {
            get { return keyID; }
            set { keyID = value; }
        }

        private string inputData;
        public string InputData
        {
            get { return inputData; }
            set { inputData = value; }
        }
    }
}
