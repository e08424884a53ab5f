/*
 * Finds a MobileDevice implementation when the type is first used, by loading each DLL in this
 * assembly's directory and creating the first subclass that can be constructed. Instance then
 * returns that shared object, or null when none was found.
 */
using System;
using System.Reflection;
using System.IO;

namespace QuaneRen.Globals.Mobile
{
    /// <summary>
    /// Summary description for MobileDeviceFactory.
    /// </summary>
    public class MobileDeviceFactory
    {
        /// <summary>
        /// This stays null if no DLL yields a usable subclass, so callers must check Instance for
        /// null.
        /// </summary>
        private static MobileDevice instance = null; 

        static MobileDeviceFactory()
        {
            Type mdevType = typeof(MobileDevice);
            Assembly asm = null;

            DirectoryInfo di = new DirectoryInfo(ExecAssemblyPath.GetDirectoryName(Assembly.GetExecutingAssembly()));
            FileInfo[] fis = di.GetFiles("*.dll");
            foreach (FileInfo fi in fis)
            {
                try
                {
                    // A DLL that fails to load or to list its types is logged and skipped, so one
                    // bad file does not stop the search.
                    asm = Assembly.LoadFrom(fi.FullName);
                    Type[] types = asm.GetTypes();
                    foreach (Type t in types)
                    {
                        try
                        {
                            if (t.IsSubclassOf(mdevType))
                            {
                                // If creation throws, for example on an abstract subclass or one
                                // without a public parameterless constructor, the error is logged
                                // and the next type is tried.
                                instance = (MobileDevice) Activator.CreateInstance(t);
                                break;
                            }
                        }
                        catch (Exception e)
                        {
                            Log.Write(e, (object) null);
                        }
                    }
                    // Stops at the first created device, so the first match in the order GetFiles
                    // returns wins.
                    if (instance != null)
                        break;
                }
                catch (Exception e)
                {
                    Log.Write(e, (object) null);
                }
            }
        }

        public static MobileDevice Instance { get {return instance;} }
    }
}
