using System;

namespace QuaneRen.MP2003.ProcessingCenter.Service
{
	/// <summary>
	/// Дополнительный класс для контроля блокировок на работу со структурой
	/// очереди на дозагрузку необходимых документов
	/// </summary>
	sealed class DocumentAccessManager : ObjectAccessManager<Guid>
	{
		private static object guard;
		private static DocumentAccessManager accessManager;

		static DocumentAccessManager()
		{
			// The lock object is created in the static constructor, so it exists before Instance
			// can first lock on it.
			guard= new object();
		}
		private DocumentAccessManager()
		{
		}


		public static DocumentAccessManager Instance
		{
			get
			{
				// Locking makes lazy creation happen once, so every caller shares one access
				// manager.
				lock (guard)
				{
				if (accessManager == null)
					accessManager = new DocumentAccessManager();
				return accessManager;
				}
			}
		}
	}
}
