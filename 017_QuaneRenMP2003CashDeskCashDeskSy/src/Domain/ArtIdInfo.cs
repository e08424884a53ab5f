using static QuaneRen.MP2003.Globals.SyncConst;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.Domain
{
    /// <summary>
    /// Описывает структуру, хранящую информацию о товаре
    /// </summary>
    public class ArtIdInfo
    {
        public int ArtCode { get; set; }

        public int PackId { get; set; }

        /// <summary>
        /// A plain identifier holder with no checks; all fields may be left unset.
        /// </summary>
        public string Barcode { get; set; }

        public ArtIdInfo()
        {
        }
    }
}
