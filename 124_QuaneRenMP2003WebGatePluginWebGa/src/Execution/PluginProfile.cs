using System;
using System.Collections.Generic;
using QuaneRen.MP2003.WebGate.Plugin.WebGateSqlCore.Domain;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateSqlCore.Execution
{
	/// <summary>
	/// Содержит сведения о плагине и поиск функций по имени.
	/// </summary>
	public abstract class PluginProfile
	{
		/// <summary>
		/// Single process-wide profile; Instance throws until Initialize has been called.
		/// </summary>
		private static PluginProfile pluginProfile;

		protected Dictionary<string, ExecutableFunction> executableFunctions;
        protected static object guard = new object();

		/// <summary>
		/// Идентификатор плагина.
		/// </summary>
		public abstract string PluginIdValue { get; }
        protected abstract ExecutableFunction[] GetFunctions();
		
		/// <summary>
		/// Инициализирует новый экземпляр класса PluginProfile.
		/// </summary>
		protected PluginProfile()
		{}

		/// <summary>
		/// Задает текущий экземпляр PluginProfile.
		/// </summary>
		/// <param name="eInstance">Текущий экземпляр PluginProfile.</param>
        public static void Initialize(PluginProfile eInstance)
		{	
			pluginProfile = eInstance;
		}

		
		/// <summary>
		/// Текущий экземпляр PluginProfile.
		/// </summary>
		/// <exception cref="InvalidOperationException">Если плагин профиль не был проитициализирован.</exception>
		public static PluginProfile Instance
		{
			get	
			{
				if(pluginProfile == null)
					throw new InvalidOperationException("Plugin profile was not initialized");
				return pluginProfile;
			}
		}

        public static bool IsInitialized
        {
            get
            {
                return pluginProfile != null;
            }
        }
		
		/// <summary>
		/// Сбрасывает состояния кэша функций конфигурации, требуют загрузки файла.
		/// </summary>
        public void ResetCache()
		{	
            // Builds a new dictionary and swaps it in under guard, so lookups see either the old
            // or the new function set.
            lock (guard)
            {
                ExecutableFunction[] functionArray = GetFunctions();
                Dictionary<string, ExecutableFunction> functions = new Dictionary<string, ExecutableFunction>(functionArray.Length);
                foreach (ExecutableFunction function in functionArray)
                {
                    // Add throws on a duplicate function name, leaving the previous cache in
                    // place.
                    functions.Add(function.Name, function);
                }
                executableFunctions = functions;
            }
		}

		/// <summary>
		/// Находит ExecutableFunction по имени.
		/// </summary>
		/// <param name="functionName">Имя функции.</param>
		/// <returns>Искомая ExecutableFunction или, тогда и только тогда, когда ее нет, null.</returns>
		internal ExecutableFunction FindFunctionByName(string functionName)
		{
            lock (guard)
            {
                // Throws NullReferenceException if ResetCache was never called, since the
                // dictionary starts null.
                if (!executableFunctions.ContainsKey(functionName))
                    return null;
                
                return executableFunctions[functionName];
            }
		}
	}
}
