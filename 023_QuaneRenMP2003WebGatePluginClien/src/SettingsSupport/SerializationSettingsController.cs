/*
 * Serializes and deserializes plugin settings of type T as XML strings with XmlSerializer.
 * Persistence comes from the SettingsStorage property. The database subclass supplies
 * DbSettingsStorage, built over the given database.
 */
using System.IO;
using System.Xml.Serialization;

using QuaneRen.MP2003.WebGate.Settings;


namespace QuaneRen.MP2003.WebGate.Plugin.ClientFormsPlugin.SettingsSupport
{
#pragma warning disable 1591
  /// <summary>
  /// Контроллер, сохраняющий настройки в виде xml-строки используя внутренний механизм сериализации.
  /// </summary>
  public abstract class SerializationSettingsController<T> : CommonSettingsController<T>
  {
    /// <summary>
    /// Each controller instance holds one serializer for T, created when the instance is
    /// constructed.
    /// </summary>
    private XmlSerializer serializer = new XmlSerializer(typeof(T));

    public SerializationSettingsController(ISettingsConsumer<T> eSettingsConsumer)
      : base(eSettingsConsumer)
    {}

    protected override string SerializeSettings(T settingsToSerialize)
    {
      using (StringWriter writer = new StringWriter())
      {
        serializer.Serialize(writer, settingsToSerialize);
        // The XML is read back only after Serialize has finished writing into the StringWriter.
        return writer.ToString();
      }
    }

    protected override T DeserializeSettings(string settingsString)
    {
      using (StringReader reader = new StringReader(settingsString))
      {
        // Malformed XML or an incompatible root element throws from Deserialize rather than
        // returning a default.
        return (T)serializer.Deserialize(reader);
      }
    }
  }
  
  /// <summary>
  /// Контроллер хранения настроек в базе данных.
  /// </summary>
  internal sealed class DbSerializationSettingsController<T> : SerializationSettingsController<T>
  {
    private DbSettingsStorage storage;

    public DbSerializationSettingsController(ISettingsConsumer<T> eSettingsConsumer, DataProviders.IMPDataBase eDataBase)
      : base(eSettingsConsumer)      
    {
      // The storage is created once per controller and returned on every SettingsStorage access.
      storage = new DbSettingsStorage(eDataBase);
    }

    protected override ISettingsStorage SettingsStorage
    {
      get { return storage; }
    }
  }
#pragma warning restore 1591
}
