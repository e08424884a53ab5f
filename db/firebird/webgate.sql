/* WebGate (123 and its start programs/WebGate): the gateway's settings, the active plug-ins and
   the plug-ins' own settings. Names from SyncConst (WebGateCfg, WebGatePluginCfg, WGPluginSettings).
   WEBGATECFG keys read by the start: HttpProviderID (DriverID of the HTTP provider), Port, Codepage
   (of the request parameters). WEBGATEPLUGINCFG lists the plug-ins; ISACTIVE = 1 loads one. */
SET SQL DIALECT 3;

CREATE TABLE WEBGATECFG (
  CFGKEY VARCHAR(50) NOT NULL,
  CFGVALUE VARCHAR(250),
  PRIMARY KEY (CFGKEY)
);

CREATE TABLE WEBGATEPLUGINCFG (
  PLUGINID VARCHAR(50) NOT NULL,
  ISACTIVE SMALLINT DEFAULT 0 NOT NULL,
  POOLSIZE INTEGER DEFAULT 1 NOT NULL,
  PRIMARY KEY (PLUGINID)
);

/* the data server's settings (SyncConst.MDSCfg): 128 WGWebCashDesk takes its system ID (key 1) from it */
CREATE TABLE MDSCFG (
  CFGKEY INTEGER NOT NULL,
  CFGVALUE VARCHAR(250),
  PRIMARY KEY (CFGKEY)
);

CREATE TABLE WGPLUGINSETTINGS (
  PLUGINID VARCHAR(50) NOT NULL,
  VERSION VARCHAR(20),
  DATA BLOB SUB_TYPE TEXT,
  PRIMARY KEY (PLUGINID)
);

INSERT INTO MDSCFG (CFGKEY, CFGVALUE) VALUES (1, '1');
INSERT INTO WEBGATECFG (CFGKEY, CFGVALUE) VALUES ('HttpProviderID', 'HttpListener');
INSERT INTO WEBGATECFG (CFGKEY, CFGVALUE) VALUES ('Port', '8091');
INSERT INTO WEBGATECFG (CFGKEY, CFGVALUE) VALUES ('Codepage', '65001');
/* the example SQL plug-in of 124 (programs/WebGate/SqlExample) */
INSERT INTO WEBGATEPLUGINCFG (PLUGINID, ISACTIVE, POOLSIZE) VALUES ('0E1D4C4A-6A0B-4F3E-9C51-7B2D3F5A8E10', 1, 1);
/* 128 WGWebCashDesk, the web cash desk, and its settings row: the PLUGINPARAM DataSet its SettingsManager reads
   (1 receipt cash profile, 4 cashier sessions = licences needed, 5 close idle sessions) */
INSERT INTO WEBGATEPLUGINCFG (PLUGINID, ISACTIVE, POOLSIZE) VALUES ('A1B69ED3-8779-4455-840F-66E5343F9134', 1, 1);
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

COMMIT;
