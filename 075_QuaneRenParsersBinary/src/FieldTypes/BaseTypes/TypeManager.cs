/*
 * Maps each FieldTypeEnum code to three things: its byte size in a packet, the matching .NET type,
 * and a fresh Field instance. GetField and the three-argument CreateField both start from the
 * two-argument CreateField. GetField then fills the new field from a byte array or a FileStream
 * through the field's LoadVal, and CreateField assigns ObjectValue. ToFieldType and
 * ToFieldTypeEnum convert between the enum and .NET types. A nullable code and its plain code
 * share one .NET type, so only the allowNull flag or IsNullType tells them apart. Every member is
 * static and no state is shared, so calls may come in any order.
 */
namespace QuaneRen.Parsers.Binary.FieldTypes.BaseTypes
{
    using System;
    using System.IO;

    /// <summary>
    /// Класс для работы с типами полей.
    /// </summary>
    public class TypeManager
    {
        /// <summary>
        /// Получить размер указанного типа данных.
        /// </summary>
        /// <param name="fieldType">Тип.</param>
        /// <param name="fieldLength">Длина типа (для строковых и бинарных типов).</param>
        /// <param name="strEncoding">Кодировка строки (для строковых типов).</param>
        /// <returns>Размер поля.</returns>
        public static int GetByteSize(FieldTypeEnum fieldType, int fieldLength, int strEncoding)
        {
            // Only eString uses fieldLength and strEncoding, and only eBin uses fieldLength; every
            // other case returns a fixed size. For a nullable type the size must cover the null
            // flag at pos plus the value written from pos + 1. For eTimeSpanNull that value is the
            // eight bytes of the tick count.
            switch (fieldType)
            {
                case FieldTypeEnum.eString:
                    return FieldString.GetByteSize(fieldLength, strEncoding);
                case FieldTypeEnum.eUInt8:
                    return FieldU8.GetByteSize();
                case FieldTypeEnum.eUInt16:
                    return FieldU16.GetByteSize();
                case FieldTypeEnum.eUInt32:
                    return FieldU32.GetByteSize();
                case FieldTypeEnum.eUInt64:
                    return FieldU64.GetByteSize();
                case FieldTypeEnum.eInt8:
                    return Field8.GetByteSize();
                case FieldTypeEnum.eInt16:
                    return Field16.GetByteSize();
                case FieldTypeEnum.eInt32:
                    return Field32.GetByteSize();
                case FieldTypeEnum.eInt64:
                    return Field64.GetByteSize();
                case FieldTypeEnum.eSingle:
                    return FieldSingle.GetByteSize();
                case FieldTypeEnum.eDouble:
                    return FieldDouble.GetByteSize();
                case FieldTypeEnum.eBin:
                    return FieldBin.GetByteSize(fieldLength);
                case FieldTypeEnum.eDateTime:
                    return FieldDateTime.GetByteSize();
                case FieldTypeEnum.eBoolean:
                    return FieldBool.GetByteSize();
                case FieldTypeEnum.eTimeSpan:
                    return FieldTimeSpan.GetByteSize();
                case FieldTypeEnum.eDecimal:
                    return FieldDecimal.GetByteSize();
                case FieldTypeEnum.eUInt8Null:
                    return FieldU8Null.GetByteSize();
                case FieldTypeEnum.eUInt16Null:
                    return FieldU16Null.GetByteSize();
                case FieldTypeEnum.eUInt32Null:
                    return FieldU32Null.GetByteSize();
                case FieldTypeEnum.eUInt64Null:
                    return FieldU64Null.GetByteSize();
                case FieldTypeEnum.eInt8Null:
                    // Field8Null stores its sbyte as a two-byte Int16 after the flag byte, so this
                    // size is larger than the value's own width.
                    return Field8Null.GetByteSize();
                case FieldTypeEnum.eInt16Null:
                    return Field16Null.GetByteSize();
                case FieldTypeEnum.eInt32Null:
                    return Field32Null.GetByteSize();
                case FieldTypeEnum.eInt64Null:
                    return Field64Null.GetByteSize();
                case FieldTypeEnum.eSingleNull:
                    return FieldSingleNull.GetByteSize();
                case FieldTypeEnum.eDoubleNull:
                    return FieldDoubleNull.GetByteSize();
                case FieldTypeEnum.eDateTimeNull:
                    return FieldDateTimeNull.GetByteSize();
                case FieldTypeEnum.eBooleanNull:
                    return FieldBoolNull.GetByteSize();
                case FieldTypeEnum.eTimeSpanNull:
                    return FieldTimeSpanNull.GetByteSize();
                case FieldTypeEnum.eDecimalNull:
                    return FieldDecimalNull.GetByteSize();
                default:
                    // Any code not listed here throws ParserException, including integers cast to
                    // the enum that match no named value.
                    throw new ParserException(CultureStrings.InvalidFieldType);
            }
        }

        /// <summary>
        /// Получить поле соответствующего типа, загруженное из буффера.
        /// </summary>
        /// <param name="pointer">Буффер.</param>
        /// <param name="pos">Смещение.</param>
        /// <param name="fieldType">Тип поля.</param>
        /// <param name="fieldLength">Длина поля.</param>
        /// <param name="encoding">Кодировка (для строковых).</param>
        /// <returns>Поле.</returns>
        public static Field GetField(byte[] pointer, int pos, FieldTypeEnum fieldType, int fieldLength, int encoding)
        {
            // An unknown type throws here before the buffer is touched. The new field starts with
            // its default value, which LoadVal then overwrites. The encoding overload is used for
            // every type; the shown non-string fields simply delegate to the overload without
            // encoding.
            Field field = CreateField(fieldType, fieldLength);
            field.LoadVal(pointer, pos, encoding);
            return field;
        }

        /// <summary>
        /// Получить поле соответствущего типа, загруженного из буффера.
        /// </summary>
        /// <param name="fileStream">Буффер.</param>
        /// <param name="pos">Смещение.</param>
        /// <param name="fieldType">Тип поля.</param>
        /// <param name="fieldLength">Длина поля.</param>
        /// <param name="encoding">Кодировка (для строковых).</param>
        /// <returns>Поле.</returns>
        public static Field GetField(FileStream fileStream, int pos, FieldTypeEnum fieldType, int fieldLength, int encoding)
        {
            // The shown fields' LoadVal seeks to pos itself before reading, so the stream's
            // current position on entry does not matter, but it is moved by the call.
            Field field = CreateField(fieldType, fieldLength);
            field.LoadVal(fileStream, pos, encoding);
            return field;
        }

        /// <summary>
        /// Может ли данное поле содержать null значения.
        /// </summary>
        /// <param name="fieldType">Тип поля.</param>
        /// <returns>Истину, если поле может содержать null значения.</returns>
        public static bool IsNullType(FieldTypeEnum fieldType)
        {
            // Nullability is decided only by the enum's integer value. A new code must be numbered
            // on the right side of 64, or it will be misclassified here even if CreateField builds
            // the right field.
            return (int)fieldType >= 64;
        }

        /// <summary>
        /// Преобразовать к типу .NET.
        /// </summary>
        /// <param name="fieldType">Тип поля Binary Parser.</param>
        /// <returns>Тип .NET.</returns>
        public static Type ToFieldType(FieldTypeEnum fieldType)
        {
            // A plain code and its Null code map to the same non-nullable .NET type (for example,
            // eInt8Null gives sbyte, not Nullable<sbyte>). Callers that need nullability must ask
            // IsNullType separately. eString and eBin have no Null partner in this switch.
            switch (fieldType)
            {
                case FieldTypeEnum.eString:
                    return typeof(string);
                case FieldTypeEnum.eUInt8:
                case FieldTypeEnum.eUInt8Null:
                    return typeof(byte);
                case FieldTypeEnum.eUInt16:
                case FieldTypeEnum.eUInt16Null:
                    return typeof(ushort);
                case FieldTypeEnum.eUInt32:
                case FieldTypeEnum.eUInt32Null:
                    return typeof(uint);
                case FieldTypeEnum.eUInt64:
                case FieldTypeEnum.eUInt64Null:
                    return typeof(ulong);
                // eInt64 and eInt64Null map to long, matching GetByteSize and CreateField.
                case FieldTypeEnum.eInt64:
                case FieldTypeEnum.eInt64Null:
                    return typeof(long);
                case FieldTypeEnum.eInt8:
                case FieldTypeEnum.eInt8Null:
                    return typeof(sbyte);
                case FieldTypeEnum.eInt16:
                case FieldTypeEnum.eInt16Null:
                    return typeof(short);
                case FieldTypeEnum.eInt32:
                case FieldTypeEnum.eInt32Null:
                    return typeof(int);
                case FieldTypeEnum.eSingle:
                case FieldTypeEnum.eSingleNull:
                    return typeof(float);
                case FieldTypeEnum.eDouble:
                case FieldTypeEnum.eDoubleNull:
                    return typeof(double);
                case FieldTypeEnum.eBin:
                    return typeof(byte[]);
                case FieldTypeEnum.eDateTime:
                case FieldTypeEnum.eDateTimeNull:
                    return typeof(DateTime);
                case FieldTypeEnum.eBoolean:
                case FieldTypeEnum.eBooleanNull:
                    return typeof(bool);
                case FieldTypeEnum.eTimeSpan:
                case FieldTypeEnum.eTimeSpanNull:
                    return typeof(TimeSpan);
                case FieldTypeEnum.eDecimal:
                case FieldTypeEnum.eDecimalNull:
                    return typeof(decimal);
                default:
                    // Unlike GetByteSize and CreateField, an unknown code here throws
                    // ArgumentException rather than ParserException, so callers catching one will
                    // not catch the other.
                    throw new System.ArgumentException(string.Format(CultureStrings.UnknownFieldType2, fieldType.ToString()));
            }
        }

        /// <summary>
        /// Преобразовать из .NET типа.
        /// </summary>
        /// <param name="fieldType">Тип .NET.</param>
        /// <param name="allowNull">Может ли поле содержать NULL.</param>
        /// <returns>Тип Binary Parser.</returns>
        public static FieldTypeEnum ToFieldTypeEnum(Type fieldType, bool allowNull)
        {
            // Types are compared by exact equality, so Nullable<int>, object or an enum type match
            // no branch and reach the final throw. allowNull selects the Null variant. For
            // example, ToFieldType(eInt32Null) gives int, and ToFieldTypeEnum(typeof(int), true)
            // gives eInt32Null back.
            if (fieldType == typeof(string))
            {
                // allowNull is ignored for strings; there is no nullable string code.
                return FieldTypeEnum.eString;
            }
            else if (fieldType == typeof(byte))
            {
                return (allowNull) ? FieldTypeEnum.eUInt8Null : FieldTypeEnum.eUInt8;
            }
            else if (fieldType == typeof(ushort))
            {
                return (allowNull) ? FieldTypeEnum.eUInt16Null : FieldTypeEnum.eUInt16;
            }
            else if (fieldType == typeof(uint))
            {
                return (allowNull) ? FieldTypeEnum.eUInt32Null : FieldTypeEnum.eUInt32;
            }
            else if (fieldType == typeof(ulong))
            {
                return (allowNull) ? FieldTypeEnum.eUInt64Null : FieldTypeEnum.eUInt64;
            }
            else if (fieldType == typeof(long))
            {
                return (allowNull) ? FieldTypeEnum.eInt64Null : FieldTypeEnum.eInt64;
            }
            else if (fieldType == typeof(sbyte))
            {
                return (allowNull) ? FieldTypeEnum.eInt8Null : FieldTypeEnum.eInt8;
            }
            else if (fieldType == typeof(short))
            {
                return (allowNull) ? FieldTypeEnum.eInt16Null : FieldTypeEnum.eInt16;
            }
            else if (fieldType == typeof(int))
            {
                return (allowNull) ? FieldTypeEnum.eInt32Null : FieldTypeEnum.eInt32;
            }
            else if (fieldType == typeof(float))
            {
                return (allowNull) ? FieldTypeEnum.eSingleNull : FieldTypeEnum.eSingle;
            }
            else if (fieldType == typeof(double))
            {
                return (allowNull) ? FieldTypeEnum.eDoubleNull : FieldTypeEnum.eDouble;
            }
            else if (fieldType == typeof(byte[]))
            {
                // allowNull is ignored for byte arrays as well; eBin has no nullable code.
                return FieldTypeEnum.eBin;
            }
            else if (fieldType == typeof(DateTime))
            {
                return (allowNull) ? FieldTypeEnum.eDateTimeNull : FieldTypeEnum.eDateTime;
            }
            else if (fieldType == typeof(bool))
            {
                return (allowNull) ? FieldTypeEnum.eBooleanNull : FieldTypeEnum.eBoolean;
            }
            else if (fieldType == typeof(TimeSpan))
            {
                return (allowNull) ? FieldTypeEnum.eTimeSpanNull : FieldTypeEnum.eTimeSpan;
            }
            else if (fieldType == typeof(decimal))
            {
                return (allowNull) ? FieldTypeEnum.eDecimalNull : FieldTypeEnum.eDecimal;
            }
            else
            {
                // Reached for any type not listed above, such as char or Nullable<T>.
                throw new System.ArgumentException(System.String.Format(CultureStrings.DataTypeNotSupported, fieldType.ToString()));
            }
        }

        /// <summary>
        /// Создать поле определённого типа с определённым значением.
        /// </summary>
        /// <param name="fieldType">Тип поля.</param>
        /// <param name="fieldLength">Длина поля (актуально только для строковых и бинарных полей).</param>
        /// <param name="value">Значение поля.</param>
        /// <returns>Созданное поле.</returns>
        public static Field CreateField(FieldTypeEnum fieldType, int fieldLength, object value)
        {
            // The value goes through each field's own ObjectValue setter. In the shown nullable
            // fields, null or DBNull only sets the null flag. Field8Null converts with
            // Convert.ToSByte, so an int 5 is accepted but 300 throws OverflowException.
            // FieldTimeSpanNull accepts only an actual TimeSpan and throws ArgumentException for
            // anything else.
            Field field = CreateField(fieldType, fieldLength);
            field.ObjectValue = value;
            return field;
        }

        /// <summary>
        /// Создать поле определённого типа.
        /// </summary>
        /// <param name="fieldType">Тип поля.</param>
        /// <param name="fieldLength">Длина поля (актуально только для строковых и бинарных полей).</param>
        /// <returns>Созданное поле.</returns>
        public static Field CreateField(FieldTypeEnum fieldType, int fieldLength)
        {
            // fieldLength reaches only the string and binary constructors; every other field uses
            // its parameterless constructor and its default value.
            Field field = null;
            switch (fieldType)
            {
                case FieldTypeEnum.eString:
                    // The string field takes its length here. Its byte size also depends on the
                    // encoding, which is supplied later to GetByteSize, SaveBytes and LoadVal, not
                    // to this constructor.
                    field = new FieldString(fieldLength);
                    break;
                case FieldTypeEnum.eUInt8:
                    field = new FieldU8();
                    break;
                case FieldTypeEnum.eUInt16:
                    field = new FieldU16();
                    break;
                case FieldTypeEnum.eUInt32:
                    field = new FieldU32();
                    break;
                case FieldTypeEnum.eUInt64:
                    field = new FieldU64();
                    break;
                case FieldTypeEnum.eInt8:
                    field = new Field8();
                    break;
                case FieldTypeEnum.eInt16:
                    field = new Field16();
                    break;
                case FieldTypeEnum.eInt32:
                    field = new Field32();
                    break;
                case FieldTypeEnum.eInt64:
                    field = new Field64();
                    break;
                case FieldTypeEnum.eSingle:
                    field = new FieldSingle();
                    break;
                case FieldTypeEnum.eDouble:
                    field = new FieldDouble();
                    break;
                case FieldTypeEnum.eBin:
                    // The binary field's length fixes its byte size, which matches
                    // FieldBin.GetByteSize(fieldLength) in the size switch above.
                    field = new FieldBin(fieldLength);
                    break;
                case FieldTypeEnum.eDateTime:
                    field = new FieldDateTime();
                    break;
                case FieldTypeEnum.eBoolean:
                    field = new FieldBool();
                    break;
                case FieldTypeEnum.eTimeSpan:
                    field = new FieldTimeSpan();
                    break;
                case FieldTypeEnum.eDecimal:
                    field = new FieldDecimal();
                    break;
                case FieldTypeEnum.eUInt8Null:
                    field = new FieldU8Null();
                    break;
                case FieldTypeEnum.eUInt16Null:
                    field = new FieldU16Null();
                    break;
                case FieldTypeEnum.eUInt32Null:
                    field = new FieldU32Null();
                    break;
                case FieldTypeEnum.eUInt64Null:
                    field = new FieldU64Null();
                    break;
                case FieldTypeEnum.eInt8Null:
                    // The parameterless constructor sets Value to 0, and the Value setter clears
                    // the null flag. A freshly created Field8Null is therefore not null; it only
                    // becomes null through IsNull, through ObjectValue, or by loading a null flag.
                    field = new Field8Null();
                    break;
                case FieldTypeEnum.eInt16Null:
                    field = new Field16Null();
                    break;
                case FieldTypeEnum.eInt32Null:
                    field = new Field32Null();
                    break;
                case FieldTypeEnum.eInt64Null:
                    field = new Field64Null();
                    break;
                case FieldTypeEnum.eSingleNull:
                    field = new FieldSingleNull();
                    break;
                case FieldTypeEnum.eDoubleNull:
                    field = new FieldDoubleNull();
                    break;
                case FieldTypeEnum.eDateTimeNull:
                    field = new FieldDateTimeNull();
                    break;
                case FieldTypeEnum.eBooleanNull:
                    field = new FieldBoolNull();
                    break;
                case FieldTypeEnum.eTimeSpanNull:
                    // Like Field8Null, this starts as zero ticks with the null flag cleared, not
                    // as null.
                    field = new FieldTimeSpanNull();
                    break;
                case FieldTypeEnum.eDecimalNull:
                    field = new FieldDecimalNull();
                    break;
                default:
                    // Same ParserException as GetByteSize, so both methods reject the same set of
                    // codes.
                    throw new ParserException(CultureStrings.InvalidFieldType);
            }

            // Each case either assigns field or throws, so the method never returns null.
            return field;
        }
    }
}
