/*
 * Type codes for packet fields. Plain kinds run from 1 to 14, and eBool is an alias of eBoolean.
 * Nullable kinds start at 64, and eBin at 77 pushes eDecimalNull to 78.
 */
namespace QuaneRen.Parsers.Binary.FieldTypes.BaseTypes
{
	public enum FieldTypeEnum
	{
		eString=0,
		eUInt8=1, eUInt16, eUInt32, eUInt64, 
		eInt8, eInt16, eInt32, eInt64, eSingle,
		eDouble, eDateTime, eBoolean, eTimeSpan, eDecimal,
		eBool=eBoolean,
		eUInt8Null=64, eUInt16Null, eUInt32Null, eUInt64Null,
		eInt8Null, eInt16Null, eInt32Null, eInt64Null,
		eSingleNull, eDoubleNull,
		eDateTimeNull, eBooleanNull, 
		eTimeSpanNull, eBin, eDecimalNull
	};
}
