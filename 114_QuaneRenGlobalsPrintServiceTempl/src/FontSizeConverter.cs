/*
 * Lets a property grid edit a FontSizeType value as text. Strings are parsed into the enum, values
 * are shown through ToString, and the enum's names form a closed drop-down list.
 */
using System;

namespace QuaneRen.Globals.PrintService.Templates
{    
    public class FontSizeConverter:System.ComponentModel.StringConverter
    {        
        public override bool CanConvertFrom(System.ComponentModel.ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(String);
        }

        public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(String);
        }

        public override object ConvertFrom(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            if (value is string)
            {
                // Parsing ignores letter case. A name that is not a member of the enum makes
                // Enum.Parse throw ArgumentException.
                return (Globals.TemplatePrintInfo.FontSizeType)Enum.Parse(typeof(Globals.TemplatePrintInfo.FontSizeType), value.ToString(), true);
            }

            // Any input that is not a string yields null rather than an exception.
            return null;
        }

        public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(String))
            {
                return value.ToString();
            }

            return null;
        }

        public override bool GetStandardValuesSupported(System.ComponentModel.ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// True restricts the editor to the listed names, so free text outside the enum cannot be
        /// entered.
        /// </summary>
        public override bool GetStandardValuesExclusive(System.ComponentModel.ITypeDescriptorContext context)
        {
            return true;
        }

        public override System.ComponentModel.TypeConverter.StandardValuesCollection GetStandardValues(System.ComponentModel.ITypeDescriptorContext context)
        {
            // The offered values are the enum member names as strings, which ConvertFrom turns
            // back into enum values.
            return new System.ComponentModel.TypeConverter.StandardValuesCollection(Enum.GetNames(typeof(Globals.TemplatePrintInfo.FontSizeType)));
        }
    }
}
