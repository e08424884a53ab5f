/*
 * Loads, version-upgrades and saves one plugin's settings through a storage chosen by a subclass.
 * LoadSettings reads the stored text and version. If nothing is stored, the consumer's defaults
 * are used. A stored version that differs from the consumer's goes through the consumer's Convert,
 * falling back to defaults, and a matching version is deserialized. SaveSettings serializes first,
 * writes with the consumer's current version, and only then updates the cached object and text,
 * which the Settings and SettingsData getters load on first use. DataSetSettingsController adds
 * XML serialization of DataSet values, and DbDataSetSettingsController backs it with a database
 * storage.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Data;

using QuaneRen.Globals;
using QuaneRen.MP2003.Common;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.DataProviders;

namespace QuaneRen.MP2003.WebGate.Settings
{
    /// <summary>Реализация контроллера настроек.</summary>
    /// <typeparam name="T">Тип настроек.</typeparam>
    public abstract class CommonSettingsController<T>
    {
        /// <summary>Экземпляр PluginSettingsConsumer.</summary>
        protected ISettingsConsumer<T> settingsConsumer;
        /// <summary>Данные настроек.</summary>
        protected string settingsData;
        /// <summary>Настройки.</summary>
        protected T settings;

        /// <summary>Конструктор.</summary>
        /// <param name="eSettingsConsumer">Экземпляр PluginSettingsConsumer.</param>
        public CommonSettingsController(ISettingsConsumer<T> eSettingsConsumer) 
        {
            this.settingsConsumer = eSettingsConsumer;
            // The plugin id keys the stored settings and the version is compared with the stored
            // one on every load, so both must be present from the start.
            if (this.settingsConsumer.PluginId == null)
            {
                throw new ArgumentNullException("settingsConsumer.PluginId");
            }
            if (this.settingsConsumer.Version == null)
            {
                throw new ArgumentNullException("settingsConsumer.Version");
            }
        }

        /// <summary>Настройки.</summary>
        public T Settings
        {
            get 
            {
                if(settings == null)
                {
                    LoadSettings();
                }
                return settings;
            }
        }

        /// <summary>Данные настроек.</summary>
        public string SettingsData
        {
            get 
            {
                // Loading is keyed on the settings object, not the text, because LoadSettings and
                // SaveSettings fill both together.
                if(settings == null)
                {
                    LoadSettings();
                }
                return settingsData;
            }
        }

        /// <summary>Идентификатор плагина.</summary>
        public string PluginId
        {
            get
            {
                return settingsConsumer.PluginId;
            }
        }

        /// <summary>Версия плагина.</summary>
        public Version Version
        {
            get
            {
                return settingsConsumer.Version;
            }
        }

        /// <summary>Загружает и возвращает настройки.</summary>
        /// <returns>Настройки.</returns>
        public virtual T LoadSettings()
		{
			
			Version loadedVersion;
			
			try
			{
				// False means nothing is stored yet; the defaults are then saved, which writes
				// them under the current version and sets the settings field that is returned.
				if(!SettingsStorage.LoadSettings(settingsConsumer.PluginId, out loadedVersion, out settingsData))
				{
					QuaneRen.Globals.Log.Write(string.Format(SettingsStrings.DefaultSettingsSaving,
						settingsConsumer.PluginId), Log.MessageType.Information, this);
					SaveSettings(settingsConsumer.DefaultSettings);
					return settings;
				}
			}
			catch(Exception exc)
			{
				// Errors from the storage read and from the default save above both land here; a
				// WebGateException thrown by SaveSettings is wrapped once more as a loading error.
				WebGateException loadingException = new WebGateException(
					String.Format(SettingsStrings.SettingsLoadingError, settingsConsumer.PluginId), exc);
				Log.Write(loadingException, Log.MessageType.Error, this);
				throw(loadingException);
			}
			
			
			// Any difference counts, newer or older: stored 1.0 against consumer 1.1 goes through
			// Convert, and saving the result under 1.1 makes the next load take the
			// deserialization branch.
			if(settingsConsumer.Version != loadedVersion)
			{
				T convertedSettings;
				
				try
				{
					if(!settingsConsumer.Convert(loadedVersion, out convertedSettings)) 
					{
						// Convert returning false means the old data cannot be carried over, so
						// defaults replace it.
						convertedSettings = settingsConsumer.DefaultSettings;
					}
				}
				catch(Exception exc)
				{
					WebGateException convertException = new WebGateException(string.Format(SettingsStrings.VersionConvertingError,
						settingsConsumer.PluginId, loadedVersion, settingsConsumer.Version), exc);
					Log.Write(convertException, Log.MessageType.Error, this);
					throw(convertException);
				}
				
				SaveSettings(convertedSettings);
			}
			else
			{
				try 
				{
					// Only text stored under the current version is deserialized; a failure here
					// leaves the settings field unchanged.
					settings = DeserializeSettings(settingsData);
				}
				catch(Exception exc)
				{
					WebGateException deserializationException = new WebGateException(string.Format(SettingsStrings.DeserializingError,
						settingsConsumer.PluginId), exc);
					Log.Write(deserializationException, Log.MessageType.Error, this);
					throw(deserializationException);
				}
			}
			return settings;
		}

        /// <summary>Сохраняет настройки.</summary>
        /// <param name="settingsToSave">Настройки.</param>
        public virtual void SaveSettings(T settingsToSave)
        {
            if (settingsToSave == null)
            {
                throw new ArgumentNullException("settingsToSave");
            }
            string serializedSettings;
            try
            {
                // Serializing before touching storage means a serialization error leaves both the
                // store and the cached fields as they were.
                serializedSettings = SerializeSettings(settingsToSave);
            }
            catch (Exception exc)
            {
                WebGateException serializationException = new WebGateException(string.Format(SettingsStrings.SerializingError,
                    settingsConsumer.PluginId), exc);
                Log.Write(serializationException, Log.MessageType.Error, this);
                throw (serializationException);
            }

            try
            {
                // The consumer's current version is always written, so a save after a conversion
                // marks the data as upgraded.
                SettingsStorage.SaveSettings(settingsConsumer.PluginId, 
                    settingsConsumer.Version, serializedSettings);
            }
            catch (Exception exc)
            {
                WebGateException settingsSavingException = new WebGateException(string.Format(SettingsStrings.SettingsSavingError,
                    settingsConsumer.PluginId), exc);
                Log.Write(settingsSavingException , Log.MessageType.Error, this);
                throw (settingsSavingException);
            }
            // The cache is refreshed only after the write succeeded; a failed save keeps the
            // previous settings and text.
            settings = settingsToSave;
            settingsData = serializedSettings;
        }

        /// <summary>Возвращает сериализованные настройки.</summary>
        /// <param name="settingsToSerialize">Настройки.</param>
        /// <returns>Сериализованные настройки.</returns>
        protected abstract string SerializeSettings(T settingsToSerialize);
        /// <summary>Возвразает десериализованные настройки.</summary>
        /// <param name="settingsString">Настройки.</param>
        /// <returns>Десериализованные настройки.</returns>
        protected abstract T DeserializeSettings(string settingsString);
        /// <summary>Хранилище настроек.</summary>
        protected abstract ISettingsStorage SettingsStorage
        {
            get;
        }
    }
    /// <summary>
    /// DataSet-контроллер настроек.
    /// </summary>
    public abstract class DataSetSettingsController : CommonSettingsController<DataSet>
    {
        /// <summary>
        /// One serializer per controller is used in both directions, so the text written by
        /// SerializeSettings is what DeserializeSettings expects.
        /// </summary>
        private XmlSerializer serializer = new XmlSerializer(typeof(DataSet));
        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="eSettingsConsumer">Экземпляр PluginSettingsConsumer</param>
        public DataSetSettingsController(ISettingsConsumer<DataSet> eSettingsConsumer): base(eSettingsConsumer)
        {
        }
        /// <summary>
        /// Сохраняет настройки.
        /// </summary>
        /// <param name="settingsToSave">Настройки.</param>
        public override void SaveSettings(DataSet settingsToSave)
        {
            // гарантированно сериализуем копию датасета
            DataSet set = settingsToSave.Copy();
            // The copy, not the caller's DataSet, becomes the cached settings, so later edits to
            // the caller's object change neither the stored text nor Settings.
            base.SaveSettings(set);
        }
        /// <summary>
        /// Возвращает сериализованные настройки.
        /// </summary>
        /// <param name="settingsToSerialize">Сохраняемые настройки.</param>
        /// <returns>Сериализованные настройки.</returns>
        protected override string SerializeSettings(DataSet settingsToSerialize)
        {
            using (StringWriter stream = new StringWriter())
            {
                serializer.Serialize(stream, settingsToSerialize);
                // The result is the full XML text of the DataSet as produced by XmlSerializer.
                return stream.ToString();
            }
        }
        /// <summary>
        /// Возвращает десериализованные настройки.
        /// </summary>
        /// <param name="settingsString">Настройки.</param>
        /// <returns>Десериализованные настройки.</returns>
        protected override DataSet DeserializeSettings(string settingsString)
		{
			
			using(StringReader textReader = new StringReader(settingsString)) 
			{
				// Any XML error surfaces as an exception that LoadSettings wraps into a
				// WebGateException.
				return (DataSet)serializer.Deserialize(textReader);
			}
			
		}
    }
    
	/// <summary>
	/// DataSet-контроллер, хранилище, которого - база данных.
	/// </summary>
	public class DbDataSetSettingsController : DataSetSettingsController
	{
		// наше хранилище
		private DbSettingsStorage storage;
		
		/// <summary>
		/// Конструктор.
		/// </summary>
		/// <param name="eSettingsConsumer">Экземпляр PluginSettingsConsumer.</param>
		/// <param name="eDataBase">База настроек.</param>
		public DbDataSetSettingsController(ISettingsConsumer<DataSet> eSettingsConsumer, IMPDataBase eDataBase) : base(eSettingsConsumer)
		{
			// Each controller gets its own storage over the given database; the base class reaches
			// it only through the SettingsStorage property.
			storage = new DbSettingsStorage(eDataBase);
		}
		
		
		/// <summary>
		/// Хранилище настроек.
		/// </summary>
		protected override ISettingsStorage SettingsStorage
		{
			get 
			{
				return storage;
			}
		}
	}
}
