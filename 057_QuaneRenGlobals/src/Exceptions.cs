/*
 * Declares three serializable exception types: one for settings errors and two that signal the
 * application should exit. Each offers the four standard Exception constructors, and all of them
 * forward straight to the base class.
 */
using System;
using System.Runtime.Serialization;

namespace QuaneRen.Globals
{
    /// <summary>
    /// Throwed when settings error occured.
    /// </summary>
    [Serializable]
    public class SettingsException: Exception
    {
        /// <summary>
        /// The serialization constructor lets the type be rebuilt when an exception is
        /// deserialized, matching the Serializable attribute.
        /// </summary>
        public SettingsException(SerializationInfo si, StreamingContext ctx): base(si,ctx)
        {
        }

        public SettingsException(): base()
        {
        }

        public SettingsException(string message): base(message)
        {
        }

        public SettingsException(string message, Exception innerException): base(message, innerException)
        {
        }
    }

    /// <summary>
    ///  Throwed when application have to be exited.
    /// </summary>
    [Serializable]
    public class AppExitException: Exception
    {
        /// <summary>
        /// Follows the same forwarding pattern as SettingsException, and the types differ only by
        /// name, so callers tell them apart by catch clause.
        /// </summary>
        public AppExitException(SerializationInfo si, StreamingContext ctx): base(si,ctx)
        {
        }

        public AppExitException(): base()
        {
        }

        public AppExitException(string message): base(message)
        {
        }

        public AppExitException(string message, Exception innerException): base(message, innerException)
        {
        }
    }

    /// <summary>
    ///  Throwed when application have to be exited with having message.
    /// </summary>
    [Serializable]
    public class AppErrorExitException : Exception
    {
        /// <summary>
        /// Identical to AppExitException apart from its name.
        /// </summary>
        public AppErrorExitException(SerializationInfo si, StreamingContext ctx)
            : base(si, ctx)        {        }

        public AppErrorExitException()
            : base()        {        }

        public AppErrorExitException(string message)
            : base(message)        {        }

        public AppErrorExitException(string message, Exception innerException)
            : base(message, innerException)        {        }
    }
}
