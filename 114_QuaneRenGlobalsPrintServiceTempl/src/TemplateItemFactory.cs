/*
 * Keeps a registry from toolbox component names to IToolboxItem entries and creates template items
 * by name. ParseAssembly finds exported types marked with TemplateEditorComponentAttribute and
 * instantiates each to read its ToolboxItem. LoadComponents then replaces the whole registry with
 * those entries. Lookups by an unknown name throw TemplateEditorException.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using QuaneRen.Globals.TemplatePrintInfo;

namespace QuaneRen.Globals.PrintService.Templates
{
	public class TemplateItemFactory
	{
		IDictionary<string, IToolboxItem> components = new Dictionary<string, IToolboxItem>();

		internal void LoadComponents(IEnumerable<IToolboxItem> items)
		{
			if (items == null)
			{
				throw new ArgumentNullException("items");
			}

			// Clearing first makes a reload replace the registry instead of merging into it. A
			// duplicate name makes Dictionary.Add throw midway, leaving only the entries added
			// before it.
			this.UnloadComponents();

			foreach (var i in items)

			{
				components.Add(i.ToolboxComponentName, i);
			}
		}

		internal void UnloadComponents()
		{
			components.Clear();
		}

        /// <summary>
        /// Создаем новый компонент шаблона с помошью имени компонента
        /// </summary>
        /// <param name="componentName">имя</param>
        /// <returns>новый экземпляр компонента</returns>
        internal TemplateItem CreateComponent(string componentName)
        {
            if (!TemplateExists(componentName))
            {
                throw new TemplateEditorException(CultureStrings.TemplateNotFound);
            }

            // Each call returns a new instance made by the toolbox entry.
            return components[componentName].CreateInstance();
        }

        internal IEnumerable<string> ComponentsNames
        {
            get
            {
                foreach (var i in components.Values)
                {
                    // Entries are keyed by this same name, so these are the dictionary's keys,
                    // produced lazily on enumeration.
                    yield return i.ToolboxComponentName;
                }
            }
        }


		internal bool TemplateExists(string componentName)
		{
			return components.ContainsKey(componentName);
		}

        internal TemplateGroup GetComponentGroup(string componentName)
        {
            if (!TemplateExists(componentName))
            {
                throw new TemplateEditorException(CultureStrings.TemplateNotFound);
            }

            return components[componentName].Group;
        }


        /// <summary>
        /// Производит поиск всех возможных классов шаблонов в указанной сборке
        /// класс должен вызвать Assembly.GetExportedTypes проходит такие условия :
        ///     1. класс помечен аттрибутом TemplateEditorComponentAttribute
        /// </summary>
        /// <param name="asm"></param>
        /// <returns></returns>
        internal static IEnumerable<IToolboxItem> ParseAssembly(Assembly asm)
		{
			if (asm == null)
			{
				throw new ArgumentNullException("asm");
			}

			foreach (Type i in asm.GetExportedTypes())
			{
				// With inherit set to false, the attribute must sit on the type itself; a marked
				// base class does not count.
				object[] attrs = i.GetCustomAttributes(typeof(TemplateEditorComponentAttribute), false);

				if (attrs.GetLength(0) <= 0)
				{
					continue;
				}

				//создаем экземпляр для получения IToolboxItem
				TemplateItem item = Activator.CreateInstance(i) as TemplateItem;

			   yield return item.ToolboxItem;
			}

		}
	}
}
