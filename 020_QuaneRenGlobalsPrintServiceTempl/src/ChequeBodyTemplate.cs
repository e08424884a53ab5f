namespace QuaneRen.Globals.PrintService.Templates.Cheque
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;
    using System.Runtime.Serialization.Formatters.Binary;

    using QuaneRen.Globals;
    using QuaneRen.Globals.Units;
    using QuaneRen.Globals.PrintService.Templates.Cheque.Positions;
    using QuaneRen.Globals.PrintService.Templates.Cheque.Components;

    /// <summary>
    /// Тело шаблона чека.
    /// </summary>
    public sealed class ChequeBodyTemplate : BaseBodyTemplate
    {
        /// <summary>
        /// Источник данных чека.
        /// </summary>
        private ExpressionDataSource expressionDS;

        /// <summary>
        /// Тип шаблона.
        /// </summary>
        private TemplateType templateType;

        /// <summary>
        /// Инициализирует новый экземпляр класса ChequeBodyTemplate заданного типа.
        /// </summary>
        /// <returns>Новый экземпляр класса ChequeBodyTemplate заданного типа.</returns>
        /// <param name="templateType">Тип шаблона.</param>
        public ChequeBodyTemplate(TemplateType templateType)
        {
            this.expressionDS = new ExpressionDataSource();
            this.templateType = templateType;

            if (templateType == TemplateType.Cheque)
            {
                this.Childs.Add(new ChequeBody());
            }
            else if (templateType == TemplateType.Ticket)
            {
                this.Childs.Add(new TicketBody());
            }
            else
            {
                throw new System.ArgumentException("unknown templateType");
            }
        }
        /// <summary>
        /// Все компоненты, которые есть в сборке шаблонов.
        /// </summary>
        protected override IEnumerable<IToolboxItem> AllComponents
        {
            get
            {
                return AllComponentsFromAssembly(Assembly.GetExecutingAssembly());
            }
        }

        /// <summary>
        /// Возвращает все компоненты шаблона.
        /// </summary>
        public override IEnumerable<IToolboxItem> ToolboxComponents
        {
            get
            {
                foreach (IToolboxItem item in AllComponents)
                {
                    if (string.Compare(item.ToolboxViewName, CultureStrings.ChequeBodyTemplateBand) == 0)
                    {
                        continue;
                    }
                    if (string.Compare(item.ToolboxViewName, CultureStrings.TicketBodyTemplateBandName) == 0)
                    {
                        continue;
                    }
                    yield return item;
                }
            }
        }

        /// <summary>
        /// Проверяет, разрешено ли данному бэнду иметь бэнд указанного типа в дочерних элементах.
        /// </summary>
        /// <param name="band">Добавляемый бэнд.</param>
        /// <returns>Возвращает значение, указывающее, разрешено ли данному бэнду иметь бэнд указанного типа в дочерних элементах.</returns>
        protected override bool AllowChildBandType(TemplateBand band)
        {
            if (band == null)
            {
                throw new ArgumentNullException("band");
            }

            return !(band is CommonPropertyTemplateBand) && !(band is CompositeTemplateItemBand);
        }

        /// <summary>
        /// Проверяет, можно ли добавить дочерний бэнд.
        /// </summary>
        /// <param name="item">Бэнд, добавляемый в качестве дочернего.</param>
        protected override void CheckItem(TemplateItem item)
        {
            base.CheckItem(item);
            ChequeBaseTemplateBand band = item as ChequeBaseTemplateBand;
            if (band == null)
            {
                throw new ChequeTemplateException(CultureStrings.ItemAddNotAllowed);
            }

            if (this.GetChequeBand(band.BandType) != null)
            {
                throw new ChequeTemplateException(string.Format(CultureStrings.TemplateBandAredyAdded, band.ToolboxItem.ToolboxViewName));
            }
        }

        /// <summary>
        /// Задает дочернему объекту источник данных и пересчитывает положение дочерних объектов.
        /// </summary>
        /// <param name="args">Данные события.</param>
        protected override void OnChildAdded(ChildEventArgs args)
        {
            base.OnChildAdded(args);

            (args.Child as IChequePrintable).SetExpressionDataSource(this.expressionDS);

            this.Childs.Sort((x, y) =>
                {
                    ChequeBaseTemplateBand xBand = x as ChequeBaseTemplateBand;
                    ChequeBaseTemplateBand yBand = y as ChequeBaseTemplateBand;
                    return xBand.BandType - yBand.BandType;
                });

            CalculateItemPosition(this);
        }

        /// <summary>
        /// Пересчитывает положение дочерних объектов после удаления дочернего объекта.
        /// </summary>
        /// <param name="args">Данные события.</param>
        protected override void OnChildRemoved(ChildEventArgs args)
        {
            base.OnChildRemoved(args);
            CalculateItemPosition(this);
        }

        /// <summary>
        /// Вызывается при изменении размера или положения на <see cref="TemplateItem"/>.
        /// </summary>
        /// <param name="child">Объект <see cref="TemplateItem"/>, размер или положение которого было изменено.</param>
        /// <param name="oldBounds">Предыдущий размер и расположение объекта <see cref="TemplateItem"/>.</param>
        protected override void ChildPositionChanged(TemplateItem child, System.Drawing.Rectangle oldBounds)
        {
            CalculateItemPosition(this);
            base.ChildPositionChanged(child, oldBounds);

            if (Childs.Count > 0)
            {
                if (this.PixelSize.Height <= this.Childs[this.Childs.Count - 1].PixelLocation.Y + this.Childs[this.Childs.Count - 1].PixelSize.Height)
                {
                    this.PixelSize = new System.Drawing.Size(
                        this.PixelSize.Width,
                        this.Childs[this.Childs.Count - 1].PixelLocation.Y + this.Childs[this.Childs.Count - 1].PixelSize.Height + 100);
                }
            }
        }

        /// <summary>
        /// Сохраняет дополнительные данные в шаблон.
        /// </summary>
        /// <param name="file">Контейнер для хранения данных.</param>
        protected override void SaveState(XmlIniFile file)
        {
            base.SaveState(file);

            BinaryFormatter formatter = new BinaryFormatter();
            MemoryStream ms = new MemoryStream();
            try
            {
                formatter.Serialize(ms, this.expressionDS);
                file.WriteBinary("ExpressionDS", ms.ToArray());
            }
            finally
            {
                ms.Dispose();
            }
        }

        /// <summary>
        /// Загружает из шаблона дополнительные данные.
        /// </summary>
        /// <param name="factory">Фабрика компонентов.</param>
        /// <param name="file">Контейнер с шаблоном.</param>
        protected override void LoadState(XmlIniFile file, TemplateItemFactory factory)
        {
            base.LoadState(file, factory);

            byte[] array = file.ReadBinary("ExpressionDS", null);
            if (array != null)
            {
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Binder = new SerializedGraphBinder(typeof(ExpressionDataSource));
                using (MemoryStream ms = new MemoryStream(array))
                {
                    ExpressionDataSource ds = formatter.Deserialize(ms) as ExpressionDataSource;
                    this.expressionDS.UpdateFields(ds);
                }
            }
        }

        /// <summary>
        /// Устанавливает данные сервиса.
        /// </summary>
        /// <param name="serviceItem">Сервис.</param>
        /// <param name="value">Значение.</param>
        public void SetServiceData(ServiceItem serviceItem, string value)
        {
            this.expressionDS.SetStaticData(serviceItem, value);
        }

        /// <summary>
        /// Добавляет позицию для бэнда тела чека.
        /// </summary>
        /// <param name="position">Позиция.</param>
        public void AddBodyBandPosition(ChequeBaseStringPosition position)
        {
            this.AddBandPosition(ChequePart.Body, position);
        }

        /// <summary>
        /// Устанавливает суммы в бэнд тела чека.
        /// </summary>
        /// <param name="sum">Сумма.</param>
        /// <param name="discount">Скидка.</param>
        /// <param name="totalSum">Итоговая сумма.</param>
        public void AddBodyBandSummaryPositions(Money sum, Money discount, Money totalSum)
        {
            this.AddBodyBandSummaryPositions(sum, discount, totalSum, "");
        }

        /// <summary>
        /// Устанавливает суммы в бэнд тела чека.
        /// </summary>
        /// <param name="sum">Сумма.</param>
        /// <param name="discount">Скидка.</param>
        /// <param name="totalSum">Итоговая сумма.</param>
        /// <param name="groupName">Группа.</param>
        public void AddBodyBandSummaryPositions(Money sum, Money discount, Money totalSum, string groupName)
        {
            this.AddBodyBandPosition(new ChequeSummaryReceiptPosition(ReceiptSummaryPositionType.Sum, sum, groupName));
            if (discount != default(Money))
            {
                this.AddBodyBandPosition(new ChequeSummaryReceiptPosition(ReceiptSummaryPositionType.Discount, discount, groupName));
            }

            this.AddBodyBandPosition(new ChequeSummaryReceiptPosition(ReceiptSummaryPositionType.Total, totalSum, groupName));
        }

        /// <summary>
        /// Создает копию текущего объекта.
        /// </summary>
        /// <returns>Копия текущего объекта.</returns>
        public ChequeBodyTemplate Copy()
        {
            Stream stream = new MemoryStream();
            this.SaveState(stream);

            ChequeBodyTemplate r = new ChequeBodyTemplate(this.templateType);
            stream.Position = 0;
            r.LoadState(stream);
            return r;
        }

        /// <summary>
        /// Возвращает объект, предназначенный для печати чеков.
        /// </summary>
        /// <returns>Объект для печати чеков.</returns>
        public ChequePrinter GetTemplatePrinter()
        {
            return new ChequePrinter { BodyTemplate = this.Copy() };
        }

        /// <summary>
        /// Свойство, которое возвращает тип шаблона.
        /// </summary>
        public override TemplateType TemplateType
        {
            get { return templateType; }
        }
        /// <summary>
        /// Элемент панели интструментов для текущего типа.
        /// </summary>
        public override IToolboxItem ToolboxItem
        {
            get
            {
                return new ToolboxItem(
                    "ChequeBodyTemplate",
                    "ChequeBodyTemplate",
                    new TemplateGroup(ComponentType.Special),
                    delegate { throw new ChequeTemplateException(CultureStrings.TemplateNotLoaded); });
            }
        }

        /// <summary>
        /// Считает положение объектов в подбэнде.
        /// </summary>
        /// <param name="band">Бэнд.</param>
        internal static void CalculateItemPosition(TemplateBand band)
        {
            if (band == null)
            {
                throw new ArgumentNullException("band");
            }

            System.Drawing.Point p = new System.Drawing.Point(0, 0);
            for (int i = 0; i < band.Childs.Count; i++)
            {
                band.Childs[i].PixelLocation = p;
                band.Childs[i].PixelSize = new System.Drawing.Size(band.PixelSize.Width, band.Childs[i].PixelSize.Height);
                p.Offset(0, band.Childs[i].PixelSize.Height);
            }
        }

        /// <summary>
        /// Тело страницы.
        /// </summary>
        internal ChequeBaseTemplateBand PageBody
        {
            get { return this.GetChequeBand(ChequePart.Body); }
        }

        /// <summary>
        /// Подвал страницы.
        /// </summary>
        internal ChequeBaseTemplateBand PageFooter
        {
            get { return this.GetChequeBand(ChequePart.PageFooter); }
        }

        /// <summary>
        /// Заголовок страницы.
        /// </summary>
        internal ChequeBaseTemplateBand PageHeader
        {
            get { return this.GetChequeBand(ChequePart.PageHeader); }
        }

        /// <summary>
        /// Источник данных для печати чеков.
        /// </summary>
        internal ExpressionDataSource ExpressionDataSourse
        {
            get { return this.expressionDS; }
        }

        /// <summary>
        /// Возвращает бэнд тела шаблона указанного типа.
        /// </summary>
        /// <param name="part">Тип бэнда тела шаблона.</param>
        /// <returns>Возвращает бэнд тела шаблона указанного типа.</returns>
        private ChequeBaseTemplateBand GetChequeBand(ChequePart part)
        {
            foreach (TemplateItem band in this.Childs)
            {
                ChequeBaseTemplateBand chequeBand = band as ChequeBaseTemplateBand;
                if (chequeBand.BandType == part)
                {
                    return chequeBand;
                }
            }

            return null;
        }

        /// <summary>
        /// Добавляет позицию к указанному бэнду.
        /// </summary>
        /// <param name="part">Тип бэнда.</param>
        /// <param name="position">Позиция.</param>
        private void AddBandPosition(ChequePart part, ChequeBasePosition position)
        {
            ChequeBaseTemplateBand band = this.GetChequeBand(part);
            if (band == null)
            {
                return;
            }

            band.AddPosition(position);
        }
    }
}
