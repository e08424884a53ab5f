using System;

namespace QuaneRen.Globals.PrintService.Templates
{
    /// <summary>
    /// Описывает маркеры, этот класс не наследуется
    /// </summary>
    [FlagsAttribute]
    public enum TemplateResizeMark
    {
        /// <summary>
        /// Маркеры не отображаются
        /// </summary>
        None = 1,
        /// <summary>
        /// Нижний маркер
        /// </summary>
        Bottom = 2,
        /// <summary>
        /// Правый маркер
        /// </summary>
        Right = 4,
        /// <summary>
        /// Верхний маркер
        /// </summary>
        Top = 8,
        /// <summary>
        /// Левый маркер
        /// </summary>
		Left = 16,
		// Names the cheque templates (020) use for the grips they show.
		TopLeft = Top | Left,
		BottomLeft = Bottom | Left,
		HorizontalStretch = Left | Right,
		HorizontalResize = Right,
		Well = Bottom
    }
}
