/* The closed loop on credit (job 1), run after ProcessingCashDeskAccounts.sql: the cash profile's main account type
   (CashPvg 402/414) is the credit type 2, of cash kind so that the accounts screen lends on it (a withdrawal adds to
   the debt up to the type's limit); client 20 "Credit client" with card 7770000000020 in a global client group
   (CLNTGRPTYPE 5), whose accounts the processing center opens as local ones, the kind the closed-loop hub closes at
   the cash desk (the debt is paid); CashPvg 392: the close form takes cash; 429: the article of a debt's receipt
   when its sales are not loaded (cheese, 1003). The credit form's keys (FEnter, FExit) are the profile's Ok and
   Cancel keys, Enter and Esc. */
UPDATE CASHPROFILEPVG SET CASHPROFILEPVGVALUE = 2 WHERE CASHPROFILEPVGKEY IN (402, 414) AND CASHPROFILEID = 1;
UPDATE ACCOUNTTYPE SET ACCOUNTKINDVALUE = 0 WHERE ACCOUNTTYPEID = 2;
UPDATE OR INSERT INTO CLNTGRP (CLNTGRPID, CLNTGRPNAME, CLNTGRPTYPE, CLNTGRPMANUAL) VALUES (20, 'Credit holders', 5, 0);
UPDATE OR INSERT INTO CLNT (CLNTID, CLNTGRPID, CLNTNAME, LOCKED) VALUES (20, 20, 'Credit client', 0);
UPDATE OR INSERT INTO DCARD (DCARDID, DCARDCODE, DCARDNAME, CLNTID, ISPAYMENT, LOCKED, DELFLAG)
  VALUES ('20', '7770000000020', 'Credit card', 20, 0, 0, 0);
UPDATE OR INSERT INTO CASHPROFILEPVG (CASHPROFILEPVGKEY, CASHPROFILEID, CASHPROFILEPVGVALUE) VALUES (392, 1, 1);
UPDATE OR INSERT INTO CASHPROFILEPVG (CASHPROFILEPVGKEY, CASHPROFILEID, CASHPROFILEPVGVALUE) VALUES (429, 1, 3);
