/*
 * Adapts a CipherLab terminal to IDataTerminal by moving DataTable rows as separator-delimited
 * text lines. Open only records the port number, builds the encoding from the CodePage parameter
 * and creates a CipherLabTerminal. ReadDir and WriteDir open the serial link themselves and close
 * it in their finally blocks, so IsOpened is true only while a transfer runs. The separator is
 * read from the parameter array on every use, so Parameters changed after Open affect the
 * separator but not the encoding.
 */
using System;
using System.Linq;
using System.Text;
using QuaneRen.Devices;
using QuaneRen.Globals;
using System.Data;


namespace QuaneRen.Devices.DataTerminals.CipherLab
{
    /// <summary>
    /// Represents the cipher Lab CPT 8xxx PDT.
    /// </summary>
    public sealed class CipherLabDriver : IDataTerminal
    {
        #region declarations

        /// <summary>
        /// Indexed by CipherLabParameterKeys values; the Parameters setter replaces the whole
        /// array.
        /// </summary>
        private Parameter[] parameters;
        private CipherLabTerminal terminal;
        /// <summary>
        /// Built in Open from the CodePage parameter and null until then, so ReadDir, WriteDir and
        /// ByteSeparator need Open first.
        /// </summary>
        private Encoding encoding;
        /// <summary>
        /// Serial port number saved by Open and passed to each OpenReadPort or OpenWritePort call.
        /// </summary>
        private int portNum;
        /// <summary>
        /// The byte separator char.
        /// </summary>
        private char ByteSeparator { get { return encoding.GetChars(new byte[] { (byte)Parameters[(int)CipherLabParameterKeys.ByteSeparator].IntValue })[0]; } }

        public event EventHandler<PDTMessageArgs> PDTMessage;
        #endregion

        /// <summary>
        /// Initializes a new instance of the CipherLabDriver class.
        /// </summary>
        public CipherLabDriver()
        {
            // Starts from the serial defaults, since serial is the only port type this driver
            // accepts.
            parameters = GetDefaultParameters(PortType.Serial);
        }

        #region IDataTerminal Members

        /// <summary>
        /// Gets the parameters of the driver for the given port type.
        /// </summary>
        /// <param name="portType"></param>
        /// <returns></returns>
        public Parameter[] GetParameters(PortType portType)
        {
            if (!IsPortSupported(portType))
                throw new CipherLabException(CultureStrings.PortNotSupported);
            // Returns the driver's own array, not a copy, so edits to its entries change the live
            // settings.
            return parameters;
        }

        public Parameter[] GetDefaultParameters(PortType portType)
        {
            // The local array shadows the field, so this builds a fresh set and leaves the
            // driver's current parameters untouched. Its length is the number of
            // CipherLabParameterKeys members, two.
            Parameter[] parameters = new Parameter[Enum.GetValues(typeof(CipherLabParameterKeys)).GetLength(0)];

            // The default separator is ';' (59). It is used as a single byte, which ByteSeparator
            // decodes back to a char through the code page.
            parameters[(int)CipherLabParameterKeys.ByteSeparator] = new Parameter((int)CipherLabParameterKeys.ByteSeparator,
                     (int)';', 15, byte.MaxValue, CultureStrings.SeparatorChar);
            parameters[(int)CipherLabParameterKeys.CodePage] = new Parameter((int)CipherLabParameterKeys.CodePage,
                1251, 1, ushort.MaxValue, CultureStrings.CodePage);

            return parameters;
        }

        public bool IsPortSupported(PortType portType)
        {
            return portType == PortType.Serial;
        }

        /// <summary>
        /// Stato di apertura della porta
        /// </summary>
        public bool IsOpened
        {
            // Open leaves the terminal Closed, so this becomes true only between the open and
            // ClosePort calls inside ReadDir or WriteDir.
            get { return terminal != null && terminal.TerminalStatus != PortStatus.Closed; }
        }
        
        /// <summary>
        /// Read the directory scanned by the terminal and give it back 
        /// </summary>
        /// <param name="dir">Data Table passed by raference in order to fill it.</param>
        public void ReadDir(DataTable dir)
        {
            // Sends the read request and waits for the terminal's ACK. If that fails, OpenReadPort
            // closes the port itself and throws before the try is entered.
            terminal.OpenReadPort(portNum, encoding);
            try
            {
                while (true)
                {
                    string buffer = string.Empty;
                    terminal.ReadData(out buffer);
                    // A null buffer means the terminal sent OVER, which ends the transfer; a line
                    // that is blank after trimming also ends it.
                    if (string.IsNullOrEmpty(buffer))
                        break;

                    buffer = buffer.Trim();
                    if (string.IsNullOrEmpty(buffer))
                        break;
                    DataRow row = dir.NewRow();
                    // Example with ';': "12; ABC" on a two-column table gives the row {"12","ABC"}
                    // after each field is trimmed. Any other field count aborts the read, and rows
                    // added before that point stay in the table.
                    string[] columns = buffer.Split(ByteSeparator);
                    if (columns.Length != dir.Columns.Count)
                        throw new CipherLabException(CultureStrings.WrongInputDataTable);
                    for (int i = 0; i < dir.Columns.Count; i++)
                        row[i] = columns[i].Trim();
                    dir.Rows.Add(row);
                }
            }
            finally
            {
                terminal.ClosePort();
            }
        }

        public void WriteDir(DataTable dir)
        {
            terminal.OpenWritePort(portNum, encoding);
            try
            {
                foreach (DataRow row in dir.Rows)
                {
                    string buffer = string.Empty;
                    foreach (DataColumn column in dir.Columns)
                        buffer += row[column].ToString() + ByteSeparator;
                    // Each row is sent as one checksummed frame. WriteData sends it up to three
                    // times and closes the port itself before throwing.
                    terminal.WriteData(buffer);
                }
            }
            finally
            {
                // While the port is in write mode, ClosePort sends OVER, which marks the end of
                // the data for the terminal.
                terminal.ClosePort();
            }
        }

        public string DeviceName
        {
            get { return "Cipher Lab 8xxx"; }
        }

        public string DeviceFriendlyName
        {
            get { return DeviceName; }
        }

        public Port DefaultPort
        {
            get { return new Port(PortType.Serial, 1); }
        }

        public PortType[] PortTypes
        {
            get
            {
                PortType[] retVal = new PortType[1];
                retVal[0] = PortType.Serial;
                return retVal;
            }
        }
        public Parameter[] Parameters
        {
            get
            {
                return parameters;
            }
            set
            {
                parameters = value;
            }
        }

        public void Open(Port port)
        {
            if (!IsPortSupported(port.Type))
                throw new CipherLabException(CultureStrings.PortNotSupported);
            portNum = port.Number;
            // The encoding is fixed here; a later change to CodePage takes effect only when Open
            // is called again.
            encoding = Encoding.GetEncoding(Parameters[(int)CipherLabParameterKeys.CodePage].IntValue);
            // No serial I/O happens here; the port is opened separately for each transfer.
            terminal = new CipherLabTerminal();
        }

        public void Close()
        {
            if (IsOpened)
            {
                // Reached only while a transfer holds the port; otherwise the terminal object is
                // kept.
                terminal.ClosePort();
                terminal = null;
            }
        }


        #endregion
    }
}
