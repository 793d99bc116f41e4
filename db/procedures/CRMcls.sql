-- Procedures called by src/SOLVIDEX/CRMcls.cs (customer complaints: search, save, fetch, responses).
-- Tables: PBC281CRM (complaint header), PBC281CRMD (its detail rows).
--
--  * SP_CRM_Operations: Operation I/INSERT/ADD/NEW/SAVE/1 inserts a complaint (Newno = its new
--    CMPLM_REF); U/UPDATE/EDIT/MODIFY/2 changes the header (NULL keeps a value), replaces the
--    complaint lines when @xmlString has rows and appends the responses of @xmlString1 (Newno = the
--    reference, 0 when no such complaint); C/CLOSE/3 closes it (status 2); D/DELETE/DEL/4 removes
--    it; anything else raises SQLSTATE 45000. The screen's DataSet tables: "table1" = complaint
--    lines (columns CMPLD_TYPE, CMPLD_TEXT), "table2" = responses (CMPLD_LINE = the line answered,
--    CMPLD_TEXT). A column missing by name is read by its position (1st, 2nd).
--  * Filters: a NULL, 0 or empty value matches all.
DELIMITER $$

CREATE PROCEDURE Sp_CRMCOMPLAINTSEARCH(IN CRM_REF BIGINT, IN CRM_Type INT, IN CRM_NoTrans INT, IN FRMDT VARCHAR(50),
    IN TODT VARCHAR(50), IN CCODE INT, IN CustID BIGINT)
BEGIN
    -- Complaint search: reference, transaction type (CMPL_TRTYP), CRM_NoTrans = 1 for complaints
    -- without a transaction, date range (inclusive) and customer.
    DECLARE d1 DATE DEFAULT TextDate(FRMDT);
    DECLARE d2 DATE DEFAULT TextDate(TODT);
    SELECT c.* FROM PBC281CRM c
    WHERE (IFNULL(CCODE, 0) = 0 OR c.CMPLM_CCODE = CCODE)
      AND (IFNULL(CRM_REF, 0) = 0 OR c.CMPLM_REF = CRM_REF)
      AND (IFNULL(CRM_Type, 0) = 0 OR c.CMPL_TRTYP = CRM_Type)
      AND (IFNULL(CRM_NoTrans, 0) = 0 OR IFNULL(c.CMPL_TRREF, 0) = 0)
      AND (d1 IS NULL OR c.CMPLM_DT >= d1)
      AND (d2 IS NULL OR c.CMPLM_DT < d2 + INTERVAL 1 DAY)
      AND (IFNULL(CustID, 0) = 0 OR c.CMPL_CusCode = CustID)
    ORDER BY c.CMPLM_REF DESC;
END $$

CREATE PROCEDURE SP_CRM_Operations(IN Operation VARCHAR(20), IN CMPLM_REF BIGINT, IN CMPLM_DT DATETIME, IN CMPL_EN INT,
    IN CMPL_TRTYP INT, IN CMPL_TRREF BIGINT, IN CMPL_REMARKS VARCHAR(2000), IN CMPL_Header VARCHAR(300), IN CCODE INT,
    IN xmlString LONGTEXT, IN xmlString1 LONGTEXT, IN CMPLD_MADEBY INT, IN BR INT, IN CusCode BIGINT, OUT Newno BIGINT)
BEGIN
    DECLARE op VARCHAR(20) DEFAULT UPPER(TRIM(IFNULL(Operation, '')));
    DECLARE ref BIGINT DEFAULT IFNULL(CMPLM_REF, 0);
    DECLARE n INT DEFAULT 0;
    DECLARE i INT;
    DECLARE s INT;
    SET Newno = 0;
    IF op NOT IN ('I', 'INSERT', 'ADD', 'NEW', 'SAVE', '1', 'U', 'UPDATE', 'EDIT', 'MODIFY', '2',
                  'C', 'CLOSE', '3', 'D', 'DELETE', 'DEL', '4') THEN
        SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'SP_CRM_Operations: unknown operation';
    END IF;
    IF op IN ('I', 'INSERT', 'ADD', 'NEW', 'SAVE', '1') THEN
        INSERT INTO PBC281CRM (CMPLM_CCODE, CMPLM_DT, CMPLM_BR, CMPL_EN, CMPL_TRTYP, CMPL_TRREF, CMPL_CusCode,
            CMPL_Header, CMPL_REMARKS, CMPLM_STATUS, CMPLM_MADEBY, CMPLM_MADEDT)
        VALUES (CCODE, IFNULL(CMPLM_DT, NOW()), BR, CMPL_EN, CMPL_TRTYP, CMPL_TRREF, CusCode,
            CMPL_Header, CMPL_REMARKS, 1, CMPLD_MADEBY, NOW());
        SET ref = LAST_INSERT_ID();
    ELSEIF NOT EXISTS (SELECT 1 FROM PBC281CRM c WHERE c.CMPLM_CCODE = CCODE AND c.CMPLM_REF = ref) THEN
        SET ref = 0;
    ELSEIF op IN ('U', 'UPDATE', 'EDIT', 'MODIFY', '2') THEN
        UPDATE PBC281CRM c
        SET c.CMPLM_DT = COALESCE(CMPLM_DT, c.CMPLM_DT), c.CMPL_EN = COALESCE(CMPL_EN, c.CMPL_EN),
            c.CMPL_TRTYP = COALESCE(CMPL_TRTYP, c.CMPL_TRTYP), c.CMPL_TRREF = COALESCE(CMPL_TRREF, c.CMPL_TRREF),
            c.CMPL_CusCode = COALESCE(CusCode, c.CMPL_CusCode), c.CMPL_Header = COALESCE(CMPL_Header, c.CMPL_Header),
            c.CMPL_REMARKS = COALESCE(CMPL_REMARKS, c.CMPL_REMARKS)
        WHERE c.CMPLM_CCODE = CCODE AND c.CMPLM_REF = ref;
    ELSEIF op IN ('C', 'CLOSE', '3') THEN
        UPDATE PBC281CRM c SET c.CMPLM_STATUS = 2 WHERE c.CMPLM_CCODE = CCODE AND c.CMPLM_REF = ref;
    ELSE
        DELETE d FROM PBC281CRMD d WHERE d.CMPLD_REF = ref;
        DELETE c FROM PBC281CRM c WHERE c.CMPLM_CCODE = CCODE AND c.CMPLM_REF = ref;
    END IF;
    IF ref <> 0 AND op IN ('I', 'INSERT', 'ADD', 'NEW', 'SAVE', '1', 'U', 'UPDATE', 'EDIT', 'MODIFY', '2') THEN
        -- Complaint lines: the sent set replaces the stored one (when rows were sent).
        SET n = IF(IFNULL(xmlString, '') = '', 0, IFNULL(ExtractValue(xmlString, 'count(//dtDetails)'), 0));
        IF n > 0 THEN
            DELETE d FROM PBC281CRMD d WHERE d.CMPLD_REF = ref AND d.CMPLD_SET = 1;
        END IF;
        SET i = 1;
        WHILE i <= n DO
            INSERT INTO PBC281CRMD (CMPLD_CCODE, CMPLD_REF, CMPLD_SET, CMPLD_SLNO, CMPLD_LINE, CMPLD_TYPE, CMPLD_TEXT, CMPLD_MADEBY, CMPLD_MADEDT)
            VALUES (CCODE, ref, 1, i, i, XmlAttr(xmlString, 'dtDetails', i, 'CMPLD_TYPE', 1, 'decode'), XmlAttr(xmlString, 'dtDetails', i, 'CMPLD_TEXT', 2, 'decode'), CMPLD_MADEBY, NOW());
            SET i = i + 1;
        END WHILE;
        -- Responses: appended after the stored ones.
        SET n = IF(IFNULL(xmlString1, '') = '', 0, IFNULL(ExtractValue(xmlString1, 'count(//dtDetails)'), 0));
        SELECT IFNULL(MAX(d.CMPLD_SLNO), 0) INTO s FROM PBC281CRMD d WHERE d.CMPLD_REF = ref AND d.CMPLD_SET = 2;
        SET i = 1;
        WHILE i <= n DO
            INSERT INTO PBC281CRMD (CMPLD_CCODE, CMPLD_REF, CMPLD_SET, CMPLD_SLNO, CMPLD_LINE, CMPLD_TEXT, CMPLD_MADEBY, CMPLD_MADEDT)
            VALUES (CCODE, ref, 2, s + i, XmlAttr(xmlString1, 'dtDetails', i, 'CMPLD_LINE', 1, 'decode'), XmlAttr(xmlString1, 'dtDetails', i, 'CMPLD_TEXT', 2, 'decode'), CMPLD_MADEBY, NOW());
            SET i = i + 1;
        END WHILE;
    END IF;
    SET Newno = ref;
END $$

CREATE PROCEDURE PBC281FetchCRM(IN REF BIGINT, IN TRANSREF BIGINT, IN CCODE INT)
BEGIN
    -- Table 0: the complaint(s) by reference and/or transaction reference; table 1: their complaint
    -- lines; table 2: their responses.
    SELECT c.* FROM PBC281CRM c
    WHERE c.CMPLM_CCODE = CCODE
      AND (IFNULL(REF, 0) = 0 OR c.CMPLM_REF = REF)
      AND (IFNULL(TRANSREF, 0) = 0 OR c.CMPL_TRREF = TRANSREF)
      AND (IFNULL(REF, 0) <> 0 OR IFNULL(TRANSREF, 0) <> 0)
    ORDER BY c.CMPLM_REF;
    SELECT d.* FROM PBC281CRMD d JOIN PBC281CRM c ON c.CMPLM_REF = d.CMPLD_REF
    WHERE c.CMPLM_CCODE = CCODE AND d.CMPLD_SET = 1
      AND (IFNULL(REF, 0) = 0 OR c.CMPLM_REF = REF)
      AND (IFNULL(TRANSREF, 0) = 0 OR c.CMPL_TRREF = TRANSREF)
      AND (IFNULL(REF, 0) <> 0 OR IFNULL(TRANSREF, 0) <> 0)
    ORDER BY d.CMPLD_REF, d.CMPLD_SLNO;
    SELECT d.* FROM PBC281CRMD d JOIN PBC281CRM c ON c.CMPLM_REF = d.CMPLD_REF
    WHERE c.CMPLM_CCODE = CCODE AND d.CMPLD_SET = 2
      AND (IFNULL(REF, 0) = 0 OR c.CMPLM_REF = REF)
      AND (IFNULL(TRANSREF, 0) = 0 OR c.CMPL_TRREF = TRANSREF)
      AND (IFNULL(REF, 0) <> 0 OR IFNULL(TRANSREF, 0) <> 0)
    ORDER BY d.CMPLD_REF, d.CMPLD_SLNO;
END $$

CREATE PROCEDURE PBC281FetchCRMresponce(IN REF BIGINT, IN slNo INT, IN CCODE INT)
BEGIN
    -- The responses of a complaint; slNo (when not 0) = the complaint line they answer.
    SELECT d.* FROM PBC281CRMD d
    WHERE d.CMPLD_CCODE = CCODE AND d.CMPLD_REF = REF AND d.CMPLD_SET = 2
      AND (IFNULL(slNo, 0) = 0 OR d.CMPLD_LINE = slNo)
    ORDER BY d.CMPLD_SLNO;
END $$

DELIMITER ;
