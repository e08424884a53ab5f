/*
 * Ties a cash desk function to a key combination and its texts, and keeps a short readable label
 * for the key. The label is rebuilt from the key whenever the constructor or the internal Key
 * setter runs, so it always matches Key. Only code in this assembly can create a FastKey or change
 * its key.
 */
using System;
using System.Windows.Forms;
using QuaneRen.MP2003.Globals.CashDesk;

namespace QuaneRen.MP2003.ProcessingCashDesk.Entities.Profile
{
    public class FastKey
    {
        private string extDescription;

        private string description;
        /// <summary>
        /// Derived from key by SetShortDescription and never set directly from outside.
        /// </summary>
        private string shortDescription;
        private Keys key;
        private FastKeys fastKeyValue;

        internal FastKey(FastKeys fastKey,
            Keys key, 
            string description,
            string extDescription)
        {
            this.key = key;
            fastKeyValue = fastKey;
            this.description = description;
            this.extDescription = extDescription;
            SetShortDescription(key);
        }

        private void SetShortDescription(Keys key)
        {
            shortDescription = string.Empty;
            Keys result = key;

            // Control and Alt are stripped and written as prefixes, always Ctrl+ before Alt+, so
            // Control|Alt|Return gives "Ctrl+Alt+Enter" and Control|D5 gives "Ctrl+5". Shift is
            // not stripped, so Shift+F2 reaches the default branch and gives the flag text "F2,
            // Shift".
            result &= ~Keys.Alt;
            result &= ~Keys.Control;
            if ((key & Keys.Control) != Keys.None)
                shortDescription += "Ctrl+";
            if ((key & Keys.Alt) != Keys.None)
                shortDescription += "Alt+";
            switch (result)
            {
                // Return and Escape get the short names Enter and Esc, and the digit keys drop the
                // D of their Keys names.
                case Keys.Return:
                    shortDescription += "Enter";
                    break;
                case Keys.Escape:
                    shortDescription += "Esc";
                    break;
                case Keys.D0:
                    shortDescription += "0";
                    break;
                case Keys.D1:
                    shortDescription += "1";
                    break;
                case Keys.D2:
                    shortDescription += "2";
                    break;
                case Keys.D3:
                    shortDescription += "3";
                    break;
                case Keys.D4:
                    shortDescription += "4";
                    break;
                case Keys.D5:
                    shortDescription += "5";
                    break;
                case Keys.D6:
                    shortDescription += "6";
                    break;
                case Keys.D7:
                    shortDescription += "7";
                    break;
                case Keys.D8:
                    shortDescription += "8";
                    break;
                case Keys.D9:
                    shortDescription += "9";
                    break;
                // Minus and plus are shown in quotes, for example Ctrl+'-'.
                case Keys.OemMinus:
                    shortDescription += "'-'";
                    break;
                case Keys.Oemplus:
                    shortDescription += "'+'";
                    break;
                // Next and Prior get the fixed English labels Down and Up, while the arrow keys
                // below take their labels from CultureStrings.
                case Keys.Next:
                    shortDescription += "Down";
                    break;
                case Keys.Prior:
                    shortDescription += "Up";
                    break;
                case Keys.Up:
                    shortDescription += CultureStrings.Up;
                    break;
                case Keys.Down:
                    shortDescription += CultureStrings.Down;
                    break;
                case Keys.Right:
                    shortDescription += CultureStrings.Right;
                    break;
                case Keys.Left:
                    shortDescription += CultureStrings.Left;
                    break;
                case Keys.Space:
                    shortDescription += CultureStrings.Space;
                    break;
                // Any other key uses its Keys name, for example F5 or A.
                default:
                    shortDescription += result.ToString();
                    break;
            }
        }

        /// <summary>
        /// Получает расширенное описание функции
        /// </summary>
        public String ExtDescription
        {
            get { return extDescription; }
        }

        /// <summary>
        /// Получает краткое описание функции
        /// </summary>
        public String Description
        {
            get { return description; }
        }

        /// <summary>
        /// Получает краткое описание назначенной клавиши
        /// </summary>
        public String ShortDescription
        {
            get { return shortDescription; }
        }

        /// <summary>
        /// Получает функцию быстрой клавиши
        /// </summary>
        public FastKeys FastKeyValue
        {
            get { return fastKeyValue; }
        }

        /// <summary>
        /// Клавиша, назначенная для функции
        /// </summary>
        public Keys Key
        {
            get { return key; }
            // Setting the key also rebuilds ShortDescription, so the label never goes stale.
            internal set
            {
                key = value;
                SetShortDescription(key);
            }
        }
    }
}
