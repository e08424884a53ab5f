/*
 * Serves as the top-level body band of a print template: a fixed container that cannot be removed,
 * accepts nested bands, reads and writes the whole item tree through an XmlIniFile, and gives
 * unique names to items added beneath it. Loading fills a component factory from the subclass's
 * AllComponents before the recursive band load, then rebuilds the name generator's state from the
 * loaded tree. Each child is pushed to the left edge as it is added.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.IO;

namespace QuaneRen.Globals.PrintService.Templates
{
    public abstract class BaseBodyTemplate:TemplateBand
    {

        protected BaseBodyTemplate()
        {
            nameGenerator = new TemplateItemNameGenerator();
            base.Movable = false;
            base.HorizontallFill = false;
            // Width is fixed at 680 pixels, and 100 pixels are added to whatever height the band
            // already had.
            PixelSize = new Size(680, base.PixelSize.Height + 100);

            base.AllowAddBands = true;
            base.ResizeMarks = TemplateResizeMark.Bottom | TemplateResizeMark.Right;
            DrawBandName = false;
        }

        /// <summary>
        /// Тип шаблона - чек, отчет, протокол
        /// </summary>
        public abstract TemplateType TemplateType { get; }

        #region ToolboxComponents

        protected static IEnumerable<IToolboxItem> AllComponentsFromAssembly(Assembly asm)
        {
            return TemplateItemFactory.ParseAssembly(asm);
        }

        /// <summary>
        /// Имяле списка компонент, которые загружаются в тулбар.
        /// </summary>
        protected abstract IEnumerable<IToolboxItem> AllComponents { get; }

        /// <summary>
        /// Список компонент, которые загружаются в тулбар.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public abstract IEnumerable<IToolboxItem> ToolboxComponents { get; }

        #endregion

        #region STATIC METHODS

        private TemplateItemNameGenerator nameGenerator;

        /// <summary>
        /// Returning false keeps the body itself from being removed from the template.
        /// </summary>
        public override bool EnabelRemove()
        {
            return false;
        }

        /// <summary>
        /// Загрузить состояния шаблона из потока
        /// </summary>
        /// <param name="stream"></param>
        public virtual void LoadState(Stream stream)
        {
            XmlIniFile file = new XmlIniFile(stream);

            //создаем фабрику компонентов
            TemplateItemFactory factory = new TemplateItemFactory();

            //загружаем компоненты в фабрику
            factory.LoadComponents(AllComponents);

            // If any part of the recursive load throws, the partly loaded children are cleared so
            // the template is not left half-built, and the exception is rethrown. The factory's
            // components are unloaded whether the load succeeds or fails.
            try
            {
                LoadState(file, factory);
                nameGenerator.ParseExistingItems(this);
            }
            catch (Exception)
            {
                this.Childs.Clear();
                throw;
            }
            finally
            {
                factory.UnloadComponents();
            }
        }

        /// <summary>
        /// Сохранить состояние шаблона в поток
        /// </summary>
        /// <param name="stream"></param>
        public virtual void SaveState(Stream stream)
        {
            XmlIniFile file = new XmlIniFile();

            SaveState(file);

            file.UpdateFile(stream);
        }

        #endregion

        #region OnChildAdded

        protected override void OnChildAdded(ChildEventArgs args)
        {
            base.OnChildAdded(args);

            //при добавлении любого объекта, сбрасываем позицию по горизонтали в 0
            args.Child.PixelLocation = new Point(0, args.Child.PixelLocation.Y);
        }

        protected override void SetChildName(TemplateItem item)
        {
            base.SetChildName(item);

            // Nested bands forward SetChildName up their parent chain, so this generator also
            // names items placed in deeper bands. Its result replaces whatever name the base step
            // gave.
            item.Name = nameGenerator.GenerateUniqueName(item);
        }

        #endregion        
    }
}
