-- Local database of the mobile DocManager (SQL CE through 087; SQLite through the SqlServerCe
-- replacement in stubs/): the tables that the 038/022 gateways and the 039 typed DataSets use. The
-- settings tables that the environment gateway reads (MDSCFG, MDSDOCMANAGERCFG) come with the
-- program's own script (programs/DocManager/MobileDb.sql).
-- Columns and keys match the typed DataSet tables, since UpdateDir writes a table only when the
-- column counts agree; DirectLoad seeks the TABLE_PK index. Only key columns are NOT NULL: the
-- rows come from the server as it keeps them. One statement per line.

create table PKHOLDER (TABLENAME nvarchar(50) not null, FIELDNAME nvarchar(50) not null, LASTPK int not null, primary key (TABLENAME, FIELDNAME));
create unique index PKHOLDER_PK on PKHOLDER (TABLENAME, FIELDNAME);
-- The keys that 036 reserves here (087 ReservePK: LASTPK of the TABLENAME/FIELDNAME row): new local
-- documents and new document lines. They count on from 1000000, above the documents and lines the
-- server hands over, since UpdateDir would write a line over a received one with the same key.
insert into PKHOLDER (TABLENAME, FIELDNAME, LASTPK) values ('LOCALDOC', 'DOCID', 1000000);
insert into PKHOLDER (TABLENAME, FIELDNAME, LASTPK) values ('LOCALDOCITEMS', 'DOCITEMNUM', 1000000);
create table UNIT (UNITID int not null, UNITNAME nvarchar(255), DELFLAG smallint, UPDATENUM int, UNITFULLNAME nvarchar(255), primary key (UNITID));
create unique index UNIT_PK on UNIT (UNITID);
create table TAXGRP (TAXGRPID int not null, TAXGRPNAME nvarchar(255), TAXGRPRATE float, TAXGRPTYPE int, DELFLAG smallint, UPDATENUM int, primary key (TAXGRPID));
create unique index TAXGRP_PK on TAXGRP (TAXGRPID);
create table EXBARC (EXBARCID int not null, PACKID int, EXBARCTYPE int, EXBARCBODY nvarchar(255), DELFLAG smallint, UPDATENUM int, primary key (EXBARCID));
create unique index EXBARC_PK on EXBARC (EXBARCID);
create table BARC (BARCID int not null, BARCNAME nvarchar(255), BARCMASK nvarchar(255), PREFIXLEN int, DELFLAG smallint, UPDATENUM int, primary key (BARCID));
create unique index BARC_PK on BARC (BARCID);
create table GRP (GRPID int not null, OFFERID int, PARENTGRPID int, GRPNAME nvarchar(255), GRPPICTURE image, DELFLAG smallint, UPDATENUM int, primary key (GRPID));
create unique index GRP_PK on GRP (GRPID);
create table PACK (PACKID int not null, ARTID int, BARCID int, TAREID int, OFFERID int, UNITID int, PROPERTYGRPID int, PACKNAME nvarchar(255), PACKQUANT int, QUANTMASK int, PACKDTYPE int, PACKSHELFLIFE int, ISDEFAULT smallint, DELFLAG smallint, UPDATENUM int, primary key (PACKID));
create unique index PACK_PK on PACK (PACKID);
create table PACKPRC (PACKID int not null, PRCLEVELID int not null, TRFSCHEMEID int, PACKPRICE numeric(18,4), PACKMINPRICE numeric(18,4), DELFLAG smallint, UPDATENUM int, PACKBONUSMINPRICE numeric(18,4), PACKEXTMINPRICE numeric(18,4), primary key (PACKID, PRCLEVELID));
create unique index PACKPRC_PK on PACKPRC (PACKID, PRCLEVELID);
create table ART (ARTID int not null, GRPID int, OFFERID int, TAXGRPID int, MODGRPID int, ARTNAME nvarchar(255), COMPOSCARDID int, ARTSNAME nvarchar(255), ARTCODE int, DELFLAG smallint, UPDATENUM int, primary key (ARTID));
create unique index ART_PK on ART (ARTID);
create table REST (SAREAID int not null, PACKID int not null, RESTQUANT int, RESTDATE nvarchar(255), DELFLAG smallint, UPDATENUM int, primary key (SAREAID, PACKID));
create unique index REST_PK on REST (SAREAID, PACKID);
create table COMPOSCARD (COMPOSCARDID int not null, TASTE nvarchar(255), APPEARANCE nvarchar(255), NORMMB nvarchar(255), NORMFX nvarchar(255), COMPOSCARDNUM nvarchar(255), CARDCOMMENT nvarchar(255), PRODUCTION nvarchar(255), FEATURE nvarchar(255), MENUWEIGHT nvarchar(255), COMPOSCARDDATE nvarchar(255), DELFLAG smallint, UPDATENUM int, primary key (COMPOSCARDID));
create unique index COMPOSCARD_PK on COMPOSCARD (COMPOSCARDID);
create table COMPOSINGR (COMPOSINGRID int not null, COMPOSCARDID int, ARTID int, NETWEIGHT numeric(18,4), GROSSWEIGHT numeric(18,4), WEIGHT numeric(18,4), PURCHPRICE numeric(18,4), COMPOSINGRDATE nvarchar(255), DELFLAG smallint, UPDATENUM int, primary key (COMPOSINGRID));
create unique index COMPOSINGR_PK on COMPOSINGR (COMPOSINGRID);
create table EXTGRP (EXTGRPID int not null, SAREAID int, PARENTEXTGRPID int, EXTGRPNAME nvarchar(255), EXTGRPPICTURE image, DELFLAG smallint, UPDATENUM int, primary key (EXTGRPID));
create unique index EXTGRP_PK on EXTGRP (EXTGRPID);
create table ARTEXTGRP (EXTGRPID int not null, ARTID int not null, DELFLAG smallint, UPDATENUM int, primary key (EXTGRPID, ARTID));
create unique index ARTEXTGRP_PK on ARTEXTGRP (EXTGRPID, ARTID);
create table SAUSER (SAUSERID int not null, SAUSERPROFILEID int, SAUSERPASSWORD nvarchar(255), SAUSERNAME nvarchar(255), SAUSERDISABLED smallint, USERSAREACONTROL smallint, DELFLAG smallint, UPDATENUM int, primary key (SAUSERID));
create unique index SAUSER_PK on SAUSER (SAUSERID);
create table SAREASAUSER (SAREAID int not null, SAUSERID int not null, DELFLAG smallint, UPDATENUM int, primary key (SAREAID, SAUSERID));
create unique index SAREASAUSER_PK on SAREASAUSER (SAREAID, SAUSERID);
create table SAUSERPROFILE (SAUSERPROFILEID int not null, SAUSERPROFILENAME nvarchar(255), DELFLAG smallint, UPDATENUM int, primary key (SAUSERPROFILEID));
create unique index SAUSERPROFILE_PK on SAUSERPROFILE (SAUSERPROFILEID);
create table SAUSERPVG (SAUSERPVGKEY int not null, SAUSERPROFILEID int not null, SAUSERPVGVALUE int, DELFLAG smallint, UPDATENUM int, primary key (SAUSERPVGKEY, SAUSERPROFILEID));
create unique index SAUSERPVG_PK on SAUSERPVG (SAUSERPVGKEY, SAUSERPROFILEID);
create table COMPANYGRP (COMPANYGRPID int not null, COMPANYGRPNAME nvarchar(255), PARENTCOMPANYGRPID int, DELFLAG smallint, UPDATENUM int, primary key (COMPANYGRPID));
create unique index COMPANYGRP_PK on COMPANYGRP (COMPANYGRPID);
create table SAREA (SAREAID int not null, PRCLEVELID int, CASHPROFILEID int, ARTHOTKEYSETID int, FIRMID int, WAREHOUSEID int, PRNSCHEMEID int, CURRENCYID int, SAREANAME nvarchar(255), SAREAADDR nvarchar(255), DELFLAG smallint, ASKPINCODE smallint, UPDATENUM int, RECEIPTHEADER nvarchar(255), RECEIPTFOOTER nvarchar(255), RECEIPTFIRSTHEADER nvarchar(255), RECEIPTENDFOOTER nvarchar(255), primary key (SAREAID));
create unique index SAREA_PK on SAREA (SAREAID);
create table CURRENTUSERS (SAUSERID int not null, ACTIVITYTIME nvarchar(255), primary key (SAUSERID));
create unique index CURRENTUSERS_PK on CURRENTUSERS (SAUSERID);
create table SAUSERLOCALSETT (USERID int not null, CFGKEY int not null, CFGVALUE nvarchar(255), CFGEXTVALUE image, primary key (USERID, CFGKEY));
create unique index SAUSERLOCALSETT_PK on SAUSERLOCALSETT (USERID, CFGKEY);
create table WAREHOUSE (WAREHOUSEID int not null, WAREHOUSENAME nvarchar(255), DELFLAG smallint, UPDATENUM int, primary key (WAREHOUSEID));
create unique index WAREHOUSE_PK on WAREHOUSE (WAREHOUSEID);
create table PRCLEVEL (PRCLEVELID int not null, PRCLEVELNAME nvarchar(255), PRCLEVELKEY int, DELFLAG smallint, UPDATENUM int, primary key (PRCLEVELID));
create unique index PRCLEVEL_PK on PRCLEVEL (PRCLEVELID);
create table COMPANY (COMPANYID int not null, COMPANYGRPID int, PURCHPRCLEVELID int, COMPANYNAME nvarchar(255), COMPANYSNAME nvarchar(255), CERTIFICATENUM nvarchar(255), MAILADDR nvarchar(255), JURIDICALADDR nvarchar(255), PHONES nvarchar(255), REGISTRYNUM nvarchar(255), TAXIDENTNUM nvarchar(255), PAYVAT smallint, DELFLAG smallint, UPDATENUM int, primary key (COMPANYID));
create unique index COMPANY_PK on COMPANY (COMPANYID);
create table FIRM (FIRMID int not null, LOYALTYCLUBID int, FIRMNAME nvarchar(255), CURRENCYID int, FIRMADDR nvarchar(255), DOCPREFIX nvarchar(255), CERTIFICATENUM nvarchar(255), DELFLAG smallint, MAILADDR nvarchar(255), UPDATENUM int, PHONES nvarchar(255), REGISTRYNUM nvarchar(255), TAXIDENTNUM nvarchar(255), ASKPINCODE smallint, primary key (FIRMID));
create unique index FIRM_PK on FIRM (FIRMID);
create table LOCALDOC (DOCID int not null, SAREAID int, PARENTDOCID int, BLOCKSAUSERID int, BLOCKSTATION nvarchar(255), DOCNUM nvarchar(255), DOCDATE nvarchar(255), DOCTYPE int, DOCSTATUS int, DELFLAG smallint, primary key (DOCID));
create unique index LOCALDOC_PK on LOCALDOC (DOCID);
create table LOCALDOCHEADER (DOCID int not null, FIELDKEY int not null, FIELDVALUE nvarchar(255), primary key (DOCID, FIELDKEY));
create unique index LOCALDOCHEADER_PK on LOCALDOCHEADER (DOCID, FIELDKEY);
create table LOCALDOCITEMS (DOCID int not null, DOCITEMNUM int not null, ARTID int, ARTCODE int, ARTNAME nvarchar(255), PACKID int, PACKNAME nvarchar(255), QUANTMASK int, PACKDTYPE int, UNITID int, UNITNAME nvarchar(255), TAXGRPRATE int, QUANTITY int, PRICE numeric(18,4), PRICEVAT numeric(18,4), ITEMSUM numeric(18,4), ITEMSUMVAT numeric(18,4), BARCODE nvarchar(255), DISCSUM numeric(18,4), EXPECTEDQUANTITY int, primary key (DOCID, DOCITEMNUM));
create unique index LOCALDOCITEMS_PK on LOCALDOCITEMS (DOCID, DOCITEMNUM);
create table TASK (DOCID int not null, TASKUSERID int, TASKUSERFULLNAME nvarchar(255), TASKDATE nvarchar(255), TASKSTATUS int, primary key (DOCID));
create unique index TASK_PK on TASK (DOCID);
create table TASKTRANSLOG (DOCID int not null, SYNCSTATUS int, ISMODIFIED smallint, primary key (DOCID));
create unique index TASKTRANSLOG_PK on TASKTRANSLOG (DOCID);
create table DOC (SAREAID int not null, SYSTEMID int not null, DOCID int not null, DOCDATE nvarchar(255), DOCTYPE int, DOCNUM nvarchar(255), HEADERQTY int, ITEMSQTY int, DELFLAG smallint, UPDATENUM int, primary key (SAREAID, SYSTEMID, DOCID));
create unique index DOC_PK on DOC (SAREAID, SYSTEMID, DOCID);
create table DOCHEADER (SAREAID int not null, SYSTEMID int not null, DOCID int not null, FIELDKEY int not null, FIELDVALUE nvarchar(255), DELFLAG smallint, UPDATENUM int, primary key (SAREAID, SYSTEMID, DOCID, FIELDKEY));
create unique index DOCHEADER_PK on DOCHEADER (SAREAID, SYSTEMID, DOCID, FIELDKEY);
create table DOCITEMS (SAREAID int not null, SYSTEMID int not null, DOCID int not null, DOCITEMNUM int not null, ARTID int, ARTCODE int, PACKID int, ARTNAME nvarchar(255), PACKNAME nvarchar(255), PACKDTYPE int, QUANTMASK int, UNITID int, UNITNAME nvarchar(255), TAXGRPRATE int, QUANTITY int, PRICE numeric(18,4), PRICEVAT numeric(18,4), ITEMSUM numeric(18,4), ITEMSUMVAT numeric(18,4), DELFLAG smallint, UPDATENUM int, DISCSUM numeric(18,4), primary key (SAREAID, SYSTEMID, DOCID, DOCITEMNUM));
create unique index DOCITEMS_PK on DOCITEMS (SAREAID, SYSTEMID, DOCID, DOCITEMNUM);
create table PROBLEMDOC (DOCID int not null, SAREAID int not null, TIMEPARSED nvarchar(255), PARSEMSG nvarchar(255), primary key (DOCID, SAREAID));
create unique index PROBLEMDOC_PK on PROBLEMDOC (DOCID, SAREAID);
create table DOCREQUEST (SAREAID int not null, DOCID int not null, DOCTYPE int, DOCNUM nvarchar(255), DOCDATE nvarchar(255), PRICETYPE int, HEADERQTY int, ITEMSQTY int, DELFLAG smallint, UPDATENUM int, primary key (SAREAID, DOCID));
create unique index DOCREQUEST_PK on DOCREQUEST (SAREAID, DOCID);
create table DOCREQUESTHEADER (SAREAID int not null, DOCID int not null, FIELDKEY int not null, FIELDVALUE nvarchar(255), DELFLAG smallint, UPDATENUM int, primary key (SAREAID, DOCID, FIELDKEY));
create unique index DOCREQUESTHEADER_PK on DOCREQUESTHEADER (SAREAID, DOCID, FIELDKEY);
create table DOCREQUESTITEMS (SAREAID int not null, DOCID int not null, DOCITEMNUM int not null, PACKID int, QUANTITY int, PRICE numeric(18,4), DELFLAG smallint, UPDATENUM int, DISCSUM numeric(18,4), primary key (SAREAID, DOCID, DOCITEMNUM));
create unique index DOCREQUESTITEMS_PK on DOCREQUESTITEMS (SAREAID, DOCID, DOCITEMNUM);
