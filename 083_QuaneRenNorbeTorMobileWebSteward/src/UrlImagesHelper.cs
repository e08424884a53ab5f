/*
 * Holds the app-relative paths of the icon images as static readonly strings in one place, so
 * views refer to them by field name.
 */
namespace QuaneRen.NorbeTor.MobileWebSteward
{
    public static class UrlImagesHelper
    {
        /// <summary>
        /// The leading ~ stands for the web application root and is resolved by ASP.NET when a
        /// server control uses the path. Being static readonly rather than const, the values are
        /// read at run time, so other assemblies see a change without recompiling.
        /// </summary>
        public static readonly string SymbolCheck16x16 = "~/Images/SymbolCheck16x16.png";
        public static readonly string SymbolDelete16x16 = "~/Images/SymbolDelete16x16.png";
        public static readonly string SymbolRestricted16x16 = "~/Images/SymbolRestricted16x16.png";
        public static readonly string SymbolEdit16x16 = "~/Images/SymbolEdit16x16.png";
        public static readonly string Start16x16 = "~/Images/Start16x16.png";
        public static readonly string Stop16x16 = "~/Images/Stop16x16.png";
        public static readonly string Pause16x16 = "~/Images/Pause16x16.png";
        public static readonly string SymbolAdd16x16 = "~/Images/SymbolAdd16x16.png";
        public static readonly string Time16x16 = "~/Images/Time16x16.png";
        public static readonly string SymbolConfiguration3_16x16 = "~/Images/SymbolConfiguration3_16x16.png";

        /// <summary>
        /// Disabled counterparts of the icons above; each icon there has one here except
        /// SymbolRestricted16x16.
        /// </summary>
        public static readonly string SymbolCheck16x16Inactive = "~/Images/SymbolCheck16x16Inactive.png";
        public static readonly string SymbolDelete16x16Inactive = "~/Images/SymbolDelete16x16Inactive.png";
        public static readonly string SymbolEdit16x16Inactive = "~/Images/SymbolEdit16x16Inactive.png";
        public static readonly string Start16x16Inactive = "~/Images/Start16x16Inactive.png";
        public static readonly string Stop16x16Inactive = "~/Images/Stop16x16Inactive.png";
        public static readonly string Pause16x16Inactive = "~/Images/Pause16x16Inactive.png";
        public static readonly string SymbolAdd16x16Inactive = "~/Images/SymbolAdd16x16Inactive.png";
        public static readonly string Time16x16Inactive = "~/Images/Time16x16Inactive.png";
        public static readonly string SymbolConfiguration3_16x16Inactive = "~/Images/SymbolConfiguration3_16x16Inactive.png";

        /// <summary>
        /// A second add icon pair without the 16x16 suffix, with the inactive form listed first.
        /// </summary>
        public static readonly string SymbolAdd2Inactive = "~/Images/SymbolAdd2Inactive.png";
        public static readonly string SymbolAdd2 = "~/Images/SymbolAdd2.png";
    }
}
