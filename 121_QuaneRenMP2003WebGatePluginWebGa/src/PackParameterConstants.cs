/*
 * Holds the element names Packs and Pack and the five per-pack element names ItemId, PackId,
 * Quantity, QuantityType and QuantityPackType. Packs is the same string as the Packs parameter key
 * of AddOrderItem and SetOrderItemsQuantity.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin
{
    public static class PackParameterConstants
    {
        public static readonly string PacksElementName = "Packs";
        public static readonly string PackElementName = "Pack";
        public static readonly string ItemIdElementName = "ItemId";
        public static readonly string PackIdElementName = "PackId";
        public static readonly string QuantityElementName = "Quantity";
        public static readonly string QuantityTypeElementName = "QuantityType";
        public static readonly string QuantityPackTypeElementName = "QuantityPackType";
    }
}
