using System;
using System.ComponentModel;

namespace QuaneRen.Globals.PrintService.Templates
{
    /// <summary>
    /// Предоставляет конвертер, котоырй преобразует значение из типа перечисления в строку с описанием и обратно.
    /// </summary>
    public class EnumDescriptionConverter : EnumConverter
    {
        private Type enumType;
        /// <summary>
        /// Создает новый экземпляр класса <see cref="EnumDescriptionConverter"/>
        /// </summary>
        /// <param name="type">Тип используемого перечисления.</param>
        public EnumDescriptionConverter(Type type)
            : base(type)
        {
            enumType = type;
        }
        /// <summary>
        /// Возвращает значение, указывающее, может ли этот преобразователь преобразовать объект данного типа в другой тип.
        /// </summary>
        /// <param name="context">Контекст формата.</param>
        /// <param name="destType">Тип, к которому требуется выполнить преобразование.</param>
        /// <returns>
        ///  true, если преобразователь может выполнить преобразование; в противном случае — false.
        /// </returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
        {
            // Only string is offered as a target, which is all a property grid needs to display
            // the value.
            return destType == typeof(string);
        }
        /// <summary>
        /// Преобразует указанное значение заданного объекта в другой тип,
        /// используя указанный контекст и сведения о языке и стандартах.
        /// </summary>
        /// <param name="context">Контекст формата.</param>
        /// <param name="culture">Язык и стандарты конкретного языка.</param>
        /// <param name="value">Значение, сопоставляемое с заданным объектом.</param>
        /// <param name="destType">Тип, к которому требуется выполнить преобразование.</param>
        /// <returns>
        /// Объект, представляющий преобразованное значение.
        ///</returns>
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destType)
        {
            // Only a value that is a defined member of the enum has a name; a value that is not
            // defined, including a combination of flags, gets no name, so its plain text is
            // returned without a description being looked up.
            string name = value == null ? null : Enum.GetName(enumType, value);
            if (name == null)
                return value == null ? string.Empty : value.ToString();
            System.Reflection.FieldInfo item = enumType.GetField(name);
            DescriptionAttribute descriptionAttribute = (DescriptionAttribute)Attribute.GetCustomAttribute(item, typeof(DescriptionAttribute));
            // A member without a DescriptionAttribute falls back to its identifier, so the grid
            // shows either the description or the plain enum name.
            if (descriptionAttribute != null)
                return descriptionAttribute.Description;
            return value.ToString();
        }
        /// <summary>
        /// Возвращает значение, указывающее, может ли этот преобразователь преобразовать объект указанного типа в тип перечисления.
        /// </summary>
        /// <param name="context">Контекст формата.</param>
        /// <param name="srcType">Тип, из которого требуется выполнить преобразование.</param>
        /// <returns>
        ///  true, если преобразователь может выполнить преобразование; в противном случае — false.
        /// </returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type srcType)
        {
            return srcType == typeof(string);
        }
        /// <summary>
        /// Преобразует указанный объект в тип перечисления, используя заданный контекст формата и параметры вывода региональных параметров.
        /// </summary>
        /// <param name="context">Контекст формата.</param>
        /// <param name="culture">Язык и стандарты конкретного языка.</param>
        /// <param name="value">Значение, сопоставляемое с заданным объектом.</param>
        /// <returns>
        /// Объект, представляющий преобразованное значение.
        ///</returns> 
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            // GetFields also returns the backing value__ field; it carries no
            // DescriptionAttribute, so it never matches.
            foreach (System.Reflection.FieldInfo fi in enumType.GetFields())
            {
                DescriptionAttribute da = (DescriptionAttribute)Attribute.GetCustomAttribute(fi, typeof(DescriptionAttribute));
                // The comparison is ordinal and case-sensitive, so the text must equal the
                // description exactly.
                if ((da != null) && ((string)value == da.Description))
                    return Enum.Parse(enumType, fi.Name);
            }
            // When no description matches, the text is parsed as a member name, so both
            // descriptions and identifiers are accepted; any other text makes Enum.Parse throw.
            return Enum.Parse(enumType, (string)value);
        }
    }
}
