/*
 * Holds the cash desk's settings as three keyed tables (integer, string and binary) plus
 * calculator data, and answers lookups on them. The constructor first fills the tables with
 * built-in defaults and then lays the caller's values over them, so a key the caller leaves out
 * keeps its default. Integer settings are read either as flags through an indexer or as nullable
 * numbers, and string settings fall back to an empty string. The calculator entry of the binary
 * table is deserialized through a binder that admits only a fixed range of types; a failure is
 * logged and the default calculator data remain.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.Globals;

namespace QuaneRen.MP2003.ProcessingCashDesk.Entities.Profile
{
    /// <summary>
    /// Класс представляет урезанную модель настроек ПВГ необходимых для работы кассы
    /// </summary>
    public class CashParameters
    {
        #region private
        /// <summary>
        /// Starts as the defaults from SetDefault and is replaced only after the calculator blob
        /// deserializes completely, so it is never left half-read.
        /// </summary>
        private CashCalculatorData cashCalculatorData;

        /// <summary>
        /// These tables are created once here and handed out live by the Db*PropertiesSet
        /// properties, so changes made through those properties change what the indexers return.
        /// </summary>
        private Dictionary<CashPvg, Int32> intProperties = new Dictionary<CashPvg, int>();
        private Dictionary<CashSPvg, String> stringProperties = new Dictionary<CashSPvg, string>();
        private Dictionary<CashBPvg, Byte[]> binaryProperties = new Dictionary<CashBPvg, Byte[]>();
        #endregion

        #region Constructors
        /// <summary>
        /// Создает экземпляр класса 
        /// </summary>
        /// <param name="intProperties">Коллекция настроек типа Int32</param>
        /// <param name="stringProperties">Коллекция настроек типа String</param>
        /// <param name="binaryProperties">Коллекция настроек типа Byte[]</param>
        public CashParameters(Dictionary<CashPvg, Int32> intProperties,
            Dictionary<CashSPvg, String> stringProperties,
            Dictionary<CashBPvg, Byte[]> binaryProperties)
        {
            Init(intProperties, stringProperties, binaryProperties);
        }
        #endregion

        #region Public Members
        /// <summary>
        /// Возвращает значение 'True' если целочисленная настройка задана и не равна нулю
        /// </summary>
        public Boolean this[CashPvg pvg]
        {
            get
            {
                // A missing key counts as off, the same as a stored zero; for example the default
                // InitUsers of 1000 reads as true, and an incoming 0 reads as false.
                if (intProperties == null
                    || !intProperties.ContainsKey(pvg))
                    return false;
                return (intProperties[pvg] != 0);
            }
        }

        /// <summary>
        /// Наборы настроек
        /// </summary>
        public Dictionary<CashPvg, int> DbIntPropertiesSet
        {
            get { return intProperties; }
        }

        /// <summary>
        /// Наборы настроек
        /// </summary>
        public Dictionary<CashSPvg, string> DbStringPropertiesSet
        {
            get { return stringProperties; }
        }

        /// <summary>
        /// Наборы настроек
        /// </summary>
        public Dictionary<CashBPvg, byte[]> DbBinaryPropertiesSet
        {
            get { return binaryProperties; }
        }

        /// <summary>
        /// Возвращает строковое значение настройки или пустую строку, если настройка не задана
        /// </summary>
        public String this[CashSPvg pvg]
        {
            get
            {
                // A missing key gives String.Empty; Init skips incoming null strings, so a null is
                // not copied in over a default.
                if (stringProperties == null
                    || !stringProperties.ContainsKey(pvg))
                    return String.Empty;
                return stringProperties[pvg];
            }
        }

        /// <summary>
        /// Unlike the Boolean indexer, this tells an absent setting (null) apart from one stored as
        /// 0 and returns the number itself, for example 64 for the default DataExchangeTimeout.
        /// </summary>
        public int? GetIntParameter(CashPvg pvg)
        {
            if (intProperties == null
                    || !intProperties.ContainsKey(pvg))
                return null;
            return intProperties[pvg];
        }

        /// <summary>
        /// Подвал чека
        /// </summary>
        public String[] ReceiptFooter
        {
            get
            {
                return this[CashSPvg.ReceiptFooter].Split(';');
            }
        }

        /// <summary>
        /// Шапка чека
        /// </summary>
        public String[] ReceiptHeader
        {
            get
            {
                return this[CashSPvg.ReceiptHeader].Split(';');
            }
        }

        /// <summary>
        /// Конечный подвал чека
        /// </summary>
        public String[] ReceiptEndFooter
        {
            get
            {
                return this[CashSPvg.ReceiptEndFooter].Split(';');
            }
        }

        /// <summary>
        /// Шапка чека
        /// </summary>
        public String[] ReceiptFirstHeader
        {
            get
            {
                return this[CashSPvg.ReceiptFirstHeader].Split(';');
            }
        }

        /// <summary>
        /// Возвращает настройки кассового калькулятора
        /// </summary>
        public CashCalculatorData CashCalculatorData
        {
            get { return cashCalculatorData; }
        }
        #endregion


        /// <summary>
        /// Получает изображение, сохраненное в бинарной настройке
        /// </summary>
        /// <param name="cashBPvg">Значение из набора пвг</param>
        /// <returns>Значение из службы параметров</returns>
        public Image GetImageParameter(CashBPvg cashBPvg)
        {
            // Returns null both when the key is absent and when the bytes are not a readable
            // image; only the second case is logged.
            if (binaryProperties == null
                || !binaryProperties.ContainsKey(cashBPvg))
                return null;
            try
            {
                // The stream is not disposed, because an Image made by Image.FromStream keeps
                // reading from its stream while the image is in use.
                MemoryStream ms = new MemoryStream(binaryProperties[cashBPvg]);
                return Image.FromStream(ms);
            }
            catch (Exception e)
            {
                Log.Write(e);
            }
            return null;
        }

        private void Init(Dictionary<CashPvg, int> intProperties, Dictionary<CashSPvg, string> stringProperties, Dictionary<CashBPvg, byte[]> binaryProperties)
        {
            // Defaults must be written before the copies below so that incoming values replace
            // them. SetDefault uses Add, so it can run only once on these fresh tables; a second
            // run would throw on the existing keys.
            SetDefault();
            if (intProperties != null)
            {
                foreach (CashPvg cashPvg in intProperties.Keys)
                    this.intProperties[cashPvg] = intProperties[cashPvg];
            }
            if (stringProperties != null)
            {
                // Null strings are never copied, so the default stays. NameTranzitDiscount also
                // keeps its default text when the incoming value is empty, while every other key
                // accepts an empty string.
                foreach (CashSPvg cashSPvg in stringProperties.Keys)
                    if (cashSPvg != CashSPvg.NameTranzitDiscount ||
                        !String.IsNullOrEmpty(stringProperties[cashSPvg]))
                        if (stringProperties[cashSPvg] != null)
                            this.stringProperties[cashSPvg] = stringProperties[cashSPvg];
            }
            if (binaryProperties != null)
            {
                // The calculator blob is not stored in the binary table; it becomes
                // cashCalculatorData instead. Other non-null blobs are copied as they are, and
                // null blobs are skipped.
                foreach (CashBPvg cashBPvg in binaryProperties.Keys)
                    if (cashBPvg == CashBPvg.CashDeskCalculatorData
                        && binaryProperties[cashBPvg] != null)
                    {
                        try
                        {
                            MemoryStream calculatorSettingsMemoryStream = new MemoryStream(binaryProperties[cashBPvg]);
                            BinaryFormatter formatter = new BinaryFormatter();
                            // The binder is set before Deserialize so that every type named in the
                            // stream passes through CashCalculatorDataBinder; an unknown or
                            // rejected type throws SerializationException, which the catch below
                            // logs.
                            formatter.Binder = new CashCalculatorDataBinder();
                            cashCalculatorData = (CashCalculatorData)formatter.Deserialize(calculatorSettingsMemoryStream);
                        }
                        catch (Exception e)
                        {
                            // Any failure here leaves cashCalculatorData at the SetDefault values,
                            // and construction carries on.
                            Log.Write(e, this);
                        }
                    }
                    else if (binaryProperties[cashBPvg] != null)
                        this.binaryProperties[cashBPvg] = binaryProperties[cashBPvg];
            }
        }

        /// <summary>
        /// Метод осуществляет инициализацию свойств класса
        /// </summary>
        private void SetDefault()
        {
            // Each integer default is non-zero, so the Boolean indexer reads every one of them as
            // true until Init overrides it with 0.
            intProperties.Add(CashPvg.DataExchangeTimeout, 64);
            intProperties.Add(CashPvg.LayOverTimeOut, 20);
            intProperties.Add(CashPvg.WinBarCodeTimeOut, 30);
            intProperties.Add(CashPvg.ViewTimeOut, 30);
            intProperties.Add(CashPvg.PaymentTimeOut, 30);
            intProperties.Add(CashPvg.ReceiptTimeOut, 30);
            intProperties.Add(CashPvg.InitUsers, 1000);
            intProperties.Add(CashPvg.InitUsersTime, 3);
            intProperties.Add(CashPvg.PrintDollarPrice, 1);
            intProperties.Add(CashPvg.PaymentTime, 5);
            intProperties.Add(CashPvg.DataAccessTimeout, 24);
            intProperties.Add(CashPvg.IsCashAccountTimeInHours, 1);
            intProperties.Add(CashPvg.OperationVerificationType, 15);

            stringProperties.Add(CashSPvg.ServerName, String.Empty);
            stringProperties.Add(CashSPvg.CashNumberSetPassword, "admin");
            stringProperties.Add(CashSPvg.SbrfServerIp, "127.0.0.1:2017");
            stringProperties.Add(CashSPvg.DefaultCustomPaymentItem, CultureStrings.DefaultCustomPaymentItem);
            stringProperties.Add(CashSPvg.DepositPaymentItem, CultureStrings.DepositPaymentItem);
            stringProperties.Add(CashSPvg.ReceiptAdditionalHeader, String.Empty);
            stringProperties.Add(CashSPvg.NameTranzitDiscount, "Стандартная скидка");
            stringProperties.Add(CashSPvg.ReceiptNumberForNoFiscalReceipt, CultureStrings.ReceiptNumberForNoFiscalReceipt);
            stringProperties.Add(CashSPvg.ReceiptNumberForNoFiscalRefundReceipt, CultureStrings.ReceiptNumberForNoFiscalRefundReceipt);

            // Built here so that cashCalculatorData is set even when no calculator blob arrives or
            // the blob fails to deserialize.
            cashCalculatorData = new CashCalculatorData();
            cashCalculatorData.SetDefault();
        }

        /// <summary>
        /// Ограничивает набор типов, допустимых при чтении настроек калькулятора
        /// </summary>
        private sealed class CashCalculatorDataBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // throwOnError is false, so a name that does not resolve gives null and is
                // rejected by the same check as a disallowed type.
                Type type = Type.GetType(typeName + ", " + assemblyName, false);
                if (type == null || !IsAllowed(type))
                    throw new SerializationException("Недопустимый тип в настройках калькулятора: " + typeName);
                return type;
            }

            private static bool IsAllowed(Type type)
            {
                // An array is judged by its element type, so int[] passes and an array of a
                // rejected type fails.
                if (type.IsArray)
                    return IsAllowed(type.GetElementType());
                // A generic type needs every type argument allowed and must then still pass the
                // checks on the type itself.
                if (type.IsGenericType)
                    foreach (Type argument in type.GetGenericArguments())
                        if (!IsAllowed(argument))
                            return false;
                // Delegates are rejected before the assembly check, so even a delegate type from
                // the calculator's own assembly is refused.
                if (typeof(Delegate).IsAssignableFrom(type))
                    return false;
                if (type.Assembly == typeof(CashCalculatorData).Assembly
                    || type.Assembly == typeof(Image).Assembly)
                    return true;
                // Outside those two assemblies, only types from the core library can pass, and
                // only those listed below.
                if (type.Assembly != typeof(object).Assembly)
                    return false;
                // Example: List<int> passes because int is primitive and List<T> lives in
                // System.Collections.Generic, while Dictionary<string, Action> fails on its Action
                // argument.
                return type.IsPrimitive || type.IsEnum
                    || type == typeof(string) || type == typeof(decimal)
                    || type == typeof(DateTime) || type == typeof(TimeSpan) || type == typeof(Guid)
                    || (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Nullable<>))
                    || type.Namespace == "System.Collections"
                    || type.Namespace == "System.Collections.Generic";
            }
        }

    }
}
