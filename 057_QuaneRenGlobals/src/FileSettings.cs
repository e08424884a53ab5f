/*
 * Keeps process-wide settings as rows of parameter, value, crypt flag and description in a
 * single-table DataSet. Init loads it from an XML file once, and it is rewritten in full after
 * every SetParameter. All state is static and every accessor locks the shared guard object. Init
 * must run first, because before it settings is null and lookups fail. Values flagged for
 * encryption are stored in Crypt's hex form through one shared Crypt instance and decrypted on
 * read according to each row's Crypt column.
 */
using System;
using System.Data;
using System.IO;

namespace QuaneRen.Globals
{
	public class FileSettings
	{
		/// <summary>
		/// Member names become column names through ToString, so renaming a member changes the
		/// column name and the element name written to the file.
		/// </summary>
		private enum Columns
		{ 
			Parameter,
			Value,
			Crypt,
			Description
		}

		private const string datasetName = "SettingsDataset";
		private const string tableName = "Settings";

        private static DataSet settings = null;
        /// <summary>
        /// One Crypt instance serves every call, and it is used only inside the guard lock.
        /// </summary>
        private static Crypt crypter = new Crypt();
        private static string fileName = "";

        private static readonly object guard = new object();

		/// <summary>
		/// The Synchronized attribute also locks on the FileSettings type for the whole call, on
		/// top of the guard lock below.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public static void Init(string initString)
		{
            lock (guard)
            {
                if (IsInitialized)
                {
                    // A second Init is refused, so the file path cannot change once set.
                    throw new SettingsException(CultureStrings.SettingsAlreadyInitialized);
                }

                settings = CreateSettingsDataSet();

                if (initString == null || initString == "")
                {
                    throw new ArgumentException("initString");
                }
                fileName = initString;

                if (IsSettingsExist())
                {
                    // When the file does not exist yet, the table stays empty and the first
                    // SetParameter creates the file.
                    settings.ReadXml(initString);
                }
            }
		}

		/// <summary>
		/// Reports only whether the DataSet exists, not whether the file exists.
		/// </summary>
		public static bool IsInitialized
		{
            get
            {
                lock (guard)
                {
                    return settings != null ? true : false;
                }
            }
		}

        #region Public Interface

        /// <summary>
        /// Пишет в конфигурационный файл
        /// </summary>
        /// <param name="parameter">ключ</param>
        /// <param name="value">значение</param>
        public static void SetParameter(string parameter, string value)
        {
            // The overloads with fewer arguments store the value unencrypted with an empty
            // description.
            SetParameter(parameter, value, false, "");
        }

        /// <summary>
        /// Пишет в конфигурационный файл
        /// </summary>
        /// <param name="parameter">ключ</param>
        /// <param name="value">значение</param>
        public static void SetParameter(string parameter, string value, bool crypt)
        {
            SetParameter(parameter, value, crypt, "");
        }

        /// <summary>
        /// Пишет в конфигурационный файл
        /// </summary>
        /// <param name="parameter">ключ</param>
        /// <param name="value">значение</param>
        public static void SetParameter(string parameter, string value, bool crypt, string description)
        {
            lock (guard)
            {
                if (parameter == null || parameter == "")
                {
                    throw new ArgumentException("parameter");
                }

                // Find searches by the primary key set in CreateSettingsDataSet. With the
                // DataSet's default CaseSensitive = false, names that differ only in letter case
                // address the same row.
                DataRow row = settings.Tables[tableName].Rows.Find(parameter);

                if (row == null)
                {
                    //Нужно добавить запись
                    row = settings.Tables[tableName].NewRow();
                    row[Columns.Parameter.ToString()] = parameter;
                    settings.Tables[tableName].Rows.Add(row);
                }

                // Every column is overwritten, so a shorter overload that omits the description
                // clears an existing one to an empty string.
                row[Columns.Parameter.ToString()] = parameter;
                // Encrypted values are stored as Crypt's hyphenated hex text, and the Crypt column
                // records which form the row holds.
                row[Columns.Value.ToString()] = crypt ? crypter.CryptValue(value) : value;
                row[Columns.Crypt.ToString()] = crypt;
                row[Columns.Description.ToString()] = description;

                row.EndEdit();

                // The whole DataSet is written back on every call, so each change reaches disk
                // before the method returns. A write error reaches the caller after the row has
                // already changed in memory.
                settings.WriteXml(fileName);
            }
        }

        /// <summary>
        /// Пишет в конфигурационный файл
        /// </summary>
        /// <param name="parameter">ключ</param>
        /// <param name="value">значение</param>
        public static void SetParameter(string parameter, int value)
        {
            SetParameter(parameter, value, false, "");
        }

        /// <summary>
        /// Пишет в конфигурационный файл
        /// </summary>
        /// <param name="parameter">ключ</param>
        /// <param name="value">значение</param>
        public static void SetParameter(string parameter, int value, bool crypt)
        {
            SetParameter(parameter, value, crypt, "");
        }

        /// <summary>
        /// Пишет в конфигурационный файл
        /// </summary>
        /// <param name="parameter">ключ</param>
        /// <param name="value">значение</param>
        public static void SetParameter(string parameter, int value, bool crypt, string description)
        {
            // Integers are stored as their ToString text and parsed back by GetInt.
            SetParameter(parameter, value.ToString(), crypt, description);
        }

        /// <summary>
        /// Читает из конфигурационного файла
        /// Может вызвать исключение
        /// </summary>
        /// <param name="parameter">ключ</param>
        /// <returns>значение</returns>
        public static string GetString(string parameter)
        {
            lock (guard)
            {
                if (parameter == null || parameter == "")
                {
                    throw new ArgumentException("parameter");
                }

                DataRow row = settings.Tables[tableName].Rows.Find(parameter);

                if (row == null)
                {
                    // Unlike the two-argument overload, a missing parameter is an error here.
                    throw new SettingsException(string.Format(CultureStrings.SettingsParamNotFound, parameter));
                }

                if (!IsRowCrypted(row))
                {
                    return Convert.ToString(row[Columns.Value.ToString()]);
                }
                else
                {
                    return crypter.UncryptValue(Convert.ToString(row[Columns.Value.ToString()]));
                }
            }
        }

        /// <summary>
        /// Читает из конфигурационного файла
        /// </summary>
        /// <param name="parameter">ключ</param>
        /// <param name="defaultValue">значение по умолчанию</param>
        /// <returns>значение</returns>
        public static string GetString(string parameter, string defaultValue)
        {
            lock (guard)
            {
                if (parameter == null || parameter == "")
                {
                    throw new ArgumentException("parameter");
                }

                DataRow row = settings.Tables[tableName].Rows.Find(parameter);

                if (row == null)
                {
                    // Only a missing row yields the default, so a stored value that fails to
                    // decrypt still throws.
                    return defaultValue;
                }

                if (!IsRowCrypted(row))
                {
                    return Convert.ToString(row[Columns.Value.ToString()]);
                }
                else
                {
                    return crypter.UncryptValue(Convert.ToString(row[Columns.Value.ToString()]));
                }
            }
        }

        /// <summary>
        /// Читает из конфигурационного файла
        /// Может вызвать исключение
        /// </summary>
        /// <param name="parameter">ключ</param>
        /// <returns>значение</returns>
        public static int GetInt(string parameter)
        {
            lock (guard)
            {
                if (parameter == null || parameter == "")
                {
                    throw new ArgumentException("parameter");
                }

                DataRow row = settings.Tables[tableName].Rows.Find(parameter);

                if (row == null)
                {
                    throw new SettingsException(string.Format(CultureStrings.SettingsParamNotFound, parameter));
                }

                if (!IsRowCrypted(row))
                {
                    // int.Parse throws FormatException when the stored text is not an integer, for
                    // example a value written through a string overload.
                    return int.Parse(row[Columns.Value.ToString()].ToString());
                }
                else
                {
                    return int.Parse(crypter.UncryptValue(row[Columns.Value.ToString()].ToString()));
                }
            }
        }

        /// <summary>
        /// Читает из конфигурационного файла
        /// </summary>
        /// <param name="parameter">ключ</param>
        /// <param name="defaultValue">значение по умолчанию</param>
        /// <returns>значение</returns>
        public static int GetInt(string parameter, int defaultValue)
        {
            lock (guard)
            {
                if (parameter == null || parameter == "")
                {
                    throw new ArgumentException("parameter");
                }

                DataRow row = settings.Tables[tableName].Rows.Find(parameter);

                if (row == null)
                {
                    // As in GetString, the default covers only a missing row, and a non-numeric
                    // value still throws FormatException.
                    return defaultValue;
                }

                if (!IsRowCrypted(row))
                {
                    return int.Parse(row[Columns.Value.ToString()].ToString());
                }
                else
                {
                    return int.Parse(crypter.UncryptValue(row[Columns.Value.ToString()].ToString()));
                }
            }
        }

        /// <summary>
        /// Возвращает описание параметра
        /// </summary>
        /// <param name="parameter">ключ</param>
        /// <returns>описание параметра или пустая строка, если параметр не найден</returns>
        public static string GetDescription(string parameter)
        {
            lock (guard)
            {
                if (parameter == null || parameter == "")
                {
                    throw new ArgumentException("parameter");
                }

                //Ищем значение
                DataRow row = settings.Tables[tableName].Rows.Find(parameter);

                if (row == null)
                {
                    return "";
                }
                else
                {
                    // Descriptions are stored as given and never decrypted.
                    return Convert.ToString(row[Columns.Description.ToString()]);
                }
            }
        }

        /// <summary>
        /// Выясняет, задан ли параметр в конфигурационном файле
        /// </summary>
        /// <returns>true, - если значение существует</returns>
        public static bool IsParameterExist(string parameter)
        {
            lock (guard)
            {
                if (parameter == null || parameter == "")
                {
                    throw new ArgumentException("parameter");
                }

                DataRow row = settings.Tables[tableName].Rows.Find(parameter);

                return row != null ? true : false;
            }
        }

        /// <summary>
        /// Выясняет, задан ли файл конфигурации
        /// </summary>
        /// <returns>true, если файл конфигурации существует</returns>
        public static bool IsSettingsExist()
        {
            // Checks the disk directly, so the result reflects files created or removed outside
            // this class.
            return File.Exists(fileName);
        }

        public static string SettingsPath
        {
            get
            {
                return fileName;
            }
        }

        #endregion
        
        #region Private methods
        
        private static bool IsRowCrypted(DataRow row)
		{
			// A row loaded without a Crypt value holds DBNull and counts as plain text, and only a
			// stored true marks the value as encrypted.
			return row[FileSettings.Columns.Crypt.ToString()] == DBNull.Value || !Convert.ToBoolean(row[FileSettings.Columns.Crypt.ToString()]) ? false : true;
		}

		/// <summary>
		/// Создает конфигурационный датасет
		/// </summary>
		/// <returns>Сконфигурированный датасет</returns>
		private static DataSet CreateSettingsDataSet()
		{
			// The DataSet and table names become the XML element names written by WriteXml, which
			// lets ReadXml in Init map a saved file back into this table.
			DataSet retValue = new DataSet(datasetName); 
			DataTable dt = new DataTable(tableName); 
			DataColumn keyColumn = new DataColumn(FileSettings.Columns.Parameter.ToString(), typeof(string));

            dt.Columns.Add(keyColumn);
            dt.Columns.Add(FileSettings.Columns.Value.ToString(), typeof(string));
			dt.Columns.Add(FileSettings.Columns.Crypt.ToString(), typeof(bool));
			dt.Columns.Add(FileSettings.Columns.Description.ToString(), typeof(string));
            // Making Parameter the primary key enables Rows.Find and rejects duplicate parameter
            // names when rows are added or loaded.
            dt.PrimaryKey = new DataColumn[] { keyColumn };
			retValue.Tables.Add(dt);

			// Sets the XML namespace on written files, and Init reads them into a DataSet that
			// carries the same namespace.
			retValue.Namespace = "http://tempuri.org/SettingsDataset.xsd";

			return retValue;
        }

        #endregion
    }	 // end FileSettings
} // end QuaneRen.Globals
