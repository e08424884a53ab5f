/*
 * Exception type for errors in the entity layer. It derives from MPException, and its four
 * constructors pass their arguments straight to the base.
 */
using System;
using System.Runtime.Serialization;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.CommonUnits.EntityBase {
    /// <summary>
    /// Serializable together with the SerializationInfo/StreamingContext constructor, so the
    /// runtime formatter can rebuild the exception. A derived class that adds fields would also
    /// have to extend that constructor.
    /// </summary>
    [Serializable]
    public class MPEntityException : MPException {
        //----------------------------------------------------------------
        public MPEntityException(SerializationInfo si, StreamingContext ctx) : base(si, ctx) {
        }
        //----------------------------------------------------------------
        public MPEntityException() {
        }
        //----------------------------------------------------------------
        public MPEntityException(String message) : base(message) {
        }
        //----------------------------------------------------------------
        public MPEntityException(String message, Exception innerException) : base(message, innerException) {
        }
        //----------------------------------------------------------------
    }
}
