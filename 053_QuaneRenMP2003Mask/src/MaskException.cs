namespace QuaneRen.MP2003.Mask
{
	using System;
	using System.Runtime.Serialization;

	using QuaneRen.MP2003.Globals;

	/// <summary>
	/// Class used to identify Mask exceptions
	/// </summary>
	[Serializable]
	public class MaskException : MPException
	{
		/// <summary>
		/// Class constructor.
		/// </summary>
		/// <param name="si">Serialization context</param>
		/// <param name="ctx">Contains the source and destination of the serialized stream</param>
		public MaskException(SerializationInfo si, StreamingContext ctx)
			: base(si, ctx)
		{
		}

		/// <summary>
		/// Class constructor.
		/// </summary>
		public MaskException() : base()
		{
		}

		/// <summary>
		/// Class constructor.
		/// </summary>
		/// <param name="message">The message of the exception.</param>
		public MaskException(string message) : base(message)
		{
		}

		/// <summary>
		/// Class constructor.
		/// </summary>
		/// <param name="message">The message of the exception.</param>
		/// <param name="innerException">Exception that generates this SystemException.</param>
		public MaskException(String message, Exception innerException) : base(message, innerException)
		{
		}
	}
}
