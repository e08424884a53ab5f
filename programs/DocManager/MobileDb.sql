-- The mobile document manager's own part of its local database (SQL CE). MobileDbScript.xml is built
-- from db/doclibs-local.sql (the document tables) and this file: the database info that DBUpdater
-- reads, the exchange settings (AppSettings), the system and document settings (036 EnviromentSettings)
-- and the first user. Comment lines are left out of the script, and no semicolon may stand inside
-- a statement.
create table MPDBINFO (INFOKEY nvarchar(50) not null primary key, INFOVAL nvarchar(255));
create table DOCMOBILECFG (CFGKEY int not null primary key, CFGVALUE nvarchar(255));
create table MDSCFG (CFGKEY int not null primary key, CFGVALUE nvarchar(255));
create table MDSDOCMANAGERCFG (CFGKEY int not null primary key, CFGVALUE nvarchar(255));
insert into MPDBINFO (INFOKEY, INFOVAL) values ('APPLICATION', 'mobileDocManager');
insert into MPDBINFO (INFOKEY, INFOVAL) values ('VERSION', '1.0');
-- The MobileDataServer (the stand-in in stubs/ listens here): address, port, channel, its system ID
insert into DOCMOBILECFG (CFGKEY, CFGVALUE) values (1, '127.0.0.1');
insert into DOCMOBILECFG (CFGKEY, CFGVALUE) values (2, '5020');
insert into DOCMOBILECFG (CFGKEY, CFGVALUE) values (3, 'NetworkOnline');
insert into DOCMOBILECFG (CFGKEY, CFGVALUE) values (4, '1');
-- This terminal's system ID, and no sales area of its own (0)
insert into MDSCFG (CFGKEY, CFGVALUE) values (1, '1');
insert into MDSCFG (CFGKEY, CFGVALUE) values (2, '0');
insert into SAUSERPROFILE (SAUSERPROFILEID, SAUSERPROFILENAME, DELFLAG, UPDATENUM) values (1, 'Кладовщик', 0, 0);
insert into SAUSER (SAUSERID, SAUSERPROFILEID, SAUSERPASSWORD, SAUSERNAME, SAUSERDISABLED, USERSAREACONTROL, DELFLAG, UPDATENUM) values (1, 1, '1111', 'Оператор', 0, 0, 0, 0);
