namespace QuaneRen.MP2003.MobileDataServer.Service.ReportMailer
{
	/// <summary>
	/// Менеджер лицензий. Потоко-безопасен. Синглетон.
	/// Необходим, т.к. учет лицензий ведется в нумераторе, который не
	/// является потоко-безопасным.
	/// Данная схема (сначала запрет, потом выставление кол-ва, потом разрешение)
	/// обусловлена изменением поведения в версии плагина.
	/// </summary>
	internal class LicManager
	{
		/// <summary>
		/// Единственный экземляр.
		/// </summary>
		private static LicManager instance = null;

		/// <summary>
		/// Необходимое кол-во лицензий. Правильное значение выставятс
		/// при первом запуске сервиса.
		/// </summary>
		private int licQuantity;
		
		/// <summary>
		/// Флаг запрета.
		/// </summary>
		private bool isLicensesDeny;

		/// <summary>
		/// Only the deny flag is guarded by this lock. LicQuantity is read and written without it.
		/// </summary>
		private readonly object flagLocker = new object();

		/// <summary>
		/// Создает экземпляр класса <see cref="LicManager"/>.
		/// </summary>
		private LicManager()
		{
			// A new manager starts with licences denied and a quantity of 0 until the service sets
			// them.
			isLicensesDeny = true;
			licQuantity = 0;
		}

		/// <summary>
		/// Получает единственный экземпляр менеджера лицензий.
		/// </summary>
		/// <returns>Экземпляр.</returns>
		public static LicManager GetInstance()
		{
			// A new manager is built on every call, but only the first one stored into the field
			// is kept. Every caller gets the same instance.
			System.Threading.Interlocked.CompareExchange(ref instance, new LicManager(), null);
			return instance;
		}

		/// <summary>
		/// Запрещает регистрацию новых лицензий.
		/// </summary>
		public void DenyLicences()
		{
			lock(flagLocker)
			{
				isLicensesDeny = true;
			}
		}

		/// <summary>
		/// Разрешает регистрацию новых лицензий.
		/// </summary>
		public void AllowLicenses()
		{
			lock(flagLocker)
			{
				isLicensesDeny = false;
			}
		}

		/// <summary>
		/// Флаг запрета регистрации лицензий.
		/// </summary>
		public bool IsLicensesDeny
		{
			get
			{
				bool res;
				lock(flagLocker)
				{
					res = isLicensesDeny;
				}

				return res;
			}
		}

		/// <summary>
		/// Кол-во лицензий.
		/// </summary>
		public int LicQuantity
		{
			set
			{
				licQuantity = value;
			}
			get { return licQuantity; }
		}
	}
}
