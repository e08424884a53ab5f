using QuaneRen.Globals;
using QuaneRen.Globals.TemplatePrintInfo;

namespace QuaneRen.Globals.PrintService.Templates.Cheque
{
    #region class ChequeBaseServiceTemplateItem

    /// <summary>
    /// Базовый класс для сервисных элементов класса ChequeBaseExpressionTemplateItem
    /// </summary>
    public abstract class ChequeBaseServiceTemplateItem: ChequeBaseExpressionTemplateItem
    {
        #region Properties

        /// <summary>
        /// Тип сервисного элемента для шаблона
        /// </summary>
        protected ServiceItem ServiceType
        {
            get
            {
                return serviceType;
            }
        }

        #endregion
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="serviceType">Тип сервисного элемента для шаблона</param>
        /// <param name="defaultText">Строка, которая будет печататься если у сервисного элемента указан параметр ClearText == false. 
        /// Также указанный текст будет добавлятеся к строке полученной из шаблона</param>
        /// <param name="clearTextBeforePrint">true - удалять текст указанный в шаблоне, false - не очищать текст указанный в шаблоне</param>
        protected ChequeBaseServiceTemplateItem(ServiceItem serviceType, string defaultText, bool clearTextBeforePrint) : base(ExpressionType.Static, defaultText)
        {
            // Service type is fixed at construction; no setter exists to change it afterwards.
            this.serviceType = serviceType;
            this.clearText = clearTextBeforePrint;
        }

        /// <summary>
        /// Service text is merged before the base preparation runs, so the base sees the final
        /// text.
        /// </summary>
        public override void PrepareItemForPrint(FontRatio fontRatio)
        {
            if (clearText)
            {
                Text = ExpressionDataSource.GetStaticData(serviceType);
            }
            else
            {
                // Appending on every call means printing twice without resetting Text repeats the
                // service text.
                Text += ExpressionDataSource.GetStaticData(serviceType);                
            }

            base.PrepareItemForPrint(fontRatio);
        }

        #region Private
        /// <summary>
        /// Переменный, которые сохраняют текущее состояние данных объекта при печати
        /// </summary>
        private ServiceItem serviceType;
        /// <summary>
        /// Переменный, которые сохраняют текущее состояние данных объекта при печати
        /// </summary>
        private bool clearText;
        #endregion
    }

    #endregion
}
