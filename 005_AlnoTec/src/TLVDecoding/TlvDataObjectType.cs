/*
 * Marks a TLV data object as primitive or constructed, with Unknown as the zero default.
 */
namespace AlnoTec.TLVDecoding
{
    public enum TlvDataObjectType
    {
        Unknown,
        PrimitiveDataObject,
        ContructedDataObject,
    }
}
