namespace QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk
{
	/// <summary>
	///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.д.
	/// </summary>
	// Этот класс создан автоматически классом StronglyTypedResourceBuilder
	// с помощью такого средства, как ResGen или Visual Studio.
	// Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
	// с параметром /str или перестройте свой проект VS.
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
	internal class CultureStrings {
		
		private static global::System.Resources.ResourceManager resourceMan;
		
		private static global::System.Globalization.CultureInfo resourceCulture;
		
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		internal CultureStrings() {
		}
		
		/// <summary>
		///   Возвращает кэшированный экземпляр ResourceManager, используемый этим классом.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager {
			get {
				if (object.ReferenceEquals(resourceMan, null)) {
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.CultureStrings", typeof(CultureStrings).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}
		
		/// <summary>
		///   Для всех данных ресурса, использующих этот класс ресурса со строгой типизацией,
		///   переопределяет свойство CurrentCulture текущего потока.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture {
			get {
				return resourceCulture;
			}
			set {
				resourceCulture = value;
			}
		}
		
		/// <summary>
		///   Ищет локализованную строку, похожую на Добавить позицию.
		/// </summary>
		internal static string AddItemToReceiptDesc {
			get {
				return ResourceManager.GetString("AddItemToReceiptDesc", resourceCulture);
			}
		}
		
		/// <summary>
		///   Ищет локализованную строку, похожую на Добавить сновую позицию чека по товарам с расширенными стсвойствами / с учетом типа оплаты.
		/// </summary>
		internal static string AddOnlineItemToReceiptDesc {
			get {
				return ResourceManager.GetString("AddOnlineItemToReceiptDesc", resourceCulture);
			}
		}
		
		/// <summary>
		///   Ищет локализованную строку, похожую на Неверный параметр {0}..
		/// </summary>
		internal static string ArgumentError {
			get {
				return ResourceManager.GetString("ArgumentError", resourceCulture);
			}
		}
		
		/// <summary>
		///   Ищет локализованную строку, похожую на Возвращает информацию о товаре/товарах по штриход, наименованию и пр..
		/// </summary>
		internal static string ArticleInfoDesc {
			get {
				return ResourceManager.GetString("ArticleInfoDesc", resourceCulture);
			}
		}
		
		/// <summary>
		///   Ищет локализованную строку, похожую на Профиль кассы не задан..
		/// </summary>
		internal static string CashProfileNotSpecified {
			get {
				return ResourceManager.GetString("CashProfileNotSpecified", resourceCulture);
			}
		}
		
		/// <summary>
		///   Ищет локализованную строку, похожую на Отмена текущего чека.
		/// </summary>
		internal static string ClearReceiptDesc {
			get {
				return ResourceManager.GetString("ClearReceiptDesc", resourceCulture);
			}
		}
		
		/// <summary>
		///   Ищет локализованную строку, похожую на Выполнить оплату созданного чека..
		/// </summary>
		internal static string ExecutePaymentDesc {
			get {
				return ResourceManager.GetString("ExecutePaymentDesc", resourceCulture);
			}
		}
		
		/// <summary>
		///   Ищет локализованную строку, похожую на Возвращает информацию о группе товаров (количество групп, количество атрибутов).
		/// </summary>
		internal static string GroupInfoDesc {
			get {
				return ResourceManager.GetString("GroupInfoDesc", resourceCulture);
			}
		}
		
		/// <summary>
		///   Ищет локализованную строку, похожую на Поиск иерархической группы.
		/// </summary>
		internal static string GroupTreeDesc {
			get {
				return ResourceManager.GetString("GroupTreeDesc", resourceCulture);
			}
		}
		
		/// <summary>
		///   Ищет локализованную строку, похожую на Идентификация и выбор физического лица по карте..
		/// </summary>
		internal static string IdentificationCardDesc {
			get {
				return ResourceManager.GetString("IdentificationCardDesc", resourceCulture);
			}
		}
		
		/// <summary>
		///   Ищет локализованную строку, похожую на Некорректный набор параметров..
		/// </summary>
		internal static string IncorrectParamSet {
			get {
				return ResourceManager.GetString("IncorrectParamSet", resourceCulture);
			}
		}
		
		/// <summary>
		///   Ищет локализованную строку, похожую на Неверная схема входных данных..
		/// </summary>
		internal static string IncorrectSchemaForInputData {
			get {
				return ResourceManager.GetString("IncorrectSchemaForInputData", resourceCulture);
			}
		}
		
		/// <summary>
		///   Ищет локализованную строку, похожую на Неверная схема настроек..
		/// </summary>
		internal static string IncorrectSettingsSchema {
			get {
				return ResourceManager.GetString("IncorrectSettingsSchema", resourceCulture);
			}
		}
		
		/// <summary>
		///   Ищет локализованную строку, похожую на Отказано в предоставлении лицензии (сервер отказал или все лицензии заняты)..
		/// </summary>
		internal static string LicensesDeny {
			get {
				return ResourceManager.GetString("LicensesDeny", resourceCulture);
			}
		}
		
		/// <summary>
		///   Ищет локализованную строку, похожую на Недостаточно лицензий для подключения (лицензии закончились)..
		/// </summary>
		internal static string LicensesNotEnough {
			get {
				return ResourceManager.GetString("LicensesNotEnough", resourceCulture);
			}
		}
		
		/// <summary>
		///   Ищет локализованную строку, похожую на Возвращает информацию о товарах, включая группы и наименования; позволяет получить информацию согласно установленной ценовой политики.
		/// </summary>
		internal static string NomenclatureDesc {
			get {
				return ResourceManager.GetString("NomenclatureDesc", resourceCulture);
			}
		}
		
		/// <summary>
		///   Ищет локализованную строку, похожую на Комплект не задействован в чеке..
		/// </summary>
		internal static string PackIsAbsentInReceipt {
			get {
				return ResourceManager.GetString("PackIsAbsentInReceipt", resourceCulture);
			}
		}
		
		/// <summary>
		///   Ищет локализованную строку, похожую на Возвращает набор свойств товаров и комплектов товаров, не имеющих иерархической структуры..
		/// </summary>
		internal static string PackPropertyDesc {
			get {
				return ResourceManager.GetString("PackPropertyDesc", resourceCulture);
			}
		}
		
		/// <summary>
		///   Ищет локализованную строку, похожую на Количество товаров не равно количеству товаров в комплекте..
		/// </summary>
		internal static string PackQuantityIsWrong {
			get {
				return ResourceManager.GetString("PackQuantityIsWrong", resourceCulture);
			}
		}
		
		/// <summary>
		///   Ищет локализованную строку, похожую на Плагин &apos;{0}&apos; уже был инициализирован..
		/// </summary>
		internal static string PluginAlreadyInitialized {
			get {
				return ResourceManager.GetString("PluginAlreadyInitialized", resourceCulture);
			}
		}
		
		/// <summary>
		///   Ищет локализованную строку, похожую на Плагин &apos;{0}&apos; инициализирован с ошибкой ({1})..
		/// </summary>
		internal static string PluginInitError {
			get {
				return ResourceManager.GetString("PluginInitError", resourceCulture);
			}
		}
		
		/// <summary>
		///   Ищет локализованную строку, похожую на Внутренняя ошибка плагина..
		/// </summary>
		internal static string PluginInternalError {
			get {
				return ResourceManager.GetString("PluginInternalError", resourceCulture);
			}
		}
		
		/// <summary>
		///   Ищет локализованную строку, похожую на Плагин Web-касса.
		/// </summary>
		internal static string PluginName {
			get {
				return ResourceManager.GetString("PluginName", resourceCulture);
			}
		}
		
		/// <summary>
		///   Ищет локализованную строку, похожую на Плагин не инициализирован..
		/// </summary>
		internal static string PluginNotInitialized {
			get {
				return ResourceManager.GetString("PluginNotInitialized", resourceCulture);
			}
		}
		
		/// <summary>
		///   Ищет локализованную строку, похожую на Профиль не выбран.
		/// </summary>
		internal static string ProfileIsNotSelected {
			get {
				return ResourceManager.GetString("ProfileIsNotSelected", resourceCulture);
			}
		}
		
		/// <summary>
		///   Ищет локализованную строку, похожую на Список профилей пуст.
		/// </summary>
		internal static string ProfileListIsEmpty {
			get {
				return ResourceManager.GetString("ProfileListIsEmpty", resourceCulture);
			}
		}
		
		/// <summary>
		///   Ищет локализованную строку, похожую на Сохранение текущего чека.
		/// </summary>
		internal static string PutAsideReceiptDesc {
			get {
				return ResourceManager.GetString("PutAsideReceiptDesc", resourceCulture);
			}
		}
		
		/// <summary>
		///   Ищет локализованную строку, похожую на Запрос &apos;{0}&apos; уже был инициализирован..
		/// </summary>
		internal static string QueryAlreadyInitialized {
			get {
				return ResourceManager.GetString("QueryAlreadyInitialized", resourceCulture);
			}
		}
		
		/// <summary>
		///   Ищет локализованную строку, похожую на Запрос &apos;{0}&apos; не активирован..
		/// </summary>
		internal static string QueryNotActivated {
			get {
				return ResourceManager.GetString("QueryNotActivated", resourceCulture);
			}
		}
		
		/// <summary>
		///   Ищет локализованную строку, похожую на Запрос &apos;{0}&apos; не найден..
		/// </summary>
		internal static string QueryNotFound {
			get {
				return ResourceManager.GetString("QueryNotFound", resourceCulture);
			}
		}
		
		/// <summary>
		///   Ищет локализованную строку, похожую на Запрос &apos;{0}&apos; не инициализирован..
		/// </summary>
		internal static string QueryNotInitialized {
			get {
				return ResourceManager.GetString("QueryNotInitialized", resourceCulture);
			}
		}
		
		/// <summary>
		///   Ищет локализованную строку, похожую на Не удалось получить запрашиваемый метод..
		/// </summary>
		internal static string QueryNotObtain {
			get {
				return ResourceManager.GetString("QueryNotObtain", resourceCulture);
			}
		}
		
		/// <summary>
		///   Ищет локализованную строку, похожую на Возвращает информацию о текущем чеке (созданном но не оплаченном).
		/// </summary>
		internal static string ReadReceiptDesc {
			get {
				return ResourceManager.GetString("ReadReceiptDesc", resourceCulture);
			}
		}
		
		/// <summary>
		///   Ищет локализованную строку, похожую на Удаление позиции в чеке.
		/// </summary>
		internal static string RemoveItemFromReceiptDesc {
			get {
				return ResourceManager.GetString("RemoveItemFromReceiptDesc", resourceCulture);
			}
		}
		
		/// <summary>
		///   Ищет локализованную строку, похожую на Возвращает информацию о торговых павильонах (пунктов продаж).
		/// </summary>
		internal static string SaleAreasDesc {
			get {
				return ResourceManager.GetString("SaleAreasDesc", resourceCulture);
			}
		}
		
		/// <summary>
		///   Ищет локализованную строку, похожую на Не удается подключиться к серверу&apos;{0}&apos;..
		/// </summary>
		internal static string ServerNotConnect {
			get {
				return ResourceManager.GetString("ServerNotConnect", resourceCulture);
			}
		}
		
		/// <summary>
		///   Ищет локализованную строку, похожую на Сервер &apos;{0}&apos; не отвечает..
		/// </summary>
		internal static string ServerNotResponse {
			get {
				return ResourceManager.GetString("ServerNotResponse", resourceCulture);
			}
		}
		
		/// <summary>
		///   Ищет локализованную строку, похожую на Сессия &apos;{0}&apos; уже была инициализирована..
		/// </summary>
		internal static string SessionAlreadyInitialized {
			get {
				return ResourceManager.GetString("SessionAlreadyInitialized", resourceCulture);
			}
		}
		
		/// <summary>
		///   Ищет локализованную строку, похожую на Сессия &apos;{0}&apos; уже была открыта (и не закрыта)..
		/// </summary>
		internal static string SessionAlreadyOpenned {
			get {
				return ResourceManager.GetString("SessionAlreadyOpenned", resourceCulture);
			}
		}
		
		/// <summary>
		///   Ищет локализованную строку, похожую на Не корректный ид. сессии ({0}).
		/// </summary>
		internal static string SessionGuidIncorrect {
			get {
				return ResourceManager.GetString("SessionGuidIncorrect", resourceCulture);
			}
		}
		
		/// <summary>
		///   Ищет локализованную строку, похожую на Менеджер сессий не запущен..
		/// </summary>
		internal static string SessionManagerIsNotRunning {
			get {
				return ResourceManager.GetString("SessionManagerIsNotRunning", resourceCulture);
			}
		}
		
		/// <summary>
		///   Ищет локализованную строку, похожую на Менеджер сессий уже запущен..
		/// </summary>
		internal static string SessionManagerIsRunning {
			get {
				return ResourceManager.GetString("SessionManagerIsRunning", resourceCulture);
			}
		}
		
		/// <summary>
		///   Ищет локализованную строку, похожую на Сессия не инициализирована..
		/// </summary>
		internal static string SessionNotInitialized {
			get {
				return ResourceManager.GetString("SessionNotInitialized", resourceCulture);
			}
		}
		
		/// <summary>
		///   Ищет локализованную строку, похожую на Настройки плагина &apos;Web-касса&apos;.
		/// </summary>
		internal static string SettingsFormTitle {
			get {
				return ResourceManager.GetString("SettingsFormTitle", resourceCulture);
			}
		}
		
		/// <summary>
		///   Ищет локализованную строку, похожую на Рабочий день не создан..
		/// </summary>
		internal static string WorkDayNotFound {
			get {
				return ResourceManager.GetString("WorkDayNotFound", resourceCulture);
			}
		}
	}
}
