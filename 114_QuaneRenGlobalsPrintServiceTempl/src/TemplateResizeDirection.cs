namespace QuaneRen.Globals.PrintService.Templates
{
    /// <summary>
    /// Определяет маркер, наведя на который в режиме редактирования, была нажата левая клавиша мышки
    /// </summary>
    internal enum TemplateResizeDirection
    {
        /// <summary>
        /// Нулевое перемещение
        /// </summary>
        None,
        
        /// <summary>
        /// Перемещение нижнего маркера 
        /// </summary>
        Bottom,
        
        /// <summary>
        /// Перемещение нижнего правого маркера 
        /// </summary>
        BottomRight,
        
        /// <summary>
        /// Перемещение правого маркера 
        /// </summary>
        Right,
        
        /// <summary>
        /// Перемещение верхнего правого маркера 
        /// </summary>
        TopRight,
        
        /// <summary>
        /// Перемещение верхнего маркера 
        /// </summary>
        Top,
        
        /// <summary>
        /// Перемещение верхнего левого маркера 
        /// </summary>
        TopLeft,
        
        /// <summary>
        /// Перемещение левого маркера 
        /// </summary>
        Left,
        
        /// <summary>
        /// Перемещение нижнего левого маркера 
        /// </summary>
        BottomLeft
    }
}
