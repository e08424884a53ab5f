using System;

namespace QuaneRen.Devices.U3
{
	/// <summary>
	/// Аргумент события получения пакета данных
	/// </summary>
	public class U3PacketEventArgs : EventArgs
	{
		private OPType opType;
		private byte[] data;
        private ushort clientID;
        private string ipAddress;

		/// <summary>
		/// Конструктор
		/// </summary>
        /// <param name="ipAddress">IP адрес устройства</param>
        /// <param name="clientID">ID устройства</param>
        /// <param name="opType">Тип операции</param>
        /// <param name="data">Данные</param>
        public U3PacketEventArgs(string ipAddress, ushort clientID, OPType opType, byte[] data)
		{
			// All four values are fixed at construction; Data is the same array passed in, not a
			// copy.
			this.opType = opType;
			this.data = data;
            this.clientID = clientID;
            this.ipAddress = ipAddress;
		}

        /// <summary>
		/// ID устройства
		/// </summary>
        public ushort ClientID
		{
			get
			{
                return this.clientID;
			}
		}

		/// <summary>
		/// Данные
		/// </summary>
		public byte[] Data
		{
			get
			{
				return this.data;
			}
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

		/// <summary>
		/// Тип операции
		/// </summary>
		public OPType OPType
		{
			get
			{
				return this.opType;
			}
		}
	}
}
