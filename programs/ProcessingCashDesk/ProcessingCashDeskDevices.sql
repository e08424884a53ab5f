/* Devices and administration of the processing cash desk, run after ProcessingCashDesk.sql: the administrator's
   password of the cash profile (CashSPvg 3, asked before the profile is edited at the start) and the 012 bank
   terminal emulator as the local profile's bank terminal (parameter 4: its transaction mode NBU106, the mode
   in which it pays the sale's card payments). */
INSERT INTO CASHPROFILESPVG (CASHPROFILESPVGKEY, CASHPROFILEID, CASHPROFILESPVGVALUE) VALUES (3, 1, '7777');
INSERT INTO LOCALCASHDEVICE (LOCALCASHDEVICEID, LOCALCASHPROFILEID, DEVICENAME, DEVICETYPE, PORTTYPE, PORTNUMBER, PORTADDRESS)
  VALUES (3, 1, 'D06DCC04-D06B-4fbf-ABB6-4C1823EDE993', 'BankTerminal', 'External', 0, '');
INSERT INTO LOCALCASHDEVICEPARAM (LOCALCASHDEVICEID, LOCALCASHDEVICEPARAMKEY, LOCALCASHDEVICEPARAMVALUE) VALUES (3, 4, 'NBU106');
INSERT INTO LOCALCASHSYSTYPE (LOCALCASHDEVICEID, LOCALCASHSYSTYPEID) VALUES (3, 'BankTerminal');
/* the 012 offline terminal as a second bank terminal (the cashier chooses the terminal and types the authorization
   code the bank's own terminal gave) */
INSERT INTO LOCALCASHDEVICE (LOCALCASHDEVICEID, LOCALCASHPROFILEID, DEVICENAME, DEVICETYPE, PORTTYPE, PORTNUMBER, PORTADDRESS)
  VALUES (4, 1, '88A19917-6EC1-421e-82A8-2F42B16B6CC0', 'BankTerminal', 'External', 0, '');
INSERT INTO LOCALCASHDEVICEPARAM (LOCALCASHDEVICEID, LOCALCASHDEVICEPARAMKEY, LOCALCASHDEVICEPARAMVALUE) VALUES (4, 4, 'NBU106');
INSERT INTO LOCALCASHSYSTYPE (LOCALCASHDEVICEID, LOCALCASHSYSTYPEID) VALUES (4, 'BankTerminal');
