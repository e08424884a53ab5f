/*
 * Wraps a Windows Forms key press and adds a FastKeyCommited flag that any code holding these
 * arguments can read or set.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement
{
    /// <summary>
    /// Class KeyDownEventArgs
    /// Parents: KeyEventArgs
    /// </summary>
    public class KeyDownEventArgs: KeyEventArgs
    {
        private bool fastKeyCommited = false;

        public KeyDownEventArgs(Keys keyData)
            : base(keyData)
        {

        }

        /// <summary>
        /// Starts false and is never reset here, so once set to true it stays true for this
        /// instance.
        /// </summary>
        public bool FastKeyCommited
        {
            get
            {
                return fastKeyCommited;
            }
            set
            {
                fastKeyCommited = value;
            }
        }
    }
}
