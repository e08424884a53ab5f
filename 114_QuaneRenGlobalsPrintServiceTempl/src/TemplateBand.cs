using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace QuaneRen.Globals.PrintService.Templates
{
    /// <summary>
    /// Базовый класс для полос с возможностью неограниченного добавления внутренних елементов и полос.
    /// </summary>
    public abstract class TemplateBand:TemplateItem
    {
        /// <summary>
        /// Holds a child's pixel bounds captured in BeforeMove/BeforeResize; it is non-null only
        /// between a Before and an After event, and that window also turns on the grid-point
        /// drawing.
        /// </summary>
        private Rectangle? itemBounds;
        private bool allowAddBands;
        private bool allowAddChilds;
        private bool allowIntersect;
        private TemplateItemCollection items;
        private bool drawBandName;

        /// <summary>
        /// Конструктор
        /// </summary>
        protected TemplateBand()
        {
            // The collection routes every Add/Remove back to this band, so parenting, naming and
            // event wiring happen in one place.
            items= new TemplateItemCollection(this);
            AllowHasChildren = true;
            AllowAddChilds = true;
            HorizontallFill = true;
            DrawBandName = true;
        }

        #region Protected PROPS

        /// <summary>
        /// Разрешает или запрещает добавлять полосы. false - по умолчанию. По умолчанию полоса может состоять только из внутренних элементов. 
        /// Чтобы разрешить полосы, необходимо установить данное свойство в true.
        /// </summary>
        protected bool AllowAddBands
        {
            get { return allowAddBands; }
            set
            {
                if (allowAddBands == value) return;
                allowAddBands = value;
            }
        }

        /// <summary>
        /// Разрешить пересечение (наложение) дочерних объектов. Устанавливая данное свойство в true, вы тем самым разрешаете возможность 
        /// передвигать дочерние объекты поверх других, а так же вывод на печать их 1 над другим.
        /// </summary>
        protected internal bool AllowIntersect
        { 
            get { return allowIntersect; }
            protected set
            {
                if (allowIntersect == value) return;
                allowIntersect = value;
            }
        }

        /// <summary>
        /// Отображать или нет имя полосы в области шаблона
        /// </summary>
        protected bool DrawBandName
        {
            get { return drawBandName; }
            set
            {
                if (value == drawBandName) return;
                drawBandName = value;
                OnRefreshNeeded(new EventArgs()); }
        }

        #endregion

        #region Public PROPS

        /// <summary>
        /// Режим, в котором работает полоса. true - режим рисования новых дочерних элементов. false - режим перемещения
        /// дочерних элементов
        /// </summary>
        protected internal bool AllowAddChilds
        {
            get { return allowAddChilds; }
            set
            {
                if (allowAddChilds == value) return;
                allowAddChilds = value;
            }
        }


        /// <summary>
        /// Коллекция внутренних елементов полосы
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public virtual TemplateItemCollection Childs
        {
            get { return items; }
        }

        #endregion

        #region STATIC METHODS

        private void StoreItemPosition(TemplateItem item)
        {
            // Only one child can be tracked at a time; a second BeforeMove before the matching
            // After overwrites the stored bounds.
            itemBounds = new Rectangle(item.PixelLocation, item.PixelSize);
        }

        #endregion

        #region METHODS

        private void DrawStepPoints(Graphics g)
        {
            //draw step points
            for (int x = 0; x < TextSize.Width; x++)
            {
                for (int y = 0; y < TextSize.Height; y++)
                {
                    // Draws a 1x1 dot at each character cell origin, e.g. CharSize 8x16 puts dots
                    // at (0,0), (8,0), (0,16) and so on, so it loops TextSize.Width *
                    // TextSize.Height times.
                    g.DrawArc(new Pen(new SolidBrush(Color.Black)), new Rectangle(x * CharSize.Width, y * CharSize.Height, 1, 1), 0, 360);
                }
            }
                   
        }

        #endregion

        #region EVENTS

        private void item_AfterResize(object sender, EventArgs e)
        {
            // An After event without a preceding Before has no old bounds to roll back to, so the
            // overlap check is skipped.
            if (!itemBounds.HasValue) return;

            // If this throws on overlap, itemBounds is not cleared and the refresh is not raised.
            ChildPositionChanged(sender as TemplateItem, itemBounds.Value);
            this.itemBounds = null;
            this.OnRefreshNeeded(new EventArgs());
        }        

        private void item_AfterMove(object sender, EventArgs e)
        {
            if (!itemBounds.HasValue) return;

            ChildPositionChanged(sender as TemplateItem, itemBounds.Value);
            this.itemBounds = null;
            this.OnRefreshNeeded(new EventArgs());
        }

        private void item_BeforeResize(object sender, EventArgs e)
        {
            StoreItemPosition(sender as TemplateItem);
            this.OnRefreshNeeded(new EventArgs());
        }

        private void item_BeforeMove(object sender, EventArgs e)
        {
            StoreItemPosition(sender as TemplateItem);
            this.OnRefreshNeeded(new EventArgs());
        }

        #endregion

        #region Generate DEFAULT Section Name

        private string GenerateChildSectionName(TemplateItem item)
        {
            // The section name is built from the item's index, so an item that is not in this
            // collection has no valid name.
            if (!items.Contains(item))
                throw new TemplateException(CultureStrings.WrongParent);

            return GenerateDefaultChildSectionName(items.IndexOf(item));
        }

        private string GenerateDefaultChildSectionName(int num)
        {
            // Example: a band named "Body" gives "BodyChild0", "BodyChild1"; LoadState relies on
            // the same pattern to find each child's section again.
            return String.Format("{0}Child{1}", Name, num);
        } 

        #endregion

        #region ADD\REMOVE CHILDS

        /// <summary>
        /// Runs before the item is put in the internal list, so Childs here still holds only the
        /// previous children.
        /// </summary>
        private void AddItemInternal(TemplateItem item)
        {
            if (!AllowHasChildren)
                throw new TemplateException(CultureStrings.ChildsNotAllowed);

            // CheckItem throws if the item already has a Parent, so Parent must be assigned only
            // after this check.
            CheckItem(item);

            // Naming walks up the parent chain to the body template, which keeps names unique
            // across the whole tree.
            SetChildName(item);

            item.Parent = this;            

            //запоминаем размер знакоместа в полосе и присваиваем его добавляемому объекту
            item.CharSize = this.CharSize;

            SubsribeToMovedEvents(item);

            //вычисляем, чтобы дочерний объект дабавился в полосу, на первую свободую позицию ниже всех остальных дочерних объектов
            int nonSpaceRow = 0;
            // Finds the lowest bottom edge among existing children; with no children it stays 0,
            // so the first child goes to Y = 1.
            foreach (TemplateItem child in Childs)
            {
                if (child.PixelLocation.Y + child.PixelSize.Height >= nonSpaceRow)
                    nonSpaceRow = child.PixelLocation.Y + child.PixelSize.Height;
            }

            // Passing the new position as the "old" bounds means an overlap at that spot cannot be
            // rolled back and throws.
            ChildPositionChanged(item, new Rectangle(new Point(item.PixelLocation.X, nonSpaceRow + 1), item.PixelSize));
        }

        private void RemoveItemInternal(TemplateItem item)
        {
            if (item == null) throw new ArgumentNullException("item");

            UnsubsribeFromMovedEvents(item);

            item.Parent = null;

            //при удалении полосы, рекурсивно удаляем и ее дочерние объекты
            TemplateBand child = item as TemplateBand;

            // Children of a removed band are removed one by one from the last index, so each of
            // them is also unsubscribed, unparented and raises ChildRemoved.
            if (child != null)
            {
                for (int i = child.Childs.Count - 1; i >= 0; i--)                
                {
                    child.Childs.Remove(child.Childs[i]);                    
                }
            }
        }

        private void SubsribeToMovedEvents(TemplateItem item)
        {
            item.BeforeMove += new EventHandler<EventArgs>(item_BeforeMove);
            item.BeforeResize += new EventHandler<EventArgs>(item_BeforeResize);
            item.AfterMove += new EventHandler<EventArgs>(item_AfterMove);
            item.AfterResize += new EventHandler<EventArgs>(item_AfterResize);
        }

        private void UnsubsribeFromMovedEvents(TemplateItem item)
        {
            // Removal works because delegates to the same instance method on the same target
            // compare equal.
            item.BeforeMove -= new EventHandler<EventArgs>(item_BeforeMove);
            item.BeforeResize -= new EventHandler<EventArgs>(item_BeforeResize);
            item.AfterMove -= new EventHandler<EventArgs>(item_AfterMove);
            item.AfterResize -= new EventHandler<EventArgs>(item_AfterResize);
        }

        #endregion

        #region EVENTS

        private event EventHandler<ChildEventArgs> childAdded;
        private event EventHandler<ChildEventArgs> childRemoved;      

        /// <summary>
        /// Событие возникает в момент удаления дочернего елемента.
        /// </summary>
        public event EventHandler<ChildEventArgs> ChildRemoved
        {
            add { childRemoved += value; }
            remove { childRemoved -= value; }
        }

        /// <summary>
        /// Событие возникает в момент добавления дочернего елемента.
        /// </summary>
        public event EventHandler<ChildEventArgs> ChildAdded
        {
            add { childAdded += value; }
            remove { childAdded -= value; }
        }

        #endregion

        protected override void DrawItem(Graphics g)
        {
            base.DrawItem(g);

            if (itemBounds.HasValue)
            {
                DrawStepPoints(g);
            }

            if (DrawBandName)
            {
                Rectangle rect = new Rectangle(new Point(0, 0), this.PixelSize);
                TextRenderer.DrawText(g, this.ToolboxItem.ToolboxViewName, new Font("Courier", 25,FontStyle.Bold), rect, Color.LightGray,
                                      TextFormatFlags.HorizontalCenter |
                                      TextFormatFlags.VerticalCenter);
            }

        }

        protected override void SaveState(XmlIniFile file)
        {
            base.SaveState(file);

            //сохранение дочерних элементов
            int i = 0;

            // Each child's SaveStateInternal may change RootSection to its own section, so the
            // parent section is restored before every key write.
            string parentSection = file.RootSection;

            foreach (TemplateItem item in Childs)
            {
                //возвращаемся в секцию родителя после сохранения дочерных эл-в
                file.RootSection = parentSection;
                // Key "ChildN" stores the toolbox component name; the number matches the index
                // used for the child's section name.
                file.WriteString("Child" + i.ToString(), item.ToolboxItem.ToolboxComponentName);
                item.SectionName = this.GenerateChildSectionName(item);
                item.SaveStateInternal(file);

                i++;
            }

            file.RootSection = parentSection;

        }

        protected override void LoadState(XmlIniFile file, TemplateItemFactory factory)
        {
            base.LoadState(file, factory);

            string parentSection = file.RootSection;

            List<string> keys = file.ReadKeys();

            List<KeyValuePair<int, TemplateItem>> list = new List<KeyValuePair<int, TemplateItem>>();

            foreach (string key in keys)
            {
                if (key.StartsWith("Child"))
                {
                    //загрузка дочерних элементов
                    int num = int.Parse(key.Substring("Child".Length), System.Globalization.CultureInfo.CurrentCulture);
                    string componentName = file.ReadString(key, String.Empty);

                    if (String.IsNullOrEmpty(componentName))
                        throw new TemplateException(CultureStrings.TemplateNotFound);

                    TemplateItem child = factory.CreateComponent(componentName);
                    // The section name is taken from the saved number, not the new index, so gaps
                    // in the numbering still find the right sections.
                    child.SectionName = this.GenerateDefaultChildSectionName(num);

                    list.Add(new KeyValuePair<int, TemplateItem>(num, child));

                }
            }

            //теперь, когда все элементы созданы, сортируем их по порядку, как были до загрузки
            list.Sort(delegate(KeyValuePair<int, TemplateItem> x, KeyValuePair<int, TemplateItem> y) { return x.Key <= y.Key ? x.Key < y.Key ? -1 : 0 : 1; });

            // Clear and Add go through the full add path, so loaded children get renamed,
            // reparented and placed below the previous ones before their own state is read.
            Childs.Clear();

            foreach (KeyValuePair<int, TemplateItem> pair in list)
            {
                Childs.Add(pair.Value);
            }

            //теперь для каждого созданного элемента, вызываем загрузку его состояния
            foreach (TemplateItem item in Childs)
            {
                // State is loaded only after every child exists and is attached, so a nested child
                // loads its own children after its parent has them.
                item.LoadStateInternal(file, factory);
            }

            //возвращаемся к секции шаблона в конце загрузки.
            file.RootSection = parentSection;

        }

        /// <summary>
        /// Вызывается перед добавлением дочернего элемента. Позволяет переопределить разрешено ли добавлять дочерний элемент в данный контейнер
        /// </summary>
        /// <param name="band"></param>
        /// <returns></returns>
        protected virtual bool AllowChildBandType(TemplateBand band)
        {
            if (band == null) throw new ArgumentNullException("band");

            return true;
        }

        /// <summary>
        /// Вызывается при добавлении в полосу любого элемента.
        /// </summary>
        /// <param name="item"></param>
        protected virtual void CheckItem(TemplateItem item)
        {
            // The two band checks apply only to TemplateBand items; plain items are limited only
            // by the parent check.
            if (!AllowAddBands && item is TemplateBand)
                throw new TemplateException(CultureStrings.BandsNotAllowed);

            if (item is TemplateBand && !AllowChildBandType((TemplateBand)item))
                throw new TemplateException(CultureStrings.BandsTypeNotAllowed);            

            if (item.Parent != null)
                throw new TemplateException(CultureStrings.TemplateAlredyAdded);
        }

        /// <summary>
        /// Вызывает событие ChildRemoved
        /// </summary>
        /// <param name="args"></param>
        protected virtual void OnChildRemoved(ChildEventArgs args)
        {
            if (childRemoved != null)
            {
                // Only TemplateException from a handler is logged and swallowed; any other
                // exception propagates to the caller of Add/Remove.
                try
                {
                    childRemoved(this, args);
                }
                catch (TemplateException ex)
                {
                    Log.Write(ex, this);
                }
            }
        }

        /// <summary>
        /// Вызывает событие ChildAdded
        /// </summary>
        /// <param name="args"></param>
        protected virtual void OnChildAdded(ChildEventArgs args)
        {
            if (childAdded != null)
            {
                try
                {
                    childAdded(this, args);
                }
                catch (TemplateException ex)
                {
                    Log.Write(ex,this);
                }
            }
        }


        /// <summary>
        /// Метод вызывается при изменении позиции внутреннего объекта. Если также задано не позволять пересекать внутренние объекты полосы друг с другом, то
        /// 
        /// полосы при пересечении друг с другом генерирует ошибку. Можно переопиределить поведение метода и подсказать, как поступить при пересечении полос.
        /// 
        /// в случае наложения полос друг на друга
        /// </summary>
        /// <param name="child"></param>
        protected virtual void ChildPositionChanged(TemplateItem child, Rectangle oldBounds)
        {
            // With intersection allowed, any position is accepted and nothing is rolled back.
            if (AllowIntersect) return;

            // Setting PixelLocation/PixelSize below would raise the child's move events again, so
            // the handlers are detached during the check.
            UnsubsribeFromMovedEvents(child);

            foreach (TemplateItem item in items)
            {
                if (item != child)
                {
                    Rectangle itemRect = new Rectangle(item.PixelLocation, item.PixelSize);
                    if (itemRect.IntersectsWith(new Rectangle(child.PixelLocation, child.PixelSize)))
                    {
                        //возвращаем полосу, вызвавшую генерацию события, на старое месторасположение
                        child.PixelLocation = oldBounds.Location;
                        child.PixelSize = oldBounds.Size;

                        //после попытки вернуть полосу обратно, проверяем еще раз пересекается ли она.
                        //Это необходимо, если была попытка приподнять полосу прямо с однострочной полосы.
                        if (!itemRect.IntersectsWith(new Rectangle(child.PixelLocation, child.PixelSize)))
                            break;                            

                        SubsribeToMovedEvents(child);
                        throw new TemplateException(CultureStrings.AlwaysIntersectNotAllowed);
                    }
                }
            }

            SubsribeToMovedEvents(child);

        }

        protected virtual void SetChildName(TemplateItem item)
        {
            // The base implementation assigns no name and only delegates upward; BaseBodyTemplate
            // is where the name is assigned.
            TemplateBand parent = Parent as TemplateBand;

            if (parent != null)
                parent.SetChildName(item);
        }

        #region OVERRIDES

        public override void PrepareItemForPrint(Globals.TemplatePrintInfo.FontRatio fontRatio)
        {
            foreach (TemplateItem item in Childs)
            {
                item.PrepareItemForPrint(fontRatio);                
            }
        }

        /// <summary>
        /// Вовзращает массив всех объектов, располагающихся в данной позиции по высоте. Если объект требует занимать 1 всю строку, и положение по высоте совпадает с его, получим TemplateItem[], в котором будет 1 объект - 
        /// найденный в данной строке. В другом случае возвратятся все объекты имеющие левый отступ текста меньший чем textWidthPosition и правый больший или равный.
        /// 
        /// массив объектов сортируется по возрастанию left-отступа текста.
        /// </summary>
        /// <param name="textHeightPosition">текущее положение в текствой области на высоте, к-я ищем объекты</param>
        public override object GetItemDataInTextPosition(int textHeightPosition)
        {
            // Accepts -1 through TextSize.Height inclusive; the parameter name passed to the
            // exception differs from the actual one.
            if (textHeightPosition < -1 || textHeightPosition>TextSize.Height) throw new ArgumentOutOfRangeException("textPosition");

            List<TemplateItem> foundItems = new List<TemplateItem>();

            foreach (TemplateItem item in Childs)
            {

                // Matches when the row lies in [TextLocation.Y, TextLocation.Y + TextSize.Height),
                // e.g. Y = 3, height 2 matches rows 3 and 4.
                if ((textHeightPosition == item.TextLocation.Y) || ((textHeightPosition > item.TextLocation.Y) && (textHeightPosition < item.TextLocation.Y + item.TextSize.Height)))
                {
                    //если высота и положение элемента на одной высоте, что и позиция, то значит все ок.
                    if (item.HorizontallFill)
                    {
                        //очищаем список - так как мы должны бодавлять/напечатать только 1 объект
                        foundItems.Clear();

                        //добавляем найденный объект в список результирующих
                        foundItems.Add(item);
                        // A full-width item replaces everything found so far and ends the search,
                        // so items after it on the same row are ignored.
                        break;                        
                    }
                    else
                    {
                        //если текущий элемент не заполняет всю строку, то добавляем его для обработки
                        foundItems.Add(item);
                    }
                    
                }
            }

            // Subtraction as a comparer is fine here because text columns are small non-negative
            // values.
            foundItems.Sort(delegate(TemplateItem X, TemplateItem Y) { return X.TextLocation.X - Y.TextLocation.X; });

            return foundItems.ToArray();
        }

        /// <summary>
        /// Элемент, заполняющий всю ширину
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public override bool HorizontallFill
        {
            get { return base.HorizontallFill; }
            set { base.HorizontallFill = value; }
        }

        /// <summary>
        /// Размер знакоместа
        /// </summary>
        public override Size CharSize
        {
            get
            {
                return base.CharSize;
            }
            set
            {
                bool intersectCurVal = AllowIntersect;

                // Children are resized one after another and may briefly overlap, so the overlap
                // check is turned off for the loop and the previous setting is restored after it.
                AllowIntersect = true;

                foreach (TemplateItem item in this.Childs)
                {
                    item.CharSize = value;
                }

                AllowIntersect = intersectCurVal;

                base.CharSize = value;
            }
        }

        #endregion

        /// <summary>
        /// Класс реализует работу коллеции TemplateItem для дочерних объектов. 
        /// </summary>
        public sealed class TemplateItemCollection : IList<TemplateItem>
        {
            private List<TemplateItem> internalList;
            private TemplateBand owner;

            /// <summary>
            /// Конструктор
            /// </summary>
            /// <param name="owner"></param>
            public TemplateItemCollection(TemplateBand owner)
            {
                if (owner == null) throw new ArgumentNullException("owner");

                this.owner = owner;
                this.internalList = new List<TemplateItem>();
            }

            public void Sort(Comparison<TemplateItem> comparison)
            {
                internalList.Sort(comparison);
            }

            #region IList<TemplateItem> Members

            public void Add(TemplateItem item)
            {
                if (item == null) throw new ArgumentNullException("item");

                owner.AddItemInternal(item);

                this.internalList.Add(item);

                owner.OnChildAdded(new ChildEventArgs(item));

            }

            public void Clear()
            {
                for (int i = internalList.Count - 1; i >= 0; i--)
                {
                    // Remove either returns true or throws, so the TemplateException here is never
                    // reached through a false result.
                    if (!Remove(internalList[i])) throw new TemplateException();
                }
            }

            public bool Contains(TemplateItem item)
            {
                return internalList.Contains(item);
            }

            public void CopyTo(TemplateItem[] array, int arrayIndex)
            {
                internalList.CopyTo(array, arrayIndex);
            }

            public int Count
            {
                get { return internalList.Count; }
            }

            public bool IsReadOnly
            {
                get { return false; }
            }

            public bool Remove(TemplateItem item)
            {
                if (item == null) throw new ArgumentNullException("item");

                if (!internalList.Contains(item))
                {
                    throw new TemplateException(CultureStrings.TemplateNotFound);
                }

                owner.RemoveItemInternal(item);

                if (!this.internalList.Remove(item)) throw new TemplateException();

                owner.OnChildRemoved(new ChildEventArgs(item));


                return true;
            }

            #endregion

            #region IEnumerable<TemplateItem> Members

            public IEnumerator<TemplateItem> GetEnumerator()
            {
                return this.internalList.GetEnumerator();
            }

            #endregion

            #region IEnumerable Members

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return ((System.Collections.IEnumerable)this.internalList).GetEnumerator();
            }

            #endregion

            #region IList<TemplateItem> Members

            public int IndexOf(TemplateItem item)
            {
                return this.internalList.IndexOf(item);
            }

            public void Insert(int index, TemplateItem item)
            {
                if (item == null) throw new ArgumentNullException("item");

                // index may equal Count, which appends to the end.
                if (index < 0 || index > this.internalList.Count) throw new ArgumentOutOfRangeException("index");

                owner.AddItemInternal(item);

                this.internalList.Insert(index, item);

                owner.OnChildAdded(new ChildEventArgs(item));
            }

            public void RemoveAt(int index)
            {
                if (index < 0 || index >= this.internalList.Count) throw new ArgumentOutOfRangeException("index");

                if (!Remove(this.internalList[index])) throw new TemplateException();
            }

            public TemplateItem this[int index]
            {
                get
                {
                    return this.internalList[index];
                }
                set
                {
                    // Replacing a slot would skip the add/remove bookkeeping, so it is not
                    // allowed.
                    throw new NotSupportedException();
                }
            }

            #endregion


        }
    }
    
}
