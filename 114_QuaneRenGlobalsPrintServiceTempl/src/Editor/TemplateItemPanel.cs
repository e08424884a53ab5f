/*
 * Windows Forms panel that shows one TemplateItem on the editor surface and lets the user move and
 * resize it with the mouse. For a band that may hold children, it builds a nested panel for each
 * child and keeps them in step with the band's ChildAdded and ChildRemoved events. Bounds sync
 * runs both ways: the item's AfterMove and AfterResize set the panel's bounds, and panel size or
 * location changes are corrected by the item and written back. A drag starts on a left press over
 * a selected item, updates bounds while the mouse is captured, and commits to the item on release.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace QuaneRen.Globals.PrintService.Templates.Editor
{
	public partial class TemplateItemPanel : Panel
	{
		TemplateItem item;

		TemplateResizeDirection resizeDirection;
		/// <summary>
		/// Drag start point in client coordinates after CorrectPoint; null when no drag is in
		/// progress, and SetMoveBounds throws if it is null.
		/// </summary>
		Point? oldMousePoint;

		TemplateItemFactory factory;

		public TemplateItemPanel(TemplateItem item, TemplateItemFactory factory)
		{
			if (item == null)
				throw new ArgumentNullException("item");
			if (factory == null)
				throw new ArgumentNullException("factory");

			InitializeComponent();

			this.item = item;
			this.factory = factory;

			// Drops are accepted only when the item allows children and, for a band, when the band
			// also allows adding them.
			this.AllowDrop = item.AllowHasChildren;
			if (item.AllowHasChildren)
			{
				TemplateBand band = item as TemplateBand;
				if (band != null)
					this.AllowDrop = this.AllowDrop && band.AllowAddChilds;
			}
			if (item.AllowHasChildren)
			{
				TemplateBand band = item as TemplateBand;
				if (band != null)
					foreach (TemplateItem child in band.Childs)
						this.Controls.Add(new TemplateItemPanel(child, factory));
			}
			if (item.AllowHasChildren)
			{
				TemplateBand band = item as TemplateBand;
				if (band != null)
				{
					band.ChildAdded += new EventHandler<ChildEventArgs>(band_ChildAdded);
					band.ChildRemoved += new EventHandler<ChildEventArgs>(band_ChildRemoved);
				}
			}
			// Setting Size and Location here already runs OnSizeChanged and OnLocationChanged, so
			// the item's corrections apply from the start.
			this.Size = item.PixelSize;
			this.Location = item.PixelLocation;

			item.AfterMove += new EventHandler<EventArgs>(item_AfterMove);
			item.AfterResize += new EventHandler<EventArgs>(item_AfterResize);

			// Selection changes and refresh requests only repaint; they leave the bounds alone.
			item.SelectedChanged += (sender, args) => { Invalidate(); };
			item.RefreshNeeded += (sender, args) => { Invalidate(); };

			this.DoubleBuffered = true;
			this.ResizeRedraw = true;
			this.BackColor = Color.Transparent;
		}

		public TemplateItem DisplayedItem
		{
			get { return item; }
		}

		#region Методы

		bool IsResizeMarkIncluded(TemplateResizeMark valueToCheck)
		{
			return TemplateItem.IsResizeMarkIncluded(DisplayedItem.ResizeMarks, valueToCheck);
		}

		/// <summary>
		/// Picks an edge or corner within a 5-pixel border, but only where SetCursor already set
		/// the matching cursor, so marks the item disallows are never chosen. Later checks override
		/// earlier ones. Example: a 100×50 panel, mouse at (97,48) and cursor SizeNWSE: Bottom
		/// needs SizeNS and fails, BottomRight matches.
		/// </summary>
		void SetResizeDirection(Point mouseCoordinats)
		{
			resizeDirection = TemplateResizeDirection.None;

			if (this.Size.Height - mouseCoordinats.Y <= 5 &&
			this.Cursor == Cursors.SizeNS)
				resizeDirection = TemplateResizeDirection.Bottom;

			if (this.Size.Height - mouseCoordinats.Y <= 5 &&
			this.Size.Width - mouseCoordinats.X <= 5 &&
			this.Cursor == Cursors.SizeNWSE)
				resizeDirection = TemplateResizeDirection.BottomRight;

			if (this.Size.Width - mouseCoordinats.X <= 5 &&
			this.Cursor == Cursors.SizeWE)
				resizeDirection = TemplateResizeDirection.Right;

			if (this.Size.Width - mouseCoordinats.X <= 5 &&
			mouseCoordinats.Y <= 5 &&
			this.Cursor == Cursors.SizeNESW)
				resizeDirection = TemplateResizeDirection.TopRight;

			if (mouseCoordinats.Y <= 5 &&
			this.Cursor == Cursors.SizeNS)
				resizeDirection = TemplateResizeDirection.Top;

			if (mouseCoordinats.Y <= 5 &&
			mouseCoordinats.X <= 5 &&
			this.Cursor == Cursors.SizeNWSE)
				resizeDirection = TemplateResizeDirection.TopLeft;

			if (mouseCoordinats.X <= 5 &&
			this.Cursor == Cursors.SizeWE)
				resizeDirection = TemplateResizeDirection.Left;

			if (this.Size.Height - mouseCoordinats.Y <= 5 &&
			mouseCoordinats.X <= 5 &&
			this.Cursor == Cursors.SizeNESW)
				resizeDirection = TemplateResizeDirection.BottomLeft;
		}

		void SetCursor(Point e)
		{
			// The cursor is not changed during a resize, so it stays fixed while dragging.
			if (DisplayedItem.Resizing)
				return;
			Cursor cur = Cursors.Default;
			if ((e.X <= 5) && IsResizeMarkIncluded(TemplateResizeMark.Left) ||
			(this.Size.Width - e.X <= 5) && IsResizeMarkIncluded(TemplateResizeMark.Right))
				cur = Cursors.SizeWE;
			if ((e.Y <= 5) && IsResizeMarkIncluded(TemplateResizeMark.Top) ||
			(this.Size.Height - e.Y <= 5) && IsResizeMarkIncluded(TemplateResizeMark.Bottom))
				cur = Cursors.SizeNS;
			// Corner checks come last, so inside a 5×5 corner they override the edge cursors.
			if ((e.X <= 5 && e.Y <= 5 && IsResizeMarkIncluded(TemplateResizeMark.Top | TemplateResizeMark.Left)) ||
			(this.Size.Width - e.X <= 5 && this.Size.Height - e.Y <= 5 && IsResizeMarkIncluded(TemplateResizeMark.Bottom | TemplateResizeMark.Right)))
				cur = Cursors.SizeNWSE;
			if ((e.X <= 5 && this.Size.Height - e.Y <= 5 && IsResizeMarkIncluded(TemplateResizeMark.Bottom | TemplateResizeMark.Left)) ||
			(this.Size.Width - e.X <= 5 && e.Y <= 5 && IsResizeMarkIncluded(TemplateResizeMark.Right | TemplateResizeMark.Top)))
				cur = Cursors.SizeNESW;
			this.Cursor = cur;
		}

		/// <summary>
		/// The position is the mouse point in client coordinates. Right and bottom edges take it as
		/// the new width or height. Top and left edges move the location by the offset and shrink
		/// the size by the same amount, so the opposite edge stays put. Example: Top at y 100 with
		/// height 50 and mouse y −10 gives y 90 and height 60.
		/// </summary>
		void SetResizeBounds(Point position)
		{
			switch (resizeDirection)
			{
				case TemplateResizeDirection.Bottom:
					this.Size = new Size(this.Size.Width, position.Y);
					break;
				case TemplateResizeDirection.BottomRight:
					this.Size = new Size(position.X, position.Y);
					break;
				case TemplateResizeDirection.Right:
					this.Size = new Size(position.X, this.Size.Height);
					break;
				case TemplateResizeDirection.TopRight:
					this.Location = new Point(this.Location.X, this.Location.Y + position.Y);
					this.Size = new Size(position.X, this.Size.Height - position.Y);
					break;
				case TemplateResizeDirection.Top:
					this.Location = new Point(this.Location.X, this.Location.Y + position.Y);
					this.Size = new Size(this.Size.Width, this.Size.Height - position.Y);
					break;
				case TemplateResizeDirection.TopLeft:
					this.Location = new Point(this.Location.X + position.X, this.Location.Y + position.Y);
					this.Size = new Size(this.Size.Width - position.X, this.Size.Height - position.Y);
					break;
				case TemplateResizeDirection.Left:
					this.Location = new Point(this.Location.X + position.X, this.Location.Y);
					this.Size = new Size(this.Size.Width - position.X, this.Size.Height);
					break;
				case TemplateResizeDirection.BottomLeft:
					this.Location = new Point(this.Location.X + position.X, this.Location.Y);
					this.Size = new Size(this.Size.Width - position.X, position.Y);
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Moves by the offset from the drag start point. Because the panel follows the mouse, the
		/// start point stays valid in client coordinates. Example: start (10,10) and mouse (15,12)
		/// move the panel by (+5,+2).
		/// </summary>
		void SetMoveBounds(Point position)
		{
			if (oldMousePoint == null)
				throw new ArgumentNullException("position");
			this.Location = new Point(this.Location.X + (position.X - oldMousePoint.Value.X),
			this.Location.Y + (position.Y - oldMousePoint.Value.Y));
		}

		#endregion

		#region Обработчики

		void item_AfterResize(object sender, EventArgs e)
		{
			this.Size = DisplayedItem.PixelSize;
		}

		void item_AfterMove(object sender, EventArgs e)
		{
			this.Location = DisplayedItem.PixelLocation;
		}

		/// <summary>
		/// Finds the child panel by reference equality with the removed item and throws
		/// TemplateEditorException if there is none.
		/// </summary>
		void band_ChildRemoved(object sender, ChildEventArgs e)
		{
			TemplateItemPanel child = null;
			foreach (Control control in Controls)
			{
				TemplateItemPanel item = control as TemplateItemPanel;
				if (item != null && item.DisplayedItem == e.Child)
				{
					child = item;
					break;
				}
			}
			if (child == null)
				throw new TemplateEditorException("Item Not Found");
			Controls.Remove(child);
		}

		void band_ChildAdded(object sender, ChildEventArgs e)
		{
			Controls.Add(new TemplateItemPanel(e.Child, factory));
		}
		#endregion

		#region Релизация базового класса Control
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			// All item drawing is delegated to the item itself.
			item.DrawItemInternal(e.Graphics);
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			// Clicking selects the item. Mouse down needs a selected item, so the first click only
			// selects and later presses start drags.
			DisplayedItem.Selected = true;
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (!DisplayedItem.Interectable)
				return;
			if (!DisplayedItem.Selected)
				return;
			if (e.Button != MouseButtons.Left)
				return;

			Point point = e.Location;
			// The start point goes through CorrectPoint like later move points, so offsets compare
			// corrected values. Resize direction uses the raw location instead.
			DisplayedItem.CorrectPoint(ref point);
			oldMousePoint = point;
			SetResizeDirection(e.Location);
			if (resizeDirection == TemplateResizeDirection.None)
			{
				// With no resize edge hit, a movable item starts moving; otherwise neither flag is
				// set, but the mouse is still captured.
				if (DisplayedItem.Movable)
					DisplayedItem.Moving = true;
			}
			else
				DisplayedItem.Resizing = true;

			// Parent.Bounds is in the grandparent's client coordinates, so the grandparent
			// converts it to screen coordinates for clipping the cursor.
			if (Parent != null && Parent.Parent != null)
				Cursor.Clip = this.Parent.Parent.RectangleToScreen(this.Parent.Bounds);
			this.Capture = true;
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (!DisplayedItem.Selected)
				return;
			// An empty rectangle lifts the cursor clip.
			Cursor.Clip = new Rectangle();
			if (e.Button != MouseButtons.Left)
				return;

			this.Capture = false;
			// The item gets the new bounds only here, once the drag ends.
			if (DisplayedItem.Resizing)
				DisplayedItem.PixelSize = this.Size;
			if (DisplayedItem.Moving)
				DisplayedItem.PixelLocation = this.Location;
			DisplayedItem.Resizing = false;
			DisplayedItem.Moving = false;
			oldMousePoint = null;
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (!DisplayedItem.Selected)
				return;
			if (!DisplayedItem.Moving)
				SetCursor(e.Location);
			if (!this.Capture)
				return;

			Point point = e.Location;
			DisplayedItem.CorrectPoint(ref point);
			if (DisplayedItem.Resizing)
				SetResizeBounds(point);
			if (DisplayedItem.Moving)
				SetMoveBounds(point);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			// Delete removes the item through the same path as the menu command, and only when
			// EnabelRemove allows it.
			if (e.KeyCode == Keys.Delete && DisplayedItem.EnabelRemove())
				removeToolStripMenuItem_Click(this, new EventArgs());
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			Size size = this.Size;
			// Assigning the corrected size raises SizeChanged again only if it differs. The item
			// is updated only on a real difference.
			DisplayedItem.CorrectSize(ref size);
			this.Size = size;
			if (DisplayedItem.PixelSize != this.Size) DisplayedItem.PixelSize = this.Size;
		}

		protected override void OnLocationChanged(EventArgs e)
		{
			base.OnLocationChanged(e);
			Point point = this.Location;
			// Same correct-then-push cycle as OnSizeChanged, applied to location.
			DisplayedItem.CorrectPoint(ref point);
			this.Location = point;
			if (DisplayedItem.PixelLocation != this.Location) DisplayedItem.PixelLocation = this.Location;
		}

		Nullable<int> scrollPosition;

		protected override void OnScroll(ScrollEventArgs se)
		{
			base.OnScroll(se);
			scrollPosition = se.NewValue;
		}

		protected override void OnParentChanged(System.EventArgs e)
		{
			base.OnParentChanged(e);
		}

		protected override void OnDragDrop(DragEventArgs drgevent)
		{
			base.OnDragDrop(drgevent);
			try
			{
				if (!item.AllowHasChildren)
					throw new TemplateEditorException(CultureStrings.AddingChildsNotAllowed);
				string template = null;
				// Takes the first data format whose payload is a string the factory knows as a
				// template.
				foreach (string s in drgevent.Data.GetFormats())
				{
					template = drgevent.Data.GetData(s) as string;
					if (template != null && factory.TemplateExists(template))
						break;
				}
				if (template == null)
					drgevent.Effect = DragDropEffects.None;
				{
					TemplateItem item = factory.CreateComponent(template);
					(DisplayedItem as TemplateBand).Childs.Add(item);
					// Raises the newest child control, the one added for the new item, to the top.
					Controls[Controls.Count - 1].BringToFront();
					// Items that fill horizontally keep their X and take only the drop Y; other
					// items take the whole drop point converted to client coordinates.
					if (item.HorizontallFill)
					{
						int _top = this.PointToClient(new Point(drgevent.X, drgevent.Y)).Y;
						item.PixelLocation = new Point(item.PixelLocation.X, _top);
					}
					else
					{
						item.PixelLocation = this.PointToClient(new Point(drgevent.X, drgevent.Y));
					}
					item.Selected = true;
				}
			}
			catch (TemplateException exp)
			{
				// Template errors, such as a drop onto an item that may not hold children, are
				// shown in a message box.
				MessageBox.Show(
				exp.Message,
				CultureStrings.Error,
				MessageBoxButtons.OK,
				MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Sets Copy when some data format carries a known template name; otherwise the effect is
		/// left unchanged.
		/// </summary>
		protected override void OnDragEnter(DragEventArgs drgevent)
		{
			base.OnDragEnter(drgevent);
			string template;
			foreach (string s in drgevent.Data.GetFormats())
			{
				template = drgevent.Data.GetData(s) as string;
				if (template != null && factory.TemplateExists(template))
				{
					drgevent.Effect = DragDropEffects.Copy;
					break;
				}
			}
		}
		#endregion

		private void sendToBackToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.SendToBack();
		}

		private void bringToFrontToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.BringToFront();
		}

		private void removeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Does nothing when the parent is not a band.
			TemplateBand band = DisplayedItem.Parent as TemplateBand;
			if (band != null)
				band.Childs.Remove(DisplayedItem);
		}

		private void cmsZOrderControl_VisibleChanged(object sender, EventArgs e)
		{
			// Updated each time the menu's visibility changes, so it reflects EnabelRemove when
			// the menu opens.
			removeToolStripMenuItem.Enabled = DisplayedItem.EnabelRemove();
		}
	}
}
