/*
 * Represents one typed setting identified by an integer key: a string, an integer with an
 * inclusive range, a boolean, or a value chosen from a fixed list of integers or strings. Each
 * constructor fixes the type, and the typed accessors check it. They throw ParameterException when
 * the type does not match or when a new value is out of range or not in the list. Copy builds an
 * independent duplicate, including its own copies of the choice arrays.
 */
using System;
using System.Collections.Generic;


namespace QuaneRen.Globals
{
	/// <summary>
	/// Параметр системы
	/// </summary>
    [Serializable]
	public class Parameter : System.ICloneable
	{
        /// <summary>
        /// Used only by Copy, which fills every field itself.
        /// </summary>
        private Parameter()
        {
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="key">Ключ</param>
        /// <param name="boolValue">значение</param>
        public Parameter(int key, bool boolValue) 
		{
            // Boolean parameters keep min, max and description at their defaults: 0, 0 and the
            // empty string.
            this.parametrType = ParametrType.Boolean;
            this.key = key;
            this.boolValue = boolValue;

		}

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="key">Ключ</param>
        /// <param name="intValue">Значение</param>
        /// <param name="minValue">Мин</param>
        /// <param name="maxValue">Макс</param>
        /// <param name="description"></param>
        /// 
        public Parameter(int key, int intValue, int minValue, int maxValue, 
                         string description) 
            : this(key, intValue, minValue, maxValue, description, false)
		{
		}

        /// <summary>
        /// The starting value is stored as given; the range is applied only when IntValue is set
        /// later.
        /// </summary>
        public Parameter(int key, int intValue, int minValue, int maxValue,
                         string description, bool isSecure)
        {
            this.key = key;

            this.parametrType = ParametrType.Int;
            this.maxValue = maxValue;
            this.minValue = minValue;
            this.description = description;
            this.intValue = intValue;

            this.isSecure = isSecure;
        }

        public Parameter(int key, 
                         string stringValue, 
                         int minValue, 
                         int maxValue, 
                         string description) 
            : this(key, stringValue, minValue, maxValue, description, false)
		{
		}

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="key">Ключ</param>
        /// <param name="stringValue">Значение</param>
        /// <param name="minValue">Мин</param>
        /// <param name="maxValue">Макс</param>
        /// <param name="description">Описание</param>
        /// <param name="isSecure">Является ли параметр секретным. Секретные параметры необходимы для 
        /// реализации входа в программу (логин и пароль пользователя), данные этого параметра не отображаются при выводе.
        /// </param>
        public Parameter(int key, string stringValue, int minValue, int maxValue, 
                         string description, bool isSecure)
		{
            // minValue and maxValue are kept for string parameters as well and are exposed through
            // MinValue and MaxValue.
            this.key = key;

            this.parametrType = ParametrType.String;
            this.description = description;
            this.stringValue = stringValue;
            this.isSecure = isSecure;
            this.maxValue = maxValue;
            this.minValue = minValue;
        }

        /// <summary>
        /// The starting value is stored without checking that it appears in intEnumValues; later
        /// writes through IntValue must match an element of the array.
        /// </summary>
        public Parameter(int key, int intValue, int[] intEnumValues, string description)
        {
            this.key = key;

            this.parametrType = ParametrType.IntEnum;
            this.description = description;
            this.intValue = intValue;
            this.intEnumValues = intEnumValues;
        }

        /// <summary>
        /// As with the integer list, the starting value is not checked against stringEnumValues,
        /// but later writes through StringValue are.
        /// </summary>
        public Parameter(int key, string stringValue, string[] stringEnumValues, string description)
        {
            this.key = key;

            this.parametrType = ParametrType.StringEnum;
            this.description = description;
            this.stringValue = stringValue;
            this.stringEnumValues = stringEnumValues;
        }

        /// <summary>
        /// The flag is only stored and reported through IsSecure; the value accessors and ToString
        /// return the value whatever the flag says.
        /// </summary>
        private bool isSecure;

        private string stringValue;
        private int intValue;
        private bool boolValue;


        /// <summary>
        /// Является ли параметр секретным. Секретные параметры необходимы для 
        /// реализации входа в программу (логин и пароль пользователя), данные этого параметра не отображаются при выводе.
        /// </summary>
        public bool IsSecure 
        {
            get { return isSecure; }
        }



		/// <summary>
		/// Aliases share values, e.g. BOOL and YesNoType equal Boolean (5) and IntList equals
		/// IntEnum (4), so a check for one passes for all its aliases. CodePage through DWORD (7 to
		/// 12) are set by no constructor here.
		/// </summary>
		public enum ParametrType : int {String = 1, 
                                        Int = 2,
                                        StringEnum = 3,
                                        IntEnum = 4,
                                        Boolean = 5,
                                        // names used by callers of other versions
                                        Combine = StringEnum, CodePage = 7, Byte = 8, Char = 9,
                                        BYTE = 10, WORD = 11, DWORD = 12,
                                        BOOL = Boolean, YesNoType = Boolean,
                                        STRING = String, StringIntervalType = String,
                                        NumIntervalType = Int,
                                        IntList = IntEnum, NumListType = IntEnum,
                                        StringList = StringEnum, StringListType = StringEnum};
					                    
		                               
        
        /// <summary>
        /// Set by a constructor and not changed afterwards, so every accessor check sees the same
        /// type for the object's lifetime.
        /// </summary>
        private ParametrType parametrType;
		/// <summary>
		/// Тип параметра
		/// </summary>
        public ParametrType Type
        {
            get
            {
                return parametrType;
            }
        }

        private int maxValue;
		/// <summary>
		/// Макс. значение
		/// </summary>
        public int MaxValue
        {
            get
            {
                return maxValue;
            }
        }

        private int minValue;
		/// <summary>
		/// Мин. значение
		/// </summary>
        public int MinValue
        {
            get
            {
                return minValue;
            }
        }

        /// <summary>
        /// Defaults to the empty string, which the Boolean constructor leaves in place.
        /// </summary>
        private string description = "";
		/// <summary>
		/// Описание
		/// </summary>
        public string Description
        {
            get
            {
                return description;
            }
        }

        /// <summary>
        /// Установить строковое значение
        /// </summary>
        /// <returns></returns>
        public string StringValue
        {
            get
            {
                if ((Type != ParametrType.String) && (Type != ParametrType.StringEnum))
                {
                    throw new ParameterException(CultureStrings.ParamTypeCorrupt);
                }

                return stringValue;
            }
            set
            {
                // Plain strings accept any value, null included. A StringEnum value must equal one
                // element of stringEnumValues by ordinal comparison, e.g. with choices {"A","B"}
                // setting "a" throws ParamOutOfRange. Any other type throws ParamTypeCorrupt.
                if (Type != ParametrType.String)
                {
                    if (Type == ParametrType.StringEnum)
                    {
                        bool isExist = false;
                        foreach (string str in stringEnumValues)
                        {
                            if (str == value)
                            {
                                isExist = true;
                                break;
                            }
                        }

                        if (!isExist)
                        {
                            throw new ParameterException(CultureStrings.ParamOutOfRange);
                        }
 

                    }
                    else
                    {
                        throw new ParameterException(CultureStrings.ParamTypeCorrupt);
                    }
                }

                stringValue = value;
            }
        }

        /// <summary>
        /// Установить значение для параметра
        /// </summary>
        /// <returns></returns>
        public int IntValue
        {
            get
            {
                // Getting is allowed for both Int and IntEnum; for IntEnum the result is the
                // selected value itself, not its position in the list.
                if ((Type != ParametrType.Int) && (Type != ParametrType.IntEnum))
                {
                    throw new ParameterException(CultureStrings.ParamTypeCorrupt);
                }
                return intValue;
            }
            set
            {
                // Int values are checked against the inclusive range: with MinValue 0 and MaxValue
                // 11, 11 is accepted and 12 throws. IntEnum values must appear in intEnumValues,
                // and any other type throws before the field changes.
                if (Type == ParametrType.Int)
                {
                    if ((value > MaxValue) || (value < MinValue))
                    {
                        throw new ParameterException(CultureStrings.ParamOutOfRange);
                    }
                }

                else if (Type == ParametrType.IntEnum)
                {
                    bool isExist = false;
                    foreach (int val in intEnumValues)
                    {
                        if (val == value)
                        {
                            isExist = true;
                            break;
                        }
                    }

                    if (!isExist)
                    {
                        throw new ParameterException(CultureStrings.ParamOutOfRange);
                    }
                }

                else
                {
                    throw new ParameterException(CultureStrings.ParamTypeCorrupt);
                }


                // Reached only after the checks pass, so a rejected value leaves the old value in
                // place.
                intValue = value;
            }
        }

        public bool BoolVal
        {
            get
            {
                if (Type != ParametrType.Boolean)
                {
                    throw new ParameterException(CultureStrings.ParamTypeCorrupt);
                }
                return boolValue;
            }

            set
            {
                // Both the getter and the setter require Boolean; unlike the string and int
                // accessors, there is no list variant here.
                if (Type != ParametrType.Boolean)
                {
                    throw new ParameterException(CultureStrings.ParamTypeCorrupt);
                }

                boolValue = value;
            }
        }

        /// <summary>
        /// Starts empty, so Copy can read its length for parameters that have no list.
        /// </summary>
        private int[] intEnumValues = new int[0];

        /// <summary>
        /// Returns the stored array itself, so changes made through it alter the allowed values of
        /// this parameter.
        /// </summary>
        public int[] IntEnumValues
        {
            get
            {
                return intEnumValues;
            }
        }

        private string[] stringEnumValues = new string[0];

        public string[] StringEnumValues
        {
            get
            {
                return stringEnumValues;
            }
        }

        /// <summary>
        /// Возвращает предствление в строковом формате для
        /// типов Int и String.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Int and IntEnum use the integer's default ToString, strings are returned as stored
            // (possibly null), and Boolean gives "True" or "False".
            switch (parametrType)
            {
                case ParametrType.Int:
                case ParametrType.IntEnum:
                    {
                        return this.intValue.ToString();
                    }

                case  ParametrType.String:
                case ParametrType.StringEnum:
                    return this.stringValue;


                case ParametrType.Boolean:
                    return this.boolValue.ToString();

                default:
                    {
                        throw new ParameterException(CultureStrings.ParamTypeCorrupt);
                    }
            }
        }

         /// <summary>
         /// Identifies the parameter within a ParameterCollection, which rejects a second parameter
         /// with the same key.
         /// </summary>
         private int key;

        /// <summary>
        /// Ключ
        /// </summary>
        public int Key
        {
            get 
            {
                return key;
            }
        }   
        
        #region ICloneable Members

        /// <summary>
        /// Copies every field and gives the copy its own arrays, so changing an element of the
        /// copy's choice arrays leaves this parameter unchanged. Strings are shared, and since
        /// strings cannot be modified, neither object can change the other through them.
        /// </summary>
        public Parameter Copy()
        {
            Parameter param = new Parameter();
            param.boolValue = this.boolValue;
            param.parametrType = this.parametrType;
            param.maxValue = this.maxValue;
            param.minValue = this.minValue;
            param.description = this.description;
            param.stringValue = this.stringValue;
            param.intValue = this.intValue;

            param.intEnumValues = new int[this.intEnumValues.Length];
            this.intEnumValues.CopyTo(param.intEnumValues, 0);

            param.stringEnumValues = new string[this.stringEnumValues.Length];
            this.stringEnumValues.CopyTo(param.stringEnumValues, 0);

            param.key = this.key;
            param.isSecure = this.isSecure;
            return param;
        }

        /// <summary>
        /// ICloneable entry point; returns the same result as Copy, typed as object.
        /// </summary>
        public object Clone()
        {
            return this.Copy();
        }

        #endregion
    }
}
