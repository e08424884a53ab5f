/* The example's emulator as the processing cash desk stores a device without a port (092 DeviceMapper
   reads TCP, Serial, UDP, External, SAP and RawSerial ports). */
UPDATE LOCALCASHDEVICE SET PORTTYPE = 'External' WHERE LOCALCASHDEVICEID = 1;
