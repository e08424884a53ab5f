using System.ComponentModel;

using QuaneRen.Globals;

namespace QuaneRen.Globals.PrintService.Templates
{
    /// <summary>
    /// Содержит информацию об элементе шаблона тикета
    /// </summary>
    public interface IToolboxItem
    {
        /// <summary>
        /// Возвращает локализованное имя элемента шаблона
        /// </summary>
        [Browsable(false)]
        string ToolboxViewName { get; }

        /// <summary>
        /// Возвращает имя элемента шаблона
        /// </summary>
        [Browsable(false)]
        string ToolboxComponentName { get; }

        /// <summary>
        /// Создает новый экземпляр объекта описывающий элемент шаблона тикета
        /// </summary>
        /// <returns>Экземпляр TemplateItem</returns>
        TemplateItem CreateInstance();
        
        /// <summary>
        /// Возвращеет группу иконок
        /// </summary>
        TemplateGroup Group { get; }
    }
}
