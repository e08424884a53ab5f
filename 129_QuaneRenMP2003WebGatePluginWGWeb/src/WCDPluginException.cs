/*
 * An exception that carries an integer result code alongside its message and keeps that code
 * through serialization by storing it under its own key.
 */
using System;
using System.Security.Permissions;
using System.Runtime.Serialization;

namespace QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Support
{
    [Serializable]
    public class WCDPluginException : Exception, ISerializable
    {
        private int resultCode;

        private readonly string keyResultCode = @"KeyResultCode";

        /// <summary>
        /// This constructor leaves the code at 0, which equals ResultCode.Successful.
        /// </summary>
        protected WCDPluginException(string message)
            : base(message)
        {
        }

        public WCDPluginException(string message, int resultCode)
            : base(message)
        {
            this.resultCode = resultCode;
        }

        /// <summary>
        /// The enum becomes its number; for example, ResultCode.BadCardCode is stored as 15.
        /// </summary>
        public WCDPluginException(string message, ResultCode resultCode)
            : this(message, (int)resultCode)
        {
        }

        public WCDPluginException(string message, Exception innerException, int resultCode)
            : base(message, innerException)
        {
            this.resultCode = resultCode;
        }

        protected WCDPluginException(SerializationInfo si, StreamingContext ctx)
            : base(si, ctx)
        {
            if (si == null)
                throw new ArgumentNullException(@"si");

            // Reads the code back under the same key that GetObjectData writes. Changing the key
            // string would stop data written with the old key from deserializing.
            resultCode = (int)si.GetValue(keyResultCode, typeof(int));
        }

        public int ResultCode
        {
            get { return resultCode; }
        }

        public override void GetObjectData(SerializationInfo si, StreamingContext context)
        {
            if (si == null)
                throw new ArgumentNullException(@"si");

            // The base writes the message and inner exception; the result code is added here.
            base.GetObjectData(si, context);
            si.AddValue(keyResultCode, resultCode);
        }
    }
}
