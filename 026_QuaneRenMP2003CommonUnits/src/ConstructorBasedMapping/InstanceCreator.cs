using System;
using System.Data;
using System.Reflection;
using QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping.ParameterCreators;

namespace QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping
{
	/// <summary>
	/// Creates a T from a row through the constructor that TypeInfo describes: one argument per
	/// parameter creator, in order. A creator that needs an additional parameter takes the next
	/// value of additionalParameters instead of reading the row.
	/// </summary>
	public class InstanceCreator<T>
	{
		TypeInfo typeInfo;

		public InstanceCreator(TypeInfo typeInfo)
		{
			if (typeInfo == null)
				throw new ArgumentNullException("typeInfo");

			this.typeInfo = typeInfo;
		}

		public T CreateInstance(DataRow row, params object[] additionalParameters)
		{
			if (row == null)
				throw new ArgumentNullException("row");
			if (additionalParameters == null)
				throw new ArgumentNullException("additionalParameters");

			ParameterCreatorCollection creators = typeInfo.ConstructorParameterInfoCollection;
			object[] arguments = new object[creators.Count];
			int additionalIndex = 0;
			for (int i = 0; i < creators.Count; i++)
			{
				arguments[i] = creators[i].NeedToUseAdditionalParameter
					? additionalParameters[additionalIndex++]
					: creators[i].CreateParameter(row);
			}

			return (T)Activator.CreateInstance(typeInfo.TargetType,
				BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
				null, arguments, null);
		}
	}
}
