/*
 * Lists the four operation kinds that MessageBuilder.BuildMessage turns into bytes.
 */
namespace AlriLia.Builders.Enums
{
    internal enum OperationsTypesEnum
    {
        Sale,
        Cancel,
        Refund,
        GetId
    }
}
