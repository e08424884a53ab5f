/* Refunds of the processing cash desk (programs/ProcessingCashDesk), run after ProcessingCashDesk.sql: the cash
   profile values the refund screens read (CashPvg: 426 the refund button of the main form, 435 the sale is found
   by its system receipt number, 437 among the receipts of the current work day) and two refund reasons of sales
   area 1 (TXTBIN of class 2, linked in SAREATXTBIN) that F3 of the refund search lists. */
INSERT INTO CASHPROFILEPVG (CASHPROFILEPVGKEY, CASHPROFILEID, CASHPROFILEPVGVALUE) VALUES (426, 1, 1);
INSERT INTO CASHPROFILEPVG (CASHPROFILEPVGKEY, CASHPROFILEID, CASHPROFILEPVGVALUE) VALUES (435, 1, 1);
INSERT INTO CASHPROFILEPVG (CASHPROFILEPVGKEY, CASHPROFILEID, CASHPROFILEPVGVALUE) VALUES (437, 1, 1);
INSERT INTO TXTBIN (TXTBINID, TXTBINKEY, TXTBINTEXT, TXTBINCLS) VALUES (1, 1, 'Faulty goods', 2);
INSERT INTO TXTBIN (TXTBINID, TXTBINKEY, TXTBINTEXT, TXTBINCLS) VALUES (2, 2, 'Customer changed his mind', 2);
INSERT INTO SAREATXTBIN (TXTBINID, SAREAID) VALUES (1, 1);
INSERT INTO SAREATXTBIN (TXTBINID, SAREAID) VALUES (2, 1);
