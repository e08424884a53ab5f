/* The WGFRViewer stand-in (stubs/WGFRViewer, beside programs/WebGate) activated in WebGate's database;
   run after db/firebird/*.sql (its reports read the cash desk example's articles and cashiers). */
INSERT INTO WEBGATEPLUGINCFG (PLUGINID, ISACTIVE, POOLSIZE) VALUES ('EA4DC532-4398-4742-B47F-6094BD8667F3', 1, 1);
COMMIT;
