/*
 * Immutable holder of three integers, TxtBinId, TxtBinCls and TxtBinKey, set only through the
 * constructor and exposed by get-only properties, so they cannot change after construction. Their
 * names match the three TxtBin parameter keys declared for DeleteOrder, order item deletion and
 * SetOrderItemsQuantity.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin
{
    public class CancelReasonInfo
    {
        public CancelReasonInfo(int txtBinId, int txtBinCls, int txtBinKey)
        {
            this.txtBinId = txtBinId;
            this.txtBinCls = txtBinCls;
            this.txtBinKey = txtBinKey;
        }

        private int txtBinId;
        
        public int TxtBinId
        {
            get { return this.txtBinId; }
        }

        private int txtBinCls;
        
        public int TxtBinCls
        {
            get { return this.txtBinCls; }
        }

        private int txtBinKey;
        
        public int TxtBinKey
        {
            get { return this.txtBinKey; }
        }
    }
}
