using System;

namespace QuaneRen.Devices.U3
{
	/// <summary>
	/// Аргумент события получения сообщения PING
	/// </summary>
	public class U3PingEventArgs : EventArgs
	{
        private ushort clientID;

        /// <summary>
        /// Carries only the ID of the client that sent the PING.
        /// </summary>
        public U3PingEventArgs(ushort clientID)
		{
            this.clientID = clientID;
		}

		/// <summary>
		/// ID клиента
		/// </summary>
        public ushort ClientID
		{
			get
			{
                return this.clientID;
			}
		}
	}
}
