/* The waiter's back end (120 WebGateCashDeskPlugin) in programs/WebGate, run after db/firebird/*.sql and
   programs/CashDeskExample/CashDeskExample.sql (cashier 1111, cash profile 1, sales area 1, articles):
   its WGPLUGINSETTINGS row, the key/value DataSet its SettingsMapper reads (12 restaurant service
   address, 13 its port = the MobileDataServer's remotingPort, 14 request timeout in ms, 15 first cash
   desk number of the waiters, 18 waiter sessions = licences needed), its WEBGATEPLUGINCFG row, and a
   hall with two tables in sales area 1. */
SET SQL DIALECT 3;

INSERT INTO WGPLUGINSETTINGS (PLUGINID, VERSION, DATA) VALUES ('5D7E079B-3656-4698-93FF-133946545B88', '1.0',
'<DataSet><xs:schema id="NewDataSet" xmlns="" xmlns:xs="http://www.w3.org/2001/XMLSchema" xmlns:msdata="urn:schemas-microsoft-com:xml-msdata">
<xs:element name="NewDataSet" msdata:IsDataSet="true"><xs:complexType><xs:choice minOccurs="0" maxOccurs="unbounded">
<xs:element name="SettingsTable"><xs:complexType><xs:sequence>
<xs:element name="KeyField" type="xs:int" minOccurs="0" /><xs:element name="ValueField" type="xs:string" minOccurs="0" />
</xs:sequence></xs:complexType></xs:element></xs:choice></xs:complexType></xs:element></xs:schema>
<diffgr:diffgram xmlns:msdata="urn:schemas-microsoft-com:xml-msdata" xmlns:diffgr="urn:schemas-microsoft-com:xml-diffgram-v1"><NewDataSet>
<SettingsTable><KeyField>12</KeyField><ValueField>127.0.0.1</ValueField></SettingsTable>
<SettingsTable><KeyField>13</KeyField><ValueField>5041</ValueField></SettingsTable>
<SettingsTable><KeyField>14</KeyField><ValueField>30000</ValueField></SettingsTable>
<SettingsTable><KeyField>15</KeyField><ValueField>100</ValueField></SettingsTable>
<SettingsTable><KeyField>18</KeyField><ValueField>2</ValueField></SettingsTable>
</NewDataSet></diffgr:diffgram></DataSet>');
INSERT INTO WEBGATEPLUGINCFG (PLUGINID, ISACTIVE, POOLSIZE) VALUES ('5D7E079B-3656-4698-93FF-133946545B88', 1, 1);

INSERT INTO HALL (HALLID, SAREAID, HALLNAME) VALUES (1, 1, 'Main hall');
INSERT INTO PLACE (HALLID, PLACEID, PLACENAME) VALUES (1, 1, 'Table 1');
INSERT INTO PLACE (HALLID, PLACEID, PLACENAME) VALUES (1, 2, 'Table 2');

COMMIT;
