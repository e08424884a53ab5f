using System;
using System.Data;

namespace QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping.ParameterCreators
{
	/// <summary>
	/// Занимает позицию параметра конструктора, значение которого передается в CreateInstance
	/// дополнительным параметром, а не берется из строки.
	/// </summary>
	public class AdditionalParameterCreator : IParameterCreator
	{
		public bool NeedToUseAdditionalParameter
		{
			get { return true; }
		}

		public object CreateParameter(DataRow row)
		{
			throw new InvalidOperationException("The value is an additional parameter of CreateInstance");
		}
	}
}
