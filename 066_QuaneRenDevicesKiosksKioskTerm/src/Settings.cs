using System;

using QuaneRen.Globals;

namespace QuaneRen.Devices.Kiosks.KioskTerm
{
	/// <summary>
	/// Внутренние параметры драйвера
	/// </summary>
	class Settings
	{
		#region private members

		/// <summary>
		/// Набор параметров для драйвера
		/// </summary>
		private Parameter[] parameters = DefaultParameters;

		#endregion // private members

		#region Parameters

		/// <summary>
		/// Набор параметров драйвера
		/// </summary>
		public Parameter[] Parameters { get { return parameters; } set { parameters = value; } }

		/// <summary>
		///  свойство с параметром по умолчанию
		/// </summary>
		public static Parameter[] DefaultParameters
		{
			get
			{
				// The array is sized by the number of enum values and indexed by each value. The
				// keys must therefore stay contiguous from 0.
				Parameter[] parameters = new Parameter[Enum.GetValues(typeof(KioskParameterKeys)).GetLength(0)];
				// The terminal list defaults to empty, which means no terminal is polled.
				parameters[(int)KioskParameterKeys.DeviceNumList] = new Parameter((int)KioskParameterKeys.DeviceNumList,
                    DeviceNumListDefault, 0, 100, CultureStrings.DeviceNumListParamLabel);
				return parameters;
			}
		}
		#endregion  // Parameters

        /// <summary>
		/// Свойство для поля списка терминалов приема посылок
		/// </summary>
		public static string DeviceNumListDefault { get { return ""; } }

        /// <summary>
        /// Cписок устройств, которые необходимо опросить
        /// </summary>
        public string DeviceNumList { get { return GetParameter(KioskParameterKeys.DeviceNumList).StringValue; }
                                    // Writes go to the shared Parameter object held in the array.
                                    set {  GetParameter(KioskParameterKeys.DeviceNumList).StringValue = value; }}

		#region	Private member

		/// <summary>
		/// Метод для поиска в списке параметров конкретного параметра
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
		private Parameter GetParameter(KioskParameterKeys key)
		{
			// Linear search by Key. If the key is absent, ParameterException is thrown rather than
			// returning null.
			foreach (Parameter p in parameters) if (p.Key == (int)key) return p;
			throw new ParameterException(string.Format(CultureStrings.ParameterNotFound, key.ToString()));
		}
		#endregion // Private member

        /// <summary>
        /// Обозначет разделитель для списка терминалов используемых в приеме посылок
        /// </summary>
        internal static char Delimiter { get { return ';'; } }

	}
}
