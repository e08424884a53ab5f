namespace QuaneRen.MP2003.MobileDataServer.Devices.IO.Device
{
	#region using
	using System.IO;
	using System.Collections;
	#endregion

	/// <summary>
	/// Summary description for DeviceClient.
	/// </summary>
	public abstract class DeviceClient
	{
		#region Types
		/// <summary>
		/// Enumeration of suported device types
		/// </summary>
		public enum DeviceTypeEnum {eSocket, eIrda};

		/// <summary>
		/// Carries the device type that DeviceClientFactory switches on; subclasses add the
		/// transport settings.
		/// </summary>
		public class ParamsBase
		{
			#region Constructors

			/// <summary>
			/// Creates the base class for device parameters
			/// </summary>
			/// <param name="deviceType">device client type enumeration</param>
			public ParamsBase (DeviceTypeEnum deviceType)
			{
				this.deviceType = deviceType;
			}

			#endregion

			#region Data

			private DeviceTypeEnum deviceType;

			/// <summary>
			/// Returns of the current device type
			/// </summary>
			public DeviceTypeEnum DeviceType
			{
				get {return deviceType;}
			}

			#endregion
		}
		#endregion
		
		#region Const
		#region DeviceTypeEnum names
		/// <summary>
		/// Returns the name of the member of list. Used to fill
		/// the UI list.
		/// </summary>
		/// <remarks>
		/// While we have the member named Key and Value surprisingly it's hardcoded
		/// </remarks>
		public static string DeviceTypeKeyMember {
			get	{return "Key";}
		}
		
		/// <summary>
		/// Returns the name of the member of list. Used to fill
		/// the UI list.
		/// </summary>
		/// <remarks>
		/// While we have the member named Key and Value surprisingly it's hardcoded
		/// </remarks>
		public static string DeviceTypeValMember 
		{
			get {return "Value";}
		}

		/// <summary>
		/// Builds type/name pairs for a UI list; the bound member names must match
		/// DeviceTypeKeyMember and DeviceTypeValMember.
		/// </summary>
		public static ArrayList GetDeviceTypeList ()
		{
			ArrayList res = new ArrayList();
			res.Add (new DictionaryEntry (DeviceTypeEnum.eSocket, GetDeviceTypeName (DeviceTypeEnum.eSocket)));
			res.Add (new DictionaryEntry (DeviceTypeEnum.eIrda, GetDeviceTypeName (DeviceTypeEnum.eIrda)));
			return res;
		}

		/// <summary>
		/// A new enum member must be added here too, or this throws DeviceException.
		/// </summary>
		public static string GetDeviceTypeName (DeviceTypeEnum deviceType)
		{
			switch (deviceType)
			{
				case DeviceTypeEnum.eSocket:
					return CultureStrings.NetPortName;
				case DeviceTypeEnum.eIrda:
					return CultureStrings.IrDAPortName;
				default:
					throw new DeviceException (CultureStrings.UnknownDeviceType);
			}
		}
		#endregion
		#endregion
		

		#region Constructors
		/// <summary>
		/// Constructor of the base class
		/// </summary>
		protected DeviceClient ()
		{
		}
		#endregion

		#region Public members
		/// <summary>
		/// Connects the device client
		/// </summary>
		public abstract void Connect();

		/// <summary>
		/// Returns an object of Device Stream
		/// </summary>
		/// <returns> DeviceStream object</returns>

		public abstract DeviceStream GetStream ();

		/// <summary>
		/// Closes the device stream
		/// </summary>
		public abstract void Close ();

		public abstract string GetState ();

		public abstract DeviceTypeEnum DeviceType
		{get;}

		#endregion

		#region Protected members

		private bool isConnected;
		
		protected virtual bool IsConnected
		{
			get { return isConnected;}
			set { isConnected = value;}
		}

		/// <summary>
		/// Guards the operations that need a live connection, such as GetStream.
		/// </summary>
		protected virtual void CheckConnected ()
		{
			if (!IsConnected)
				throw new DeviceException (CultureStrings.ClientIsNotConnected);
		}
		#endregion

	}
}
