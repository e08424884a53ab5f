namespace QuaneRen.MP2003.ProcessingCenter.AccountManagement
{
    // The processing center's account enums, as the entities and the cash desk name them. Their
    // numbers are what the ACCOUNTTYPE and CLNTGRP tables store.

    /// <summary>
    /// Purpose of an account type (ACCOUNTTYPE.ACCOUNTTYPEVALUE).
    /// </summary>
    public enum AccountTargetType
    {
        Regular = 0,
        Credit = 1,
        Deposit = 2,
        Debet = 3,
        Debit = Debet,
        Current = 4,
        Client = 5,
        ClientAccount = 6,
        PersonalAccount = 7,
        CreditAccount = 8,
        DepositAccount = 9,
        CreditCard = 10,
        DepositCard = 11,
        Increase = 12,
        Relating = 13
    }

    /// <summary>
    /// Kind of money an account holds (ACCOUNTTYPE.ACCOUNTKINDVALUE).
    /// </summary>
    public enum AccountKind
    {
        Cash = 0,
        Cashless = 1
    }

    /// <summary>
    /// Type of a client group (CLNTGRP.CLNTGRPTYPE): 0 anonymous, 1 named.
    /// </summary>
    public enum ClientGrpType
    {
        Anonymous = 0,
        Regular = 1,
        Person = 2,
        LocalGroup = 3,
        GlobalGroup = 4,
        GlobalClientGroup = 5
    }
}
