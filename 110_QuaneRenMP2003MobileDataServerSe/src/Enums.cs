namespace QuaneRen.MP2003.MobileDataServer.Service.ReportMailer
{
	/// <summary>
	/// Параметры почтовика.
	/// </summary>
	internal enum MailerParam
	{
		/// <summary>
		/// Адрес SMTP-сервера.
		/// </summary>
		ServerAddress = 1,

		/// <summary>
		/// Порт SMTP-сервера.
		/// </summary>
		ServerPort = 2,

		/// <summary>
		/// Адрес отправителя.
		/// </summary>
		SenderEmail = 3,

		/// <summary>
		/// Строка подключения к БД.
		/// </summary>
		DBConnectionString = 4,
	}

	/// <summary>
	/// Тип временного периода.
	/// </summary>
	internal enum PeriodKind
	{
		/// <summary>
		/// Каждый день.
		/// </summary>
		EveryDay = 0,
		/// <summary>
		/// Каждую неделю.
		/// </summary>
		EveryWeek = 1,
		/// <summary>
		/// Каждый месяц.
		/// </summary>
		EveryMonth = 2
	}
}
