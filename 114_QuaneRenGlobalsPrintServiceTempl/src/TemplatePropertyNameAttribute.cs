using System;

namespace QuaneRen.Globals.PrintService.Templates
{	
	/// <summary>
	/// Указвает локализованное имя свойства для типов шаблонов
	/// </summary>
	[AttributeUsage(AttributeTargets.Property, Inherited = false, AllowMultiple = false)]
	public sealed class TemplatePropertyNameAttribute : Attribute
	{
		#region Data
		/// <summary>
		/// The name is shown in the editor instead of the property name. It is stored as given.
		/// </summary>
		private string templateName;
		#endregion
		
		#region Init
		/// <summary>
		/// Создает новый экземпляр объекта <see cref="TemplatePropertyNameAttribute"/>
		/// </summary>
		/// <param name="name">Локализованное имя</param>
		public TemplatePropertyNameAttribute(string name)
		{
		    templateName=name;
		}
		#endregion	
		#region Properties
		/// <summary>
		/// Получает локализованное имя
		/// </summary>
		public string Name
		{
			get{return templateName;}
		}
		#endregion
	}
}
