/*
 * A WinForms user control that shows a body template as a tree of TemplateItemPanel objects and
 * mirrors that tree into views supplied by a derived class: an item list, a toolbox and a property
 * view. Setting BodyTemplate first unloads any earlier tree. It then wraps the new body in a root
 * panel, walks every panel to subscribe to its item's events and register the item's name, and
 * loads the body's toolbox components into the shared factory. Selection and refresh events raised
 * by items come back through handlers here, which keep a single item selected and drive
 * CurrentItem and UpdateProperties. The protected virtual hooks throw NotImplementedException in
 * this class, so a derived editor has to override each hook that the load, select and unload paths
 * call.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QuaneRen.Globals.PrintService.Templates;

#endregion

namespace QuaneRen.Globals.PrintService.Templates.Editor
{
    public class BaseTemplateEditor : UserControl
    {
        /// <summary>
        /// True from the end of AddBodyTemplateInternal until RemoveBodyTemplateInternal runs; it
        /// decides whether an earlier tree and toolbox must be torn down.
        /// </summary>
        private bool bodyLoaded;
        /// <summary>
        /// Root panel of the loaded template, or null when none is loaded; the BodyTemplate getter
        /// reads its DisplayedItem.
        /// </summary>
        private TemplateItemPanel body;
        /// <summary>
        /// Created once in the constructor; handed to each new root panel and loaded with the
        /// body's toolbox components.
        /// </summary>
        private TemplateItemFactory factory;
        private delegate void ProcessItem(TemplateItemPanel itemPanel);

        /// <summary>
        /// Walks the tree depth-first and pre-order: the panel itself is processed before its
        /// children. Controls that are not TemplateItemPanel are skipped together with everything
        /// beneath them.
        /// </summary>
        private void ProcessAllItems(TemplateItemPanel itemPanel, ProcessItem action)
        {
            action(itemPanel);

            TemplateItemPanel itemPanelr;

            foreach (Control control in itemPanel.Controls)
            {
                itemPanelr = control as TemplateItemPanel;
                if (itemPanelr != null)
                {
                    ProcessAllItems(itemPanelr, action);
                }
            }
        }

        private void Child_SelectedChanged(object sender, EventArgs e)
        {
            TemplateItem item = sender as TemplateItem;
            if (item == null)
            {
                return;
            }

            // Selecting one item clears Selected on every other selected item in the tree and
            // repaints its panel, so at most one item stays selected. Deselection sets CurrentItem
            // to -1.
            if (item.Selected)
            {
                ProcessAllItems(body, delegate(TemplateItemPanel child)
                                          {
                                              // The object casts force a reference comparison, so
                                              // only the sender itself is spared, whatever
                                              // equality its type defines.
                                              if (child.DisplayedItem.Selected 
                                                  && (object)item != (object)child.DisplayedItem)
                                              {
                                                  child.DisplayedItem.Selected = false;
                                                  child.Invalidate();
                                              }
                                          });

                CurrentItem = FindItem(item.Name);
            }
            else
            {
                CurrentItem = -1;
            }
        }

        /// <summary>
        /// Items added to or removed from a band after loading get the same subscriptions and list
        /// entries as items present at load time.
        /// </summary>
        private void checkbody_ChildAdded(object sender, ChildEventArgs e)
        {
            AddItemInternal(e.Child);
        }

        private void band_ChildRemoved(object sender, ChildEventArgs e)
        {
            RemoveItemInternal(e.Child);
        }

        private void AddBodyTemplateInternal(BaseBodyTemplate newBody)
        {
            if (newBody == null)
            {
                throw new ArgumentNullException("newBody");
            }

            // The root panel must exist before the walk below, because the walk registers every
            // item reachable from it.
            body = new TemplateItemPanel(newBody, factory);

            ProcessAllItems(body, delegate(TemplateItemPanel child)
                                      {
                                          AddItemInternal(child.DisplayedItem);
                                      });

            // AddCheckBody is called only after all items are registered, and bodyLoaded is set
            // last.
            AddCheckBody(body);
            bodyLoaded = true;
        }

        /// <summary>
        /// Mirror of AddBodyTemplateInternal. It needs a non-null body, which the callers ensure by
        /// checking bodyLoaded first.
        /// </summary>
        private void RemoveBodyTemplateInternal()
        {
            ProcessAllItems(body, delegate(TemplateItemPanel item) 
                                   { 
                                       RemoveItemInternal(item.DisplayedItem); 
                                   });

            RemoveCheckBody(body);

            bodyLoaded = false;
            body = null;
        }

        /// <summary>
        /// Each call adds the handlers again, so registering the same item twice would make its
        /// events fire the handlers twice. Bands also get ChildAdded and ChildRemoved, which
        /// extends the tracking to nested children.
        /// </summary>
        private void AddItemInternal(TemplateItem item)
        {
            item.SelectedChanged += Child_SelectedChanged;
            item.RefreshNeeded += item_RefreshNeeded;

            TemplateBand band = item as TemplateBand;
            if (band != null)
            {
                band.ChildAdded += checkbody_ChildAdded;
                band.ChildRemoved += band_ChildRemoved;
            }

            AddItem(item.Name);
        }

        private void RemoveItemInternal(TemplateItem item)
        {
            item.SelectedChanged -= Child_SelectedChanged;
            item.RefreshNeeded -= item_RefreshNeeded;

            TemplateBand band = item as TemplateBand;
            if (band != null)
            {
                band.ChildAdded -= checkbody_ChildAdded;
                band.ChildRemoved -= band_ChildRemoved;
            }

            RemoveItem(item.Name);
        }

        private void LoadToolboxComponents()
        {
            // The cast holds because the root panel is always built from a BaseBodyTemplate in
            // AddBodyTemplateInternal.
            BaseBodyTemplate tbody = body.DisplayedItem as BaseBodyTemplate;

            // The factory receives the components before their toolbox entries are shown.
            factory.LoadComponents(tbody.ToolboxComponents);

            foreach (IToolboxItem item in tbody.ToolboxComponents)
            {
                AddToolboxItem(item.ToolboxComponentName, item.ToolboxViewName, item.Group);
            }
        }

        private void UnloadToolboxComponents()
        {
            // Runs in the reverse order of loading: the toolbox entries are cleared before the
            // factory drops its components.
            ClearToolboxItems();

            factory.UnloadComponents();
        }

        private void item_RefreshNeeded(object sender, EventArgs e)
        {
            TemplateItem item = sender as TemplateItem;
            // Only the currently selected item's refresh reaches the property view; refreshes from
            // other items are ignored.
            if (item != null && item.Selected)
            {
                UpdateProperties();
            }
        }

        private void LoadBodyTemplate(BaseBodyTemplate templateBody)
        {
            // The earlier template is unloaded before the null check. A null argument therefore
            // still clears the editor before the exception is thrown.
            if (bodyLoaded)
            {
                UnloadToolboxComponents();
                RemoveBodyTemplateInternal();
            }

            if (templateBody == null)
            {
                throw new ArgumentNullException("templateBody");
            }

            AddBodyTemplateInternal(templateBody);

            LoadToolboxComponents();
        }

        private void RemoveBodyTemplate()
        {
            // Nothing happens when no body is loaded. Unlike LoadBodyTemplate, this path removes
            // the item tree before the toolbox.
            if (!bodyLoaded)
            {
                return;
            }
            RemoveBodyTemplateInternal();

            UnloadToolboxComponents();
        }

        public BaseBodyTemplate BodyTemplate
        {
            // Assigning null only unloads the current template, leaving the editor empty; any
            // other value replaces the template.
            set
            {
                RemoveBodyTemplate();
                if (value == null)
                {
                    return;
                }
                LoadBodyTemplate(value);
            }
            get
            {
                if (body == null)
                {
                    return null;
                }
                return body.DisplayedItem as BaseBodyTemplate;
            }
        }

        /// <summary>
        /// Index of the selected item in the derived class's list; -1 means nothing is selected.
        /// </summary>
        protected virtual int CurrentItem
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        protected virtual int FindItem(string itemName)
        {
            throw new NotImplementedException();
        }

        protected virtual void RemoveItem(string itemName)
        {
            throw new NotImplementedException();
        }

        protected virtual void ClearItems()
        {
            throw new NotImplementedException();
        }

        protected virtual void AddItem(string itemName)
        {
            throw new NotImplementedException();
        }

        protected virtual void AddCheckBody(TemplateItemPanel templateBody)
        {
            throw new NotImplementedException();
        }

        protected virtual void RemoveCheckBody(TemplateItemPanel templateBody)
        {
            throw new NotImplementedException();
        }

        protected virtual void AddToolboxItem(string componentName, string viewName, TemplateGroup group)
        {
            throw new NotImplementedException();
        }

        protected virtual void ClearToolboxItems()
        {
            throw new NotImplementedException();
        }

        protected virtual void ShowProperties(object item)
        {
            throw new NotImplementedException();
        }

        protected virtual void UpdateProperties()
        {
            throw new NotImplementedException();
        }

        protected void SelectItem(string itemName)
        {
            // Names are matched with TemplateItem.CompareItemsByName. Every panel whose item
            // matches is selected and passed to ShowProperties.
            ProcessAllItems(body, delegate(TemplateItemPanel item)
                                  {
                                      if (TemplateItem.CompareItemsByName(item.DisplayedItem.Name, itemName))
                                      {
                                          item.DisplayedItem.Selected = true;
                                          ShowProperties(item.DisplayedItem);
                                      }
                                  });
        }

        protected void BeginDrag(string toolboxItem)
        {
            // Starts a copy drag whose data is the toolbox item's name string.
            DoDragDrop(toolboxItem, DragDropEffects.Copy);
        }

        protected BaseTemplateEditor()
        {
            InitializeComponent();

            // The factory is created after InitializeComponent and before any template can be
            // assigned.
            factory = new TemplateItemFactory();
        }

        /// <summary>
        /// Zoom accepts levels from MinZoom to MaxZoom inclusive.
        /// </summary>
        protected int MinZoom
        {
            get
            {
                return 1;
            }
        }

        protected int MaxZoom
        {
            get
            {
                return 10;
            }
        }

        protected int Zoom
        {
            get
            {
                // Inverse of the setter's width formula, example: width 17 gives (int)((17 - 4) /
                // 1.2) - 1 = 9, returned as 10; width 6 gives 0, returned as 1.
                int index = (int)((BodyTemplate.CharSize.Width - 4)/1.2) - 1;
                if (index != MaxZoom)
                {
                    index++;
                }

                return index;
            }
            set
            {
                if (MinZoom > value || value > MaxZoom)
                {
                    throw new ArgumentOutOfRangeException("value");
                }
                // Level 5 gives 5 + (int)(1.2 * 5) = 11, so a square 11 by 11 character size.
                // Level 10 gives 17, the widest.
                int display = 5;
                display = display + (int)(1.2*value);
                BodyTemplate.CharSize = new Size(display, display);
            }
        }

        #region Designer generated code

        private IContainer components;
        
        /// <summary>
        /// Disposes the designer container only on an explicit dispose, then lets UserControl
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
