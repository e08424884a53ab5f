using System;
using System.Windows.Forms;
using System.Resources;
using System.Globalization;
using System.Threading;
using System.Reflection;

namespace QuaneRen.MP2003.CashDesk.Globals.Forms
{
	/// <summary>
	/// Реализует возможность установки локализации для текстовых данных в формах.
	/// </summary>
	public class LocalizableForm : System.Windows.Forms.Form
	{
		private System.Resources.ResourceManager LocRM;
		
		/// <summary>
		/// Конструктор.
		/// </summary>
		public LocalizableForm()
		{

            // The culture is switched only when a settings file path is known. A stored value that
            // is not a valid culture name makes the CultureInfo constructor throw, and the form
            // constructor throws with it. An empty stored value selects the invariant culture.
            if (QuaneRen.Globals.FileSettings.SettingsPath != "")
                Thread.CurrentThread.CurrentUICulture
                 = new CultureInfo(QuaneRen.Globals.FileSettings.GetString(Const.FileSetting.Culture.ToString(),""));
			
			// This is the base name of the string resources. Satellite resource lookup follows the
			// thread's CurrentUICulture, which is set just above.
			string AssemblyName     = "QuaneRen.MP2003.CashDesk.CashDeskStrings";

			// Получить вызвавшую сборку для загрузки ресурсов
            LocRM = new ResourceManager(AssemblyName, Assembly.GetCallingAssembly());

		}
		
		/// <summary>
		/// Загружает текстовую строку из ресурса.
		/// </summary>
		/// <param name="msg">Номер ресурса.</param>
		/// <returns>String - строка из ресурса.</returns>
		protected string GetString(int msg)
		{
			// Resources are keyed by the decimal text of the number, so message 15 is looked up
			// under "15". A missing key returns null.
			return LocRM.GetString(msg.ToString());
		}
		
		/// <summary>
		/// Дизайнер форм Windows Forms. Данный метод изменять нельзя.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LocalizableForm));
			this.SuspendLayout();
			// 
			// LocalizableForm
			// 
			this.ClientSize = new System.Drawing.Size(292, 266);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "LocalizableForm";
			this.ResumeLayout(false);

		}
	}
}
