/*
 * Records and checks the version numbers of the assemblies in application folders. The store is an
 * encrypted XML ini document read from a stream. SetBuildData scans each folder and writes one
 * file-name-to-version entry per assembly into the Assemblies section and saves the HotFixInfo. It
 * then stores the include and exclude filters in the Version_Data section and, last of all, an MD5
 * of the document as the CRC key. GetBuildData reverses this: it checks the CRC, rebuilds the
 * filter lists and rescans one folder. It returns the stored HotFixInfo only when no found
 * assembly has a different version, and an empty HotFixInfo otherwise. Scans run in a temporary
 * application domain, and the versionData RootSection acts as a shared cursor that each method
 * sets before reading or writing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Collections;
using System.Xml;
using System.Security.Cryptography;


namespace QuaneRen.Globals.VersionChecker
{
    /// <summary>
    /// Класс сервиса проверки версий.
    /// </summary>
    public sealed class VersionChecker
    {
        /// <summary>
        /// Перечисление типов платформ.
        /// </summary>
        public enum TargetPlatform
        {
            /// <summary>
            /// Платформа ПК.
            /// </summary>
            Desktop = 0,
            /// <summary>
            /// Мобильная платформа.
            /// </summary>
            Mobile = 1
        };

        /// <summary>
        /// Делегат обработки списка файлов сборок.
        /// </summary>
        /// <param name="asmList">Список файлов сборок.</param>
        delegate void ProcessAssembliesDelegate(List<string> asmList);

        #region Fields

        /// <summary>
        /// Секция подробного списка версий.
        /// </summary>
        static string AssembliesSection = "Assemblies";

        /// <summary>
        /// Полное имя секции подробного списка версий.
        /// </summary>
        static string AssembliesRootName = XmlIniFile.RootName + AssembliesSection;

        /// <summary>
        /// Имя секции расширенной информации.
        /// </summary>
        static string VersionDataSectionName = "Version_Data";

        /// <summary>
        /// Имя ключа контрольной суммы.
        /// </summary>
        static string CRCKeyName = "CRC";

        /// <summary>
        /// Имя ключа фильтров.
        /// </summary>
        static string FilterKeyName = "Filter";

        /// <summary>
        /// Имя ключа фильтров, из проверки.
        /// </summary>
        static string ExcludeFilterKeyName = "ExcludeFilter";

        /// <summary>
        /// Разделяющий символ списка строковых значений.
        /// </summary>
        static char FilterSeparator = ';';

        /// <summary>
        /// Имя версии по умолчанию для файла обновления на рабочем столе.
        /// </summary>
        public static string DefaultWin32FileName = "win32hotfix.vrs";

        /// <summary>
        /// Имя версии по умолчанию для файла обновления на мобильном устройстве.
        /// </summary>
        public static string DefaultWinCEFileName = "wincehotfix.vrs";

        /// <summary>
        /// Стандартное расширение файла версии.
        /// </summary>
        public static string DefaultExtention = ".vrs";

        /// <summary>
        /// Класс хранения данных версии.
        /// </summary>
        CryptXmlIniFile versionData;

        #endregion

        /// <summary>
        ///  Создает новий домен приложения для выполнения дальнейших операций.
        /// </summary>
        /// <returns>Инициализированный домен приложения.</returns>
        static AppDomain CreateDomain()
        {
            // The new domain gets the caller's base directory and evidence, so the Globals
            // assembly requested in GetAssembliesList resolves there. Assemblies loaded into it
            // are released when that method unloads the domain.
            AppDomainSetup setup = new AppDomainSetup();
            setup.LoaderOptimization = LoaderOptimization.NotSpecified;
            setup.ApplicationBase = AppDomain.CurrentDomain.BaseDirectory;
            setup.ApplicationName = "VersionChecker Application";

            return AppDomain.CreateDomain("Version Checker", AppDomain.CurrentDomain.Evidence, setup);
        }

        /// <summary>
        /// Получает список файлов сборок.
        /// </summary>
        /// <param name="searchPattern">Поисковой шаблон файлов.</param>
        /// <param name="directory">Папка, в которой осуществляется поиск.</param>
        /// <returns>Список найденых файлов в самой папке.</returns>
        static List<string> GetAssemblyList(string searchPattern, string directory)
        {
            // Only the folder itself is searched, not its subfolders. A folder with no matches
            // yields an empty list.
            var files = Directory.GetFiles(directory, searchPattern, SearchOption.TopDirectoryOnly);

            return new List<string>(files);
        }

        /// <summary>
        /// Получает список файлов согласно заданным фильтрам.
        /// </summary>
        /// <param name="folder">Папка.</param>
        /// <param name="additionalFormats">Форматы файлов.</param>
        /// <param name="excludeFilter">Список файлов для исключения из проверки.</param>
        /// <returns>Список имен файлов и валидных номеров версии.</returns>
        IDictionary<string, string> GetAssembliesList(string folder, IEnumerable<string> additionalFormats, IEnumerable<string> excludeFilter)
        {
            if (string.IsNullOrEmpty(folder))
            {
                throw new ArgumentNullException("folder");
            }

            if (!Directory.Exists(folder))
            {
                throw new VersionCheckerException(CultureStrings.FolderNotFound);
            }

            // Keys are bare file names without the path. Values are the version strings returned
            // by AssemblyVersionGetter.
            var result = new Dictionary<string, string>();

            var domain = CreateDomain();
            try
            {
                // The getter is created inside the new domain and used through a proxy, so the
                // files it inspects are loaded there rather than in the current domain.
                var asmVersionGetter = domain.CreateInstanceAndUnwrap("Globals", "QuaneRen.Globals.VersionChecker.AssemblyVersionGetter") as AssemblyVersionGetter;

                ProcessAssembliesDelegate processAssemblies = delegate(List<string> asmNameList)
                {
                    foreach (var fileName in asmNameList)
                    {
                        if (!ContainsAssembly(fileName, excludeFilter))
                        {
                            var fi = new FileInfo(fileName);

                            // A file name already present aborts the scan, for example one matched
                            // both by *.dll and by an additional format. That exception is then
                            // wrapped again, with the same message, by the catch below.
                            if (result.ContainsKey(fi.Name))
                            {
                                throw new VersionCheckerException(string.Format(CultureStrings.AssemblyAlredyAdded, fi.Name));
                            }

                            try
                            {
                                // Files for which the getter throws VersionCheckerException are
                                // skipped silently and never enter the result.
                                result.Add(fi.Name, asmVersionGetter.GetAssemblyVersion(fileName));
                            }
                            catch (VersionCheckerException)
                            {
                                // в папке существует файл с расширением .dll/.exe,
                                // но по факту он не является .net библиотекой
                                // -> его следует исключить из проверки
                            }
                        }
                    }
                };

                try
                {
                    // получаем стандартный список файлов сборок
                    processAssemblies(GetAssemblyList("*.dll", folder));
                    // The exe files are processed after the dll files and before the additional
                    // formats, all into the same dictionary, so a name may occur only once across
                    // all patterns.
                    processAssemblies(GetAssemblyList("*.exe", folder));

                    if (additionalFormats != null)
                    {
                        foreach (var format in additionalFormats)
                        {
                            processAssemblies(GetAssemblyList(format, folder));
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Every failure during the scan, file system errors included, reaches callers
                    // as VersionCheckerException. GetBuildData turns that exception into an empty
                    // result.
                    throw new VersionCheckerException(ex.Message, ex);
                }
            }
            finally
            {
                // Unloading runs even when the scan fails, so the temporary domain never outlives
                // the call.
                AppDomain.Unload(domain);
            }

            return result;
        }

        /// <summary>
        /// Проверяет находится ли библиотека в списке игнорируемых.
        /// </summary>
        /// <param name="assemblyName">Полное имя библиотеку.</param>
        /// <param name="excludeFilter">Список исключений.</param>
        /// <returns>
        /// <b>true</b> - если библиотека найдена в списке исключений;<br/>
        /// <b>false</b> - в противном случае.
        /// </returns>
        bool ContainsAssembly(string assemblyName, IEnumerable<string> excludeFilter)
        {
            // убираем путь до файла, чтобы получить чистое имя файла
            string[] strArray = assemblyName.Split(System.IO.Path.DirectorySeparatorChar);
            string unpathedName = assemblyName;

            if (strArray.Length > 0)
            {
                // Only the last path segment is compared, so an exclude entry must be a bare file
                // name.
                unpathedName = strArray[strArray.Length - 1];
            }

            foreach (var libraryName in excludeFilter)
            {
                // Names are compared ignoring case, and the first match ends the search.
                if (string.Compare(libraryName, unpathedName, true) == 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Сравнивает текущие номера версии файлов релиза с нужными.
        /// </summary>
        /// <param name="folder">Папка.</param>
        /// <param name="additionalFormats">Форматы файлов.</param>
        /// <param name="excludeFilter">Список файлов для исключения из проверки.</param>
        /// <returns>
        /// <b>true</b> - если версии отличаются;<br/>
        /// <b>false</b> - в противном случае.
        /// </returns>
        bool CheckAssembliesConsistency(string folder, IEnumerable<string> additionalFormats, IEnumerable<string> excludeFilter)
        {
            // Scan failures propagate as VersionCheckerException. An empty scan result is treated
            // as a wrong application folder and also throws.
            var assemblyList = GetAssembliesList(folder, additionalFormats, excludeFilter);

            if (assemblyList.Count == 0)
            {
                throw new VersionCheckerException(CultureStrings.WrongApplicationFolder);
            }

            // Stored versions are looked up under the Assemblies section by bare file name.
            versionData.RootSection = AssembliesRootName;

            bool changesFound = false;

            // проверяем на идентичность версий файлов
            foreach (var assemblyName in assemblyList.Keys)
            {
                var ver = versionData.ReadString(assemblyName, string.Empty);

                // A file found on disk but absent from the stored list is only logged as a warning
                // and does not count as a change. Stored entries missing from the folder are not
                // checked.
                if (string.IsNullOrEmpty(ver))
                {
                    Log.Write(string.Format(CultureStrings.SuspiciousFileFound, assemblyName, assemblyList[assemblyName]), Log.MessageType.Warning);
                    continue;
                }

                // Versions are compared as strings, ignoring case. Every mismatch is logged before
                // the method returns, so one call reports all changed files.
                if (string.Compare(assemblyList[assemblyName], ver, true) != 0)
                {
                    changesFound = true;
                    Log.Write(string.Format(CultureStrings.ChangedFilesFoubd, assemblyName, assemblyList[assemblyName], ver), Log.MessageType.Warning);
                }
            }

            return changesFound;
        }

        /// <summary>
        /// Добавляет информацию об обновлении в контекст текущего бида.
        /// </summary>
        /// <param name="folder">Папка.</param>
        /// <param name="additionalFormats">Форматы файлов.</param>
        /// <param name="excludeFilter">Список файлов для исключения из проверки.</param>
        /// <param name="hotFixInfo">Информация об обновлении текущего бида.</param>
        void SetCurrentBuildHotFixInfo(
            string folder, 
            IEnumerable<string> additionalFormats, 
            IEnumerable<string> excludeFilter, 
            HotFixInfo hotFixInfo)
        {
            if (hotFixInfo == null)
            {
                throw new ArgumentNullException("hotFixInfo");
            }

            // получаем текущий список версий приложения
            var assemblyList = GetAssembliesList(folder, additionalFormats, excludeFilter);

            if (assemblyList.Count == 0)
            {
                throw new VersionCheckerException(string.Format(CultureStrings.WrongApplicationFolder, folder));
            }

            versionData.RootSection = AssembliesRootName;

            foreach (var assembly in assemblyList.Keys)
            {
                // проверяем есть ли уже в файле сохраненная версия
                if (versionData.ElementExists(assembly))
                {
                    // SetBuildData clears the Assemblies section only once, before all folders are
                    // processed. So a file name that occurs in two of the folders hits this check
                    // and aborts the write.
                    throw new VersionCheckerException(string.Format(CultureStrings.AssemblyAlredyAdded, assembly));
                }

                versionData.WriteString(assembly, assemblyList[assembly]);
            }

            // HotFixInfo.Save runs once per folder with the same object, after that folder's
            // versions are written.
            hotFixInfo.Save(versionData);
        }

        /// <summary>
        /// Инициализирует экземпляр <see cref="VersionChecker"/>.
        /// </summary>
        /// <param name="versionDataStream">Поток, с файлом версии обновления.</param>
        public VersionChecker(Stream versionDataStream)
        {
            if (versionDataStream == null)
            {
                throw new ArgumentNullException("versionDataStream");
            }

            try
            {
                // A stream whose XML cannot be parsed is logged and replaced by an empty document.
                // Construction then succeeds, and GetBuildData later returns an empty HotFixInfo
                // because the Version_Data section is missing.
                versionData = new CryptXmlIniFile(versionDataStream);
            }
            catch (XmlException ex)
            {
                Log.Write(ex);
                Log.Write(CultureStrings.VersionFileMalformed, Log.MessageType.Error);

                versionData = new CryptXmlIniFile();
            }

            // This is set after either branch, so it applies to the fallback document too.
            versionData.DefaultCrypt = true;
        }

        /// <summary>
        /// Обновляет данные о хотфиксах.
        /// </summary>
        /// <param name="versionDataStream">Поток с данными.</param>
        public void UpdateVersionData(Stream versionDataStream)
        {
            if (versionDataStream == null)
            {
                throw new ArgumentNullException("versionDataStream");
            }

            // The stream is rewound before being read, so it must support seeking. Setting
            // Position on a non-seekable stream throws NotSupportedException.
            versionDataStream.Position = 0;
            versionData.UpdateFile(versionDataStream);
        }

        /// <summary>
        /// Возвращает актуальную информацию о версии информационной системы.
        /// </summary>
        /// <param name="folder">Папка для проверки версии.</param>
        /// <returns>Информация о версии информационной системы.</returns>
        public HotFixInfo GetBuildData(string folder)
        {
            if (string.IsNullOrEmpty(folder))
            {
                throw new ArgumentNullException("folder");
            }

            // Sections are listed from the root so the presence of Version_Data can be checked
            // before switching into it.
            versionData.RootSection = XmlIniFile.RootName;

            List<string> sectionNames = versionData.ReadSections();

            if (!sectionNames.Contains(VersionDataSectionName))
            {
                Log.Write(CultureStrings.VersionFileMalformed, Log.MessageType.Message);

                return new HotFixInfo();
            }

            versionData.RootSection = XmlIniFile.RootName + VersionDataSectionName;

            // A missing CRC key reads as an empty array, which is rejected below as a malformed
            // file.
            byte[] crc = versionData.ReadBinary(CRCKeyName, new byte[0]);
            string filters = versionData.ReadString(FilterKeyName, string.Empty);
            string excludeFilters = versionData.ReadString(ExcludeFilterKeyName, string.Empty);

            if (crc.Length == 0)
            {
                Log.Write(CultureStrings.VersionFileMalformed, Log.MessageType.Message);

                return new HotFixInfo();
            }

            // The CRC element is removed before hashing because SetBuildData computed its hash
            // with no CRC element present. The removal is not undone on the in-memory document.
            versionData.DeleteElement(CRCKeyName);

            MD5 md5 = MD5.Create();
            // The hash covers the whole document text converted with Encoding.Default, matching
            // how SetBuildData produced it. Any change to that text changes the hash.
            byte[] hash = md5.ComputeHash(Encoding.Default.GetBytes(versionData.Data));

            if (crc.Length != hash.Length)
            {
                Log.Write(CultureStrings.VersionFileMalformed, Log.MessageType.Message);

                return new HotFixInfo();
            }

            // The bytes are compared one by one, and the first difference rejects the file as
            // malformed.
            for (int i = 0; i < crc.Length; i++)
            {
                if (crc[i] != hash[i])
                {
                    Log.Write(CultureStrings.VersionFileMalformed, Log.MessageType.Message);

                    return new HotFixInfo();
                }
            }

            // Splitting an empty filter string yields one empty element, so an empty string
            // becomes an empty list after the loop below.
            var additionalFormats = new List<string>(filters.Split(FilterSeparator));

            // Iterating from the end lets RemoveAt drop entries without shifting the ones still to
            // be visited. For ";*.config;" the list ["", "*.config", ""] becomes ["*.config"].
            for (int i = additionalFormats.Count - 1; i >= 0; i--)
            {
                if (string.IsNullOrEmpty(additionalFormats[i]))
                {
                    additionalFormats.RemoveAt(i);
                }
            }

            var excludeFilter = new List<string>(excludeFilters.Split(FilterSeparator));

            for (int i = excludeFilter.Count - 1; i >= 0; i--)
            {
                if (string.IsNullOrEmpty(excludeFilter[i]))
                {
                    excludeFilter.RemoveAt(i);
                }
            }

            try
            {
                // A true result means at least one version differs, and the caller then gets an
                // empty HotFixInfo instead of the stored one.
                if (CheckAssembliesConsistency(folder, additionalFormats, excludeFilter))
                {
                    return new HotFixInfo();
                }
            }
            catch (VersionCheckerException ex)
            {
                // Scan errors are logged as warnings and, like a version mismatch, produce an
                // empty HotFixInfo.
                Log.Write(ex.Message, Log.MessageType.Warning);

                return new HotFixInfo();
            }

            var result = new HotFixInfo();
            // The stored HotFixInfo is loaded only after the CRC and every found version have
            // matched.
            result.Load(versionData);

            return result;
        }

        /// <summary>
        /// Записывает номера сборок и версий папке.
        /// </summary>
        /// <param name="folders">Папки.</param>
        /// <param name="buildData">Информация об обновлении бида.</param>
        /// <param name="additionalFormats">Форматы файлов.</param>
        /// <param name="excludeFilter">Список файлов для исключения из проверки.</param>
        public void SetBuildData(string[] folders, HotFixInfo buildData, string[] additionalFormats, string[] excludeFilter)
        {
            if (folders == null)
            {
                throw new ArgumentNullException("folders");
            }

            if (folders.Length == 0)
            {
                throw new ArgumentOutOfRangeException("folders");
            }

            if (buildData == null)
            {
                throw new ArgumentNullException("buildData");
            }

            // Null filter arrays become empty, so the joins below write empty strings.
            if (additionalFormats == null)
            {
                additionalFormats = new string[0];
            }

            if (excludeFilter == null)
            {
                excludeFilter = new string[0];
            }

            versionData.RootSection = XmlIniFile.RootName;
            // The previous Assemblies section is removed first, so entries from an earlier run do
            // not trip the already-added check in SetCurrentBuildHotFixInfo.
            versionData.DeleteElement(AssembliesSection);

            try
            {
                foreach (var folder in folders)
                {
                    SetCurrentBuildHotFixInfo(folder, additionalFormats, excludeFilter, buildData);
                }
            }
            catch (VersionCheckerException ex)
            {
                Log.Write(ex.Message, Log.MessageType.Warning);

                // The exception is logged and rethrown unchanged. At that point the Assemblies
                // section may already hold entries from folders processed before the failure.
                throw;
            }

            // Version_Data is rebuilt from scratch, which drops the old filters and CRC.
            if (versionData.ElementExists(VersionDataSectionName))
            {
                versionData.DeleteElement(VersionDataSectionName);
            }

            versionData.RootSection = XmlIniFile.RootName + VersionDataSectionName;

            var filter = new StringBuilder();

            // Entries are joined with FilterSeparator and no trailing separator, so ["*.config",
            // "*.xml"] becomes "*.config;*.xml", which GetBuildData splits back.
            for (int i = 0; i < additionalFormats.Length; i++)
            {
                filter.Append(additionalFormats[i]);

                if (i < additionalFormats.Length - 1)
                {
                    filter.Append(FilterSeparator);
                }
            }

            versionData.WriteString(FilterKeyName, filter.ToString());

            filter = new StringBuilder();

            for (int i = 0; i < excludeFilter.Length; i++)
            {
                filter.Append(excludeFilter[i]);

                if (i < excludeFilter.Length - 1)
                {
                    filter.Append(FilterSeparator);
                }
            }

            versionData.WriteString(ExcludeFilterKeyName, filter.ToString());

            // The CRC key is removed before hashing, so the stored hash describes the document
            // without it. GetBuildData recreates that same state before recomputing the hash.
            versionData.DeleteElement(CRCKeyName);

            MD5 md5 = MD5.Create();
            byte[] hash = md5.ComputeHash(Encoding.Default.GetBytes(versionData.Data));

            // The CRC is written last, so any later change to versionData makes the check in
            // GetBuildData fail.
            versionData.WriteBinary(CRCKeyName, hash);
        }
    }
}
