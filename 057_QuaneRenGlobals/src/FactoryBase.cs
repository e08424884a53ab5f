/*
 * Finds plug-in objects at run time. It scans a directory for DLL files, loads each one as an
 * assembly, and creates one instance of every exported type that implements the requested
 * interface. The parameterless overload scans the application's base directory, and the path
 * overload does the work, returning whatever instances it could build as an array.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.IO;

namespace QuaneRen.Globals
{
    public class FactoryBase
    {
        public static InterfaceType[] LoadByInterface<InterfaceType>(string path) where InterfaceType : class
        {
            List<InterfaceType> supportedDevicesList = new
                                                            List<InterfaceType>();
            DirectoryInfo appDirInfo = new DirectoryInfo(path);
            // Only the top level of the directory is searched, and a folder with no DLLs yields an
            // empty array.
            FileInfo[] fileArr = appDirInfo.GetFiles("*.dll");


            Type _type = typeof(InterfaceType);


            foreach (FileInfo fi in fileArr)
            {
                try
                {
                    Assembly asm = Assembly.LoadFile(fi.FullName);
                    Type[] asmTypes = asm.GetExportedTypes();
                    foreach (Type td in asmTypes)
                    {
                        if (td.GetInterface(_type.FullName) != null)
                        {
                            // A type that implements the interface but cannot be created, for
                            // example one with no public parameterless constructor, throws here
                            // and is skipped, so one such type does not stop the rest of the
                            // assembly.
                            try
                            {
                                //к этому моменту контроллер определен и его можно загрузить
                                InterfaceType tempDLC = (InterfaceType)
                                                                    Activator.CreateInstance(td);
                                
                                supportedDevicesList.Add(tempDLC);

                            }
                            catch (Exception)
                            {
                                //CreateInstance или AddController могла не сработать
                                continue;

                            }
                        }
                    }
                }
                catch (Exception)
                {
                    //НЕ ДолЖно сюда попадать. Возникает только в 
                    //случае Corrupted файла, например, сетевой.
                    System.Diagnostics.Debug.Assert(false, "internal error");

                    // A file that can't be loaded as an assembly, such as a native DLL, lands
                    // here. The debug assertion fires only in debug builds, and the scan then
                    // moves on to the next file.
                    continue;
                }


            }
            return supportedDevicesList.ToArray();
        }


        public static InterfaceType[] LoadByInterface<InterfaceType>() where InterfaceType : class
		{
            return LoadByInterface<InterfaceType>(AppDomain.CurrentDomain.BaseDirectory);


		}
	}
}
