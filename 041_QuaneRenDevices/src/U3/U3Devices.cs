using System;


namespace QuaneRen.Devices.U3
{
	//State
	public enum OPType
	{
		//Transparent port state
		RXD     = 22,        //Data received
		/// <summary>
		/// Values are explicit and grouped by purpose. The numbers matter for the exchange with the
		/// device, so do not renumber them.
		/// </summary>
		CTS     = 23,        //CTS state
		DSR     = 24,        //DSR state 
		TXD     = 25,        //200 byte buffer for sending TXD packet
		RTS     = 26,        //RTS 
		DTR     = 28,        //DTR 
		BUS8    = 29,        //8 bit bus port
		Ping    = 30,       // Server ping
		OP_CLIENT_PING = Ping,  // Client ping, as the U3 server reports it
		U3pcPST = 1,        // Packet parsed out of the port data by the U3 parser

		/// <summary>
		/// Configuration codes sit in the range 225 to 239.
		/// </summary>
		CfgAll         = 238,     //Config all bytes		
		CfgGateway     = 225,     //Gateway
		CfgSubnet      = 226,     //Subnet
		CfgDeviceMAC   = 227,     //Device MAC
		CfgDeviceIP    = 228,     //Device IP
		CfgDevicePort  = 229,     //Device port
		CfgServerPort  = 230,     //Server port
		CfgServerIP    = 231,     //Server IP
		CfgDeviceID    = 232,     //Device ID
		CfgRnd         = 233,     //reply with a random number
		CfgRead        = 239,     //Read the current data settings

		Advert         = 211,     //Start to advertise device
		Status         = 221,     //Read the device status.

		/// <summary>
		/// Contrast control codes run from 208 to 210.
		/// </summary>
		Contrast       =208,      //Set contrast value
		ContrastUp     =209,      //Adjust contrast up
		ContrastDn     =210,      //Adjust contrast down
	}

	/// <summary>
	/// A consumer is attached through RegisterU3 and detached through UnregisterU3.
	/// </summary>
	public interface IU3Consumer 
	{
		void RegisterU3(IU3Channel service);
		void UnregisterU3();

		event EventHandler<EventArgs> Ping;
	}

	/// <summary>
	/// Every send call addresses one client by clientID and returns a flag.
	/// </summary>
	public interface IU3Channel
	{
		event EventHandler<U3ErrorEventArgs> Error;
		event EventHandler<U3PacketEventArgs> PacketReceived;
		event EventHandler<U3ConnectEventArgs> ClientConnected;
		event EventHandler<U3ConnectEventArgs> ClientDisconnected;

		bool SendDTR(ushort clientID, bool setDTR);
		bool SendBus8(ushort clientID, byte data);
		bool SendPingTimeout(ushort clientID, byte pingTimeout);
		bool SendTXD(ushort clientID, byte[] data);
		/// <summary>
		/// Count limits how many bytes of data are sent.
		/// </summary>
		bool SendTXD(ushort clientID, byte[] data, int count);

	}

}
