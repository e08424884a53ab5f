/*
 * Resolves and builds presenters for a Windows Forms application by reflection. GetPresenter first
 * tries a registered factory for the requested type. Otherwise it maps an interface to the first
 * implementing type in the loader's assemblies and constructs it with the main form, the
 * controller and any extra parameters, in that order. Types marked Single are built once and
 * cached per concrete type, and later requests rebind only their controller. The main overload is
 * synchronized, so the cache is used by one thread at a time.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Reflection;

namespace QuaneRen.MP2003.CommonUnits.PresenterManagement
{
	public class WinFormPresenterLocator : PresentersLocator
	{
		List<Assembly> presenterAssemblies;
		IPresenterLoader presenterLoader;
		Form mainForm;

		/// <summary>
		/// Single-mode cache keyed by concrete presenter type; entries are never removed.
		/// </summary>
		Dictionary<Type, object> singlePresenters = new Dictionary<Type, object>();
		/// <summary>
		/// Protected, so only subclasses can register factories; the key is the exact type passed
		/// to GetPresenter.
		/// </summary>
		protected Dictionary<Type, GetPresenterDelegate> customPresenters = new Dictionary<Type, GetPresenterDelegate>();

		public WinFormPresenterLocator(Form mainForm, IPresenterLoader presenterLoader)
		{
			this.presenterLoader = presenterLoader;
			this.mainForm = mainForm;

			// The loader's assemblies are copied once, when the locator is built.
			presenterAssemblies = new List<Assembly>(presenterLoader.PrisenterAssemblies);
		}

		public override TPresenter GetPresenter<TPresenter>(object controller)
		{
			// Passes an empty extra-argument array, so the constructor receives only the form and
			// the controller.
			return GetPresenter<TPresenter>(controller, new object[] { });
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public override TPresenter GetPresenter<TPresenter>(object controller, object[] parameters)
		{
			// Если это кастомный презентер
			if (customPresenters.ContainsKey(typeof(TPresenter)))
			{
				// A registered factory takes precedence over reflection and bypasses the Single
				// cache.
				return (TPresenter)customPresenters[typeof(TPresenter)](controller, parameters);
			}

			// Иначе все равно определем. Вдруг это кастомный презентер, объявленный по интерфейсу?
			List<Object> args = new List<object>();
			// Arguments are positional. With one int parameter, the presenter needs a (Form,
			// controller, int) constructor, or Activator.CreateInstance throws.
			args.Add(mainForm);
			args.Add(controller);
			args.AddRange(parameters);
			
			Type presenterType = GetPresenterType(typeof(TPresenter));
			

			// Without the attribute, a new instance is built on every call.
			PresenterCreateTypeAttribute pcta = (PresenterCreateTypeAttribute)Attribute.GetCustomAttribute(presenterType, typeof(PresenterCreateTypeAttribute));

			// Определение единственности
			if (pcta != null && pcta.CreateType == PresenterCreateType.Single)
			{
				
				// Keyed by the concrete type, so requests through an interface and through its
				// class share one instance.
				if (singlePresenters.ContainsKey(presenterType))
				{
					// Найдем свойства с атрибутом Controller и проставим им новое значение
					TPresenter result = (TPresenter)singlePresenters[presenterType];

					// A cached presenter keeps its original constructor arguments and ignores new
					// extra parameters. Only public properties marked ControllerAttribute receive
					// the new controller, through a setter that may be non-public; properties
					// without a setter are skipped.
					PropertyInfo[] pr = presenterType.GetProperties();
					foreach (PropertyInfo pi in pr)
					{
						object[] attributes = pi.GetCustomAttributes(typeof(ControllerAttribute), true);
						if (attributes.Length > 0)
						{
							MethodInfo set_method = pi.GetSetMethod(true);
							if (set_method != null)
							{
								set_method.Invoke(result, new object[] { controller });
							}
						}
					}

					return result;
				}
				else
				{
					TPresenter presenter = (TPresenter)Activator.CreateInstance(presenterType, args.ToArray());
					// Cached before returning, so the next request for this type takes the reuse
					// branch above.
					singlePresenters.Add(presenterType, presenter);
					return presenter;
				}
			}	
			
			// Обычный вариант - создадим новый экземпляр, подставим контроллер
			return (TPresenter)Activator.CreateInstance(presenterType, args.ToArray());
		}

		private Type GetPresenterType(Type presenterType)
		{
			if (presenterType.IsInterface)
			{
				foreach (Assembly assemb in presenterAssemblies)
				{
					Type[] types = assemb.GetTypes();

					foreach (Type type in types)
					{
						// Matches on the interface's simple name; the first type found, in
						// assembly and type order, is used.
						Type iType = type.GetInterface(presenterType.Name);

						if (iType != null)
						{
							return type;
						}
					}
				}
				// The message joins CultureStrings.PresenterTypeNotFound with the interface's full
				// name.
				throw new Exception(CultureStrings.PresenterTypeNotFound + "" + presenterType.ToString());
			}
			else
			{
				// Non-interface types are used as given, without searching the assemblies.
				return presenterType;
			}
		}

		/// <summary>
		/// Factory signature; the factory returns an object, which GetPresenter casts to the
		/// requested type.
		/// </summary>
		protected delegate object GetPresenterDelegate(object controller, object[] parameters);
	}

	// Применять при объявлении свойств
	[AttributeUsage(AttributeTargets.Property)]
	public class ControllerAttribute : Attribute
	{
		/// <summary>
		/// Marks presenter properties through which a cached Single presenter receives each new
		/// controller.
		/// </summary>
		public ControllerAttribute()
		{
		}
	}
}
