/* Settings of the MDS iCheck service (107): keys of SyncConst.MDSICheckCfg (100 server port,
   101 cash profile). Its kiosks and their sales areas stand in MDSCLIENT (kiosk.sql). */

CREATE TABLE MDSICHECKCFG (
  CFGKEY INTEGER NOT NULL,
  CFGVALUE VARCHAR(250),
  PRIMARY KEY (CFGKEY)
);
