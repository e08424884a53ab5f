/*
 * Holds the device parameters as an array of Parameter objects, filled from DefaultParameters when
 * an instance is created, and exposes each one as a typed property. Every typed property finds its
 * entry by key through GetParameter and then converts it: numeric entries are cast, enum-like
 * entries are stored as member names and read back with case-insensitive Enum.Parse, and track
 * characters are kept as one-character strings. The Parameters setter copies incoming values onto
 * the existing entries by key, so the set of keys and their types stays fixed. GetParameters and
 * GetDefaultParameters both filter through IsParameterSupported. ComPortSettings packs the serial
 * values together with fixed timeouts.
 */
namespace QuaneRen.Devices.CompositeDevice
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using QuaneRen.Globals;
    using QuaneRen.Devices.IO;

    #endregion

    /// <summary>
    /// Each number matches the Key stored in a Parameter, and GetParameter and IsParameterSupported
    /// cast between the two, so renumbering a member changes which stored entry a property reads.
    /// </summary>
    internal enum ParameterKeys
    {
        CardCodeProcessType = 1,
        CardCodeTimeout = 2,
        UseTrack1 = 3,
        UseTrack2 = 4,
        UseTrack3 = 5,
        BeginTrack1 = 6,
        BeginTrack2 = 7,
        BeginTrack3 = 8,
        EndTrack = 9,
        GateOpenTimeout = 10,
        MessageShowTimeout = 11,
        BaudRate = 12,
        DataBits = 13,
        FlowControl = 14,
        Parity = 15,
        StopBits = 16
    }

    /// <summary>
    /// Members are stored as their names and parsed back case-insensitively, so renaming a member
    /// means values set under the old name no longer parse.
    /// </summary>
    internal enum CardCodeProcessType
    {
        All,
        FirstOnly
    }

    /// <summary>
    /// The UseTrack flags are stored as the names of these members and compared with Yes when read.
    /// </summary>
    internal enum YesNo
    {
        Yes,
        No
    }

    internal class Settings
    {
        #region Private Members

        /// <summary>
        /// DefaultParameters builds a new array of new objects on every read, so each Settings
        /// instance owns its own entries, and a change made through one instance does not reach
        /// another.
        /// </summary>
        private Parameter[] parameters =
            Settings.DefaultParameters;

        #endregion

        #region Properties

        /// <summary>
        /// The getter returns the live array, so a caller that changes an element changes these
        /// settings directly.
        /// </summary>
        public Parameter[] Parameters
        {
            get
            {
                return parameters;
            }
            set
            {
                // Incoming entries whose key has no stored match are skipped. For a matching key,
                // the type of the stored entry, not the incoming one, decides which field is
                // copied, and the inner loop stops at the first match. A stored entry of any other
                // type throws DeviceException, and entries copied before it keep their new values.
                foreach (Parameter param in value)
                {
                    for (int i = 0; i < parameters.Length; i++)
                    {
                        Parameter p = parameters[i];
                        if (p.Key == param.Key)
                        {
                            if (p.Type == Parameter.ParametrType.YesNoType)
                            {
                                p.BoolVal = param.BoolVal;
                                break;
                            }
                            if (
                                p.Type ==
                                Parameter.ParametrType.NumIntervalType ||
                                p.Type ==
                                Parameter.ParametrType.NumListType)
                            {
                                p.IntValue = param.IntValue;
                                break;
                            }
                            else if (
                                p.Type ==
                                Parameter.ParametrType.StringIntervalType ||
                                p.Type ==
                                Parameter.ParametrType.StringListType)
                            {
                                p.StringValue = param.StringValue;
                                break;
                            }
                            else
                            {
                                throw new DeviceException(
                                    string.Format(
                                    "unknown parameter type: {0}",
                                    p.Type));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Walks the current entries in array order and keeps those that IsParameterSupported
        /// allows; the returned array is new but holds the same Parameter objects, so changing them
        /// changes these settings.
        /// </summary>
        public Parameter[] GetParameters(PortType portType)
        {
            List<Parameter> ParamList =
                new List<Parameter>();

            foreach (Parameter param in Parameters)
            {
                if (IsParameterSupported(
                    param.Key, portType))
                {
                    ParamList.Add(param);
                }
            }

            return ParamList.ToArray();
        }

        #endregion

        #region Работа с Параметрами

        /// <summary>
        /// Built fresh on every read from the current parameter values, so later changes do not
        /// alter a ComPortSettings already handed out. The timeouts are fixed here and cannot be
        /// configured, and DTR control is set off.
        /// </summary>
        public ComPortSettings ComPortSettings
        {
            get
            {
                SerialTimeouts timeouts = new SerialTimeouts();
                timeouts.ReadIntervalTimeout = 10;
                timeouts.ReadTotalTimeoutMultiplier = 10;
                timeouts.ReadTotalTimeoutConstant = 20;
                timeouts.WriteTotalTimeoutConstant = 20;
                timeouts.WriteTotalTimeoutMultiplier = 10;

                ComPortSettings settings = new ComPortSettings();

                settings.baudrate = BaudRate;
                settings.databits = DataBits;
                settings.flowControl = FlowControl;
                settings.stopbits = StopBits;
                settings.parity = Parity;
                settings.DTRControlEnable = false;
                settings.timeouts = timeouts;

                return settings;
            }
        }

        // Скорость передачи данных
        public uint BaudRate
        {
            get
            {
                // The stored int is cast to uint; the allowed values all come from BaudRateList,
                // which holds only positive rates.
                return (uint)GetParameter(ParameterKeys.BaudRate).IntValue;
            }
            set
            {
                GetParameter(ParameterKeys.BaudRate).IntValue =
                (int)value;
            }
        }

        // Количество бит данных на один байто
        public byte DataBits
        {
            get
            {
                // The cast to byte keeps the low eight bits; the DataBits entry is declared with
                // the range 5 to 8, which fits.
                return (byte)GetParameter(ParameterKeys.DataBits).IntValue;
            }
            set
            {
                GetParameter(ParameterKeys.DataBits).IntValue = value;
            }
        }

        // Контроль потока
        public FlowControl FlowControl
        {
            get
            {
                // The stored name is parsed case-insensitively, so "rtscts" reads as
                // FlowControl.RtsCts; a string that names no member makes Enum.Parse throw
                // ArgumentException.
                string fc = GetParameter(ParameterKeys.FlowControl).StringValue;
                return (FlowControl)Enum.Parse(
                    typeof(FlowControl), fc, true);
            }
            set
            {
                // Writes the member name, which is the same form used in the list of allowed
                // values in DefaultParameters.
                GetParameter(ParameterKeys.FlowControl).StringValue =
                    value.ToString();
            }
        }

        // Стоп бит
        public StopBits StopBits
        {
            get
            {
                // Same parsing rule as FlowControl: the name is matched case-insensitively, and an
                // unknown name throws.
                string sb = GetParameter(ParameterKeys.StopBits).StringValue;
                return (StopBits)Enum.Parse(
                    typeof(StopBits), sb, true);
            }
            set
            {
                GetParameter(ParameterKeys.StopBits).StringValue =
                    value.ToString();
            }
        }

        // Контроль четности
        public Parity Parity
        {
            get
            {
                // Same parsing rule as FlowControl, applied to the Parity names in
                // ParityStringList.
                string parity = GetParameter(ParameterKeys.Parity).StringValue;
                return (Parity)Enum.Parse(
                    typeof(Parity), parity, true);
            }
            set
            {
                GetParameter(ParameterKeys.Parity).StringValue =
                    value.ToString();
            }
        }

        // Таймаут открытия замка
        public int GateOpenTimeout
        {
            get
            {
                return GetParameter(ParameterKeys.GateOpenTimeout).IntValue;
            }
            set
            {
                GetParameter(ParameterKeys.GateOpenTimeout).IntValue = value;
            }
        }

        // Сообщение таймаут
        public byte MessageShowTimeout
        {
            get
            {
                // The entry is declared with the range 0 to 255, so the byte cast loses nothing
                // for values inside that range; OutputDevice puts this byte into every ShowMessage
                // packet.
                return ((byte)GetParameter(ParameterKeys.MessageShowTimeout).IntValue);
            }
            set
            {
                GetParameter(ParameterKeys.MessageShowTimeout).IntValue =
                    value;
            }
        }

        // Тип обработки кода карты
        public CardCodeProcessType CardCodeProcessType
        {
            get
            {
                // The stored name goes through case-insensitive Enum.Parse, so "all" reads as
                // CardCodeProcessType.All.
                string val =
                    GetParameter(ParameterKeys.CardCodeProcessType).StringValue;
                return (CardCodeProcessType)
                    Enum.Parse(typeof(CardCodeProcessType), val, true);
            }
            set
            {
                GetParameter(ParameterKeys.CardCodeProcessType).StringValue =
                    value.ToString();
            }
        }

        // Таймаут кода карты
        public int CardCodeTimeout
        {
            get
            {
                return GetParameter(ParameterKeys.CardCodeTimeout).IntValue;
            }
            set
            {
                GetParameter(ParameterKeys.CardCodeTimeout).IntValue = value;
            }
        }

        // Доступ к первой дорожке
        public bool UseTrack1
        {
            get
            {
                string val =
                    GetParameter(ParameterKeys.UseTrack1).StringValue;
                // The stored string is parsed case-insensitively; only a name matching YesNo.Yes
                // gives true, "no" gives false, and text that names neither member throws.
                return
                    (YesNo)Enum.Parse(typeof(YesNo), val, true) ==
                    YesNo.Yes;
            }
            set
            {
                // Stores the member name "Yes" or "No", which the getter parses back.
                GetParameter(ParameterKeys.UseTrack1).StringValue =
                    value ? YesNo.Yes.ToString() : YesNo.No.ToString();
            }
        }

        // Доступ ко второй дорожке
        public bool UseTrack2
        {
            get
            {
                string val =
                    GetParameter(ParameterKeys.UseTrack2).StringValue;
                return
                    (YesNo)Enum.Parse(typeof(YesNo), val, true) ==
                    YesNo.Yes;
            }
            set
            {
                GetParameter(ParameterKeys.UseTrack2).StringValue =
                    value ? YesNo.Yes.ToString() : YesNo.No.ToString();
            }
        }

        // Доступ к третьей дорожке
        public bool UseTrack3
        {
            get
            {
                string val =
                    GetParameter(ParameterKeys.UseTrack3).StringValue;
                return
                    (YesNo)Enum.Parse(typeof(YesNo), val, true) ==
                    YesNo.Yes;
            }
            set
            {
                GetParameter(ParameterKeys.UseTrack3).StringValue =
                    value ? YesNo.Yes.ToString() : YesNo.No.ToString();
            }
        }

        // Начальный байт в коде первой дорожки
        public char BeginTrack1
        {
            get
            {
                // Only the first character of the stored string is used; an empty string makes the
                // indexer throw IndexOutOfRangeException.
                return GetParameter(ParameterKeys.BeginTrack1).
                    StringValue[0];
            }
            set
            {
                // Stores a one-character string, which the getter reads back as the same
                // character.
                GetParameter(ParameterKeys.BeginTrack1).StringValue
                    = value.ToString();
            }
        }

        // Начальный байт в коде второй дорожки
        public char BeginTrack2
        {
            get
            {
                return GetParameter(ParameterKeys.BeginTrack2).
                    StringValue[0];
            }
            set
            {
                GetParameter(ParameterKeys.BeginTrack2).StringValue
                    = value.ToString();
            }
        }

        // Начальный байт в коде третьей дорожки
        public char BeginTrack3
        {
            get
            {
                return GetParameter(ParameterKeys.BeginTrack3).
                    StringValue[0];
            }
            set
            {
                GetParameter(ParameterKeys.BeginTrack3).StringValue
                    = value.ToString();
            }
        }

        // Конечный байт кода карты
        public char EndTrack
        {
            get
            {
                return GetParameter(ParameterKeys.EndTrack).
                    StringValue[0];
            }
            set
            {
                GetParameter(ParameterKeys.EndTrack).StringValue
                    = value.ToString();
            }
        }

        /// <summary>
        /// The key is taken as an int so it can accept Parameter.Key directly. Every port type
        /// other than PS2 supports every key. For PS2, the five serial-line keys BaudRate,
        /// DataBits, FlowControl, Parity and StopBits are refused. For example, key 12 with PS2
        /// gives false, key 11 with PS2 gives true, and key 12 with COM gives true.
        /// </summary>
        public static bool IsParameterSupported(int key, PortType portType)
        {
            ParameterKeys pKeys = (ParameterKeys)key;

            if (portType != PortType.PS2)
            {
                return true;
            }

            if (pKeys == ParameterKeys.BaudRate)
            {
                return false;
            }
            else if (pKeys == ParameterKeys.DataBits)
            {
                return false;
            }
            else if (pKeys == ParameterKeys.FlowControl)
            {
                return false;
            }
            else if (pKeys == ParameterKeys.Parity)
            {
                return false;
            }
            else if (pKeys == ParameterKeys.StopBits)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Each read builds a new list of new Parameter objects. The constructor overload used sets
        /// the kind of entry: an int default with a list of ints, an int default with a minimum and
        /// maximum, or a string default with a list of allowed strings.
        /// </summary>
        public static Parameter[] DefaultParameters
        {
            get
            {
                List<QuaneRen.Globals.Parameter> _Parameters =
                    new List<QuaneRen.Globals.Parameter>();

                // The default of 9600 appears in BaudRateList, so the default is one of the
                // allowed values.
                _Parameters.Add(
                    new QuaneRen.Globals.Parameter(
                        (int)ParameterKeys.BaudRate,
                        Settings.BaudRateDefault,
                        Settings.BaudRateList,
                        CultureStrings.BaudRate));

                _Parameters.Add(
                    new QuaneRen.Globals.Parameter(
                        (int)ParameterKeys.DataBits,
                        DataBitsDefault,
                        5,
                        8,
                        CultureStrings.DataBits));

                // Enum defaults are stored as their names, the form the typed getters parse back.
                _Parameters.Add(
                    new QuaneRen.Globals.Parameter(
                        (int)ParameterKeys.FlowControl,
                        FlowControlDefault.ToString(),
                        FlowControlStringList,
                        CultureStrings.FlowControl));

                _Parameters.Add(
                    new QuaneRen.Globals.Parameter(
                        (int)ParameterKeys.StopBits,
                        StopBitsDefault.ToString(),
                        StopBitsStringList,
                        CultureStrings.StopBits));

                _Parameters.Add(
                    new QuaneRen.Globals.Parameter(
                        (int)ParameterKeys.Parity,
                        ParityDefault.ToString(),
                        ParityStringList,
                        CultureStrings.Parity));

                _Parameters.Add(
                    new QuaneRen.Globals.Parameter(
                        (int)ParameterKeys.CardCodeProcessType,
                        CardCodeProcessTypeDefault.ToString(),
                        GetCardCodeProcessTypeList(),
                        CultureStrings.CardCodeProcessType));

                // The gate timeout is an int interval from 0 to 10000, with a default of 1000.
                _Parameters.Add(
                    new QuaneRen.Globals.Parameter(
                        (int)ParameterKeys.GateOpenTimeout,
                        Settings.GateOpenTimeoutDefault,
                        0,
                        10000,
                        CultureStrings.GateOpenTimeoutTimeout));

                _Parameters.Add(
                    new QuaneRen.Globals.Parameter(
                        (int)ParameterKeys.MessageShowTimeout,
                        Settings.CardCodeTimeoutDefault,
                        0,
                        255,
                        CultureStrings.MessageShowTimeout));

                // The card code timeout is allowed up to Int32.MaxValue, and its default is 100.
                _Parameters.Add(
                    new QuaneRen.Globals.Parameter(
                        (int)ParameterKeys.CardCodeTimeout,
                        Settings.CardCodeTimeoutDefault,
                        0,
                        Int32.MaxValue,
                        CultureStrings.CardCodeTimeout));

                // The flags go in as "Yes" or "No", chosen from the default booleans, with
                // GetYesNoTypeList giving the allowed values.
                _Parameters.Add(
                    new QuaneRen.Globals.Parameter(
                        (int)ParameterKeys.UseTrack1,
                        (Settings.UseTR1Default) ?
                            YesNo.Yes.ToString() : YesNo.No.ToString(),
                        GetYesNoTypeList(),
                        CultureStrings.UseTrack1));

                _Parameters.Add(
                    new QuaneRen.Globals.Parameter(
                        (int)ParameterKeys.UseTrack2,
                        (Settings.UseTR2Default) ?
                            YesNo.Yes.ToString() : YesNo.No.ToString(),
                        GetYesNoTypeList(),
                        CultureStrings.UseTrack2));

                _Parameters.Add(
                    new QuaneRen.Globals.Parameter(
                        (int)ParameterKeys.UseTrack3,
                        (Settings.UseTR3Default) ?
                            YesNo.Yes.ToString() : YesNo.No.ToString(),
                        GetYesNoTypeList(),
                        CultureStrings.UseTrack3));

                // The track characters are stored as strings through the overload that takes two
                // integers, here both 1, and the getters read the first character of each.
                _Parameters.Add(
                    new QuaneRen.Globals.Parameter(
                        (int)ParameterKeys.BeginTrack1,
                        Settings.BeginTR1Default.ToString(),
                        1, 1,
                        CultureStrings.BeginTrack1));

                _Parameters.Add(
                    new QuaneRen.Globals.Parameter(
                        (int)ParameterKeys.BeginTrack2,
                        Settings.BeginTR2Default.ToString(),
                        1, 1,
                        CultureStrings.BeginTrack2));

                _Parameters.Add(
                    new QuaneRen.Globals.Parameter(
                        (int)ParameterKeys.BeginTrack3,
                        Settings.BeginTR3Default.ToString(),
                        1, 1,
                        CultureStrings.BeginTrack3));

                _Parameters.Add(
                    new QuaneRen.Globals.Parameter(
                        (int)ParameterKeys.EndTrack,
                        Settings.EndTrackDefault.ToString(),
                        1, 1,
                        CultureStrings.EndTrack));

                return _Parameters.ToArray();
            }
        }

        /// <summary>
        /// Applies the same filter as GetParameters but to a freshly built default set, so the
        /// result ignores any values set on an instance. For PS2 it returns the eleven entries that
        /// remain after the five serial-line keys are dropped.
        /// </summary>
        public static Parameter[] GetDefaultParameters(PortType portType)
        {
            List<Parameter> ParamList =
                new List<Parameter>();

            foreach (Parameter param in DefaultParameters)
            {
                if (IsParameterSupported(
                    param.Key, portType))
                {
                    ParamList.Add(param);
                }
            }

            return ParamList.ToArray();
        }

        #endregion

        #region Значения Параметров, используемые по умолчанию

        // Таймаут задержки изменения состояния индикатора
        public int MessageShowTimeoutDefault
        {
            get
            {
                return 10;
            }
        }

        // Тип обработки кода
        public static CardCodeProcessType CardCodeProcessTypeDefault
        {
            get
            {
                return CardCodeProcessType.FirstOnly;
            }
        }

        // Таймаут открытия замка
        public static int GateOpenTimeoutDefault
        {
            get
            {
                return 1000;
            }
        }

        // Стартовый символ для кода первой дорожки
        public static char BeginTrack1Default
        {
            get
            {
                return '%';
            }
        }

        // Стартовый символ для кода второй дорожки
        public static char BeginTrack2Default
        {
            get
            {
                return ';';
            }
        }

        // Стартовый символ для кода третьей дорожки
        public static char BeginTrack3Default
        {
            get
            {
                return ';';
            }
        }

        // Стоповый символ
        public static char EndTrackDefault
        {
            get
            {
                return '?';
            }
        }

        // Скорость передачи данных
        public static int BaudRateDefault
        {
            get
            {
                return 9600;
            }
        }
        /// <summary>
        /// These are the allowed rates for the BaudRate entry; the array is rebuilt on every read.
        /// </summary>
        private static int[] BaudRateList
        {
            get
            {
                int[] List =
                {
                    1200,
                    2400,
                    4800,
                    9600,
                    14400,
                    19200
                };

                return List;
            }
        }

        // Количество бит данных на один байто
        public static byte DataBitsDefault
        {
            get
            {
                return 8;
            }
        }

        // Контроль потока
        public static FlowControl FlowControlDefault
        {
            get
            {
                return FlowControl.None;
            }
        }
        /// <summary>
        /// These are the FlowControl member names, the strings the FlowControl getter parses.
        /// </summary>
        private static string[] FlowControlStringList
        {
            get
            {
                string[] List =
                {
                    FlowControl.None.ToString(),
                    FlowControl.RtsCts.ToString(),
                    FlowControl.XonXoff.ToString()
                };

                return List;
            }
        }

        // Стоп бит
        public static StopBits StopBitsDefault
        {
            get
            {
                return StopBits.None;
            }
        }
        private static string[] StopBitsStringList
        {
            get
            {
                string[] List =
                {
                    StopBits.None.ToString(),
                    StopBits.One.ToString(),
                    StopBits.Two.ToString()
                };

                return List;
            }
        }

        // Контроль четности
        public static Parity ParityDefault
        {
            get
            {
                return Parity.None;
            }
        }
        private static string[] ParityStringList
        {
            get
            {
                string[] List =
                {
                     Parity.Even.ToString(),
                     Parity.Mark.ToString(),
                     Parity.None.ToString(),
                     Parity.Odd.ToString(),
                     Parity.Space.ToString()
                };

                return List;
            }
        }

        // Таймаут кода карты
        public static int CardCodeTimeoutDefault
        {
            get
            {
                return 100;
            }
        }

        // Доступ к первой дорожке
        public static bool UseTR1Default
        {
            get
            {
                return true;
            }
        }

        // Доступ к второй дорожке
        public static bool UseTR2Default
        {
            get
            {
                return true;
            }
        }

        // Доступ к третьей дорожке
        public static bool UseTR3Default
        {
            get
            {
                return true;
            }
        }

        // Начальный байт
        public static char BeginTR1Default
        {
            get
            {
                return '%';
            }
        }
        public static char BeginTR2Default
        {
            get
            {
                return ';';
            }
        }
        public static char BeginTR3Default
        {
            get
            {
                return ';';
            }
        }

        // Конечный байт
        public static char EndTRDefault
        {
            get
            {
                return '?';
            }
        }

        #endregion

        #region Вспомогательные методы

        /// <summary>
        /// Returns the member names used as the allowed values for the CardCodeProcessType entry.
        /// </summary>
        private static string[] GetCardCodeProcessTypeList()
        {
            string[] List =
            {
                 CardCodeProcessType.All.ToString(),
                 CardCodeProcessType.FirstOnly.ToString()
            };

            return List;
        }

        /// <summary>
        /// Returns "Yes" and "No" as the allowed values for the three UseTrack entries.
        /// </summary>
        private static string[] GetYesNoTypeList()
        {
            string[] List =
            {
                 YesNo.Yes.ToString(),
                 YesNo.No.ToString()
            };

            return List;
        }

        /// <summary>
        /// Searches the current array by key and returns the stored object itself, so the property
        /// setters change it in place. A key with no entry throws ParameterException, whose message
        /// is CultureStrings.ParameterNotFound formatted with the key's name.
        /// </summary>
        private Parameter GetParameter(ParameterKeys key)
        {
            foreach (Parameter param in parameters)
            {
                if ((int)key == param.Key)
                {
                    return param;
                }
            }

            throw new ParameterException(
                string.Format(
                CultureStrings.ParameterNotFound,
                key.ToString()));
        }

        #endregion
    }
}
