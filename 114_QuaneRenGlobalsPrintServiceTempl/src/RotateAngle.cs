using System.ComponentModel;

namespace QuaneRen.Globals.PrintService.Templates
{
    /// <summary>
    /// Описывает угол по часовой стрелке, на который будет повернут элемент шаблона
    /// </summary>
    public enum RotateAngle
    {
        /// <summary>
        /// 0 градусов (без изменений)
        /// </summary>
        [Description("0°")]
        Angle_0,

        /// <summary>
        /// 90 градусов по часовой стрелке
        /// </summary>
        [Description("90°")]
        Angle_90,

        /// <summary>
        /// 180 градусов по часовой стрелке
        /// </summary>
        [Description("180°")]
        Angle_180,

        /// <summary>
        /// 270 градусов по часовой стрелке
        /// </summary>
        [Description("270°")]
        Angle_270
    }
}
