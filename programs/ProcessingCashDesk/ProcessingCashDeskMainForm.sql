/* The additional services of the processing cash desk's closed loop (programs/ProcessingCashDesk), run after
   ProcessingCashDeskClosedLoop.sql: the article group the services screen sells from (EXTGRP 1 with article 1001)
   and the cash profile value naming it (CashPvg.AdditionalServicesGroup, 378). */
INSERT INTO EXTGRP (EXTGRPID, SAREAID, EXTGRPNAME) VALUES (1, 1, 'Services');
INSERT INTO ARTEXTGRP (EXTGRPID, ARTID) VALUES (1, 1);
INSERT INTO CASHPROFILEPVG (CASHPROFILEPVGKEY, CASHPROFILEID, CASHPROFILEPVGVALUE) VALUES (378, 1, 1);
