using QuaneRen.Globals;

namespace QuaneRen.Globals.PrintService.Templates
{   
    /// <summary>
    /// Описывает тип выравнивания текста в текущей ячейке
    /// </summary>
    public enum ItemTextAlign
    {
        /// <summary>
        /// Выравнивание по правой границе ячейки
        /// </summary>
        Right,
        
        /// <summary>
        /// Выравнивание по левой границе ячейки
        /// </summary>
        Left,
        
        /// <summary>
        /// Выравнивание по ширине ячейки
        /// </summary>
        Middle
    }
}
