/* MobileWebAdviser (081 over 128): the sales area's address (SyncConst.SArea.SAreaAddr), which
   128's SaleAreas query returns with the area's ID and name. */
ALTER TABLE SAREA ADD SAREAADDR VARCHAR(250);
