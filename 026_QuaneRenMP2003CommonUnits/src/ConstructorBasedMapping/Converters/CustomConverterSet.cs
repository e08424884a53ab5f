using System;
using System.Collections.Generic;

namespace QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping.Converters
{
	/// <summary>
	/// Several converters tried in order; the set fires when the first of them fires. A converter
	/// that asks to continue after firing hands its result on to the next ones.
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
				if (converter.Convert(value, ref convertedValue))
				{
					fired = true;
					if (!converter.NeedToContinueAfterFiring)
						break;
					value = convertedValue;
				}
			}
			return fired;
		}
	}
}
