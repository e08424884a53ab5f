namespace QuaneRen.MP2003.Globals
{
    /// <summary>
    /// Тип запроса
    /// </summary>
    public enum RequestType
    {
        /// <summary>
        /// Codes start at 1. Add new kinds with the next free number and never renumber existing
        /// ones.
        /// </summary>
        OpenAccount = 1,
        CloseAccount = 2,
        BlockAccount = 3,
        UnblockAccount = 4,
        SetMaxCredit = 5,

        CreateClient = 6,
        UpdateClient = 7,
        LockClient = 8,
        UpdateCompany = 9,
        UnlockClient = 10,
        
        CreateCard = 11,
        UpdateCard = 12,
        LockCard = 13,
        UnlockCard = 14,

        UpdateArticle = 15,
        UpdateBarcode = 16,

        RestRequest = 17,

        CreateClientWithCard = 18,
        // Names the callers use for the members above (same numbers).
        CreateClientWithMagCard = CreateClientWithCard,
        CreateAccount = OpenAccount
    }
}
