/*
 * Property descriptor that wraps another and passes every member through to it except DisplayName.
 * DisplayName comes from a TemplatePropertyNameAttribute on the property when one is present.
 * Property grids can then show names such as "Штрихкод" while still reading and writing the real
 * property.
 */
using System.ComponentModel;

namespace QuaneRen.Globals.PrintService.Templates
{
	internal class TemplateItemPropertyDescriptor : PropertyDescriptor
	{
		PropertyDescriptor baseProp;

		/// <summary>
		/// The base constructor copies the wrapped descriptor's name and attributes; the field
		/// keeps the wrapped descriptor for forwarding.
		/// </summary>
		internal TemplateItemPropertyDescriptor(PropertyDescriptor baseProp)
			: base(baseProp)
		{
			this.baseProp = baseProp;
		}

		/// <summary>
		/// Идентификатор свойства
		/// </summary>
		public override string Name
		{
			get
			{
				return baseProp.Name;
			}
		}

		/// <summary>
		/// Публичное имя свойства
		/// </summary>
		public override string DisplayName
		{
			get
			{
				// Falls back to the wrapped DisplayName; the first TemplatePropertyNameAttribute
				// found takes precedence.
				string value = baseProp.DisplayName;
				foreach (System.Attribute attr in baseProp.Attributes)
				{
					TemplatePropertyNameAttribute attribute = attr as TemplatePropertyNameAttribute;
					if (attribute != null)
					{
						value = attribute.Name;
						break;
					}
				}
				return value;
			}
		}

		/// <summary>
		/// тольо для чтения
		/// </summary>
		public override bool IsReadOnly
		{
			get
			{
				return baseProp.IsReadOnly;
			}
		}

		public override bool CanResetValue(object component)
		{
			return baseProp.CanResetValue(component);
		}

		public override System.Type ComponentType
		{
			get
			{
				return baseProp.ComponentType;
			}
		}

		public override object GetValue(object component)
		{
			return baseProp.GetValue(component);
		}

		public override System.Type PropertyType
		{
			get
			{
				return baseProp.PropertyType;
			}
		}

		public override void ResetValue(object component)
		{
			baseProp.ResetValue(component);
		}

		public override void SetValue(object component, object Value)
		{
			baseProp.SetValue(component, Value);
		}

		public override bool ShouldSerializeValue(object component)
		{
			return baseProp.ShouldSerializeValue(component);
		}
	}
}
