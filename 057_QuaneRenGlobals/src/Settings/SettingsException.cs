/*
 * Exception type for settings errors, exposing the three usual Exception constructors.
 */
using System;

namespace QuaneRen.Globals.Settings
{
    /// <summary>
    /// Summary description for SettingsException.
    /// </summary>
    public class SettingsException : Exception
    {
        public SettingsException() 
            : base() {}

        public SettingsException(string message) 
            : base(message) {}
        
        /// <summary>
        /// Keeps the underlying exception as InnerException, so its details survive wrapping.
        /// </summary>
        public SettingsException(string message, Exception innerException) 
            : base(message, innerException) {}
    }
}
