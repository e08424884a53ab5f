/* The web cash desk (128 WGWebCashDesk) for MobileWebAdviser, run after db/firebird/*.sql (webgate.sql gives
   128 its settings row) and programs/CashDeskExample/CashDeskExample.sql (cashier "Cashier" 1111, cash profile 1,
   sales area 1 "Shop", group Food with bread, kefir and cheese): the sales area's address. */
SET SQL DIALECT 3;

UPDATE SAREA SET SAREAADDR = '1 Main Street' WHERE SAREAID = 1;

COMMIT;
