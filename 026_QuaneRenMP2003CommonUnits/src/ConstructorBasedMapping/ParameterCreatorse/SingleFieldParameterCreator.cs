/*
 * Builds one constructor argument from a single DataRow column, read by the stored field name.
 * CreateParameter first offers the raw value to an optional CustomConverterSet, which may return
 * early, throw, or let the value continue. A Custom data type then goes to the virtual
 * ConvertCustomParameter, and any other type goes through CommonDataTypeConverter. Conversion
 * errors are wrapped in DbAccessLayerException with the field name and the value.
 */
using System;
using System.Data;
using QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping.Converters;

namespace QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping.ParameterCreatorse
{
	/// <summary>
	/// Проставляет в конструктор подонного параметра значение поля row[fileName]
	/// </summary>
	public class SingleFieldParameterCreator : ParameterCreators.IParameterCreator
	{
		string fieldName;
		DataType dbType;
		/// <summary>
		/// Null unless a constructor taking converters ran; in that case it wraps all the given
		/// converters in one CustomConverterSet.
		/// </summary>
		CustomConverter customConverter;
		CommonDataTypeConverter converter = new CommonDataTypeConverter();

		/// <summary>
		/// Private, so every instance must come through a constructor that takes a field name.
		/// </summary>
		SingleFieldParameterCreator() { }

		public SingleFieldParameterCreator(string fieldName, DataType dbType)
		{
			if(fieldName == null)
				throw new ArgumentNullException("fieldName");
			// An empty name is rejected separately from null, while a name of only spaces still
			// passes.
			if(fieldName == String.Empty)
				throw new ArgumentException("fieldName");

			this.fieldName = fieldName;
			this.dbType = dbType;
		}

		public SingleFieldParameterCreator(string fieldName, DataType dbType,
			params CustomConverter[] customConverters) : this(fieldName, dbType)
		{
			// Only a null array is rejected; calling with no converters gives an empty array,
			// which is accepted.
			if (customConverters == null)
				throw new ArgumentNullException("customConverters");

			customConverter = new CustomConverterSet(customConverters);
		}

		public SingleFieldParameterCreator(string fieldName, DataType dbType,
			bool needToContinueAfterCustomConverterFiring,
			bool needToThrowExceptionAfterCustomConvertorFiring,
			params CustomConverter[] customConverters) : this(fieldName, dbType)
		{
			if (customConverters == null)
				throw new ArgumentNullException("customConverters");

			customConverter = new CustomConverterSet(needToContinueAfterCustomConverterFiring,
			                                         needToThrowExceptionAfterCustomConvertorFiring,
			                                         customConverters);
		}

		#region IParameterCreator Members

		protected string FieldName
		{
			get { return fieldName; }
		}

		public bool NeedToUseAdditionalParameter
		{
			get { return false; }
		}

		public object CreateParameter(DataRow row)
		{
			// Значение поля
			object value = row[fieldName];

			if (customConverter != null)		// Если есть convertor
			{
				// The converter may overwrite value through ref. When it reports success and does
				// not ask to continue, its output is returned at once. When it continues, the
				// replaced value, not the raw one, feeds the steps below.
				if(customConverter.Convert(row[fieldName], ref value))	// Если стрельнул
				{
					if ( ! customConverter.NeedToContinueAfterFiring)
					{	
						return value;
					}
				}
				else
				{
					// On failure, the value either raises an error here or falls through to the
					// type conversion below.
					if (customConverter.NeedToThrowExceptionInCaseOfFail)
					{
						throw new InvalidOperationException("Could not convert value");
					}
				}
			}
			
			// Если тип не поддерживается общим конвертором - вызовем пользовательское приведение.
			if (dbType == DataType.Custom)
			{
				// Custom values skip CommonDataTypeConverter entirely. The base
				// ConvertCustomParameter returns null, so this branch yields null unless a
				// subclass overrides it.
				try
				{
					return ConvertCustomParameter(row, value);
				}
				catch (Exception ex)
				{
					string msgDetails = string.Format("При попытке провести пользовательское приведение данных поля {0} к пользовательскому типу, возникла ошибка. Значение поля:{1}.",
						fieldName, value.ToString());

					throw new DbAccessLayerException(msgDetails, ex);
				}
			}

			// Конвертируем данные поля в соотв с указанным ранее юзером типом
			object converted;
			try 
			{
				converted = converter.ConvertDbType(value, dbType);
			}
			catch (Exception ex)
			{
				string msgDetails = string.Format("При попытке привести данные поля {0} к типу {1}, возникла ошибка. Значение поля:{2}.", 
					fieldName, dbType.ToString(), value.ToString());
				
				throw new DbAccessLayerException(msgDetails, ex);
			}

			// наследник (122) приводит уже приведенное значение к своему типу
			if (GetType() != typeof(SingleFieldParameterCreator))
			{
				// Only a derived creator gets this second pass. For example, a subclass with
				// dbType Int32 receives the already converted Int32 and can turn it into its own
				// type.
				return ConvertCustomParameter(row, converted);
			}
			return converted;
		}

        /// <summary>
        /// Вызывается, если раньше юзер указал, что значением поля является неподдерживаемый общим конвертором тип
        /// </summary>
        /// <returns></returns>
		protected virtual object ConvertCustomParameter(DataRow row, object covertedValue)
		{
			// Base behaviour: no custom conversion, so the result is null.
			return null;
		}

		#endregion
	}
}
