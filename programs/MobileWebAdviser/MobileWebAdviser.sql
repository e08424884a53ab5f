/* The web cash desk (128 WGWebCashDesk) for MobileWebAdviser, run after db/firebird/*.sql and
   programs/CashDeskExample/CashDeskExample.sql (cashier "Cashier" 1111, cash profile 1, sales area 1
   "Shop", group Food with bread, kefir and cheese): its WGPLUGINSETTINGS row, the PLUGINPARAM DataSet
   its SettingsManager reads (1 receipt cash profile, 4 cashier sessions = licences needed, 5 close
   idle sessions), and the sales area's address. */
SET SQL DIALECT 3;

INSERT INTO WGPLUGINSETTINGS (PLUGINID, VERSION, DATA) VALUES ('A1B69ED3-8779-4455-840F-66E5343F9134', '1.0',
'<DataSet><xs:schema id="SettingsDataSet" xmlns="" xmlns:xs="http://www.w3.org/2001/XMLSchema" xmlns:msdata="urn:schemas-microsoft-com:xml-msdata">
<xs:element name="SettingsDataSet" msdata:IsDataSet="true"><xs:complexType><xs:choice minOccurs="0" maxOccurs="unbounded">
<xs:element name="PLUGINPARAM"><xs:complexType><xs:sequence>
<xs:element name="PLUGINPARAMKEY" type="xs:int" /><xs:element name="PLUGINPARAMVALUE" type="xs:int" minOccurs="0" />
</xs:sequence></xs:complexType></xs:element></xs:choice></xs:complexType>
<xs:unique name="Constraint1" msdata:PrimaryKey="true"><xs:selector xpath=".//PLUGINPARAM" /><xs:field xpath="PLUGINPARAMKEY" /></xs:unique>
</xs:element></xs:schema>
<diffgr:diffgram xmlns:msdata="urn:schemas-microsoft-com:xml-msdata" xmlns:diffgr="urn:schemas-microsoft-com:xml-diffgram-v1"><SettingsDataSet>
<PLUGINPARAM><PLUGINPARAMKEY>1</PLUGINPARAMKEY><PLUGINPARAMVALUE>1</PLUGINPARAMVALUE></PLUGINPARAM>
<PLUGINPARAM><PLUGINPARAMKEY>4</PLUGINPARAMKEY><PLUGINPARAMVALUE>2</PLUGINPARAMVALUE></PLUGINPARAM>
<PLUGINPARAM><PLUGINPARAMKEY>5</PLUGINPARAMKEY><PLUGINPARAMVALUE>1</PLUGINPARAMVALUE></PLUGINPARAM>
</SettingsDataSet></diffgr:diffgram></DataSet>');

UPDATE SAREA SET SAREAADDR = '1 Main Street' WHERE SAREAID = 1;

COMMIT;
