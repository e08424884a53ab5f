/*
 * Holds a pack or item id and its Quantity, as produced by the two mappers; both are set once in
 * the constructor and exposed only through read-only properties.
 */
using QuaneRen.Globals.Units;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.SupportEntities
{
    public class AddedPack
    {
        int packId;
        Quantity quantity;

        public AddedPack(int packId, Quantity quantity)
        {
            this.packId = packId;
            this.quantity = quantity;
        }

        public int PackId
        {
            get
            {
                return this.packId;
            }
        }

        public Quantity Quantity
        {
            get
            {
                return this.quantity;
            }
        }

    }
}
