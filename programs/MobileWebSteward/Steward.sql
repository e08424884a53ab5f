/* The waiter site's cancel reasons (run after programs/WebGate/Waiter.sql): the texts of TXTBIN of classes 3 and 4
   that 120's LoadCancelReasons offers in sales area 1 (SAREATXTBIN) when an order or an order's item is deleted. */
SET SQL DIALECT 3;

INSERT INTO TXTBIN (TXTBINID, TXTBINKEY, TXTBINTEXT, TXTBINCLS) VALUES (1, 1, 'Guest refused', 3);
INSERT INTO TXTBIN (TXTBINID, TXTBINKEY, TXTBINTEXT, TXTBINCLS) VALUES (2, 2, 'Waiter mistake', 4);
INSERT INTO SAREATXTBIN (TXTBINID, SAREAID) VALUES (1, 1);
INSERT INTO SAREATXTBIN (TXTBINID, SAREAID) VALUES (2, 1);

COMMIT;
