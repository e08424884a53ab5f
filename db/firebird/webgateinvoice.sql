/* InvoiceEditor back end (plug-in AECA3437, stubs/InvoiceEditorPlugin) for the InvoiceWebEditor site (064):
   the stock of packs by sales area (SyncConst.Rest, also read by 128's ArticleInfo) and the receipts the
   site puts aside (the plug-in's own tables); the plug-in is active in WebGate. Runs after webgate.sql. */
SET SQL DIALECT 3;

CREATE TABLE REST (
  SAREAID INTEGER NOT NULL,
  WAREHOUSEID INTEGER DEFAULT 0 NOT NULL,
  PACKID INTEGER NOT NULL,
  RESTDATE VARCHAR(14),
  RESTQUANT INTEGER,
  DELFLAG SMALLINT DEFAULT 0 NOT NULL,
  UPDATENUM INTEGER DEFAULT 0 NOT NULL,
  PRIMARY KEY (SAREAID, WAREHOUSEID, PACKID)
);

/* a put-aside receipt: sales area, cashier (by password), discount card, time yyyyMMddHHmmss */
CREATE TABLE WGINVOICE (
  INVOICEID INTEGER NOT NULL,
  SAREAID INTEGER NOT NULL,
  CASHIERID INTEGER,
  DCARDID VARCHAR(250),
  INVOICETIME VARCHAR(14),
  PRIMARY KEY (INVOICEID)
);

/* its items: pack, quantity (pieces or kilograms), price of the sales area (as PACKPRICE) */
CREATE TABLE WGINVOICEITEM (
  INVOICEID INTEGER NOT NULL,
  ITEMNUM INTEGER NOT NULL,
  PACKID INTEGER NOT NULL,
  QUANTITY NUMERIC(18,3),
  PACKPRICE NUMERIC(18,4),
  PRIMARY KEY (INVOICEID, ITEMNUM)
);

INSERT INTO WEBGATEPLUGINCFG (PLUGINID, ISACTIVE, POOLSIZE) VALUES ('AECA3437-EEE9-42b9-A6A5-DE45A74C41AC', 1, 1);

COMMIT;
