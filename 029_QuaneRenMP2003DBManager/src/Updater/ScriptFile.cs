/*
 * Keeps database update scripts, schema-conversion scripts and an optional mask in an XML file
 * backed by a typed ScriptDataset. Script and mask text is stored through the shared Crypt
 * instance and read back through its inverse. A caller opens an existing file with Open, read-only
 * or writable, or first makes an empty one with the static CreateFile. Every query checks that the
 * file is open, and every change also checks that it is writable. Each change edits the in-memory
 * dataset and then rewrites the whole file with WriteXml.
 */
using System;
using System.IO;
using System.Xml;
using System.Text;
using System.Data;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Mask;
using QuaneRen.Globals;

namespace QuaneRen.MP2003.DBManager.Updater
{
    #region public type ScriptUpdateKey
    /// <summary>
    /// Key of an update script; rows store each field as its ToString text, so the version "2" and
    /// "2.0" are the same key because both format as "2.0".
    /// </summary>
    public struct ScriptUpdateKey
    {
        public DBType dbType;
        public BaseVersion dbVersion;
        public SystemType systemType;
    }
    #endregion

    #region public type ScriptUpdateVal
    /// <summary>
    /// Result of an update-script lookup, carrying the decrypted script text and its kind.
    /// </summary>
    public struct ScriptUpdateVal
    {
        public DBType dbType;
        public BaseVersion dbVersion;
        public SystemType systemType;
        public string script;
        public ScriptType scriptType;
    }
    #endregion

    #region public type ScriptSchemaKey
    /// <summary>
    /// Key of a schema-conversion script; scriptOrder is kept as a number, and the other two fields
    /// as enum text.
    /// </summary>
    public struct ScriptSchemaKey
    {
        public DBType dbType;
        public int scriptOrder;
        public SystemType systemType;
    }
    #endregion

    #region public type ScriptSchemaVal
    public struct ScriptSchemaVal
    {
        public DBType dbType;
        public int scriptOrder;
        public SystemType systemType;
        public string script;

    }
    #endregion

    #region public enum ScriptTargetType
    public enum ScriptTargetType
    {
        DBCreate, DBUpdate
    }
    #endregion 

    #region public enum ScriptType
    /// <summary>
    /// Stored in a row by name ("SQLScript" or "DLLScript") and parsed back ignoring case.
    /// </summary>
    public enum ScriptType
    {
        SQLScript = 1, DLLScript = 2
    }
    #endregion

    #region ScriptFile
    public class ScriptFile
    {
        /// <summary>
        /// A single static Crypt instance, shared by every ScriptFile, encrypts on write and
        /// decrypts on read.
        /// </summary>
        private static Crypt crypter = new Crypt();
        /// <summary>
        /// Default is the only value; its name is written into the maskType column of the mask row.
        /// </summary>
        private enum MaskType
        {
            Default = 1
        }

        #region private new vars

        /// <summary>
        /// A null value means the file is closed; IsOpened tests exactly this, and Close sets it
        /// back to null.
        /// </summary>
        private ScriptDataset dbDataset;
        private string fileName;
        /// <summary>
        /// This keeps the value from the last Open; Close resets neither it nor fileName.
        /// </summary>
        private bool isReadOnly = true;
        #endregion

        #region public new constructor/destructors
        public ScriptFile()
        {
        }

        public ScriptFile(string name, bool readOnly)
        {
            Open(name, readOnly);
        }
        #endregion

        #region public new methods

        /// <summary>
        /// Открытие файла c описанием конфигурации
        /// </summary>
        /// <param name="name">Имя файла</param>
        /// <param name="readOnly">Readonly</param>
        public void Open(string name, bool readOnly)
        {
            // Opening twice throws, so Close must come first; a missing file throws IOException
            // with the name in the message.
            if (IsOpened)
                throw new IOException(CultureStrings.FileAlreadyOpen);
            if (!File.Exists(name))
                throw new IOException(string.Format(CultureStrings.FileNotFound, name));
            ScriptDataset dataset = new ScriptDataset();
            // ReadXml runs before dbDataset, isReadOnly and fileName are set; if it throws, the
            // instance stays closed.
            dataset.ReadXml(name);
            this.dbDataset = dataset;
            this.isReadOnly = readOnly;
            fileName = name;
        }

        /// <summary>
        /// Создание файла как пустого dataset'a c описанием конфигурации
        /// </summary>
        /// <param name="name">Имя файла</param>
        public static void CreateFile(string name)
        {
            // Writes an empty dataset, replacing any existing file of that name; it does not open
            // the file, so Open must follow before editing.
            ScriptDataset dataSet = new ScriptDataset();
            dataSet.WriteXml(name);
        }

        /// <summary>
        /// Закрыть файл с конфигурацией
        /// </summary>
        public void Close()
        {
            if (!IsOpened)
                return;
            // Nothing is written here, because every change has already been saved by its own
            // WriteXml.
            dbDataset = null;
        }

        /// <summary>
        /// Добавить скрипт/dll обновления устройства СУБД
        /// </summary>
        /// <param name="key"></param>
        /// <param name="script"></param>
        /// <param name="scriptType"></param>
        public void AddScript(ScriptUpdateKey key, string script, ScriptType scriptType)
        {
            CheckIsOpened();
            CheckIsReadonly();
            // dublicate key protection
            ScriptDataset.DBScriptsRow itemRow = Find(key);
            if (itemRow == null)
            {
                itemRow = dbDataset.DBScripts.NewDBScriptsRow();
                itemRow.dbType = key.dbType.ToString();
                itemRow.dbVersion = key.dbVersion.ToString();
                itemRow.systemType = key.systemType.ToString();
                itemRow.Script = "";
                dbDataset.DBScripts.AddDBScriptsRow(itemRow);
            }
            // The stored text is always encrypted, for new and reused rows alike, and the whole
            // dataset is then written to the file.
            itemRow.Script = crypter.CryptValue(script);
            itemRow.scriptType = scriptType.ToString();
            itemRow.EndEdit();
            dbDataset.WriteXml(fileName);
        }

        /// <summary>
        /// Добавить Add SQL для преобразования схемы данных
        /// </summary>
        /// <param name="key"></param>
        /// <param name="script"></param>
        public void AddScript(ScriptSchemaKey key, string script)
        {
            CheckIsOpened();
            CheckIsReadonly();
            // dublicate key protection
            ScriptDataset.DBSchemaScriptRow itemRow = Find(key);
            if (itemRow == null)
            {
                itemRow = dbDataset.DBSchemaScript.NewDBSchemaScriptRow();
                itemRow.dbType = key.dbType.ToString();
                itemRow.scriptOrder = key.scriptOrder;
                itemRow.systemType = key.systemType.ToString();
                itemRow.script = "";
                dbDataset.DBSchemaScript.AddDBSchemaScriptRow(itemRow);
            }
            itemRow.script = crypter.CryptValue(script);
            itemRow.EndEdit();
            dbDataset.WriteXml(fileName);
        }

        /// <summary>
        /// Прверяет можно ли сделать обновление с определнной версии
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public bool HasKey(ScriptUpdateKey key)
        {
            // This needs only an open file, so it also works in read-only mode.
            CheckIsOpened();
            ScriptDataset.DBScriptsRow itemRow = Find(key);
            return itemRow != null;
        }

        /// <summary>
        /// Проверяет преобразование схемы данных
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public bool HasKey(ScriptSchemaKey key)
        {
            CheckIsOpened();
            ScriptDataset.DBSchemaScriptRow itemRow = Find(key);
            return itemRow != null;
        }

        /// <summary>
        /// Получить скрипт/dll обновления устройства СУБД
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public ScriptUpdateVal GetScript(ScriptUpdateKey key)
        {
            CheckIsOpened();
            ScriptDataset.DBScriptsRow itemRow = Find(key);
            if (itemRow == null)
            {
                // A missing key is an error here, unlike HasKey; the message names the system
                // type, database type and version.
                string str = string.Format(CultureStrings.UpdateScriptItemNotFound,
                    key.systemType.ToString(), key.dbType, key.dbVersion);
                throw new ArgumentException(str);
            }
            ScriptUpdateVal result = new ScriptUpdateVal();
            result.dbType = key.dbType;
            result.dbVersion = key.dbVersion;
            result.systemType = key.systemType;
            result.script = crypter.UncryptValue(itemRow.Script);
            // Case is ignored, and a name that matches no ScriptType makes Enum.Parse throw
            // ArgumentException.
            result.scriptType = (ScriptType)Enum.Parse(typeof(ScriptType), itemRow.scriptType, true);
            return result;
        }

        /// <summary>
        /// Получить SQL скрипт для выполнения преобразования схемы данных
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public ScriptSchemaVal GetScript(ScriptSchemaKey key)
        {
            CheckIsOpened();
            ScriptDataset.DBSchemaScriptRow itemRow = Find(key);
            if (itemRow == null)
            {
                string str = string.Format(CultureStrings.SchemaScriptItemNotFound,
                    key.systemType.ToString(), key.dbType, key.scriptOrder);
                throw new ArgumentException(str);
            }
            ScriptSchemaVal result = new ScriptSchemaVal();
            result.dbType = key.dbType;
            result.scriptOrder = key.scriptOrder;
            result.systemType = key.systemType;
            result.script = crypter.UncryptValue(itemRow.script);
            return result;
        }

        /// <summary>
        /// Получить все скрипты/dll обновления устройства СУБД
        /// </summary>
        /// <returns></returns>
        public ScriptUpdateVal[] GetScriptUpdateList()
        {
            CheckIsOpened();
            // Returns one entry per row, in table order. The enum text is parsed back ignoring
            // case, and the version goes through BaseVersion, which throws FormatException on bad
            // text.
            ScriptUpdateVal[] result = new ScriptUpdateVal[dbDataset.DBScripts.Count];
            for (int i = 0; i < result.Length; i++)
            {
                ScriptDataset.DBScriptsRow itemRow = dbDataset.DBScripts[i];
                result[i] = new ScriptUpdateVal();
                result[i].dbType = (DBType)(Enum.Parse(typeof(DBType), itemRow.dbType, true));
                result[i].dbVersion = new BaseVersion(itemRow.dbVersion);
                result[i].systemType = (SystemType)(Enum.Parse(typeof(SystemType), itemRow.systemType, true));
                result[i].script = crypter.UncryptValue(itemRow.Script);
                result[i].scriptType = (ScriptType)(Enum.Parse(typeof(ScriptType), itemRow.scriptType, true));
            }
            return result;
        }

        /// <summary>
        /// Получить все SQL скрипты для выполнения преобразования схемы данных
        /// </summary>
        /// <returns></returns>
        public ScriptSchemaVal[] GetScriptSchemaList()
        {
            CheckIsOpened();
            ScriptSchemaVal[] result = new ScriptSchemaVal[dbDataset.DBSchemaScript.Count];
            for (int i = 0; i < result.Length; i++)
            {
                ScriptDataset.DBSchemaScriptRow itemRow = dbDataset.DBSchemaScript[i];
                result[i] = new ScriptSchemaVal();
                result[i].dbType = (DBType)(Enum.Parse(typeof(DBType), itemRow.dbType, true));
                result[i].scriptOrder = itemRow.scriptOrder;
                result[i].systemType = (SystemType)(Enum.Parse(typeof(SystemType), itemRow.systemType, true));
                result[i].script = crypter.UncryptValue(itemRow.script);
            }
            return result;
        }

        /// <summary>
        /// Получить SQL скрипты/dll обновления устройства СУБД
        /// </summary>
        /// <param name="sysType"></param>
        /// <param name="dbType"></param>
        /// <returns></returns>
        public ScriptUpdateVal[] GetScriptUpdateList(SystemType sysType, DBType dbType)
        {
            CheckIsOpened();
            int count = 0;
            // Runs two passes: the first counts matches to size the array exactly, and the second
            // fills it in table order. Matching is an exact, case-sensitive comparison with the
            // enum's ToString text; rows written by AddScript use that same text.
            foreach (ScriptDataset.DBScriptsRow itemRow in dbDataset.DBScripts)
                if (itemRow.dbType == dbType.ToString()
                    && itemRow.systemType == sysType.ToString())
                    count++;
            ScriptUpdateVal[] result = new ScriptUpdateVal[count];
            int pos = 0;
            foreach (ScriptDataset.DBScriptsRow itemRow in dbDataset.DBScripts)
            {
                ScriptUpdateVal vals = new ScriptUpdateVal();
                if (itemRow.dbType == dbType.ToString()
                    && itemRow.systemType == sysType.ToString())
                {
                    // dbType comes from the argument, while systemType is parsed again from the
                    // row text, which has just been shown to equal sysType.
                    vals.dbType = dbType;
                    vals.dbVersion = new BaseVersion(itemRow.dbVersion);
                    vals.systemType = (SystemType)(Enum.Parse(typeof(SystemType),
                        itemRow.systemType, true));
                    vals.script = crypter.UncryptValue(itemRow.Script);
                    vals.scriptType = (ScriptType)(Enum.Parse(typeof(ScriptType),
                        itemRow.scriptType, true));
                    result[pos] = vals;
                    pos++;
                }
            }
            return result;
        }

        /// <summary>
        /// Получить SQL скрипты для преобразования схемы данных
        /// </summary>
        /// <param name="sysType"></param>
        /// <param name="dbType"></param>
        /// <returns></returns>
        public ScriptSchemaVal[] GetScriptSchemaList(SystemType sysType, DBType dbType)
        {
            CheckIsOpened();
            int count = 0;
            // The same two-pass count and fill as the update list, here over the schema-script
            // table.
            foreach (ScriptDataset.DBSchemaScriptRow itemRow in dbDataset.DBSchemaScript)
                if (itemRow.dbType == dbType.ToString()
                    && itemRow.systemType == sysType.ToString())
                    count++;
            ScriptSchemaVal[] result = new ScriptSchemaVal[count];
            int pos = 0;
            foreach (ScriptDataset.DBSchemaScriptRow itemRow in dbDataset.DBSchemaScript)
            {
                ScriptSchemaVal vals = new ScriptSchemaVal();
                if (itemRow.dbType == dbType.ToString()
                    && itemRow.systemType == sysType.ToString())
                {
                    vals.dbType = dbType;
                    vals.scriptOrder = itemRow.scriptOrder;
                    vals.systemType = (SystemType)(Enum.Parse(typeof(SystemType),
                        itemRow.systemType, true));
                    vals.script = crypter.UncryptValue(itemRow.script);
                    result[pos] = vals;
                    pos++;
                }
            }
            return result;
        }

        /// <summary>
        /// Очистить SQL скрипты/dll обновления устройства СУБД, удалить Mask, если существует.
        /// </summary>
        public void Clear()
        {
            CheckIsOpened();
            CheckIsReadonly();
            // Empties every table of the dataset, the Mask table included, and then saves.
            this.dbDataset.Clear();
            dbDataset.WriteXml(fileName);
        }

        /// <summary>
        /// Removes both kinds of script but leaves the mask in place.
        /// </summary>
        public void ClearScripts()
        {
            CheckIsOpened();
            CheckIsReadonly();
            this.dbDataset.DBScripts.Clear();
            this.dbDataset.DBSchemaScript.Clear();
            dbDataset.WriteXml(fileName);
        }

        /// <summary>
        /// Очистить SQL скрипты/dll обновления устройства СУБД
        /// </summary>
        public void ClearUpdateScripts()
        {
            CheckIsOpened();
            CheckIsReadonly();
            this.dbDataset.DBScripts.Clear();
            dbDataset.WriteXml(fileName);
        }

        /// <summary>
        /// Очистить SQL скрипты для преобразования схемы данных
        /// </summary>
        public void ClearSchemaScripts()
        {
            CheckIsOpened();
            CheckIsReadonly();
            this.dbDataset.DBSchemaScript.Clear();
            dbDataset.WriteXml(fileName);
        }

        /// <summary>
        /// Удалить скрипт/dll обновления
        /// </summary>
        /// <param name="key"></param>
        public void Delete(ScriptUpdateKey key)
        {
            CheckIsOpened();
            CheckIsReadonly();
            ScriptDataset.DBScriptsRow itemRow = Find(key);
            // Deleting a missing key returns quietly without rewriting the file.
            if (itemRow == null)
                return;
            dbDataset.DBScripts.RemoveDBScriptsRow(itemRow);
            dbDataset.WriteXml(fileName);
        }

        /// <summary>
        /// Удалить SQL скрипт для преобразования схемы данных
        /// </summary>
        /// <param name="key"></param>
        public void Delete(ScriptSchemaKey key)
        {
            CheckIsOpened();
            CheckIsReadonly();
            ScriptDataset.DBSchemaScriptRow itemRow = Find(key);
            if (itemRow == null)
                return;
            dbDataset.DBSchemaScript.RemoveDBSchemaScriptRow(itemRow);
            dbDataset.WriteXml(fileName);
        }

        /// <summary>
        /// Проверка открытия файла конфигурации
        /// </summary>
        public bool IsOpened
        {
            get { return dbDataset != null; }
        }

        /// <summary>
        /// Тип открытия
        /// </summary>
        public bool IsReadOnly
        {
            get { return isReadOnly; }
        }

        /// <summary>
        /// Существует ли маска
        /// </summary>
        public bool IsMaskExists
        {
            get
            {
                this.CheckIsOpened();
                // Throws IOException when the file is not open, rather than returning false.
                return dbDataset.Mask.Rows.Count > 0;
            }
        }

        /// <summary>
        /// Записывает файл маски, заполняет маску в описании конфигурации
        /// </summary>
        /// <param name="maskFileName" type="string">
        ///     <para>Имя файла маски</para>
        /// </param>
        public void SetMask(string maskFileName)
        {
            this.CheckIsOpened();
            this.CheckIsReadonly();
            // Loads the mask dataset from its own XML file and passes it to the dataset overload,
            // which does the storing.
            MaskDataset maskDataSet = new MaskDataset();
            maskDataSet.ReadXml(maskFileName);
            SetMask(maskDataSet);
        }

        /// <summary>
        /// Записывает dataset маски, заполняет маску в описании конфигурации
        /// </summary>
        /// <param name="maskDataset" type="MaskDataset">
        ///     <para>dataset маски</para>
        /// </param>
        public void SetMask(MaskDataset maskDataset)
        {
            this.CheckIsOpened();
            this.CheckIsReadonly();
            // The old mask rows are removed first, so at most one mask row remains after this
            // call.
            this.dbDataset.Mask.Clear();
            StringBuilder stringBuilder = new StringBuilder();
            // The mask dataset is written to XML text in memory, and that text is encrypted into a
            // single column; GetMask reverses these steps.
            XmlWriter xmlWriter = XmlWriter.Create(stringBuilder);
            maskDataset.WriteXml(xmlWriter);
            xmlWriter.Flush();
            xmlWriter.Close();
            ScriptDataset.MaskRow maskRow = dbDataset.Mask.NewMaskRow();
            maskRow.maskType = MaskType.Default.ToString();
            maskRow.maskData = crypter.CryptValue(stringBuilder.ToString());
            dbDataset.Mask.Rows.Add(maskRow);
            dbDataset.WriteXml(this.fileName);

        }

        /// <summary>
        /// Получает маску в описании конфигурации
        /// </summary>
        /// <returns>
        /// Экземпляр типа MaskDataset
        /// </returns>
        public MaskDataset GetMask()
        {
            this.CheckIsOpened();
            // Returns null when no mask is stored; otherwise only the first mask row is read.
            if (dbDataset.Mask.Rows.Count == 0)
                return null;
            ScriptDataset.MaskRow maskRow = (ScriptDataset.MaskRow)dbDataset.Mask.Rows[0];
            MaskDataset result = new MaskDataset();
            XmlReader xmlReader = XmlReader.Create(new StringReader(crypter.UncryptValue(maskRow.maskData)));
            // IgnoreSchema reads only the data, into the MaskDataset's own typed tables.
            result.ReadXml(xmlReader, XmlReadMode.IgnoreSchema);
            return result;
        }

        /// <summary>
        /// Очистить маску, если есть в описании конфигурации
        /// </summary>
        public void ClearMask()
        {
            this.CheckIsOpened();
            this.CheckIsReadonly();
            this.dbDataset.Mask.Clear();
            dbDataset.WriteXml(fileName);
        }
        #endregion

        #region private new methods
        /// <summary>
        /// Every public member that reads or writes the dataset calls this first; a closed file
        /// gives IOException.
        /// </summary>
        private void CheckIsOpened()
        {
            if (!IsOpened)
                throw new IOException(CultureStrings.FileNotOpen);
        }

        /// <summary>
        /// Mutating members call this after CheckIsOpened, so a read-only file gives IOException
        /// before anything changes.
        /// </summary>
        private void CheckIsReadonly()
        {
            if (IsReadOnly)
                throw new IOException(CultureStrings.FileOpenForRead);
        }

        /// <summary>
        /// Linear scan that returns the first row whose three text fields equal the key's formatted
        /// fields, or null.
        /// </summary>
        private ScriptDataset.DBScriptsRow Find(ScriptUpdateKey key)
        {
            foreach (ScriptDataset.DBScriptsRow itemRow in dbDataset.DBScripts.Rows)
                if (key.dbType.ToString() == itemRow.dbType &&
                    key.dbVersion.ToString() == itemRow.dbVersion &&
                    key.systemType.ToString() == itemRow.systemType)
                    return itemRow;
            return null;
        }

        /// <summary>
        /// Like the update-key Find, but scriptOrder is compared as an integer rather than as text.
        /// </summary>
        private ScriptDataset.DBSchemaScriptRow Find(ScriptSchemaKey key)
        {
            foreach (ScriptDataset.DBSchemaScriptRow itemRow in dbDataset.DBSchemaScript.Rows)
                if (key.dbType.ToString() == itemRow.dbType &&
                    key.scriptOrder == itemRow.scriptOrder &&
                    key.systemType.ToString() == itemRow.systemType)
                    return itemRow;
            return null;
        }
        #endregion
    }
    #endregion
}
