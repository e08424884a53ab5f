using System.Text;
using System.Resources;
using System.Reflection;

namespace QuaneRen.Devices.InputDevices
{
    /// <summary>
    /// Позволяет использовать строки из файла ресурсов в коде
    /// Работа с файлами ресурсов проиcходит централизованно, 
    /// то есть из одного класса.
    /// 
    /// Использование в коде - InputDevicesStrings.GetString(1);
    /// </summary>
    partial class InputDevicesStrings
    {
        static ResourceManager LocRM;

        /// <summary>
        /// Resources are looked up under this class's full name in the executing assembly, so the
        /// resource file must sit in the same namespace and assembly.
        /// </summary>
        static InputDevicesStrings()
        {
            string resourcename = typeof(InputDevicesStrings).FullName;
            LocRM = new ResourceManager(resourcename, Assembly.GetExecutingAssembly());
        }

        /// <summary>
        /// Resource keys are the decimal text of the number, e.g. 36 looks up key "36"; an unknown
        /// key gives whatever ResourceManager returns for a missing name.
        /// </summary>
        public static string GetString(int msg)
        {
            return LocRM.GetString(msg.ToString());
        }
    }
}
