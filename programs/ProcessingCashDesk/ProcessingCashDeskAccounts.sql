/* Accounts of the processing cash desk (job 1), run after ProcessingCashDeskClosedLoop.sql: the firm's loyalty
   club (currency 1, accumulation type 1, bonus type 3), which the accounts screen (AccountsController) needs for
   its operations, and CashPvg 403 (IsDepositLifted): a deposit of a client outside the local group may be
   closed at the cash desk. */
INSERT INTO LOYALTYCLUB (LOYALTYCLUBID, LOYALTYCLUBNAME, ASKPINCODE, CURRENCYID, ACCUMACCOUNTTYPEID, BONUSACCOUNTTYPEID) VALUES (1, 'Club', 0, 1, 1, 3);
UPDATE FIRM SET LOYALTYCLUBID = 1 WHERE FIRMID = 1;
INSERT INTO CASHPROFILEPVG (CASHPROFILEPVGKEY, CASHPROFILEID, CASHPROFILEPVGVALUE) VALUES (403, 1, 1);
