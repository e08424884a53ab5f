/* Data of the processing cash desk (programs/ProcessingCashDesk), run after db/firebird/*.sql and
   programs/CashDeskExample/CashDeskExample.sql (cash desk 1, its emulator, cashier 1 with password 1111,
   articles 1001 bread / 1002 kefir): the local database version the program checks (Const.LocalDBMinVersion)
   and the emulator as a device without a port (092 DeviceMapper reads TCP, Serial, UDP, External, SAP, RawSerial). */
UPDATE MPDBINFO SET INFOVAL = '4.20' WHERE INFOKEY = 'VERSION';
UPDATE LOCALCASHDEVICE SET PORTTYPE = 'External' WHERE LOCALCASHDEVICEID = 1;
/* The login reads the cashier's password from the devices of the Autorization subsystem: the PC keyboard (062 StandartKeyboard). */
INSERT INTO LOCALCASHDEVICE (LOCALCASHDEVICEID, LOCALCASHPROFILEID, DEVICENAME, DEVICETYPE, PORTTYPE, PORTNUMBER, PORTADDRESS)
  VALUES (2, 1, 'C167A1E0-BC52-40a4-8AE4-9031E60CD444', 'KeyBoard', 'External', 0, '');
INSERT INTO LOCALCASHSYSTYPE (LOCALCASHDEVICEID, LOCALCASHSYSTYPEID) VALUES (2, 'Autorization');
/* cash profile values (CashPvg) the start reads: 472 reply timeout of the online services (s), 428 minutes
   before the end of the 24 hours of a work day when the main form warns. */
INSERT INTO CASHPROFILEPVG (CASHPROFILEPVGKEY, CASHPROFILEID, CASHPROFILEPVGVALUE) VALUES (472, 1, 30);
INSERT INTO CASHPROFILEPVG (CASHPROFILEPVGKEY, CASHPROFILEID, CASHPROFILEPVGVALUE) VALUES (428, 1, 30);
/* 443: the X report is printed when a shift is closed. */
INSERT INTO CASHPROFILEPVG (CASHPROFILEPVGKEY, CASHPROFILEID, CASHPROFILEPVGVALUE) VALUES (443, 1, 1);
