/*
 * Adapts the M301T7 driver to the T3Plus model by replacing its protocol object and its identity
 * strings. A single MariaM301T3PlusProtocol instance backs both the inherited Printer property and
 * PrinterT3Plus, so base-class calls and model-specific calls share one protocol state.
 */
using System.IO.Ports;
using QuaneRen.Devices.Printers.Mibenia.M301T7;

namespace QuaneRen.Devices.Printers.Mibenia.M301T3Plus
{
    public class MariaM301T3Plus : M301T7.MariaM301T7
    {
        /// <summary>
        /// Field initializers run before the base constructor, so this object already exists if
        /// base construction reads Printer.
        /// </summary>
        private MariaM301T3PlusProtocol printer = new MariaM301T3PlusProtocol();

        public MariaM301T3Plus()
            : base()
        {
        }

        protected override MariaM301T7Protocol Printer
        {
            get
            {
                return this.printer;
            }
        }

        protected virtual MariaM301T3PlusProtocol PrinterT3Plus
        {
            get
            {
                return this.printer;
            }
        }

        #region Device Members
        public override string DeviceName
        {
            get
            {
                return "243FFF4B-B3AD-4888-A615-CAF1D7B34A00";
            }
        }

        public override string DeviceFriendlyName
        {
            get
            {
                return CultureStrings.MariaM301T3PlusFriendlyName;
            }
        }
        #endregion

    }
}
