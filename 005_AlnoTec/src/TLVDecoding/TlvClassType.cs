/*
 * Lists TLV tag classes, with Unknown as the zero default.
 */
namespace AlnoTec.TLVDecoding
{
    public enum TlvClassType
    {
        Unknown,
        UniversalClass,
        ApplicationClass,
        ContextSpecificClass,
        PrivateClass
    }
}
