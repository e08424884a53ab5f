using System;

namespace QuaneRen.Devices.U3
{
    /// <summary>
    /// Аргумент события открытия соединения с устройством
    /// </summary>
    public class U3ConnectEventArgs : EventArgs
    {
        /// <summary>
        /// Starts empty, but the constructor overwrites it with whatever is passed, null included.
        /// </summary>
        private string ipAddress = "";

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="ipAddress">IP адрес устройства</param>
        public U3ConnectEventArgs(string ipAddress)
        {
            this.ipAddress = ipAddress;
        }

        /// <summary>
        /// IP адрес устройства
        /// </summary>
        public string IPAddress
        {
            get
            {
                return this.ipAddress;
            }
        }
    }

    /// <summary>
    /// Информация об ошибке с устройства
    /// </summary>
    public class U3ErrorEventArgs : EventArgs
    {
        System.Exception ex;
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="ex">Исключение, описывающее ошибку</param>
        public U3ErrorEventArgs(System.Exception ex)
        {
            // The exception is stored as given for handlers to inspect; it is not thrown here.
            this.ex = ex;
        }

        /// <summary>
        /// Причина ошибки
        /// </summary>
        public Exception Error
        {
            get
            {
                return this.ex;
            }
        }
    }
}
