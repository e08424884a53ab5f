/*
 * An abstract base for one element of a print template, kept on a character grid: every pixel
 * position and size passes through CorrectPoint or CorrectSize, so it becomes a whole number of
 * CharSize cells. Geometry setters are gated by the Interectable, Movable and ResizeMarks flags.
 * Each change raises before and after events plus RefreshNeeded, and the Moving and Resizing flags
 * fold a drag into a single before/after pair. A child listens to its parent's AfterResize so a
 * horizontally filled item can stretch again to the parent's width. The class also draws its
 * dashed border and handles, saves and loads its geometry in its own XmlIniFile section, and wraps
 * every property descriptor in TemplateItemPropertyDescriptor.
 */
using System;
using QuaneRen.Globals.TemplatePrintInfo;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;

namespace QuaneRen.Globals.PrintService.Templates
{
    /// <summary>
    /// Представляет базовый класс, котоырй описывает какой либо элемент печатного шаблона.
    /// </summary>
    public abstract class TemplateItem : ICustomTypeDescriptor
    {
        /// <summary>
        /// Written to the file and read back only while Parent is set; any int is accepted.
        /// </summary>
        private int childIndex;
        /// <summary>
        /// Changed through PixelSize, which snaps it to the grid; LoadState writes the field
        /// directly, with no snapping, gating or events.
        /// </summary>
        private Size pixelSize;
        /// <summary>
        /// Changed through PixelLocation, which snaps it and clamps it to zero or more; LoadState
        /// bypasses that and writes the field directly.
        /// </summary>
        private Point pixelLocation;
        private string name;
        private bool allowHasChildren;
        private bool selected;
        /// <summary>
        /// Gates both moving and resizing, so when it is false, assignments to PixelLocation and
        /// PixelSize are silently ignored.
        /// </summary>
        private bool interectable;
        private TemplateResizeMark resizeMarks;
        private bool movable;
        private string sectionName;
        /// <summary>
        /// Grid cell in pixels, 17x17 from the constructor; it is the divisor in TextSize,
        /// TextLocation and CorrectPoint, so a zero width or height throws DivideByZeroException
        /// there.
        /// </summary>
        private Size charSize;
        private bool horizontallFill;
        /// <summary>
        /// While true, PixelSize and PixelLocation skip their per-change before/after events; the
        /// Resizing setter raises them once at each transition.
        /// </summary>
        private bool resizing;
        /// <summary>
        /// While true, PixelLocation skips its per-change move events; the Moving setter raises
        /// BeforeMove and AfterMove once.
        /// </summary>
        private bool moving;
        TemplateItem parent;
        /// <summary>
        /// Re-entry guard: RecalculateHorizontalFill assigns PixelLocation and PixelSize, whose
        /// setters call RecalculateHorizontalFill again.
        /// </summary>
        private bool horizontalFillCalculation;

        #region Events
        /// <summary>
        /// Backing delegates for the internal events declared further down.
        /// </summary>
        private event EventHandler<EventArgs> selectedChanged;
        private event EventHandler<EventArgs> beforeResize;
        private event EventHandler<EventArgs> afterResize;
        private event EventHandler<EventArgs> beforeMove;
        private event EventHandler<EventArgs> afterMove;
        private event EventHandler<EventArgs> refreshNeeded;
        #endregion

        #region Private methods
        /// <summary>
        /// Subscribed by the Parent setter, so a resize of the parent stretches a filled child to
        /// the parent's new width.
        /// </summary>
        private void parent_AfterResize(object sender, EventArgs e)
        {
            RecalculateHorizontalFill();
        }
        private void RecalculateHorizontalFill()
        {
            if (Parent == null) return;

            if (HorizontallFill && !horizontalFillCalculation)
            {
                horizontalFillCalculation = true;
                // Both assignments go through the normal setters, so they are still gated and
                // snapped; with a parent 200 wide and CharSize 17, the width becomes 200/17 = 11
                // cells, which is 187 pixels.
                PixelLocation = new Point(0, PixelLocation.Y);
                PixelSize = new Size(Parent.PixelSize.Width, PixelSize.Height);
                horizontalFillCalculation = false;
            }
        }
        private void DrawMark(TemplateResizeMark mark, Graphics g)
        {
            // Centre offsets for a 5-pixel handle; with a 100x50 item, x = 47 and y = 22, so the
            // Bottom handle is drawn at (47, 44) and the Right handle at (94, 22).
            int y = (PixelSize.Height - 5) / 2;
            int x = (PixelSize.Width - 5) / 2;
            switch (mark)
            {
                case TemplateResizeMark.Bottom:
                    // The extra minus one lines the handle up with the border, which DrawBorder
                    // draws at width-1 and height-1.
                    DrawMark(new Point(x, PixelSize.Height - 5 - 1), g);
                    return;
                case TemplateResizeMark.Right:
                    DrawMark(new Point(PixelSize.Width - 5 - 1, y), g);
                    return;
                case TemplateResizeMark.Top:
                    DrawMark(new Point(x, 0), g);
                    return;
                case TemplateResizeMark.Left:
                    DrawMark(new Point(0, y), g);
                    return;
                case TemplateResizeMark.None:
                default:
                    // None or a combined mask has no single handle position, so it throws.
                    throw new NotImplementedException();
            }
        }
        private bool AllowChangeLocation()
        {
            // Both flags are needed; a movable item that is not interactable still ignores
            // PixelLocation.
            return Movable && Interectable;
        }
        private bool AllowChangeSize()
        {
            // Resizing needs at least one edge in ResizeMarks as well as Interectable.
            return ResizeMarks != TemplateResizeMark.None && Interectable;
        }
        /// <summary>
        /// Keeps the order of the incoming descriptors and wraps each one in a
        /// TemplateItemPropertyDescriptor.
        /// </summary>
        private static PropertyDescriptorCollection CreatePropertyDescriptorCollection(PropertyDescriptorCollection coll)
        {
            PropertyDescriptor[] newProps = new PropertyDescriptor[coll.Count];
            for (int i = 0; i < coll.Count; i++)
            {
                newProps[i] = new TemplateItemPropertyDescriptor(coll[i]);
            }
            // A collection built from an array with this one-argument constructor is not
            // read-only, so Add works on it.
            PropertyDescriptorCollection props = new PropertyDescriptorCollection(new PropertyDescriptor[] { });
            foreach (PropertyDescriptor prop in newProps)
            {
                props.Add(prop);
            }
            return props;
        }
        /// <summary>
        /// Returns true when there is no parent or the parent is not a TemplateBand. Otherwise it
        /// returns false only when the band's AllowIntersect is true and some sibling's full-width
        /// strip overlaps this item's strip. It runs both when the fill is being turned on and when
        /// it is being turned off.
        /// </summary>
        private bool CheckHorizantalFill(bool value)
        {
            if (Parent == null) return true;
            TemplateBand parentBand = Parent as TemplateBand;
            if (parentBand == null) return true;
            // Only the vertical extent matters here; an item at Y 34 with height 17 covers rows 34
            // to 50, so a sibling starting at Y 51 does not intersect, because Rectangle edges are
            // exclusive.
            Rectangle outerRect = new Rectangle(new Point(0, PixelLocation.Y), new Size(Parent.PixelSize.Width, PixelSize.Height));
            foreach (TemplateItem item in parentBand.Childs)
            {
                // The loop skips this item itself when it is among the band's children, because
                // its own strip always intersects outerRect.
                if (item == this)
                    continue;
                Rectangle innerRect = new Rectangle(new Point(0, item.PixelLocation.Y), new Size(Parent.PixelSize.Width, item.PixelSize.Height));
                if (innerRect.IntersectsWith(outerRect) && parentBand.AllowIntersect)
                    return false;
            }
            return true;
        }
        #endregion

        #region Protected methods
        /// <summary>
        /// Draws a white 5x5 square with a black outline; DrawRectangle covers one extra pixel, so
        /// the handle spans 6 pixels on each axis.
        /// </summary>
        protected static void DrawMark(Point pt, Graphics g)
        {
            if (g == null)
                throw new ArgumentNullException("g");
            g.FillRectangle(new SolidBrush(Color.White), new Rectangle(pt, new Size(5, 5)));
            g.DrawRectangle(new Pen(Color.Black), new Rectangle(pt, new Size(5, 5)));
        }
        /// <summary>
        /// The border is always drawn and the handles only while the item is selected; drawing uses
        /// the item's own coordinates, with (0,0) at its top-left corner.
        /// </summary>
        protected virtual void DrawItem(System.Drawing.Graphics g)
        {
            DrawBorder(g);
            if (Selected == false) return;
            switch (ResizeMarks)
            {
                // Only these exact flag combinations are drawn as groups; any other mask goes to
                // the default branch, which draws each included edge separately.
                case TemplateResizeMark.Left | TemplateResizeMark.Right:
                    {
                        DrawMark(TemplateResizeMark.Left, g);
                        DrawMark(TemplateResizeMark.Right, g);
                        break;
                    }
                case TemplateResizeMark.Top | TemplateResizeMark.Bottom:
                    {
                        DrawMark(TemplateResizeMark.Top, g);
                        DrawMark(TemplateResizeMark.Bottom, g);
                        break;
                    }
                // Besides the two edge handles, this group adds a handle at the bottom-right
                // corner.
                case TemplateResizeMark.Right | TemplateResizeMark.Bottom:
                    {
                        DrawMark(TemplateResizeMark.Bottom, g);
                        DrawMark(TemplateResizeMark.Right, g);
                        DrawMark(new Point(PixelSize.Width - 5 - 1, PixelSize.Height - 5 - 1), g);
                        break;
                    }
                // The constructor's default mask, drawn as eight handles: four corners and four
                // edge midpoints.
                case TemplateResizeMark.Bottom | TemplateResizeMark.Top | TemplateResizeMark.Left | TemplateResizeMark.Right:
                    {
                        DrawMark(new Point(0, 0), g);
                        DrawMark(new Point(PixelSize.Width - 5 - 1, 0), g);
                        DrawMark(new Point(0, PixelSize.Height - 5 - 1), g);
                        DrawMark(new Point(PixelSize.Width - 5 - 1, PixelSize.Height - 5 - 1), g);
                        DrawMark(TemplateResizeMark.Left, g);
                        DrawMark(TemplateResizeMark.Bottom, g);
                        DrawMark(TemplateResizeMark.Right, g);
                        DrawMark(TemplateResizeMark.Top, g);
                        break;
                    }
                // For example, Left|Top|Right falls here and draws three separate edge handles.
                default:
                    {
                        foreach (TemplateResizeMark mark in new TemplateResizeMark[] { TemplateResizeMark.Left, TemplateResizeMark.Top, TemplateResizeMark.Right, TemplateResizeMark.Bottom })
                            if (IsResizeMarkIncluded(this.ResizeMarks, mark))
                                DrawMark(mark, g);
                        break;
                    }
            }
        }
        /// <summary>
        /// Each raiser invokes its handlers only when at least one is subscribed; being virtual, a
        /// subclass can add behaviour around the event.
        /// </summary>
        protected virtual void OnSelectedChanged(EventArgs args)
        {
            if (selectedChanged != null)
                selectedChanged(this, args);
        }
        protected virtual void OnAfterMove(EventArgs args)
        {
            if (afterMove != null)
                afterMove(this, args);
        }
        protected virtual void OnBeforeResize(EventArgs args)
        {
            if (beforeResize != null)
                beforeResize(this, args);
        }
        protected virtual void OnBeforeMove(EventArgs args)
        {
            if (beforeMove != null)
                beforeMove(this, args);
        }
        protected virtual void OnAfterResize(EventArgs args)
        {
            if (afterResize != null)
                afterResize(this, args);
        }
        protected virtual void OnRefreshNeeded(EventArgs args)
        {
            if (refreshNeeded != null)
                refreshNeeded(this, args);
        }
        /// <summary>
        /// Removes any existing section named SectionName before writing, so keys from an earlier
        /// save cannot survive. The key names must match those LoadState reads, including
        /// "LoactionX" spelled as it is.
        /// </summary>
        protected virtual void SaveState(XmlIniFile file)
        {
            if (file == null)
                throw new ArgumentNullException("file");
            file.RootSection = XmlIniFile.RootName;
            if (file.ElementExists(SectionName))
                file.DeleteElement(SectionName);
            // Every key below is written under the root name joined with SectionName.
            file.RootSection = XmlIniFile.RootName + SectionName;
            file.WriteInt32("LoactionX", PixelLocation.X);
            file.WriteInt32("LocationY", PixelLocation.Y);
            file.WriteInt32("SizeX", PixelSize.Width);
            file.WriteInt32("SizeY", PixelSize.Height);
            file.WriteInt32("CharSizeX", CharSize.Width);
            file.WriteInt32("CharSizeY", CharSize.Height);
            file.WriteString("Name", Name);
            file.WriteBool("HorizontalFill", HorizontallFill);
            // Only a child records its parent's name and its index; LoadState checks both again.
            if (Parent != null)
            {
                file.WriteString("CustomData_" + "Parent", Parent.Name);
                // Written as text with the current culture, and LoadState parses it with
                // CurrentCulture.
                file.WriteString("CustomData_" + "ChildIndex", ChildIndex.ToString());
            }
        }
        /// <summary>
        /// Requires the item's section to exist, and throws TemplateException when it does not.
        /// Geometry goes straight into the fields, so no snapping, gating or events happen. Missing
        /// keys fall back to location 0 and to one cell of the current CharSize.
        /// </summary>
        protected virtual void LoadState(XmlIniFile file, TemplateItemFactory factory)
        {
            if (file == null)
                throw new ArgumentNullException("file");
            file.RootSection = XmlIniFile.RootName;
            if (!file.ElementExists(SectionName))
                throw new TemplateException(CultureStrings.TemplateNotFound);
            file.RootSection = XmlIniFile.RootName + SectionName;
            this.pixelLocation = new Point();
            this.pixelLocation.X = file.ReadInt32("LoactionX", 0);
            this.pixelLocation.Y = file.ReadInt32("LocationY", 0);
            this.pixelSize = new Size();
            // The size defaults are read before the CharSize keys, so they use the char size held
            // before loading.
            this.pixelSize.Width = file.ReadInt32("SizeX", CharSize.Width);
            this.pixelSize.Height = file.ReadInt32("SizeY", CharSize.Height);
            this.charSize.Width = file.ReadInt32("CharSizeX", CharSize.Width);
            this.charSize.Height = file.ReadInt32("CharSizeY", CharSize.Height);
            // Name and HorizontallFill go through their setters, so the fill check and
            // recalculation run with the geometry just loaded.
            this.Name = file.ReadString("Name", Name);
            this.HorizontallFill = file.ReadBool("HorizontalFill", HorizontallFill);
            // Parent must already be assigned; a saved parent name that differs (case-sensitive
            // compare) throws, and a missing ChildIndex key reads as an empty string, which
            // int.Parse rejects with FormatException.
            if (Parent != null)
            {
                string parentName = file.ReadString("CustomData_" + "Parent", string.Empty);
                if (string.Compare(Parent.Name, parentName) != 0)
                    throw new TemplateException(CultureStrings.WrongParent);
                this.ChildIndex = int.Parse(file.ReadString("CustomData_" + "ChildIndex", string.Empty), System.Globalization.CultureInfo.CurrentCulture);
            }
        }
        /// <summary>
        /// charSize is set first because the geometry setters snap with it. Interectable, Movable
        /// and ResizeMarks come before the geometry because the setters are gated by them.
        /// Otherwise interectable would still be false and both assignments would be ignored.
        /// PixelSize 100x50 snaps to 85x34. ToolboxItem is a virtual call made before the derived
        /// constructor body runs.
        /// </summary>
        protected TemplateItem()
        {
            this.charSize = new Size(17, 17);
            this.Selected = false;
            this.Interectable = true;
            this.Movable = true;
            this.ResizeMarks = TemplateResizeMark.Bottom | TemplateResizeMark.Right | TemplateResizeMark.Top | TemplateResizeMark.Left;
            this.Name = ToolboxItem.ToolboxComponentName;
            this.SectionName = ToolboxItem.ToolboxComponentName;
            this.PixelLocation = new Point(0, 0);
            this.PixelSize = new Size(100, 50);
        }
        /// <summary>
        /// SelectedChanged fires only when the value actually changes.
        /// </summary>
        protected internal bool Selected
        {
            get { return selected; }
            set
            {
                if (this.selected == value)
                    return;
                this.selected = value;
                OnSelectedChanged(new EventArgs());
            }
        }
        protected internal bool AllowHasChildren
        {
            get { return this.allowHasChildren; }
            protected set
            {
                if (this.allowHasChildren == value)
                    return;
                this.allowHasChildren = value;
            }
        }
        protected internal TemplateResizeMark ResizeMarks
        {
            get { return resizeMarks; }
            protected set
            {
                // None has a bit of its own (1), so a mask that holds it is stored as None alone;
                // an edge mask such as the constructor's four edges is stored as given.
                if (IsResizeMarkIncluded(value, TemplateResizeMark.None))
                    this.resizeMarks = TemplateResizeMark.None;
                else
                    this.resizeMarks = value;
            }
        }
        protected internal bool Interectable
        {
            get { return this.interectable; }
            protected set
            {
                if (this.interectable == value)
                    return;
                this.interectable = value;
            }
        }
        protected internal bool Movable
        {
            get { return this.movable; }
            protected set
            {
                if (this.movable == value)
                    return;
                this.movable = value;
            }
        }
        /// <summary>
        /// Setting true raises BeforeMove once and setting false raises AfterMove once; the
        /// location changes made between the two raise no move events of their own.
        /// </summary>
        protected internal bool Moving
        {
            get { return this.moving; }
            set
            {
                if (this.moving == value)
                    return;
                this.moving = value;
                if (this.moving)
                    OnBeforeMove(new EventArgs());
                else
                    OnAfterMove(new EventArgs());
                OnRefreshNeeded(new EventArgs());
            }
        }
        /// <summary>
        /// Works like Moving for size; PixelLocation also checks this flag, so a location change
        /// made during a resize raises no move events.
        /// </summary>
        protected internal bool Resizing
        {
            get { return this.resizing; }
            set
            {
                if (this.resizing == value)
                    return;
                this.resizing = value;
                if (this.resizing)
                    OnBeforeResize(new EventArgs());
                else
                    OnAfterResize(new EventArgs());
                OnRefreshNeeded(new EventArgs());
            }
        }
        protected void DrawBorder(System.Drawing.Graphics g)
        {
            if (g == null)
                throw new ArgumentNullException("g");
            // One pixel is taken off each side because DrawRectangle draws width+1 by height+1; an
            // 85x34 item gets the rectangle (0,0,84,33), which fills pixels 0 to 84.
            Rectangle rect = new Rectangle(0, 0, PixelSize.Width - 1, PixelSize.Height - 1);
            Pen pen = new Pen(new SolidBrush(Color.Black));
            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot;
            g.DrawRectangle(pen, rect);
        }
        #endregion

        #region Internal and public interface
        /// <summary>
        /// These internal accessors expose the private delegates to code in the same assembly.
        /// </summary>
        internal event EventHandler<EventArgs> SelectedChanged
        {
            add { this.selectedChanged += value; }
            remove { this.selectedChanged -= value; }
        }
        internal event EventHandler<EventArgs> BeforeResize
        {
            add { this.beforeResize += value; }
            remove { this.beforeResize -= value; }
        }
        internal event EventHandler<EventArgs> AfterMove
        {
            add { this.afterMove += value; }
            remove { this.afterMove -= value; }
        }
        internal event EventHandler<EventArgs> BeforeMove
        {
            add { this.beforeMove += value; }
            remove { this.beforeMove -= value; }
        }
        internal event EventHandler<EventArgs> AfterResize
        {
            add { this.afterResize += value; }
            remove { this.afterResize -= value; }
        }
        internal event EventHandler<EventArgs> RefreshNeeded
        {
            add { this.refreshNeeded += value; }
            remove { this.refreshNeeded -= value; }
        }
        [Browsable(false)]
        public TemplateItem Parent
        {
            get { return this.parent; }
            // Unhooks the old parent's AfterResize before switching, so a former parent no longer
            // stretches this item. Assigning a parent does not refill at once; that happens on the
            // parent's next resize or this item's next geometry change.
            set
            {
                if (this.parent == value)
                    return;
                if (this.parent != null)
                    this.parent.AfterResize -= new EventHandler<System.EventArgs>(parent_AfterResize);
                parent = value;
                if (this.parent != null)
                    this.parent.AfterResize += new EventHandler<System.EventArgs>(parent_AfterResize);
            }
        }
        [Browsable(false)]
        public string SectionName
        {
            get { return this.sectionName; }
            // Null or empty throws ArgumentException; the name selects this item's section under
            // XmlIniFile.RootName.
            internal set
            {
                if (String.IsNullOrEmpty(value))
                    throw new ArgumentException(CultureStrings.WrongSectionName);
                this.sectionName = value;
            }
        }
        [TemplatePropertyName("Размер в символах")]
        public Size TextSize
        {
            // Integer division truncates; 85x34 with 17x17 cells gives 5x2.
            get { return new Size(PixelSize.Width / CharSize.Width, PixelSize.Height / CharSize.Height); }
            // Multiplies back to pixels, and the PixelSize setter snaps and gates the result
            // again.
            set { this.PixelSize = new Size(value.Width * CharSize.Width, value.Height * CharSize.Height); }
        }
        [Browsable(false), TemplatePropertyName("Размер в пикселях")]
        public Size PixelSize
        {
            get { return this.pixelSize; }
            // Snapping comes before the equality check, so setting 90x40 on an 85x34 item snaps to
            // 85x34 and does nothing. For a filled child, RecalculateHorizontalFill sets the width
            // back to the parent's width, with a nested resize event pair inside the outer one.
            set
            {
                if (AllowChangeSize() == false)
                    return;
                CorrectSize(ref value);
                if (this.pixelSize == value)
                    return;
                if (Resizing == false)
                    OnBeforeResize(new EventArgs());
                this.pixelSize = value;
                RecalculateHorizontalFill();
                if (Resizing == false)
                    OnAfterResize(new EventArgs());
                OnRefreshNeeded(new EventArgs());
            }
        }
        [TemplatePropertyName("Позиция в символах")]
        public Point TextLocation
        {
            get { return new Point(PixelLocation.X / CharSize.Width, PixelLocation.Y / CharSize.Height); }
            set { this.PixelLocation = new Point(value.X * CharSize.Width, value.Y * CharSize.Height); }
        }
        [Browsable(false), TemplatePropertyName("Позиция в пикселях")]
        public virtual Point PixelLocation
        {
            get { return pixelLocation; }
            // Snaps first, then clamps: X = -10 snaps to 0, because division truncates toward
            // zero, and X = -20 snaps to -17 and is then clamped to 0.
            set
            {
                if (AllowChangeLocation() == false)
                    return;
                CorrectPoint(ref value);
                if (this.pixelLocation == value)
                    return;
                if (value.X < 0)
                    value.X = 0;
                if (value.Y < 0)
                    value.Y = 0;
                if (this.Moving == false && this.Resizing == false)
                    OnBeforeMove(new EventArgs());
                this.pixelLocation = value;
                RecalculateHorizontalFill();
                if (this.Moving == false && this.Resizing == false)
                    OnAfterMove(new EventArgs());
                OnRefreshNeeded(new EventArgs());
            }
        }
        [Browsable(false)]
        public string Name
        {
            get { return this.name; }
            // No validation is done; lookups through CompareItemsByName ignore case.
            set
            {
                if (this.name == value)
                    return;
                this.name = value;
            }
        }
        [TemplatePropertyName("Заполнить полосу"), DefaultValue(false)]
        public virtual bool HorizontallFill
        {
            get { return this.horizontallFill; }
            // The value is stored only when CheckHorizantalFill allows it. Turning the fill off
            // keeps the stretched width; it is not restored.
            set
            {
                if (this.horizontallFill == value)
                    return;
                if (CheckHorizantalFill(value) == false)
                    return;
                this.horizontallFill = value;
                RecalculateHorizontalFill();
            }
        }
        [Browsable(false)]
        public virtual Size CharSize
        {
            get { return this.charSize; }
            // Converts the geometry to cells with the old grid and applies those cell counts on
            // the new one, so 5x2 cells on 17-pixel cells become 50x20 with 10-pixel cells. The
            // reapply goes through the gated setters, so an item that is not interactable keeps
            // its pixel geometry.
            set
            {
                if (this.charSize == value)
                    return;
                Size textSize = this.TextSize;
                Point textLocation = this.TextLocation;
                this.charSize = value;
                this.TextSize = textSize;
                this.TextLocation = textLocation;
                OnRefreshNeeded(new EventArgs());
            }
        }
        /// <summary>
        /// The base always allows removal; an override can refuse it.
        /// </summary>
        public virtual bool EnabelRemove()
        {
            return true;
        }
        [Browsable(false)]
        public abstract IToolboxItem ToolboxItem { get; }
        /// <summary>
        /// The dpi arguments are not used here; the call goes on to the single-argument overload.
        /// </summary>
        public virtual object GetItemDataInTextPosition(int textHeightPosition, float dpiX, float dpiY)
        {
            return this.GetItemDataInTextPosition(textHeightPosition);
        }
        /// <summary>
        /// Подготавливает свойства элемента для печати. Осуществляет преобзаование графических свойств во свойства для печатающего устройства.
        /// </summary>
        /// <param name="fontRatio">Конвертер вычисляющий строку наиболее подходящую под размер элмента из заданного набора.</param>
        public abstract void PrepareItemForPrint(FontRatio fontRatio);
        /// <summary>
        /// Возвращает строку с данными для заданной строки.
        /// </summary>
        /// <param name="textHeightPosition">Индекс строки. Если строка является частью многострочного элемента, то индекс увеличивается только если задействованы все предыдущие строки.</param>
        /// <returns>Строку с данными для печати.</returns>
        public abstract object GetItemDataInTextPosition(int textHeightPosition);

        internal static bool CompareItemsByName(string itemName1, string itemName2)
        {
            // Names match ignoring case under the current culture; under string.Compare two nulls
            // count as equal.
            return string.Compare(itemName1, itemName2, true, System.Globalization.CultureInfo.CurrentCulture) == 0;
        }
        internal static bool IsResizeMarkIncluded(TemplateResizeMark resizeMark, TemplateResizeMark valueToCheck)
        {
            // True when every bit of valueToCheck is set; None is bit 1, so it is true only for a
            // mask that holds None.
            return (resizeMark & valueToCheck) == valueToCheck;
        }
        /// <summary>
        /// These wrappers let code in the assembly call the protected virtual save, load and draw
        /// methods, which dispatch to overrides.
        /// </summary>
        internal void SaveStateInternal(XmlIniFile file)
        {
            this.SaveState(file);
        }
        internal void LoadStateInternal(XmlIniFile file, TemplateItemFactory factory)
        {
            this.LoadState(file, factory);
        }
        internal void DrawItemInternal(System.Drawing.Graphics g)
        {
            this.DrawItem(g);
        }
        /// <summary>
        /// Snaps down toward zero to the cell grid, so (40,40) with 17x17 cells becomes (34,34);
        /// CorrectSize reuses it, so an override changes size snapping too.
        /// </summary>
        internal virtual void CorrectPoint(ref Point point)
        {
            Point pnt = new Point(point.X / CharSize.Width, point.Y / CharSize.Height);
            point = new Point(pnt.X * CharSize.Width, pnt.Y * CharSize.Height);
        }
        /// <summary>
        /// Enforces a minimum of one cell on each axis; 10x60 snaps to 0x51 and is then raised to
        /// 17x51.
        /// </summary>
        internal void CorrectSize(ref System.Drawing.Size size)
        {
            Point pt = new Point(size);
            CorrectPoint(ref pt);
            if (pt.X <= 0)
            {
                pt.X = CharSize.Width;
            }
            if (pt.Y <= 0)
                pt.Y = CharSize.Height;
            size = new Size(pt);
        }
        internal int ChildIndex
        {
            get { return this.childIndex; }
            set
            {
                if (this.childIndex == value)
                    return;
                this.childIndex = value;
            }
        }
        #endregion

        #region ICustomTypeDescriptor interface
        /// <remarks>Implements <see cref="System.ComponentModel.ICustomTypeDescriptor"/></remarks>
        public AttributeCollection GetAttributes()
        {
            // Each TypeDescriptor call passes true for noCustomTypeDesc, so TypeDescriptor does
            // not call back into this object's own descriptor methods and recurse.
            return TypeDescriptor.GetAttributes(this, true);
        }
        /// <remarks>Implements <see cref="System.ComponentModel.ICustomTypeDescriptor"/></remarks>
        public string GetClassName()
        {
            return TypeDescriptor.GetClassName(this, true);
        }
        /// <remarks>Implements <see cref="System.ComponentModel.ICustomTypeDescriptor"/></remarks>
        public string GetComponentName()
        {
            return TypeDescriptor.GetComponentName(this, true);
        }
        /// <remarks>Implements <see cref="System.ComponentModel.ICustomTypeDescriptor"/></remarks>
        public TypeConverter GetConverter()
        {
            return TypeDescriptor.GetConverter(this, true);
        }
        /// <remarks>Implements <see cref="System.ComponentModel.ICustomTypeDescriptor"/></remarks>
        public EventDescriptor GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(this, true);
        }
        /// <remarks>Implements <see cref="System.ComponentModel.ICustomTypeDescriptor"/></remarks>
        public PropertyDescriptor GetDefaultProperty()
        {
            return TypeDescriptor.GetDefaultProperty(this, true);
        }
        /// <remarks>Implements <see cref="System.ComponentModel.ICustomTypeDescriptor"/></remarks>
        public object GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(this, editorBaseType, true);
        }
        /// <remarks>Implements <see cref="System.ComponentModel.ICustomTypeDescriptor"/></remarks>
        public EventDescriptorCollection GetEvents(Attribute[] attributes)
        {
            return TypeDescriptor.GetEvents(this, attributes, true);
        }
        /// <remarks>Implements <see cref="System.ComponentModel.ICustomTypeDescriptor"/></remarks>
        public EventDescriptorCollection GetEvents()
        {
            return TypeDescriptor.GetEvents(this, true);
        }
        /// <remarks>Implements <see cref="System.ComponentModel.ICustomTypeDescriptor"/></remarks>
        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            // Properties are looked up on the runtime type and filtered by the given attributes;
            // both overloads return wrapped descriptors.
            return TemplateItem.CreatePropertyDescriptorCollection(TypeDescriptor.GetProperties(GetType(), attributes));
        }
        /// <remarks>Implements <see cref="System.ComponentModel.ICustomTypeDescriptor"/></remarks>
        public PropertyDescriptorCollection GetProperties()
        {
            return TemplateItem.CreatePropertyDescriptorCollection(TypeDescriptor.GetProperties(this, true));
        }
        /// <remarks>Implements <see cref="System.ComponentModel.ICustomTypeDescriptor"/></remarks>
        public object GetPropertyOwner(PropertyDescriptor pd)
        {
            // Property descriptors read and write their values on this item itself.
            return this;
        }
        #endregion
    }
}
