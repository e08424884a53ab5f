/*
 * Builds a readable label for a Windows Forms key combination. Ctrl+ and Alt+ prefixes come from
 * the modifier flags, then the remaining key is named: fixed text for digits, minus, plus, Page
 * Up/Down, Enter and Esc, localized strings for the arrows and Space, and the enum name for
 * anything else.
 */
using System.Data;
using System.Windows.Forms;
using System.Xml.Serialization;
using QuaneRen.MP2003.CashDesk.Globals.Properties;


namespace QuaneRen.MP2003.CashDesk.Globals
{
    #region CashProfile
    public sealed partial class CashProfile
    {
        #region FastKey
        public partial class FastKey
        {
            #region GetShortDescription
            /// <summary>
            /// Возвращает строку - публичное описание клавиши.
            /// </summary>
            private string GetShortDescription(Keys key)
            {
                string res = string.Empty;

                // Control and Alt are cleared so the switch matches the bare key; Shift is left
                // in, so Shift+D1 misses every case and goes to the default branch.
                Keys keySimple = key;
                keySimple &= ~Keys.Alt;
                keySimple &= ~Keys.Control;

                // Ctrl is always written before Alt, so Control|Alt|D5 gives "Ctrl+Alt+5".
                if ((key & Keys.Control) != 0)
                {
                    res += @"Ctrl+";
                }
                if ((key & Keys.Alt) != 0)
                {
                    res += @"Alt+";
                }

                switch (keySimple)
                {
                    case Keys.D0: res += @"0"; break;
                    case Keys.D1: res += @"1"; break;
                    case Keys.D2: res += @"2"; break;
                    case Keys.D3: res += @"3"; break;
                    case Keys.D4: res += @"4"; break;
                    case Keys.D5: res += @"5"; break;
                    case Keys.D6: res += @"6"; break;
                    case Keys.D7: res += @"7"; break;
                    case Keys.D8: res += @"8"; break;
                    case Keys.D9: res += @"9"; break;

                    case Keys.OemMinus: res += @"'-'"; break;
                    case Keys.Oemplus: res += @"'+'"; break;

                    // Prior and Next are the Page Up and Page Down keys, labelled plainly as Up
                    // and Down, while the arrow keys below use localized text.
                    case Keys.Prior: res += @"Up"; break;
                    case Keys.Next: res += @"Down"; break;

                    case Keys.Up: res += CashDeskGlobalsStings.GetString(2248); break;
                    case Keys.Down: res += CashDeskGlobalsStings.GetString(2249); break;
                    case Keys.Right: res += CashDeskGlobalsStings.GetString(2250); break;
                    case Keys.Left: res += CashDeskGlobalsStings.GetString(2251); break;
                    case Keys.Return: res += @"Enter"; break;
                    case Keys.Space: res += CashDeskGlobalsStings.GetString(2252); break;
                    case Keys.Escape: res += @"Esc"; break;

                    // Any unlisted key is shown by its enum name, so Keys.F5 gives "F5".
                    default: res += keySimple.ToString(); break;
                }

                return res;
            }
            #endregion // GetShortDescription
        }
        #endregion // FastKey
    }
    #endregion CashProfile
}
