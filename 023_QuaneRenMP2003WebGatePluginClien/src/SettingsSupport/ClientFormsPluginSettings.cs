using System;

using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.SettingsSupport;

namespace QuaneRen.MP2003.WebGate.Plugin.ClientFormsPlugin.SettingsSupport
{
#pragma warning disable 1591
  /// <summary>
  /// Настройки плагина.
  /// </summary>
  [Serializable]
  public class ClientFormsPluginSettings : BasicSettings, ICloneable
  {
    /// <summary>
    /// Defaults used until settings are loaded; the login default pairs with an empty password, so
    /// a real deployment must overwrite both or turn on integrated security.
    /// </summary>
    private string serverName = "127.0.0.1";
    private DBType dbType = DBType.MSSQLServer;
    private string dataBaseName = "MobileDataServer";
    private string login = "sa";
    private string password = "";
    private bool useIntegratedSecurity;
    private int profileId;

    public ClientFormsPluginSettings()
      : base()
    { }

    /// <summary>
    /// Имя сервера с операционной базой данных.
    /// </summary>
    public string ServerName
    {
      get { return serverName; }
      set { serverName = value; }
    }

    /// <summary>
    /// Тип СУБД используемой операционной базы данных.
    /// </summary>
    public DBType DbType
    {
      get { return dbType; }
      set { dbType = value; }
    }

    /// <summary>
    /// Имя базы данных.
    /// </summary>
    public string DataBaseName
    {
      get { return dataBaseName; }
      set { dataBaseName = value; }
    }

    /// <summary>
    /// Логин администратора для работы с базой данных.
    /// </summary>
    public string Login
    {
      get { return login; }
      set { login = value; }
    }

    /// <summary>
    /// Пароль для работы с базой данных.
    /// </summary>
    public string Password
    {
      get { return password; }
      set { password = value; }
    }

    /// <summary>
    /// Использовать интегрированную аутентификацию.
    /// </summary>
    public bool UseIntegratedSecurity
    {
      get { return useIntegratedSecurity; }
      set { useIntegratedSecurity = value; }
    }
    
    /// <summary>
    /// Id профиля клиентских форм, который необходимо использовать при обработке запросов.
    /// </summary>
    public int ProfileId
    {
      get { return profileId; }
      set { profileId = value; }
    }

    /// <summary>
    /// Copies every field into an existing instance, base part first; a field added to this class
    /// must also be copied here or clones will silently keep its default.
    /// </summary>
    public void CloneTo(ClientFormsPluginSettings target)
    {
      if (target == null)
        throw new ArgumentNullException("target");

      // копируем базовую часть настроек
      base.Clone(target);

      // копируем собственную часть настроек
      target.serverName = serverName;
      target.dbType = dbType;
      target.dataBaseName = dataBaseName;
      target.login = login;
      target.password = password;
      target.useIntegratedSecurity = useIntegratedSecurity;
      target.profileId = profileId;
    }

    #region ICloneable Members

    /// <summary>
    /// Clone builds a fresh instance and delegates to CloneTo so both paths stay in step.
    /// </summary>
    public override object Clone()
    {
      ClientFormsPluginSettings target = new ClientFormsPluginSettings();
      CloneTo(target);
      return target;
    }

    #endregion
  }
#pragma warning restore 1591
}
