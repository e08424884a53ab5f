/* The client forms back end (023 ClientFormsPlugin) in programs/WebGate, run after db/firebird/*.sql and
   programs/CashDeskExample/CashDeskExample.sql (sales area 1, cash profile 1, client 1 with card 7770000000001):
   its WGPLUGINSETTINGS row (the XmlSerializer form of ClientFormsPluginSettings: its own database, which is
   this one, put in place of @DB@ and @PSW@, its cash profile, no pool monitor timer), its WEBGATEPLUGINCFG row, the profile's
   settings it reads (CASHPROFILEPVG 130 where a questionnaire is saved, 0 = the central CLNTFORMRESULT;
   358 the account service's timeout in seconds; CASHPROFILESPVG 52 the account service, the processing
   center's address) and a questionnaire of three questions for sales area 1. */
SET SQL DIALECT 3;

INSERT INTO WGPLUGINSETTINGS (PLUGINID, VERSION, DATA) VALUES ('548D5D61-0055-4a85-9784-6B2E4544104E', '1.0.0.0',
'<ClientFormsPluginSettings><ServerName>localhost</ServerName><DbType>dbFirebird</DbType><DataBaseName>@DB@</DataBaseName><Login>SYSDBA</Login><Password>@PSW@</Password><ProfileId>1</ProfileId><UseDbPoolMonitorPeriod>false</UseDbPoolMonitorPeriod></ClientFormsPluginSettings>');
INSERT INTO WEBGATEPLUGINCFG (PLUGINID, ISACTIVE, POOLSIZE) VALUES ('548D5D61-0055-4a85-9784-6B2E4544104E', 1, 1);

INSERT INTO CASHPROFILEPVG (CASHPROFILEPVGKEY, CASHPROFILEID, CASHPROFILEPVGVALUE) VALUES (130, 1, 0);
INSERT INTO CASHPROFILEPVG (CASHPROFILEPVGKEY, CASHPROFILEID, CASHPROFILEPVGVALUE) VALUES (358, 1, 30);
INSERT INTO CASHPROFILESPVG (CASHPROFILESPVGKEY, CASHPROFILEID, CASHPROFILESPVGVALUE) VALUES (52, 1, '127.0.0.1:5040');

INSERT INTO CLNTFORM (CLNTFORMID, CLNTFORMNAME, ORDERNUM, USESAREA) VALUES (1, 'Questionnaire', 1, 1);
INSERT INTO SAREACLNTFORM (CLNTFORMID, SAREAID) VALUES (1, 1);
INSERT INTO CLNTFORMITEMS (CLNTFORMID, CLNTFORMITEMID, CLNTFORMITEM, ORDERNUM, ISREQUIRED) VALUES (1, 1, 'Date of birth', 1, 1);
INSERT INTO CLNTFORMITEMS (CLNTFORMID, CLNTFORMITEMID, CLNTFORMITEM, ORDERNUM, ISREQUIRED) VALUES (1, 2, 'Favourite goods', 2, 0);
INSERT INTO CLNTFORMITEMS (CLNTFORMID, CLNTFORMITEMID, CLNTFORMITEM, ORDERNUM, ISREQUIRED) VALUES (1, 3, 'E-mail', 3, 0);

COMMIT;
