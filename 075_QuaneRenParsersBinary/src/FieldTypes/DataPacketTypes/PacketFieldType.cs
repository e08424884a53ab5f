/*
 * Stores a FieldTypeEnum in a FieldU8 byte, casting on each access, and converts through
 * TypeManager between that enum and a Type with a nullability flag.
 */
using System;
using QuaneRen.Parsers.Binary.FieldTypes.BaseTypes;

namespace QuaneRen.Parsers.Binary.FieldTypes.DataPacketTypes
{
	public sealed class PacketFieldType : FieldU8
	{
		public PacketFieldType() 
		{}

		public PacketFieldType(FieldTypeEnum val)
		{ Value = val; }

		new public FieldTypeEnum Value
		{ 
			get { return (FieldTypeEnum) base.Value; } 
			set	{ base.Value = (byte) value; }
		}

		public Type GetValueType() 
		{ return TypeManager.ToFieldType(Value); }

		public void SetValueType(Type type, bool allowNull) 
		{ Value = TypeManager.ToFieldTypeEnum(type, allowNull); }
	}
}
