using System;

namespace QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping
{
	/// <summary>
	/// Представляет тип данных возможный для конвертации в Entity layer
	/// </summary>
	public enum DataType
	{
		Int32,
		String,
		NotEmptyString,
		BoolNestedInInteger,
		Decimal,
		Custom,
		// новой версии (080; ее сущности 079 берут int)
		Bool,
		Int = Int32,
		Long = Int32
	}
}
