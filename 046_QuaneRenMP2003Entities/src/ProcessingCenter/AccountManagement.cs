namespace QuaneRen.MP2003.ProcessingCenter.AccountManagement
{
    // The processing center's account enums, as the entities and the cash desk name them. Their
    // numbers are what the ACCOUNTTYPE and CLNTGRP tables store.

    /// <summary>
    /// Purpose of an account type (ACCOUNTTYPE.ACCOUNTTYPEVALUE): a deposit holds the client's
    /// money (ACCOUNTSUM is the balance, a payment needs it); a credit account holds the debt
    /// (ACCOUNTSUM is the used credit, a payment may raise it up to MAXCREDIT). The processing
    /// center's actions and the cash desk name each kind in several ways.
    /// </summary>
    public enum AccountTargetType
    {
        Deposit = 0,
        Debet = Deposit,
        Debit = Deposit,
        Current = Deposit,
        DepositAccount = Deposit,
        DepositCard = Deposit,
        PersonalAccount = Deposit,
        Credit = 1,
        Regular = Credit,
        Client = Credit,
        ClientAccount = Credit,
        CreditAccount = Credit,
        CreditCard = Credit,
        Increase = Credit,
        Relating = Credit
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
