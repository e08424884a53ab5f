/* Device drivers' own tables: 002 LorvoLix and 009 CalsaTec create REPORTINFO (their receipt
   counters) themselves with columns of the cash desk's id domain MP_ID. */
CREATE DOMAIN MP_ID AS INTEGER;
