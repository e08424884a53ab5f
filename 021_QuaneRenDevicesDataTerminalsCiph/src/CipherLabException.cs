using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using QuaneRen.Devices.IO;


namespace QuaneRen.Devices.DataTerminals.CipherLab
{
	/// <summary>
	/// Represents errors in cipher lab drivers.
	/// </summary>
	[Serializable]
    public sealed class CipherLabException : COMPortException
	{
        private CipherError error;

        public CipherError Error { get { return error; } }
        #region Exception Members
        /// <summary>
        /// An empty base message falls back to text looked up from Error, so exceptions built from
        /// only an error code still produce readable text.
        /// </summary>
        public override string Message
        {
            get
            {
                string msg = base.Message;
                if (string.IsNullOrEmpty(msg))
                    msg = GenerateMessageByError();
                return msg;
            }
        }

        private string GenerateMessageByError()
        {
            switch (Error)
            {
                case CipherError.None:
                    return CultureStrings.CipherErrorNone;
                case CipherError.OpenPort:
                    return CultureStrings.CipherErrorOpenPort;
                case CipherError.PortNotOpend:
                    return CultureStrings.CipherErrorPortNotOpend;
                case CipherError.InvalidOperation:
                    return CultureStrings.CipherErrorInvalidOperation;
                case CipherError.InvalidCPTAnswer:
                    return CultureStrings.CipherErrorInvalidCPTAnswer;
                case CipherError.InvalidDataRead:
                    return CultureStrings.CipherErrorInvalidDataRead;
                case CipherError.DuplicatedRec:
                    return CultureStrings.CipherErrorDuplicatedRec;
                case CipherError.InvalidSequence:
                    return CultureStrings.CipherErrorInvalidSequence;
                case CipherError.InvalidCheckSum:
                    return CultureStrings.CipherErrorInvalidCheckSum;
                case CipherError.InvalidDataFormat:
                    return CultureStrings.CipherErrorInvalidDataFormat;
                case CipherError.Over:
                    return CultureStrings.CipherErrorOver;
                case CipherError.Unknown:
                    return CultureStrings.CipherErrorUnknown;
                default:
                    // A CipherError value with no case here makes Message throw instead of
                    // returning text.
                    throw new NotImplementedException();
            }
        }

        #endregion

        /// <summary>
		/// Initializes a new instance of the CipherLabException class.
		/// </summary>
		public CipherLabException()
            : this(CipherError.Unknown)
		{
        }

        /// <summary>
        /// Leaves the base message empty on purpose, so that Message builds its text from the error
        /// code.
        /// </summary>
        public CipherLabException(CipherError error)
        {
            this.error = error;
        }

		/// <summary>
		/// Initializes a new instance of the CipherLabException class.
		/// </summary>
		/// <param name="message">Message passed at the constructor.</param>
        public CipherLabException(string message)
            : this(message, CipherError.Unknown)  		
		{
		}

        /// <summary>
        /// Initializes a new instance of the CipherLabException class.
        /// </summary>
        /// <param name="message">Message passed at the constructor.</param>
        public CipherLabException(string message, CipherError error)
            : base(message) 
        {
            this.error = error;
        }

		/// <summary>
		/// Initializes a new instance of the CipherLabException class.
		/// </summary>
		/// <param name="message">Message passed at the base class constructor.</param>
		/// <param name="inner">Inner exception</param>
        public CipherLabException(string message, Exception inner)
            : base(message, inner)
		{
            // An inner exception carries its own message, and the code stays Unknown.
            error = CipherError.Unknown;
        }


        #region Serialization Support

        /// <summary>
        /// Initializes a new instance of the CipherLabException class.
        /// </summary>
        /// <param name="info">The SerializationInfo to populate with data.</param>
        /// <param name="context">The destination for thi serialization.</param>
        private CipherLabException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Reads back the value that GetObjectData stores under the same "Error" key. The two
            // names must stay in step.
            error = (CipherError)info.GetValue("Error", typeof(CipherError));
        }

        /// <summary>
        /// When overridden in derived class, sets SerializationInfo
        /// with information about the exception.
        /// </summary>
        /// <param name="info">The SerializationInfo to populate with data. </param>
        /// <param name="context">The destination for this serialization. </param>
        /// <exception cref="System.ArgumentNullException">
        /// The <c>info</c> parameter is a <c>null</c> reference
        /// </exception>
        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            base.GetObjectData(info, context);
            // Stores the error code so that it survives serialization next to the base exception
            // data.
            info.AddValue("Error", error, typeof(CipherError));
        }

        #endregion
    }
}
