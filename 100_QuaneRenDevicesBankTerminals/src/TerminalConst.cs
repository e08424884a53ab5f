/*
 * Holds the defaults and fixed names the terminal uses: server address, port, timeout, PIN length,
 * polling interval, and the cancel file's base name and XML element names.
 */
namespace QuaneRen.Devices.BankTerminals
{
    sealed class TerminalConst
    {
        public TerminalConst()
        {
        }

        public static readonly int DefaultPortNumber = 1;

        public static readonly int PINCodeLength = 4;

        public static readonly int ServerPort = 2017;
        public static readonly string ServerLocation = "127.0.0.1";

        public static readonly int RequestTimeout = 15;

        public static readonly int PaymentSchemaID = 1;

        /// <summary>
        /// Milliseconds slept between checks for a card code arriving through VirtualPort.
        /// </summary>
        public static readonly int VirtualPortMessageWaitingTime = 50;

        public static readonly string TempXmlFile = "CancelTransInfo";
        public static readonly string Root = "Root";
        public static readonly string CancelTransactionID = "CancelTransactionID";
    }
}
