-- Procedures called by src/Commonclasses/IRcls.cs (inward remittances: entry with the sending agent's
-- rows, beneficiary and agent look-ups, retrieval of remittances and their settlements).
-- Tables: PBC164IR (inward remittances; IR_STATUS as sent, 9 deleted), PBC164IRAG (their agent rows),
-- PBC166IRST (settlements: a remittance saved with a settlement amount is paid out at once),
-- PBC266EXM (sending agents), PBC143REM (customers, the local beneficiaries).
--  * Filters: NULL, 0 or '' match all; names match as a part; dates sent as text are yyyy-MM-dd,
--    dd/MM/yyyy or dd-MM-yyyy; date ranges are inclusive.
DELIMITER $$

CREATE PROCEDURE Sp_PBC164IR_InwardRemittance(IN CCODE INT, IN BrCODE INT, IN IR_REF BIGINT, IN IR_DATE DATETIME,
    IN IR_COMM DECIMAL(18,4), IN IR_NET DECIMAL(18,4), IN IR_RFNAME VARCHAR(100), IN IR_RMNAME VARCHAR(100),
    IN IR_RLNAME VARCHAR(100), IN IR_RCOU VARCHAR(20), IN IR_RPHONE VARCHAR(50), IN IR_RMOB VARCHAR(50),
    IN IR_RRMRK VARCHAR(500), IN IR_POT VARCHAR(50), IN IR_BCARD INT, IN IR_BFNAME VARCHAR(100), IN IR_BMNAME VARCHAR(100),
    IN IR_BLNAME VARCHAR(100), IN IR_BNAT VARCHAR(20), IN IR_BIDTYP INT, IN IR_BIDREF VARCHAR(50), IN IR_BIDATE VARCHAR(30),
    IN IR_BEXPDATE VARCHAR(30), IN IR_BPH VARCHAR(50), IN IR_BMOB VARCHAR(50), IN IR_BRMRK VARCHAR(500),
    IN IR_SETTAMT DECIMAL(18,4), IN IR_CEN INT, IN IR_STATUS INT, IN IR_MADEBY INT, IN operation VARCHAR(20),
    IN xmlString LONGTEXT, OUT NewCode BIGINT)
BEGIN
    -- I (INSERT/SAVE/NEW/ADD/1): records an inward remittance with its agent rows (@xmlString columns
    -- AGENT, AGREF, CURR, FCAMT, RATE, LCAMT, else by position); IR_AGENT = the first row's agent. A
    -- settlement amount above 0 settles it at once (PBC166IRST), on insert or on the update that
    -- first sends one. U (UPDATE/EDIT/MODIFY/2): changes a live one (its agent rows replaced when
    -- rows are sent). D (DELETE/DEL/3): deletes it (status 9).
    -- NewCode = its reference, 0 when none changed. 45000: unknown operation, no agent row on a new
    -- remittance, an unknown beneficiary customer (@IR_BCARD), or an agent reference already recorded
    -- for that agent on a live remittance.
    DECLARE op CHAR(1);
    DECLARE n INT DEFAULT 0;
    DECLARE i INT DEFAULT 1;
    DECLARE r BIGINT DEFAULT IR_REF;
    DECLARE u VARCHAR(20) DEFAULT UPPER(TRIM(IFNULL(operation, '')));
    SET op = CASE WHEN u IN ('I', 'INSERT', 'SAVE', 'NEW', 'ADD', '1') THEN 'I'
                  WHEN u IN ('U', 'UPDATE', 'EDIT', 'MODIFY', '2') THEN 'U'
                  WHEN u IN ('D', 'DELETE', 'DEL', '3') THEN 'D' END;
    IF op IS NULL THEN SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'Unknown operation'; END IF;
    IF IFNULL(xmlString, '') <> '' THEN SET n = CAST(ExtractValue(xmlString, 'count(//dtDetails)') AS UNSIGNED); END IF;
    IF op = 'D' THEN
        UPDATE PBC164IR t SET t.IR_STATUS = 9, t.IR_MODIDT = NOW()
        WHERE t.IR_CCODE = CCODE AND t.IR_REF = r AND t.IR_STATUS <> 9;
        SET NewCode = IF(ROW_COUNT() > 0, r, 0);
    ELSE
        IF op = 'I' AND n = 0 THEN SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'No agent row'; END IF;
        IF IFNULL(IR_BCARD, 0) > 0 AND NOT EXISTS (SELECT 1 FROM PBC143REM c WHERE c.REM_CCODE = CCODE AND c.REM_CODE = IR_BCARD) THEN
            SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'Unknown beneficiary customer';
        END IF;
        WHILE i <= n DO
            IF XmlAttr(xmlString, 'dtDetails', i, 'AGREF', 2, 'trim') IS NOT NULL AND EXISTS (
                SELECT 1 FROM PBC164IRAG a JOIN PBC164IR t ON t.IR_REF = a.IRA_REF AND t.IR_STATUS <> 9
                WHERE t.IR_CCODE = CCODE AND t.IR_REF <> IFNULL(r, 0) AND a.IRA_AGENT = XmlAttr(xmlString, 'dtDetails', i, 'AGENT', 1, 'trim')
                  AND a.IRA_AGREF = XmlAttr(xmlString, 'dtDetails', i, 'AGREF', 2, 'trim')) THEN
                SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'Agent reference already recorded';
            END IF;
            SET i = i + 1;
        END WHILE;
        IF op = 'I' THEN
            INSERT INTO PBC164IR (IR_CCODE, IR_BR, IR_DATE, IR_AGENT, IR_COMM, IR_NET, IR_RFNAME, IR_RMNAME, IR_RLNAME,
                IR_RCOU, IR_RPHONE, IR_RMOB, IR_RRMRK, IR_POT, IR_BCARD, IR_BFNAME, IR_BMNAME, IR_BLNAME, IR_BNAT,
                IR_BIDTYP, IR_BIDREF, IR_BIDATE, IR_BEXPDATE, IR_BPH, IR_BMOB, IR_BRMRK, IR_SETTAMT, IR_CEN, IR_STATUS,
                IR_MADEBY, IR_MADEDT)
            VALUES (CCODE, BrCODE, IFNULL(IR_DATE, NOW()), XmlAttr(xmlString, 'dtDetails', 1, 'AGENT', 1, 'trim'), IR_COMM, IR_NET,
                IR_RFNAME, IR_RMNAME, IR_RLNAME, IR_RCOU, IR_RPHONE, IR_RMOB, IR_RRMRK, IR_POT, IR_BCARD, IR_BFNAME,
                IR_BMNAME, IR_BLNAME, IR_BNAT, IR_BIDTYP, IR_BIDREF, IR_BIDATE, IR_BEXPDATE, IR_BPH, IR_BMOB, IR_BRMRK,
                IR_SETTAMT, IR_CEN, IFNULL(IR_STATUS, 0), IR_MADEBY, NOW());
            SET r = LAST_INSERT_ID();
        ELSE
            UPDATE PBC164IR t SET t.IR_DATE = IFNULL(IR_DATE, t.IR_DATE), t.IR_COMM = IR_COMM, t.IR_NET = IR_NET,
                t.IR_RFNAME = IR_RFNAME, t.IR_RMNAME = IR_RMNAME, t.IR_RLNAME = IR_RLNAME, t.IR_RCOU = IR_RCOU,
                t.IR_RPHONE = IR_RPHONE, t.IR_RMOB = IR_RMOB, t.IR_RRMRK = IR_RRMRK, t.IR_POT = IR_POT,
                t.IR_BCARD = IR_BCARD, t.IR_BFNAME = IR_BFNAME, t.IR_BMNAME = IR_BMNAME, t.IR_BLNAME = IR_BLNAME,
                t.IR_BNAT = IR_BNAT, t.IR_BIDTYP = IR_BIDTYP, t.IR_BIDREF = IR_BIDREF, t.IR_BIDATE = IR_BIDATE,
                t.IR_BEXPDATE = IR_BEXPDATE, t.IR_BPH = IR_BPH, t.IR_BMOB = IR_BMOB, t.IR_BRMRK = IR_BRMRK,
                t.IR_SETTAMT = IR_SETTAMT, t.IR_CEN = IR_CEN, t.IR_STATUS = IFNULL(IR_STATUS, t.IR_STATUS), t.IR_MODIDT = NOW(),
                t.IR_AGENT = IFNULL(XmlAttr(xmlString, 'dtDetails', 1, 'AGENT', 1, 'trim'), t.IR_AGENT)
            WHERE t.IR_CCODE = CCODE AND t.IR_REF = r AND t.IR_STATUS <> 9;
            IF ROW_COUNT() = 0 THEN SET r = 0; END IF;
        END IF;
        IF r > 0 AND IFNULL(IR_SETTAMT, 0) > 0 AND NOT EXISTS (SELECT 1 FROM PBC166IRST s WHERE s.IRST_IRREF = r) THEN
            INSERT INTO PBC166IRST (IRST_CCODE, IRST_IRREF, IRST_DATE, IRST_AMT, IRST_BR, IRST_STATUS, IRST_MADEBY)
            VALUES (CCODE, r, NOW(), IR_SETTAMT, BrCODE, 1, IR_MADEBY);
        END IF;
        IF r > 0 AND n > 0 THEN
            DELETE a FROM PBC164IRAG a WHERE a.IRA_REF = r;
            SET i = 1;
            WHILE i <= n DO
                INSERT INTO PBC164IRAG (IRA_REF, IRA_SLNO, IRA_AGENT, IRA_AGREF, IRA_CURR, IRA_FCAMT, IRA_RATE, IRA_LCAMT)
                VALUES (r, i, XmlAttr(xmlString, 'dtDetails', i, 'AGENT', 1, 'trim'), XmlAttr(xmlString, 'dtDetails', i, 'AGREF', 2, 'trim'),
                    XmlAttr(xmlString, 'dtDetails', i, 'CURR', 3, 'trim'), XmlAttr(xmlString, 'dtDetails', i, 'FCAMT', 4, 'trim'),
                    XmlAttr(xmlString, 'dtDetails', i, 'RATE', 5, 'trim'), XmlAttr(xmlString, 'dtDetails', i, 'LCAMT', 6, 'trim'));
                SET i = i + 1;
            END WHILE;
        END IF;
        SET NewCode = r;
    END IF;
END $$

CREATE PROCEDURE sp_PBC143REM_IRfetch(IN REM_CCODE INT, IN REM_CODE VARCHAR(50), IN REM_CARDNO VARCHAR(50),
    IN REM_FNAME VARCHAR(100), IN REM_MNAME VARCHAR(100), IN REM_LNAME VARCHAR(100), IN REM_HOMPHNE VARCHAR(50),
    IN REM_HOMMOBILE VARCHAR(50), IN REM_IDNO VARCHAR(50))
BEGIN
    -- Customers (the local beneficiaries of inward remittances) by code, card, names, phone, mobile, ID.
    SELECT c.REM_CODE, c.REM_CARDNO, c.REM_FNAME, c.REM_MNAME, c.REM_LNAME, c.REM_FULLNAME, c.REM_NATIONALITY,
           c.REM_IDTYPE, c.REM_IDNO, c.REM_LPHNE, c.REM_HOMMOBILE, c.REM_LMOBILE, c.REM_STATUS
      FROM PBC143REM c
    WHERE c.REM_CCODE = REM_CCODE
      AND (IFNULL(REM_CODE, '') IN ('', '0') OR CAST(c.REM_CODE AS CHAR) = REM_CODE)
      AND (IFNULL(REM_CARDNO, '') = '' OR c.REM_CARDNO = REM_CARDNO)
      AND (IFNULL(REM_FNAME, '') = '' OR c.REM_FNAME LIKE CONCAT('%', REM_FNAME, '%'))
      AND (IFNULL(REM_MNAME, '') = '' OR c.REM_MNAME LIKE CONCAT('%', REM_MNAME, '%'))
      AND (IFNULL(REM_LNAME, '') = '' OR c.REM_LNAME LIKE CONCAT('%', REM_LNAME, '%'))
      AND (IFNULL(REM_HOMPHNE, '') = '' OR c.REM_LPHNE = REM_HOMPHNE)
      AND (IFNULL(REM_HOMMOBILE, '') = '' OR REM_HOMMOBILE IN (c.REM_HOMMOBILE, c.REM_LMOBILE))
      AND (IFNULL(REM_IDNO, '') = '' OR c.REM_IDNO = REM_IDNO)
    ORDER BY c.REM_CODE;
END $$

CREATE PROCEDURE SP_FetchIRBene(IN REM_CCODE INT, IN REM_CODE VARCHAR(50))
BEGIN
    SELECT c.* FROM PBC143REM c WHERE c.REM_CCODE = REM_CCODE AND CAST(c.REM_CODE AS CHAR) = REM_CODE;
END $$

CREATE PROCEDURE Sp_PBC266EXM_Getagent(IN CCODE INT)
BEGIN
    SELECT e.EXM_CODE, e.EXM_NAME, e.EXM_COU FROM PBC266EXM e WHERE e.EXM_CCODE = CCODE AND e.EXM_STATUS = 1
    ORDER BY e.EXM_NAME;
END $$

CREATE PROCEDURE SP_PBC164IR_RetriveOne(IN IR_CCODE INT, IN IR_REF BIGINT)
BEGIN
    -- Table 0: the live remittance (with its agent's name); table 1: its agent rows; table 2: its settlements.
    SELECT t.*, e.EXM_NAME FROM PBC164IR t
      LEFT JOIN PBC266EXM e ON e.EXM_CCODE = t.IR_CCODE AND e.EXM_CODE = t.IR_AGENT
    WHERE t.IR_CCODE = IR_CCODE AND t.IR_REF = IR_REF AND t.IR_STATUS <> 9;
    SELECT a.* FROM PBC164IRAG a JOIN PBC164IR t ON t.IR_REF = a.IRA_REF AND t.IR_STATUS <> 9
    WHERE t.IR_CCODE = IR_CCODE AND a.IRA_REF = IR_REF ORDER BY a.IRA_SLNO;
    SELECT s.* FROM PBC166IRST s WHERE s.IRST_CCODE = IR_CCODE AND s.IRST_IRREF = IR_REF ORDER BY s.IRST_REF;
END $$

CREATE PROCEDURE SP_PBC164IR_TransRetrive_1(IN IR_REF BIGINT, IN IR_RFNAME VARCHAR(100), IN IR_BFNAME VARCHAR(100),
    IN IR_AGENT VARCHAR(50), IN IR_CEN INT, IN fromdate VARCHAR(50), IN todate VARCHAR(50), IN IR_CCODE INT)
BEGIN
    DECLARE d1 DATE DEFAULT TextDate(fromdate);
    DECLARE d2 DATE DEFAULT TextDate(todate);
    SELECT t.*, e.EXM_NAME FROM PBC164IR t
      LEFT JOIN PBC266EXM e ON e.EXM_CCODE = t.IR_CCODE AND e.EXM_CODE = t.IR_AGENT
    WHERE t.IR_CCODE = IR_CCODE AND t.IR_STATUS <> 9
      AND (IFNULL(IR_REF, 0) = 0 OR t.IR_REF = IR_REF)
      AND (IFNULL(IR_RFNAME, '') = '' OR CONCAT_WS(' ', t.IR_RFNAME, t.IR_RMNAME, t.IR_RLNAME) LIKE CONCAT('%', IR_RFNAME, '%'))
      AND (IFNULL(IR_BFNAME, '') = '' OR CONCAT_WS(' ', t.IR_BFNAME, t.IR_BMNAME, t.IR_BLNAME) LIKE CONCAT('%', IR_BFNAME, '%'))
      AND (IFNULL(IR_AGENT, '') IN ('', '0') OR t.IR_AGENT = IR_AGENT)
      AND (IFNULL(IR_CEN, 0) = 0 OR t.IR_CEN = IR_CEN OR t.IR_BR = IR_CEN)
      AND (d1 IS NULL OR t.IR_DATE >= d1) AND (d2 IS NULL OR t.IR_DATE < d2 + INTERVAL 1 DAY)
    ORDER BY t.IR_REF DESC;
END $$

CREATE PROCEDURE SP_PBC166IR_Retrive(IN IR_REF BIGINT, IN IR_RFNAME VARCHAR(100), IN IR_BFNAME VARCHAR(100),
    IN fromdate DATETIME, IN todate DATETIME, IN IRST_CCODE INT)
BEGIN
    -- Settlements of live remittances by reference (the settlement's or the remittance's), names, dates.
    SELECT s.*, t.IR_REF, t.IR_RFNAME, t.IR_RLNAME, t.IR_BFNAME, t.IR_BLNAME, t.IR_NET FROM PBC166IRST s
      JOIN PBC164IR t ON t.IR_REF = s.IRST_IRREF AND t.IR_STATUS <> 9
    WHERE s.IRST_CCODE = IRST_CCODE
      AND (IFNULL(IR_REF, 0) = 0 OR s.IRST_REF = IR_REF OR s.IRST_IRREF = IR_REF)
      AND (IFNULL(IR_RFNAME, '') = '' OR CONCAT_WS(' ', t.IR_RFNAME, t.IR_RLNAME) LIKE CONCAT('%', IR_RFNAME, '%'))
      AND (IFNULL(IR_BFNAME, '') = '' OR CONCAT_WS(' ', t.IR_BFNAME, t.IR_BLNAME) LIKE CONCAT('%', IR_BFNAME, '%'))
      AND (fromdate IS NULL OR s.IRST_DATE >= DATE(fromdate)) AND (todate IS NULL OR s.IRST_DATE < DATE(todate) + INTERVAL 1 DAY)
    ORDER BY s.IRST_REF DESC;
END $$

CREATE PROCEDURE SP_PBC166IRST_RetriveOne1(IN CCODE INT, IN IRST_REF BIGINT)
BEGIN
    -- Table 0: the settlement; table 1: its remittance.
    SELECT s.* FROM PBC166IRST s WHERE s.IRST_CCODE = CCODE AND s.IRST_REF = IRST_REF;
    SELECT t.* FROM PBC164IR t JOIN PBC166IRST s ON s.IRST_IRREF = t.IR_REF
    WHERE s.IRST_CCODE = CCODE AND s.IRST_REF = IRST_REF;
END $$

DELIMITER ;
