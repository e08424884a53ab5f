/* Refunds of the processing cash desk (programs/ProcessingCashDesk), run after ProcessingCashDesk.sql: the cash
   profile values the refund screens read (CashPvg: 426 the refund button of the main form, 435 the sale is found
   by its system receipt number, 437 among the receipts of the current work day). */
INSERT INTO CASHPROFILEPVG (CASHPROFILEPVGKEY, CASHPROFILEID, CASHPROFILEPVGVALUE) VALUES (426, 1, 1);
INSERT INTO CASHPROFILEPVG (CASHPROFILEPVGKEY, CASHPROFILEID, CASHPROFILEPVGVALUE) VALUES (435, 1, 1);
INSERT INTO CASHPROFILEPVG (CASHPROFILEPVGKEY, CASHPROFILEID, CASHPROFILEPVGVALUE) VALUES (437, 1, 1);
