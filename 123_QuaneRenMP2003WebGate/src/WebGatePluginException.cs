using System;
using System.Runtime.Serialization;

namespace QuaneRen.MP2003.WebGate
{
    /// <summary>Ошибка при вызове какого-то метода плагина.</summary>
    [Serializable]
    public class WebGatePluginException: WebGateException, ISerializable
    {
        /// <summary>Конструктор.</summary>
        /// <param name="message">Текст ошибки.</param>
        protected WebGatePluginException(string message): base(message)
        {
        }
        /// <summary>Конструктор.</summary>
        /// <param name="message">Текст ошибки.</param>
        /// <param name="pluginID">Идентификатор плагина.</param>
        public WebGatePluginException(string message, string pluginID): base(message)
        {
            this.pluginID = pluginID;
        }
        /// <summary>Конструктор.</summary>
        /// <param name="message">Текст ошибки.</param>
        /// <param name="innerException">Исключение, которое привело к данному исключению.</param>
        /// <param name="pluginID">Идентификатор плагина.</param>
        public WebGatePluginException(string message, Exception innerException, string pluginID): base(message, innerException)
        {
            // The constructor taking only a message leaves the plugin id null, so PluginID can be
            // null.
            this.pluginID = pluginID;
        }
        /// <summary>Конструктор.</summary>
        /// <param name="si">Данные сериализации.</param>
        /// <param name="ctx">Контекст потока.</param>
        protected WebGatePluginException(SerializationInfo si, StreamingContext ctx): base(si, ctx)
        {
            if (si == null)
            {
                throw new ArgumentNullException("si");
            }
            // Reads the plugin id under the same key that GetObjectData writes. Renaming
            // KeyPluginID stops instances serialized earlier from deserializing.
            pluginID = (string) si.GetValue(KeyPluginID, typeof(string));
        }
        private string pluginID;
        private const string KeyPluginID = "KeyPluginID";

        /// <summary>Идентификатор плагина.</summary>
        public string PluginID
        {
            get { return pluginID; }
        }
        /// <summary>Заполняет SerializationInfo.</summary>
        /// <param name="si">SerializationInfo.</param>
        /// <param name="context">Контекст потока.</param>
        public override void GetObjectData(SerializationInfo si, StreamingContext context)
        {
            if (si == null)
            {
                throw new ArgumentNullException("si");
            }
            // The base data (message, inner exception) is stored first, and the plugin id is added
            // after it. The constructor taking SerializationInfo reads back both parts.
            base.GetObjectData(si, context);
            si.AddValue(KeyPluginID, pluginID);
        }
    }
}
