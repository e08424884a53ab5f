using System;

namespace QuaneRen.MP2003.MobileDataServer.Proxy {
	/// <summary>
	/// Определяет тип атрибута, определяющего операцию, по которой формируется серверный пакет от клиентского пакета
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class ServerOperationAttribute : System.Attribute {
		private PacketOperEnum value;
		
		/// <summary>
		/// Marks a class with the operation used to build a server packet from a client packet.
		/// </summary>
		public ServerOperationAttribute(PacketOperEnum value)	{
			this.value=value;
		}

		public PacketOperEnum Operation { get { return value; } }
	}

	/// <summary>
	/// Определяет тип атрибута, определяющего операцию, по которой формируется клиентский пакет от серверного пакета
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class ClientOperationAttribute : System.Attribute {
		private PacketOperEnum value;
		
		/// <summary>
		/// Marks a class with the operation used to build a client packet from a server packet.
		/// </summary>
		public ClientOperationAttribute(PacketOperEnum value)	{
			this.value=value;
		}

		public PacketOperEnum Operation { get { return value; } }
	}
}
