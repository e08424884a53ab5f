using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QuaneRen.Globals.PrintService.Templates.Cheque.Components;
using QuaneRen.Globals.TemplatePrintInfo;

namespace QuaneRen.Globals.PrintService.Templates.Cheque
{
    #region class ChequeBaseExpressionTemplateItem

    /// <summary>
    /// Базовый класс для объектов, печать которых при печати будет зависеть от тинпа внешних данных
    /// введеных при выполнении функции печати  
    /// </summary>
    public abstract class ChequeBaseExpressionTemplateItem: BaseTextTemplateItem, IChequePrintable
    {
        #region IChequePrintable Members

        /// <summary>
        /// Запоминает контейнер, из которого элемент получает информацию для печати
        /// </summary>
        void IChequePrintable.SetExpressionDataSource(ExpressionDataSource ds)
        {
            expressionDataSource = ds;
        }
        #endregion

        /// <summary>
        /// Конструтор
        /// </summary>
        /// <param name="itemExpresionType">Тип Expression для данного объекта. Определяет, как объект
        /// будет получать информацию при печати</param>
        /// <param name="defaultText">Печатаемый текст по умолчанию</param>
        protected ChequeBaseExpressionTemplateItem(ExpressionType itemExpresionType, string defaultText) : base(defaultText)
        {
            this.itemExpresionType = itemExpresionType;
            // Items stretch only horizontally; height is forced to one text row.
            this.ResizeMarks = TemplateResizeMark.HorizontalStretch | TemplateResizeMark.HorizontalResize;
            this.TextSize = new Size(5, TextSize.Height);
        }

        protected ExpressionDataSource ExpressionDataSource
        {
            get
            {
                if (expressionDataSource == null)
                {
                    throw new ChequeTemplateException();
                }
                return expressionDataSource;
            }
        }

        protected override void OnAfterResize(System.EventArgs args)
        {
            // Any resize that changes height is undone so the item stays one row tall.
            if (TextSize.Height != 1)
            {
                TextSize = new Size(TextSize.Width, 1);
            }

            base.OnAfterResize(args);
        }

        #region Properties

        /// <summary>
        /// Переопределяем FontSizeType так, чтобы оно зависело от свойства FontSizeType
        /// контейнера в который вложен текущий объект.
        /// В этом случае, оно становитя "только для чтения".
        /// </summary>
        [ReadOnly(true)]
        [TemplatePropertyName("Размер шрифта")]
        public override FontSizeType FontSizeType
        {
            // Inside a CommonPropertyTemplateBand the band's font size wins and writes are
            // silently ignored.
            get
            {
                CommonPropertyTemplateBand parent = Parent as CommonPropertyTemplateBand;
                if (parent != null)
                {
                    return parent.FontSizeType;
                }
                return fontSizeType;
            }
            set
            {
                if (Parent is CommonPropertyTemplateBand)
                {
                    return;
                }
                fontSizeType = value;
            }
        }

        #endregion

        #region Private

        /// <summary>
        /// Тип Expression для данного объекта. Определяет, как объект
        /// будет получать информацию при печати
        /// </summary>
        private ExpressionType itemExpresionType;
        private ExpressionDataSource expressionDataSource;
        /// <summary>
        /// Размер шрифта
        /// </summary>
        private FontSizeType fontSizeType;

        #endregion
    }

    #endregion
}
