-- The processing cash desk's local database (092 mappers, 093 gateways, 094 executors): the columns
-- and the table its SQL reads that pos.sql (the cash desk's tables, which it shares) lacks.
-- Runs after pos.sql (file names sort "pos" before "processing").

ALTER TABLE SALES ADD CLNTID INTEGER;
ALTER TABLE SALES ADD SALESATTRI INTEGER;
ALTER TABLE SESSEND ADD SESSCASHFINAL NUMERIC(18,4);

CREATE TABLE DATASYNCCLNT (
  CLNTKEY VARCHAR(250) NOT NULL,
  CLNTVALUE VARCHAR(1024),
  PRIMARY KEY (CLNTKEY)
);
