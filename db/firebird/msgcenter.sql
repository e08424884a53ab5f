/* Tables of the cash desk message center (017 MessageService, the message clients of 069): a client's
   subscription (MSGSUBID: the client's ClientId as text) names its condition set, whose messages (MSGSUBPARAM) are
   each for one subsystem (CASHMSGSUBID: BottomLine, PaymentWindow, ReceiptPrint, ReceiptSecondaryPrint)
   with its condition (PARAMCOND, parsed by the client) and text template (PARAMTEXT). */

CREATE TABLE MSGSUB (
  MSGSUBID VARCHAR(38) NOT NULL,
  MSGSUBCONDID INTEGER NOT NULL,
  ISACTIVE SMALLINT DEFAULT 1 NOT NULL,
  DELFLAG SMALLINT DEFAULT 0 NOT NULL,
  PRIMARY KEY (MSGSUBID)
);

CREATE TABLE MSGSUBPARAM (
  MSGSUBPARAMID INTEGER NOT NULL,
  MSGSUBCONDID INTEGER NOT NULL,
  CASHMSGSUBID VARCHAR(50) NOT NULL,
  PARAMCOND VARCHAR(250),
  PARAMTEXT VARCHAR(1000),
  ISACTIVE SMALLINT DEFAULT 1 NOT NULL,
  DELFLAG SMALLINT DEFAULT 0 NOT NULL,
  PRIMARY KEY (MSGSUBPARAMID)
);
