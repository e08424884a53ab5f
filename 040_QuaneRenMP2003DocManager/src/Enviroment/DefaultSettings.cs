using System.IO;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.DocManager.Enviroment
{
	/// <summary>
	/// Значения по умолчанию для локальной базы данных мобильного менеджера документов
	/// </summary>
	internal sealed class DefaultSettings
	{
		private DefaultSettings()
		{
		}

		/// <summary>
		/// Тип системы локальной БД
		/// </summary>
		public static SystemType LocalSystemType
		{
			get { return SystemType.mobileDocManager; }
		}

		/// <summary>
		/// Каталог локальной БД (рядом с программой)
		/// </summary>
		public static string BaseSubDirName
		{
			get { return Path.Combine(System.Windows.Forms.Application.StartupPath, "Base"); }
		}

		/// <summary>
		/// Файл локальной БД по умолчанию
		/// </summary>
		public static string BaseFileName
		{
			get { return Path.Combine(BaseSubDirName, "DocMobile.sdf"); }
		}

		/// <summary>
		/// Скрипт создания и обновления локальной БД
		/// </summary>
		public static string BaseUpdateScriptName
		{
			get { return DBConst.UpdateScriptFileName; }
		}
	}
}
