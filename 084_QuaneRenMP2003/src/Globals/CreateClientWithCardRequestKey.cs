using System;

namespace QuaneRen.MP2003.Globals
{
    /// <summary>
    /// 1 and 9 are left without members, as the comments mark; don't reuse those numbers.
    /// </summary>
    public enum CreateClientWithCardRequestKey
    {
        //SendUserID	Integer 1
        //SendUserName	String 2
        GroupID = 2,
        ClientName = 3,
        ClientBirthday = 4,
        Locked = 5,
        Email = 6,
        Phone = 7,
        CardID = 8,
        //ClientID	Integer 9
        CardName = 10,
        CardCode = 11,
        IsPayment = 12,
        PINCode = 13,
        CardLocked = 14
    }
}
