using System.Drawing;

namespace QuaneRen.Globals.PrintService.Templates
{
    /// <summary>
    /// Описывает поддержку элементом шаблона печати графических символов
    /// </summary>
    public interface ISupportGraphicMode
    {

        /// <summary>
        /// Получает изображение элемента, которое попадает в границы текущей строки печатающего устройства 
        /// </summary>
        /// <param name="textHeightPosition">Текущее положение в строках печатающего устройства, которое соответствует левой границе изображения(в символах)</param>
        /// <returns>Bitmap объект</returns>
        Bitmap GetImageInTextPosition(int textHeightPosition);


        /// <summary>
        /// Получает изображение элемента, которое попадает в границы текущей строки печатающего устройства 
        /// </summary>
        /// <param name="textHeightPosition">Текущее положение в строках печатающего устройства, которое соответствует левой границе изображения(в символах)</param>
        /// <returns>Bitmap объект</returns>
        Bitmap GetImageInTextPosition(int textHeightPosition, float dpiX, float dpiY);

    }
}
