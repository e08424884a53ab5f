/*
 * Sealed Field32 subtype that gives the context ID its own type; it adds only pass-through
 * constructors.
 */
using QuaneRen.Parsers.Binary.FieldTypes.BaseTypes;

namespace QuaneRen.Parsers.Binary.FieldTypes.CommonTypes
{
	public sealed class ContextID : Field32
    {
        public ContextID() : base()
        {}
        public ContextID(int val) : base(val)
        {}
    }
}
