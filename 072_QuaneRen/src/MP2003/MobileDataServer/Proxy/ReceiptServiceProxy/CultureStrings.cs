namespace QuaneRen.MP2003.MobileDataServer.Proxy.ReceiptServiceProxy 
{ 
    using System.Reflection; 
    using System.Resources; 
    
    /// <summary>
    /// Class CultureStrings is an internal generated class that provides the
    /// resource strings for the application. The strings are read from a resources file.
    /// </summary> 
    internal class CultureStrings 
    {   
        /// Constructors... 
        static CultureStrings() 
        {
         LocRM = null; 
         // The base name must match the namespace-qualified name of the embedded resources, or
         // lookups fail at run time.
         string ResourceFileName = "QuaneRen.MP2003.MobileDataServer.Proxy.ReceiptServiceProxy.CultureStringsRes";
         LocRM = new System.Resources.ResourceManager(ResourceFileName, 
            System.Reflection.Assembly.GetExecutingAssembly()); 
        }
          
        // Properties for resource strings 
        internal static string  InvalidOperation 
        { 
            // The lookup uses the current UI culture. ResourceManager.GetString returns null if
            // the key is absent.
            get { return GetString("InvalidOperation"); } 
        } 
        internal static string  InvalidPacketOperation 
        { 
            get { return GetString("InvalidPacketOperation"); } 
        } 
        internal static string  Operation 
        { 
            get { return GetString("Operation"); } 
        } 
        internal static string  State 
        { 
            get { return GetString("State"); } 
        } 
        internal static string  InvalidState 
        { 
            get { return GetString("InvalidState"); } 
        } 
         
        // Access to the RM itself 
        private static System.Resources.ResourceManager LocRM = null; 
         
        // Private implementation of the GetString method 
        private static string GetString(int msgID) 
        {  
         // An integer id is looked up by its decimal text, so resource keys must be stored that
         // way.
         return LocRM.GetString(msgID.ToString()); 
        } 
        private static string GetString(string msgID) 
        {  
         return LocRM.GetString(msgID); 
        } 
    } 
} 
