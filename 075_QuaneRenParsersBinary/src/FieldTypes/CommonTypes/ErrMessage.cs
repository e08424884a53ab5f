/*
 * Error message text field: a FieldString fixed at a maximum size of 128. Its byte size comes from
 * FieldString.GetByteSize for that same maximum.
 */
using QuaneRen.Parsers.Binary.FieldTypes.BaseTypes;

namespace QuaneRen.Parsers.Binary.FieldTypes.CommonTypes
{
	/// <summary>
	/// Summary description for ErrMessage.
	/// </summary>
	public class ErrMessage : FieldString
	{
		private const int maxSize = 128;
		#region Constructor
		public ErrMessage():base(maxSize)
		{}
		public ErrMessage(string val):base(maxSize, val)
		{}
		#endregion
		public static new int  GetByteSize()
		{
			return FieldString.GetByteSize(maxSize);
		}
	}
}
