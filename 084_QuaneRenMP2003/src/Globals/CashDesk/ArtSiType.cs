namespace QuaneRen.MP2003.Globals.CashDesk
{
    /// <summary>
    /// Marking an article requires at the sale (its SI type id); 0 means none.
    /// </summary>
    public enum ArtSiType
    {
        ART_REQUIRES_SI = 1,
        ART_REQUIRES_UKZOFFCASSA = 2,
        ART_REQUIRES_SI_AND_UKZOFFCASSA = 3,
        ART_REQUIRES_SERIAL_OR_UKZOFFCASSA = 4
    }
}
