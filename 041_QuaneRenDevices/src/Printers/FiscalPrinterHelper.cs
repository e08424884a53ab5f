using System;
using System.Drawing;

namespace QuaneRen.Devices.Printers
{
    /// <summary>
    /// Класс для работы с принтерами чеков из приложений
    /// </summary>
    public static class FiscalPrinterHelper
    {
        /// <summary>
        /// Метод конвертации изображения для печати по двухтонной технологии
        /// <para/>
        /// 
        /// Чтобы получить изображение подходящее для печати нужно провести цветокоррекцию до бинарного вида.
        /// Для определения бинарного значения, использовалась функция RGB-to-Gray = 0.3*R + 0.59*G + 0.11*B.
        /// Порог задавался значением 127.
        /// </summary>
        /// <param name="bmp">изображение для печати</param>
        /// <param name="maxWidth">максимально допустимая длина изоражения</param>
        /// <param name="maxHeight">максимально допустимая высота изображения</param>
        /// <returns></returns>
        public static bool[,] ConvertBmp(Bitmap bmp, int maxWidth, int maxHeight)
        {
            return ConvertBmp(bmp, maxWidth, maxHeight, null, null);
        }

        /// <summary>
        /// Метод конвертации картинки для печати с учетом максимальных и минимальных размеров
        /// является подметодом для ConvertBmp(Bitmap bmp, int maxWidth, int maxHeight)
        /// </summary>
        /// <param name="bmp">картинка</param>
        /// <param name="maxWidth">максимально допустимая длина картинки</param>
        /// <param name="maxHeight">максимально допустимая высота картинки</param>
        /// <param name="minWidth">минимально допустимая длина картинки</param>
        /// <param name="minHeight">минимально допустимая вмсота картинки</param>
        /// <returns></returns>
        public static bool[,] ConvertBmp(Bitmap bmp, int maxWidth, int maxHeight, 
            int? minWidth, int? minHeight)
        {
            // Gray values strictly below 127 print as black dots; 127 and above stay white.
            byte greyBorder = 127; // 50% от 255
            // Larger pictures are cropped to maxWidth by maxHeight from the top-left corner, not
            // scaled.
            int width = bmp.Width > maxWidth ? maxWidth : bmp.Width;
            int height = bmp.Height > maxHeight ? maxHeight : bmp.Height;
            // Minimums are applied after the maximums, so a minimum above the maximum wins and the
            // result grows past maxWidth or maxHeight.
            if ((minWidth.HasValue)&&(width < minWidth.Value))
            {
                width = minWidth.Value;
            }
            if ((minHeight.HasValue) && (height < minHeight.Value))
            {
                height = minHeight.Value;
            }
            // The array is indexed [column, row], with true meaning a black dot.
            bool[,] pixels = new bool[width, height];
            for (int row = 0; row < height; row++)
            {
                for (int col = 0; col < width; col++)
                {
                    // точки вне исходного изображения остаются белыми
                    if ((bmp.Height > row) && (bmp.Width > col))
                    {
                        if (RgbToGray(bmp.GetPixel(col, row)) < greyBorder)
                        {
                            pixels[col, row] = true;
                        }
                    }
                }
            }
            return pixels;

        }

        // модификация цвета по стандартной схеме общепринятой в графических библиотеках
        // конвертации цвета в серый:
        // RGB-to-Gray = 0.3*R + 0.59*G + 0.11*B
        private static byte RgbToGray(Color color) 
        {
            // Exact matches on named colors skip the formula; they compare the full ARGB value.
            if (color == Color.Black)
            {
                return 0;
            }
            else
            {
                if (color == Color.White)
                {
                    return 255;
                }
                else
                {
                    if (color == Color.Transparent)
                    {
                        return 255;
                    }
                    else
                    {
                        // Transparent black would otherwise give gray 0 and print black.
                        if ((color.A == 0) && (color.R == 0) && (color.G == 0) && (color.B == 0))
                        {
                            // полностью прозрачный цвет считается белым
                            return 255;
                        }
                    }
                }
            }
            // Alpha is ignored for other colors; for example R=200, G=100, B=50 gives 60 + 59 +
            // 5.5 = 124.5, rounding to 124, which prints black.
            return Convert.ToByte(color.R * 0.3 + color.G * 0.59 + color.B * 0.11);
        }
    }
}
