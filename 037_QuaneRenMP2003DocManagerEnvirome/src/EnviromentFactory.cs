namespace QuaneRen.MP2003.DocManager.Enviroment
{
	/// <summary>
	/// Фабрика для рабочих объектов с внешним оборудованием
	/// </summary>
	public class EnviromentFactory
	{
        /// <summary>
        /// Создать объект для работы с внешними устройствами
        /// </summary>
        /// <returns>Созданный объект для работы с внешними устройствами</returns>
        public static InputDeviceManagerBase GetDeviceManager()
		{
			// Hands out the shared singleton; callers that dispose it stop the scanner for every
			// other user too.
			return InputDeviceManager.GetUniqueInstance();
		}
		/// <summary>
		/// Returns the shared instance as the interface, so callers depend only on StationID.
		/// </summary>
		public static IEnviromentInfo GetEnviromentInfo()
		{
			return EnviromentInfo.GetUniqueInstance();
		}
	}
}
