using System.Runtime.CompilerServices;

namespace QuaneRen.MP2003.DocManager.Enviroment
{
	/// <summary>
	/// Информация о среде выполнения
	/// </summary>
	internal class EnviromentInfo:IEnviromentInfo
	{
		public EnviromentInfo()
		{
		}

		private static EnviromentInfo enviromentInfo;

		#region IEnviromentInfo Members

		public string StationID
		{
			// Each read goes to the device manager singleton, so asking for the station ID first
			// creates it and initializes the scanner if that has not happened yet.
			get { return InputDeviceManager.GetUniqueInstance().StationID;}
		}

		#endregion

		/// <summary>
        /// Создает или возвращает объект EnviromentInfo
		/// </summary>
        /// <returns>Объект информации о среде выполнения</returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static EnviromentInfo GetUniqueInstance()
		{
			// The Synchronized attribute locks the whole method, so two threads cannot each create
			// an instance.
			if(enviromentInfo == null)
			{
				enviromentInfo = new EnviromentInfo();
			}
			
			return enviromentInfo;
		}
	}
}
