using System;
using System.Collections.Generic;

namespace QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping.Converters
{
	/// <summary>
	/// Several converters applied in order, each to the value the one before it gave; the set
	/// fires when any of them fires.
	/// </summary>
	public class CustomConverterSet : CustomConverter
	{
		List<CustomConverter> converters;

		public CustomConverterSet(params CustomConverter[] converters)
			: this(false, false, converters)
		{
		}

		public CustomConverterSet(bool needToContinueAfterFiring, bool needToThrowExceptionInCaseOfFail,
			params CustomConverter[] converters)
			: base(needToContinueAfterFiring, needToThrowExceptionInCaseOfFail)
		{
			if (converters == null)
				throw new ArgumentNullException("converters");

			this.converters = new List<CustomConverter>(converters);
		}

		public override bool Convert(object dbValue, ref object convertedValue)
		{
			bool fired = false;
			object value = dbValue;
			foreach (CustomConverter converter in converters)
			{
				// each converter takes the value the one before it gave ("" to DBNull, then DBNull to null)
				if (converter.Convert(value, ref convertedValue))
				{
					fired = true;
					value = convertedValue;
				}
			}
			return fired;
		}
	}
}
