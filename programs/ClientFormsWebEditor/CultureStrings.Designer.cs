namespace QuaneRen.MP2003.WebGate.Plugin.ClientFormsWebEditor {
    using System;
    
    /// <summary>
    ///   The site's texts (written from its callers, DataAccessor: the messages shown after a request).
    /// </summary>
    internal class CultureStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal CultureStrings() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("QuaneRen.MP2003.WebGate.Plugin.ClientFormsWebEditor.CultureStrings", typeof(CultureStrings).Assembly);
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Заявка принята и будет обработана..
        /// </summary>
        internal static string ClientRequestCreated {
            get {
                return ResourceManager.GetString("ClientRequestCreated");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Заявка на регистрацию принята и будет обработана..
        /// </summary>
        internal static string RegistrtionRequestCreated {
            get {
                return ResourceManager.GetString("RegistrtionRequestCreated");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Группа клиентов не найдена..
        /// </summary>
        internal static string GroupNotFound {
            get {
                return ResourceManager.GetString("GroupNotFound");
            }
        }
    }
}
