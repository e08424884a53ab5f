/*
 * Describes one toolbox entry: a display name, a component name, a group, and a delegate that
 * CreateInstance calls to produce a TemplateItem. When saving, bands write each child's component
 * name; when loading, they pass it to the factory's CreateComponent. The display name is what a
 * band draws as its label. TemplateGroup turns a ComponentType into a localized group name.
 */
using System;

namespace QuaneRen.Globals.PrintService.Templates
{
    /// <summary>
    /// Класс реализует интерфейс IToolboxItem дял ksmini шаблонов
    /// </summary>
    public sealed class ToolboxItem : IToolboxItem
    {
        private string viewName;
        private string componentName;
        private TemplateGroup group;
        private CreateItemDelegate creator;

        public delegate TemplateItem CreateItemDelegate();

        public ToolboxItem(string viewName, string componentName, TemplateGroup group, CreateItemDelegate creator)
        {
            this.viewName = viewName;
            this.componentName = componentName;
            this.group = group;
            this.creator = creator;
        }

        #region IToolboxItem Members

        public string ToolboxViewName
        {
            get { return this.viewName; }
        }

        public string ToolboxComponentName
        {
            get { return this.componentName; }
        }

        public TemplateItem CreateInstance()
        {
            // Each call invokes the stored delegate again. What it returns is up to the delegate
            // given to the constructor.
            return this.creator();
        }

        public TemplateGroup Group
        {
            get { return group; }
        }

        #endregion
    }

    /// <summary>
    /// Класс описывает группу компонент, использует ComponentType как значение
    /// Не перегружает Equals поэтому значения с одинаковым значением ComponentType будут считаться не равными.
    /// </summary>
    [Serializable]
    public class TemplateGroup
    {
        private ComponentType componentType;

        public TemplateGroup(ComponentType componentType)
        {
            this.componentType = componentType;
        }

        public string Name
        {
            get
            {
                switch (ComponentType)
                {
                    case ComponentType.Item:
                        return CultureStrings.TemplateGroupItemName;

                    case ComponentType.Band:
                        return CultureStrings.TemplateGroupBandName;

                    // Any ComponentType other than Item or Band throws NotSupportedException, and
                    // ToString passes that on because it returns Name.
                    default: throw new NotSupportedException();
                }
            }
        }

        public ComponentType ComponentType
        {
            get { return componentType; }
        }

        public override string ToString()
        {
            return this.Name;
        }
    }
}
