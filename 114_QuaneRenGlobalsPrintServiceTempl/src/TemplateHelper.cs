using QuaneRen.Globals.TemplatePrintInfo;

namespace QuaneRen.Globals.PrintService.Templates
{
    /// <summary>
    /// Класс для работы с шаблонами
    /// </summary>
    public class TemplateHelper
    {
        /// <summary>
        /// Получить информаци о коэффициенте масштабирования по ширене и высоте
        /// </summary>
        /// <param name="fontSizeType"></param>
        /// <param name="fontRatio"></param>
        /// <returns></returns>
        public static FontRatioSize GetFontRatio(FontSizeType fontSizeType, FontRatio fontRatio)
        {
            // Small font is never scaled: both ratios are 1.
            FontRatioSize rezRatio = new FontRatioSize();

            switch (fontSizeType)
            {
                case FontSizeType.Small:
                    rezRatio.RatioH = 1;
                    rezRatio.RatioW = 1;
                    break;

                case FontSizeType.Middle:
                    rezRatio = fontRatio.MediumFontRatio;
                    break;

                case FontSizeType.Large:
                    rezRatio = fontRatio.LargeFontRatio;
                    break;

                // Any other enum value is rejected rather than falling back to a default ratio.
                default:
					throw new TemplateException("unknown FontSizeType");

            }


            return rezRatio;

        }


    }
}
