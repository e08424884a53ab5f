/*
 * Shows text on a two-row display through two functions of the native LPOS_VFD_LCD.dll library:
 * send_str for one row and clear_disp for the whole screen. Open and Close only toggle a flag that
 * IsOpened reports; the display calls do not read it and call the library directly. ShowMessage
 * replaces three Ukrainian letters with Latin look-alikes before sending. Both display calls
 * swallow any exception and ignore the library's return value. There are no parameters or default
 * messages, and the array overload shows nothing.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using QuaneRen.Globals;


namespace QuaneRen.Devices.OutputDevices
{
    public class PosUaIndicator : IIndicator
    {
        private bool isOpen;

        #region Реализация интерфейсов IIndigator и IDevice

        /// <summary>
        /// With no CharSet given, the string is marshalled with the default ANSI conversion; row
        /// and len go as 32-bit integers, and the 64-bit result is never read here.
        /// </summary>
        [DllImport("LPOS_VFD_LCD.dll", EntryPoint = "send_str")]
        public static extern Int64 send_str(string str,Int32 row,Int32 len);

        [DllImport("LPOS_VFD_LCD.dll", EntryPoint = "clear_disp")]
        public static extern Int64 clear_disp();

        public void SetDefaultMessage(string message) 
        {
            //Устройство не поддерживает установку сообщений
        }

        public void SetDefaultMessage(string message, int row) 
        {
            //Устройство не поддерживает установку сообщения для строки
        }

        public void SetDefaultMessage(string[] messages) 
        {
            //Устройство не поддерживает установку сообщений
        }

        /// <summary>
        /// The single-message form targets row 0.
        /// </summary>
        public void ShowMessage(string message) 
        {
            // Отображают строку на первой строке
            this.ShowMessage(message, 0);
        }

        /// <summary>
        /// row is handed to the library unchanged, and the text is not cut to RowLength. len is the
        /// original length, which matches the prepared text because each replacement swaps one
        /// character for one. Any exception, whether from the library or from loading it, is caught
        /// and discarded, so a failed display never reaches the caller.
        /// </summary>
        public void ShowMessage(string message, int row)
        {
            try
            {
                send_str(this.PrepareString(message), row, message.Length);
            }
            catch {}
        }

        /// <summary>
        /// Does nothing; to fill both rows, the row overload must be called once per line.
        /// </summary>
        public void ShowMessage(string[] messages) 
        {
            //Устройство не поддерживает отображения на двух строках одновременно
        }

        /// <summary>
        /// Clearing also ignores IsOpened and discards any failure.
        /// </summary>
        public void Clear() 
        {
            try
            {
                clear_disp();
            }
            catch { }        
        }

        public int RowCount 
        {
            get 
            {
                return 2;
            }
        }

        public int RowLength 
        {
            get 
            {
                return 20;
            }
        }

        #endregion

        #region IDevice Members

        public string DeviceName 
        {
            get
            {
                //Guid текущей версии драйвера
                return "2BD87FEC-5481-4d32-B11F-894643D4CFBF";
            }
        }

        public string DeviceFriendlyName 
        {
            get 
            {
                return CultureStrings.PosUaIndicatorDeviceFriendlyName;
            }
        }

        public Port DefaultPort 
        {
            get 
            {
                // POSlan is the only port type; Open ignores the port it is given.
                return new Port(PortType.POSlan);
            }
        }

        /// <summary>
        /// Массив поддерживаемых портов
        /// Первый элемент массива является классом реализации драйвера по умолчанию
        /// </summary>
        public PortType[] PortTypes
        {
            get 
            {
                return new PortType[]{PortType.POSlan};
            }
        }

        public Parameter[] Parameters 
        {
            get 
            {
                //Параметров нет
                List<Parameter> dev_params = new List<Parameter>();
                return dev_params.ToArray();
            }
            set 
            {
                //не поддерживает параметры
            }
        }

        /// <summary>
        /// No port or library is touched, and the argument is not inspected.
        /// </summary>
        public void Open(Port port) 
        {
            isOpen = true;
        }

        public void Close() 
        {
            isOpen = false;
        }

        public Parameter[] GetParameters(PortType portType) 
        {
            return this.Parameters;
        }

        public Parameter[] GetDefaultParameters(PortType portType) 
        {
            return GetParameters(portType);
        }

        public bool IsPortSupported(PortType portType) 
        {
            foreach (PortType curr_portType in this.PortTypes) 
            {
                if (curr_portType == portType) return true;
            }
            return false;
        }

        public bool IsOpened 
        {
            get 
            {
                return this.isOpen;
            }
        }

        #endregion

        /// <summary>
        /// Maps і, ї and є in both cases to the Latin i, I, e and E, and lets other Cyrillic
        /// letters pass through; "Євро" becomes "Eвро" with a Latin E.
        /// </summary>
        private string PrepareString(string message) 
        {
            //замена символов 'і', 'ї', 'є' на латинские
            System.Text.StringBuilder output = new System.Text.StringBuilder(message);

            output.Replace('і', 'i');
            output.Replace('І', 'I');

            output.Replace('ї', 'i');
            output.Replace('Ї', 'I');

            output.Replace('є', 'e');
            output.Replace('Є', 'E');

            return output.ToString();
        }

        #region IIndicator Members

        /// <summary>
        /// A text indicator is not an additional display: the cash desk sends it no receipt,
        /// message or QR screens.
        /// </summary>
        public bool IsAddDisplay
        {
            get { return false; }
        }

        public void ShowAddDisplayReceipt(ReceiptInfo info)
        {
        }

        public void ShowAddDisplayMessage(System.Drawing.Image image, string message)
        {
        }

        public void CloseAddDisplayMessage()
        {
        }

        public void ShowAddDisplayQr(string qr, string message)
        {
        }

        #endregion
    }
}
