/* Accounts of the processing cash desk (job 1), run after ProcessingCashDeskClosedLoop.sql: the firm's loyalty club
   (currency 1, accumulation type 7 of its own, bonus type 3), which the accounts screen (AccountsController) needs for its operations; two
   account types of cash kind (5 and 6; the screen's movements refuse cashless accounts, a move needs two of a client's
   accounts); CashPvg 362 (FEA_CAARD: opening and closing
   accounts on the screen) and 403 (IsDepositLifted: a deposit of a client outside the local group may be closed at the
   cash desk); the PC keyboard (device 2) also serves as the card reader (Discount subsystem), so a card code typed or
   entered on the screen keyboard reaches the accounts screen (kept when ProcessingCashDeskClients.sql has set it). */
INSERT INTO LOYALTYCLUB (LOYALTYCLUBID, LOYALTYCLUBNAME, ASKPINCODE, CURRENCYID, ACCUMACCOUNTTYPEID, BONUSACCOUNTTYPEID) VALUES (1, 'Club', 0, 1, 7, 3);
INSERT INTO ACCOUNTTYPE (ACCOUNTTYPEID, ACCOUNTTYPENAME, ACCOUNTTYPEVALUE, ACCOUNTKINDVALUE, MAXCREDIT) VALUES (7, 'Accumulation', 0, 1, 0);
INSERT INTO ACCOUNTTYPE (ACCOUNTTYPEID, ACCOUNTTYPENAME, ACCOUNTTYPEVALUE, ACCOUNTKINDVALUE, MAXCREDIT) VALUES (5, 'Personal', 0, 0, 0);
INSERT INTO ACCOUNTTYPE (ACCOUNTTYPEID, ACCOUNTTYPENAME, ACCOUNTTYPEVALUE, ACCOUNTKINDVALUE, MAXCREDIT) VALUES (6, 'Savings', 0, 0, 0);
UPDATE FIRM SET LOYALTYCLUBID = 1 WHERE FIRMID = 1;
INSERT INTO CASHPROFILEPVG (CASHPROFILEPVGKEY, CASHPROFILEID, CASHPROFILEPVGVALUE) VALUES (362, 1, 1);
INSERT INTO CASHPROFILEPVG (CASHPROFILEPVGKEY, CASHPROFILEID, CASHPROFILEPVGVALUE) VALUES (403, 1, 1);
UPDATE OR INSERT INTO LOCALCASHSYSTYPE (LOCALCASHDEVICEID, LOCALCASHSYSTYPEID) VALUES (2, 'Discount')
  MATCHING (LOCALCASHDEVICEID, LOCALCASHSYSTYPEID);
/* The closed loop on credit (the cash profile's main account type, CashPvg 402/414, set to the credit type 2): a credit
   account is opened with its type's credit limit, which the processing center wants above 0: 1000.00, in hundredths as
   the cash desk's sums travel. */
UPDATE ACCOUNTTYPE SET MAXCREDIT = 100000 WHERE ACCOUNTTYPEID = 2;
