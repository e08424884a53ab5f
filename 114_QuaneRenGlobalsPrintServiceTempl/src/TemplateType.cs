using QuaneRen.Globals;

namespace QuaneRen.Globals.PrintService.Templates
{
    /// <summary>
    /// Описывает тип печатного темплэйта
    /// </summary>
    public enum TemplateType
    {
        /// <summary>
        /// Receipt.
        /// </summary>
        Cheque,

        /// <summary>
        /// Счет
        /// </summary>
        Ticket
    }
}
