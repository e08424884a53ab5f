/*
 * Holds the version checker's settings: the last checked folder and lists of include and exclude
 * file filters. They are persisted in VersionCreator.xml inside a settings folder. Load reads that
 * file through XmlIniFile, or starts from an empty document when the file does not exist. Save
 * writes a fresh document with each filter stored under a numbered Key_ entry in its own section.
 * The lists are exposed directly, so callers edit them in place before calling Save.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace QuaneRen.Globals.VersionChecker
{
    /// <summary>
    /// Класс настроек сервиса проверки версии.
    /// </summary>
    public sealed class VersionCheckerSettings
    {
        #region Fields

        /// <summary>
        /// Папка последних проверок.
        /// </summary>
        string lastFolder;

        /// <summary>
        /// Фильтры для проверрки.
        /// </summary>
        List<string> filters;

        /// <summary>
        /// Фильтры для исключения из проверки.
        /// </summary>
        List<string> excludeFilters;

        /// <summary>
        /// Текущая рабочая директория.
        /// </summary>
        string folder;
        
        /// <summary>
        /// Имя файла с данными.
        /// </summary>
        const string DataFileName = "VersionCreator.xml";
        
        /// <summary>
        /// Имя ключа для записи/чтения папки последних проверок.
        /// </summary>
        const string FolderKey = "Folder";
        
        /// <summary>
        /// Путь к секции фильтров для проверрки.
        /// </summary>
        const string FilterSection = "Filters";

        /// <summary>
        /// Путь секции фильтров для исключения из проверки.
        /// </summary>
        const string ExcludeFilterSection = "ExcludeFilters";
        
        #endregion

        /// <summary>
        /// Инициализирует новый экземпляр класса.
        /// </summary>
        /// <param name="settingsFolder">Папка с настройками.</param>
        public VersionCheckerSettings(string settingsFolder)
        {
            if (settingsFolder == null)
            {
                throw new ArgumentNullException("settingsFolder");
            }

            if (!Directory.Exists(settingsFolder))
            {
                // If the settings folder does not exist, the prefix stays empty, and the data file
                // is then resolved relative to the current working directory.
                folder = string.Empty;
            }
            else
            {
                // A trailing separator is ensured so the file name can be appended by plain
                // concatenation.
                folder = settingsFolder.EndsWith(Path.DirectorySeparatorChar.ToString()) ?
                    settingsFolder : settingsFolder + Path.DirectorySeparatorChar;
            }
            
            lastFolder = string.Empty;
            filters = new List<string>();
            excludeFilters = new List<string>();
        }

        /// <summary>
        /// Последняя папка для проверки.
        /// </summary>
        public string Folder
        {
            get
            {
                return lastFolder;
            }

            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }

                if (value == lastFolder)
                {
                    return;
                }

                lastFolder = value;
            }
        }

        /// <summary>
        /// Фильтр файлов для проверки.
        /// </summary>
        public List<string> Filters
        {
            get
            {
                // The same list instance is returned each time, so a caller's additions are
                // exactly what Save writes.
                return filters;
            }
        }

        /// <summary>
        /// Фильтр файлов для исключения из проверки.
        /// </summary>
        public List<string> ExcludeFilters
        {
            get
            {
                return excludeFilters;
            }
        }

        /// <summary>
        /// Загружает сохраненные настройки.
        /// </summary>
        public void Load()
        {
            XmlIniFile ini;

            if (File.Exists(folder + DataFileName))
            {
                // Загружаем данные из файла
                using (FileStream stream = new FileStream(folder + DataFileName, FileMode.Open))
                {
                    ini = new XmlIniFile(stream);
                }
            }
            else
            {
                ini = new XmlIniFile();
            }

            lastFolder = ini.ReadString(FolderKey, string.Empty);

            ini.RootSection = XmlIniFile.RootName + FilterSection;
            // AddRange appends to whatever the lists already contain rather than replacing it.
            this.filters.AddRange(ini.ReadKeyValues());

            ini.RootSection = XmlIniFile.RootName + ExcludeFilterSection;
            this.excludeFilters.AddRange(ini.ReadKeyValues());
        }

        /// <summary>
        /// Сохраняет настройки.
        /// </summary>
        public void Save()
        {
            XmlIniFile ini = new XmlIniFile();

            ini.RootSection = XmlIniFile.RootName;
            ini.WriteString(FolderKey, lastFolder);

            ini.RootSection = XmlIniFile.RootName + FilterSection;
            for (int i = 0; i < filters.Count; i++)
            {
                // Keys are numbered Key_0, Key_1 and so on in list order. Load reads the values
                // back through ReadKeyValues.
                ini.WriteString("Key_" + i.ToString(), filters[i].ToString());
            }

            ini.RootSection = XmlIniFile.RootName + ExcludeFilterSection;
            for (int i = 0; i < excludeFilters.Count; i++)
            {
                ini.WriteString("Key_" + i.ToString(), excludeFilters[i].ToString());
            }

            // сохраняем настройки в файл
            using (FileStream writestream = new FileStream(folder + DataFileName, FileMode.OpenOrCreate))
            {
                // FileMode.OpenOrCreate opens an existing file without truncating it, or creates a
                // new one, before UpdateFile writes the document into the stream.
                ini.UpdateFile(writestream);
            }
        }
    }
}
