using System;
using QuaneRen.Globals.PrintService.Templates.Cheque.Components;
using QuaneRen.Globals.PrintService.Templates.Cheque.Positions;
using QuaneRen.Globals.TemplatePrintInfo;

namespace QuaneRen.Globals.PrintService.Templates.Cheque
{
    #region class ChequeBaseTemplateBand

    /// <summary>
    /// Базовый класс для объектов, которые представляют собой контейнер для группировки объектов класса 
    /// TemplateItem и TemplateBand
    /// </summary>
    public abstract class ChequeBaseTemplateBand: TemplateBand, IChequePrintable
    {
        #region Properties

        internal abstract ChequePart BandType { get; }

        #endregion
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="allowAddCustomItems">true - разрешается добавлять пользовательские объекты (потомки класса TemplateItem)</param>
        protected ChequeBaseTemplateBand(bool allowAddCustomItems)
        {
            // Nested bands are never allowed; only items may be added, and only when the caller
            // permits it.
            AllowAddChilds = allowAddCustomItems;
            AllowAddBands = false;

            ResizeMarks = TemplateResizeMark.HorizontalStretch | TemplateResizeMark.Well;
        }

        /// <summary>
        /// Вставляет новый объект в текущий контейнер
        /// </summary>
        protected virtual void AddPositionInternal(ChequeBasePosition position, AddToChildsDelegate addDelegate)
        {
            // Only text label positions are supported; any other item type throws
            // NotSupportedException.
            PageItemType pageItemType = position.ItemType;

            switch (pageItemType)
            {
                case PageItemType.TextLabel:
                    ChequeTextLabel textItem = new ChequeTextLabel();
                    ((IChequePrintable)textItem).SetExpressionDataSource(expressionDS);
                    textItem.Position = position;
                    textItem.FontSizeType = position.FontSizeType;
                    
                    // The new label fills the band width horizontally.
                    textItem.HorizontallFill = true;

                    // The item is added through the delegate so Add and Insert share one creation
                    // path.
                    addDelegate(textItem);
                    break;
                default:
                    throw new NotSupportedException();
            }
        }
        protected delegate void AddToChildsDelegate(TemplateItem newItem);

        /// <summary>
        /// Every added child gets the band's data source, so the child must implement
        /// IChequePrintable or the cast yields null and the call throws.
        /// </summary>
        protected override void OnChildAdded(ChildEventArgs args)
        {
            base.OnChildAdded(args);
            (args.Child as IChequePrintable).SetExpressionDataSource(expressionDS);
        }

        #region Internal

        /// <summary>
        /// Добавляет новый объект в текущий контейнер
        /// </summary>
        internal void AddPosition(ChequeBasePosition position)
        {
            // Appends to the end of the children list.
            AddPositionInternal(position, delegate(TemplateItem item) { Childs.Add(item); });
        }
        /// <summary>
        /// Вставляет новый объект в текущий контейнер в указанную позицию
        /// </summary>
        internal void InsertPosition(ChequeBasePosition position, int index)
        {
            // Index must be valid for Childs.Insert.
            AddPositionInternal(position, delegate(TemplateItem item) { Childs.Insert(index, item); });
        }

        #region IChequePrintable Members

        void IChequePrintable.SetExpressionDataSource(ExpressionDataSource ds)
        {
            // Only stores the source; children added earlier keep whatever source they had.
            expressionDS = ds;
        }

        #endregion
        #endregion
        #region Private

        /// <summary>
        /// Содержит ссылку на объект контейнер объектов для получения печатаемой информации для фискальных объектов.
        /// Применяется для рекурсивного вызова IChequePrintable.SetExpressionDataSource для вложенных объектов.
        /// </summary>
        private ExpressionDataSource expressionDS;
        #endregion
    }

    #endregion
}
