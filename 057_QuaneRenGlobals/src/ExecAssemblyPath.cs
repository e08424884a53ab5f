/*
 * Turns an assembly's CodeBase URI into a local file path, then splits that path into its
 * directory, file name or name without extension. Each Assembly overload first resolves the path
 * through GetFullName and then hands it to its string twin, so every path operation works on the
 * same converted value.
 */
using System;
using System.Reflection;
using System.IO;

namespace QuaneRen.Globals
{
    /// <summary>
    /// Summary description for ExecAssemblyPath.
    /// </summary>
    public class ExecAssemblyPath
    {
        public static string GetFullName(Assembly executingAssembly)
        {
            Uri assemblyDll = new Uri(executingAssembly.GetName().CodeBase);
            return assemblyDll.LocalPath;
        }

        public static string GetFullPath(string fullName)
        {
            // Adds a trailing separator so callers can append a file name directly: C:\app\x.dll
            // gives C:\app\.
            return GetDirectoryName(fullName) + Path.DirectorySeparatorChar;
        }

        public static string GetFullPath(Assembly executingAssembly)
        {
            return GetFullPath(GetFullName(executingAssembly));
        }

        public static string GetDirectoryName(string fullName)
        {
            return Path.GetDirectoryName(fullName);
        }

        public static string GetDirectoryName(Assembly executingAssembly)
        {
            return GetDirectoryName(GetFullName(executingAssembly));
        }

        public static string GetFileName(string fullName)
        {
            return Path.GetFileName(fullName);
        }

        public static string GetFileName(Assembly executingAssembly)
        {
            return GetFileName(GetFullName(executingAssembly));
        }

        public static string GetFileNameWithoutExtension(string fullName)
        {
            return Path.GetFileNameWithoutExtension(fullName);
        }

        public static string GetFileNameWithoutExtension(Assembly executingAssembly)
        {
            return GetFileNameWithoutExtension(GetFullName(executingAssembly));
        }
    }
}
