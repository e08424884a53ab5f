/*
 * Serializable integer key with a text value; FormExtDataMapper builds a list of these from a
 * dictionary, one per entry.
 */
using System;

namespace QuaneRen.CashDesk.WebService.Environment.Domain
{
    [Serializable]
    public sealed class FormExtData
    {
        public FormExtData()
        {
        }

        public FormExtData(int key, string value)
        {
            this.key = key;
            this.valueData = value;
        }

        private int key;
        public int Key
        {
            get { return key; }
            set { key = value; }
        }

        /// <summary>
        /// Starts as String.Empty, so the parameterless constructor yields an empty value, not
        /// null.
        /// </summary>
        private string valueData = string.Empty;
        public string Value
        {
            get { return valueData; }
            set { valueData = value; }
        }
    }
}
