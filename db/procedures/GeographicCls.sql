-- Procedures called by src/Commonclasses/GeographicCls.cs (region, area, state, district, city,
-- country masters). PBC112RM_DBOperations is also called by AdministratorCls.RegionProcess.
--
-- Conventions used throughout:
--  * Operation codes. String operations accept (case-insensitive, trimmed)
--      insert: I, INSERT, ADD, NEW, SAVE, 1   update: U, UPDATE, EDIT, MODIFY, 2   delete: D, DELETE, DEL, 3
--    Integer operations (state, district, city saves): 1 insert, 2 update, 3 delete.
--    Anything else raises SQLSTATE 45000.
--  * Saves end with their DML, so the caller's ExecuteQuery sees the rows affected (1 on success).
--    Update keeps a column's value when its parameter is NULL; delete removes the row.
--  * Fetch/search filters: a NULL or empty string, or a NULL or 0 number, matches all. Searches match
--    CODE and NAME as "contains", STATUS and parent codes exactly.
--  * Duplicate checks return the rows that clash: for an update-type Operation another row (other
--    code) with the same name; otherwise a row with the same code or the same name. Names clash
--    within the same company, and for states within the same country, for districts within the
--    same state.
DELIMITER $$

CREATE PROCEDURE SP_CHKREGDUP(IN RM_CCODE INT, IN RM_CODE VARCHAR(50), IN RM_NAME VARCHAR(200), IN Operation VARCHAR(20))
BEGIN
    -- Region duplicate check; returns the clashing PBC112RM rows.
    DECLARE isUpd INT DEFAULT UPPER(TRIM(IFNULL(Operation, ''))) IN ('U', 'UPDATE', 'EDIT', 'MODIFY', '2');
    SELECT r.* FROM PBC112RM r
    WHERE r.RM_CCODE = RM_CCODE
      AND ((isUpd = 1 AND r.RM_CODE <> IFNULL(RM_CODE, '') AND r.RM_NAME = RM_NAME)
        OR (isUpd = 0 AND (r.RM_CODE = RM_CODE OR r.RM_NAME = RM_NAME)));
END $$

CREATE PROCEDURE PBC112RM_DBOperations(IN rm_code VARCHAR(50), IN rm_ccode INT, IN rm_name VARCHAR(200), IN rm_des VARCHAR(500),
    IN RM_MADEBY INT, IN RM_MODIBY INT, IN RM_DELBY INT, IN RM_STATUS INT, IN operation VARCHAR(20))
BEGIN
    -- Region save: insert / update / delete of one PBC112RM row; rows affected = result.
    DECLARE op VARCHAR(20) DEFAULT UPPER(TRIM(IFNULL(operation, '')));
    IF op IN ('I', 'INSERT', 'ADD', 'NEW', 'SAVE', '1') THEN
        INSERT INTO PBC112RM (RM_CCODE, RM_CODE, RM_NAME, RM_DES, RM_STATUS, RM_MADEBY, RM_MADEDT)
        VALUES (rm_ccode, rm_code, rm_name, rm_des, IFNULL(RM_STATUS, 1), RM_MADEBY, NOW());
    ELSEIF op IN ('U', 'UPDATE', 'EDIT', 'MODIFY', '2') THEN
        UPDATE PBC112RM r
        SET r.RM_NAME = COALESCE(rm_name, r.RM_NAME), r.RM_DES = COALESCE(rm_des, r.RM_DES),
            r.RM_STATUS = COALESCE(RM_STATUS, r.RM_STATUS), r.RM_MODIBY = COALESCE(RM_MODIBY, r.RM_MODIBY),
            r.RM_MODIDT = NOW()
        WHERE r.RM_CCODE = rm_ccode AND r.RM_CODE = rm_code;
    ELSEIF op IN ('D', 'DELETE', 'DEL', '3') THEN
        DELETE r FROM PBC112RM r WHERE r.RM_CCODE = rm_ccode AND r.RM_CODE = rm_code;
    ELSE
        SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'PBC112RM_DBOperations: unknown operation';
    END IF;
END $$

CREATE PROCEDURE SP_GETREGIONDETAILS(IN RM_CCODE INT, IN RM_CODE VARCHAR(50))
BEGIN
    -- One region by company and code.
    SELECT r.* FROM PBC112RM r
    WHERE (IFNULL(RM_CCODE, 0) = 0 OR r.RM_CCODE = RM_CCODE)
      AND (IFNULL(RM_CODE, '') = '' OR r.RM_CODE = RM_CODE)
    ORDER BY r.RM_CCODE, r.RM_CODE;
END $$

CREATE PROCEDURE SP_FETCHREGIONDETAILS(IN CCODE INT, IN CODE VARCHAR(50), IN NAME VARCHAR(200), IN STATUS INT)
BEGIN
    -- Region search.
    SELECT r.* FROM PBC112RM r
    WHERE (IFNULL(CCODE, 0) = 0 OR r.RM_CCODE = CCODE)
      AND (IFNULL(CODE, '') = '' OR r.RM_CODE LIKE CONCAT('%', CODE, '%'))
      AND (IFNULL(NAME, '') = '' OR r.RM_NAME LIKE CONCAT('%', NAME, '%'))
      AND (IFNULL(STATUS, 0) = 0 OR r.RM_STATUS = STATUS)
    ORDER BY r.RM_CCODE, r.RM_CODE;
END $$

CREATE PROCEDURE SP_CHKAREADUP(IN SAM_CCODE INT, IN SAM_CODE VARCHAR(50), IN SAM_NAME VARCHAR(200), IN Operation VARCHAR(20))
BEGIN
    -- Area duplicate check; returns the clashing PBC102SAM rows.
    DECLARE isUpd INT DEFAULT UPPER(TRIM(IFNULL(Operation, ''))) IN ('U', 'UPDATE', 'EDIT', 'MODIFY', '2');
    SELECT a.* FROM PBC102SAM a
    WHERE a.SAM_CCODE = SAM_CCODE
      AND ((isUpd = 1 AND a.SAM_CODE <> IFNULL(SAM_CODE, '') AND a.SAM_NAME = SAM_NAME)
        OR (isUpd = 0 AND (a.SAM_CODE = SAM_CODE OR a.SAM_NAME = SAM_NAME)));
END $$

CREATE PROCEDURE PBC102SAM_DBOPERATIONS(IN SAM_CODE VARCHAR(50), IN SAM_CCODE INT, IN SAM_NAME VARCHAR(200), IN SAM_DESC VARCHAR(500),
    IN SAM_MADEBY INT, IN SAM_MODIBY INT, IN Status INT, IN operation VARCHAR(20))
BEGIN
    -- Area save: insert / update / delete of one PBC102SAM row; rows affected = result.
    DECLARE op VARCHAR(20) DEFAULT UPPER(TRIM(IFNULL(operation, '')));
    IF op IN ('I', 'INSERT', 'ADD', 'NEW', 'SAVE', '1') THEN
        INSERT INTO PBC102SAM (SAM_CCODE, SAM_CODE, SAM_NAME, SAM_DESC, SAM_STATUS, SAM_MADEBY, SAM_MADEDT)
        VALUES (SAM_CCODE, SAM_CODE, SAM_NAME, SAM_DESC, IFNULL(Status, 1), SAM_MADEBY, NOW());
    ELSEIF op IN ('U', 'UPDATE', 'EDIT', 'MODIFY', '2') THEN
        UPDATE PBC102SAM a
        SET a.SAM_NAME = COALESCE(SAM_NAME, a.SAM_NAME), a.SAM_DESC = COALESCE(SAM_DESC, a.SAM_DESC),
            a.SAM_STATUS = COALESCE(Status, a.SAM_STATUS), a.SAM_MODIBY = COALESCE(SAM_MODIBY, a.SAM_MODIBY),
            a.SAM_MODIDT = NOW()
        WHERE a.SAM_CCODE = SAM_CCODE AND a.SAM_CODE = SAM_CODE;
    ELSEIF op IN ('D', 'DELETE', 'DEL', '3') THEN
        DELETE a FROM PBC102SAM a WHERE a.SAM_CCODE = SAM_CCODE AND a.SAM_CODE = SAM_CODE;
    ELSE
        SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'PBC102SAM_DBOPERATIONS: unknown operation';
    END IF;
END $$

CREATE PROCEDURE SP_GETAREADETAILS(IN SAM_CCODE INT, IN SAM_CODE VARCHAR(50))
BEGIN
    -- One area by company and code.
    SELECT a.* FROM PBC102SAM a
    WHERE (IFNULL(SAM_CCODE, 0) = 0 OR a.SAM_CCODE = SAM_CCODE)
      AND (IFNULL(SAM_CODE, '') = '' OR a.SAM_CODE = SAM_CODE)
    ORDER BY a.SAM_CCODE, a.SAM_CODE;
END $$

CREATE PROCEDURE SP_FETCHAREADETAILS(IN CCODE INT, IN CODE VARCHAR(50), IN NAME VARCHAR(200), IN STATUS INT)
BEGIN
    -- Area search.
    SELECT a.* FROM PBC102SAM a
    WHERE (IFNULL(CCODE, 0) = 0 OR a.SAM_CCODE = CCODE)
      AND (IFNULL(CODE, '') = '' OR a.SAM_CODE LIKE CONCAT('%', CODE, '%'))
      AND (IFNULL(NAME, '') = '' OR a.SAM_NAME LIKE CONCAT('%', NAME, '%'))
      AND (IFNULL(STATUS, 0) = 0 OR a.SAM_STATUS = STATUS)
    ORDER BY a.SAM_CCODE, a.SAM_CODE;
END $$

CREATE PROCEDURE SP_CHKSTATEDUP(IN ST_CCODE INT, IN ST_CODE VARCHAR(50), IN ST_NAME VARCHAR(200), IN ST_COU VARCHAR(50), IN Operation VARCHAR(20))
BEGIN
    -- State duplicate check; a name clashes within the same country (any country when none is sent).
    DECLARE isUpd INT DEFAULT UPPER(TRIM(IFNULL(Operation, ''))) IN ('U', 'UPDATE', 'EDIT', 'MODIFY', '2');
    SELECT s.* FROM PBC114ST s
    WHERE s.ST_CCODE = ST_CCODE
      AND ((isUpd = 1 AND s.ST_CODE <> IFNULL(ST_CODE, '') AND s.ST_NME = ST_NAME
                AND (IFNULL(ST_COU, '') = '' OR s.ST_COU = ST_COU))
        OR (isUpd = 0 AND (s.ST_CODE = ST_CODE
                OR (s.ST_NME = ST_NAME AND (IFNULL(ST_COU, '') = '' OR s.ST_COU = ST_COU)))));
END $$

CREATE PROCEDURE SP_PBC114ST_State_DbOperations(IN ST_CODE VARCHAR(50), IN ST_CCODE INT, IN ST_NME VARCHAR(200), IN ST_DESC VARCHAR(500),
    IN ST_MADEBY INT, IN ST_MODIBY INT, IN ST_STATUS INT, IN ST_COU VARCHAR(50), IN operation INT)
BEGIN
    -- State save: 1 insert / 2 update / 3 delete of one PBC114ST row; rows affected = result.
    IF operation = 1 THEN
        INSERT INTO PBC114ST (ST_CCODE, ST_CODE, ST_NME, ST_DESC, ST_COU, ST_STATUS, ST_MADEBY, ST_MADEDT)
        VALUES (ST_CCODE, ST_CODE, ST_NME, ST_DESC, ST_COU, IFNULL(ST_STATUS, 1), ST_MADEBY, NOW());
    ELSEIF operation = 2 THEN
        UPDATE PBC114ST s
        SET s.ST_NME = COALESCE(ST_NME, s.ST_NME), s.ST_DESC = COALESCE(ST_DESC, s.ST_DESC),
            s.ST_COU = COALESCE(ST_COU, s.ST_COU), s.ST_STATUS = COALESCE(ST_STATUS, s.ST_STATUS),
            s.ST_MODIBY = COALESCE(ST_MODIBY, s.ST_MODIBY), s.ST_MODIDT = NOW()
        WHERE s.ST_CCODE = ST_CCODE AND s.ST_CODE = ST_CODE;
    ELSEIF operation = 3 THEN
        DELETE s FROM PBC114ST s WHERE s.ST_CCODE = ST_CCODE AND s.ST_CODE = ST_CODE;
    ELSE
        SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'SP_PBC114ST_State_DbOperations: unknown operation';
    END IF;
END $$

CREATE PROCEDURE SP_GETSTATEDETAILS(IN ST_CCODE INT, IN ST_CODE VARCHAR(50))
BEGIN
    -- One state by company and code.
    SELECT s.* FROM PBC114ST s
    WHERE (IFNULL(ST_CCODE, 0) = 0 OR s.ST_CCODE = ST_CCODE)
      AND (IFNULL(ST_CODE, '') = '' OR s.ST_CODE = ST_CODE)
    ORDER BY s.ST_CCODE, s.ST_CODE;
END $$

CREATE PROCEDURE SP_FETCHSTATEDETAILS(IN CCODE INT, IN CODE VARCHAR(50), IN NAME VARCHAR(200), IN STATUS INT, IN COUNTRY VARCHAR(50))
BEGIN
    -- State search.
    SELECT s.* FROM PBC114ST s
    WHERE (IFNULL(CCODE, 0) = 0 OR s.ST_CCODE = CCODE)
      AND (IFNULL(CODE, '') = '' OR s.ST_CODE LIKE CONCAT('%', CODE, '%'))
      AND (IFNULL(NAME, '') = '' OR s.ST_NME LIKE CONCAT('%', NAME, '%'))
      AND (IFNULL(STATUS, 0) = 0 OR s.ST_STATUS = STATUS)
      AND (IFNULL(COUNTRY, '') = '' OR s.ST_COU = COUNTRY)
    ORDER BY s.ST_CCODE, s.ST_CODE;
END $$

CREATE PROCEDURE SP_CHKDISTRICTDUP(IN DST_CCODE INT, IN DST_CD VARCHAR(50), IN DST_NME VARCHAR(200), IN Operation VARCHAR(20), IN DST_ST VARCHAR(50))
BEGIN
    -- District duplicate check; a name clashes within the same state (any state when none is sent).
    DECLARE isUpd INT DEFAULT UPPER(TRIM(IFNULL(Operation, ''))) IN ('U', 'UPDATE', 'EDIT', 'MODIFY', '2');
    SELECT d.* FROM PBC115DST d
    WHERE d.DST_CCODE = DST_CCODE
      AND ((isUpd = 1 AND d.DST_CODE <> IFNULL(DST_CD, '') AND d.DST_NME = DST_NME
                AND (IFNULL(DST_ST, '') = '' OR d.DST_ST = DST_ST))
        OR (isUpd = 0 AND (d.DST_CODE = DST_CD
                OR (d.DST_NME = DST_NME AND (IFNULL(DST_ST, '') = '' OR d.DST_ST = DST_ST)))));
END $$

CREATE PROCEDURE SP_PBC115DST_District_DbOperations(IN DST_CODE VARCHAR(50), IN DST_CCODE INT, IN DST_NME VARCHAR(200), IN DST_ST VARCHAR(50),
    IN DST_MADEBY INT, IN DST_MODIBY INT, IN DST_STATUS INT, IN DST_COU VARCHAR(50), IN operation INT)
BEGIN
    -- District save: 1 insert / 2 update / 3 delete of one PBC115DST row; rows affected = result.
    IF operation = 1 THEN
        INSERT INTO PBC115DST (DST_CCODE, DST_CODE, DST_NME, DST_ST, DST_COU, DST_STATUS, DST_MADEBY, DST_MADEDT)
        VALUES (DST_CCODE, DST_CODE, DST_NME, DST_ST, DST_COU, IFNULL(DST_STATUS, 1), DST_MADEBY, NOW());
    ELSEIF operation = 2 THEN
        UPDATE PBC115DST d
        SET d.DST_NME = COALESCE(DST_NME, d.DST_NME), d.DST_ST = COALESCE(DST_ST, d.DST_ST),
            d.DST_COU = COALESCE(DST_COU, d.DST_COU), d.DST_STATUS = COALESCE(DST_STATUS, d.DST_STATUS),
            d.DST_MODIBY = COALESCE(DST_MODIBY, d.DST_MODIBY), d.DST_MODIDT = NOW()
        WHERE d.DST_CCODE = DST_CCODE AND d.DST_CODE = DST_CODE;
    ELSEIF operation = 3 THEN
        DELETE d FROM PBC115DST d WHERE d.DST_CCODE = DST_CCODE AND d.DST_CODE = DST_CODE;
    ELSE
        SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'SP_PBC115DST_District_DbOperations: unknown operation';
    END IF;
END $$

CREATE PROCEDURE SP_GETDISTRICTDET(IN DST_CCODE INT, IN DST_CODE VARCHAR(50))
BEGIN
    -- One district by company and code.
    SELECT d.* FROM PBC115DST d
    WHERE (IFNULL(DST_CCODE, 0) = 0 OR d.DST_CCODE = DST_CCODE)
      AND (IFNULL(DST_CODE, '') = '' OR d.DST_CODE = DST_CODE)
    ORDER BY d.DST_CCODE, d.DST_CODE;
END $$

CREATE PROCEDURE SP_FETCHDISTDETAILS(IN CCODE INT, IN CODE VARCHAR(50), IN NAME VARCHAR(200), IN STATUS INT, IN COUNTRY VARCHAR(50))
BEGIN
    -- District search.
    SELECT d.* FROM PBC115DST d
    WHERE (IFNULL(CCODE, 0) = 0 OR d.DST_CCODE = CCODE)
      AND (IFNULL(CODE, '') = '' OR d.DST_CODE LIKE CONCAT('%', CODE, '%'))
      AND (IFNULL(NAME, '') = '' OR d.DST_NME LIKE CONCAT('%', NAME, '%'))
      AND (IFNULL(STATUS, 0) = 0 OR d.DST_STATUS = STATUS)
      AND (IFNULL(COUNTRY, '') = '' OR d.DST_COU = COUNTRY)
    ORDER BY d.DST_CCODE, d.DST_CODE;
END $$

CREATE PROCEDURE SP_CHKCITYDUP(IN CT_CCODE INT, IN CT_CODE VARCHAR(50), IN CT_NME VARCHAR(200), IN Operation VARCHAR(20))
BEGIN
    -- City duplicate check; returns the clashing PBC116CT rows.
    DECLARE isUpd INT DEFAULT UPPER(TRIM(IFNULL(Operation, ''))) IN ('U', 'UPDATE', 'EDIT', 'MODIFY', '2');
    SELECT c.* FROM PBC116CT c
    WHERE c.CT_CCODE = CT_CCODE
      AND ((isUpd = 1 AND c.CT_CODE <> IFNULL(CT_CODE, '') AND c.CT_NME = CT_NME)
        OR (isUpd = 0 AND (c.CT_CODE = CT_CODE OR c.CT_NME = CT_NME)));
END $$

CREATE PROCEDURE SP_PBC116CT_City_DbOperations(IN CT_CODE VARCHAR(50), IN CT_CCODE INT, IN CT_NME VARCHAR(200), IN CT_ST VARCHAR(50),
    IN CT_DST VARCHAR(50), IN CT_MADEBY INT, IN CT_MODIBY INT, IN CT_STATUS INT, IN CT_COU VARCHAR(50), IN operation INT)
BEGIN
    -- City save: 1 insert / 2 update / 3 delete of one PBC116CT row; rows affected = result.
    IF operation = 1 THEN
        INSERT INTO PBC116CT (CT_CCODE, CT_CODE, CT_NME, CT_ST, CT_DST, CT_COU, CT_STATUS, CT_MADEBY, CT_MADEDT)
        VALUES (CT_CCODE, CT_CODE, CT_NME, CT_ST, CT_DST, CT_COU, IFNULL(CT_STATUS, 1), CT_MADEBY, NOW());
    ELSEIF operation = 2 THEN
        UPDATE PBC116CT c
        SET c.CT_NME = COALESCE(CT_NME, c.CT_NME), c.CT_ST = COALESCE(CT_ST, c.CT_ST),
            c.CT_DST = COALESCE(CT_DST, c.CT_DST), c.CT_COU = COALESCE(CT_COU, c.CT_COU),
            c.CT_STATUS = COALESCE(CT_STATUS, c.CT_STATUS), c.CT_MODIBY = COALESCE(CT_MODIBY, c.CT_MODIBY),
            c.CT_MODIDT = NOW()
        WHERE c.CT_CCODE = CT_CCODE AND c.CT_CODE = CT_CODE;
    ELSEIF operation = 3 THEN
        DELETE c FROM PBC116CT c WHERE c.CT_CCODE = CT_CCODE AND c.CT_CODE = CT_CODE;
    ELSE
        SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'SP_PBC116CT_City_DbOperations: unknown operation';
    END IF;
END $$

CREATE PROCEDURE SP_GETCITYDET(IN CT_CCODE INT, IN CT_CODE VARCHAR(50))
BEGIN
    -- One city by company and code.
    SELECT c.* FROM PBC116CT c
    WHERE (IFNULL(CT_CCODE, 0) = 0 OR c.CT_CCODE = CT_CCODE)
      AND (IFNULL(CT_CODE, '') = '' OR c.CT_CODE = CT_CODE)
    ORDER BY c.CT_CCODE, c.CT_CODE;
END $$

CREATE PROCEDURE SP_FETCHCITYDETAILS(IN CCODE INT, IN CODE VARCHAR(50), IN NAME VARCHAR(200), IN STATUS INT, IN COUNTRY VARCHAR(50))
BEGIN
    -- City search.
    SELECT c.* FROM PBC116CT c
    WHERE (IFNULL(CCODE, 0) = 0 OR c.CT_CCODE = CCODE)
      AND (IFNULL(CODE, '') = '' OR c.CT_CODE LIKE CONCAT('%', CODE, '%'))
      AND (IFNULL(NAME, '') = '' OR c.CT_NME LIKE CONCAT('%', NAME, '%'))
      AND (IFNULL(STATUS, 0) = 0 OR c.CT_STATUS = STATUS)
      AND (IFNULL(COUNTRY, '') = '' OR c.CT_COU = COUNTRY)
    ORDER BY c.CT_CCODE, c.CT_CODE;
END $$

CREATE PROCEDURE SP_CHKCOUNTRYDUP(IN COU_CCODE INT, IN COU_CODE VARCHAR(50), IN COU_NME VARCHAR(200), IN Operation VARCHAR(20), IN COU_RG VARCHAR(50))
BEGIN
    -- Country duplicate check: the code clashes anywhere, the name within the region COU_RG (any
    -- region when none is sent).
    DECLARE isUpd INT DEFAULT UPPER(TRIM(IFNULL(Operation, ''))) IN ('U', 'UPDATE', 'EDIT', 'MODIFY', '2');
    SELECT c.* FROM PBC113COU c
    WHERE c.COU_CCODE = COU_CCODE
      AND ((isUpd = 1 AND c.COU_CODE <> IFNULL(COU_CODE, '') AND c.COU_NME = COU_NME)
        OR (isUpd = 0 AND (c.COU_CODE = COU_CODE OR c.COU_NME = COU_NME)))
      AND ((isUpd = 0 AND c.COU_CODE = COU_CODE) OR IFNULL(COU_RG, '') = '' OR c.COU_RG = COU_RG);
END $$

CREATE PROCEDURE SP_Country_insert1(IN COU_CODE VARCHAR(50), IN COU_NME VARCHAR(200), IN COU_NO INT, IN COU_RG VARCHAR(50),
    IN COU_CAP VARCHAR(200), IN COU_CURR VARCHAR(50), IN COU_MADEBY INT, IN COU_MODIBY INT, IN COU_CCODE INT, IN operation VARCHAR(20))
BEGIN
    -- Plain country save: insert / update / delete of one PBC113COU row (delete also drops its lists);
    -- rows affected = result.
    DECLARE op VARCHAR(20) DEFAULT UPPER(TRIM(IFNULL(operation, '')));
    IF op IN ('I', 'INSERT', 'ADD', 'NEW', 'SAVE', '1') THEN
        INSERT INTO PBC113COU (COU_CCODE, COU_CODE, COU_NME, COU_NO, COU_RG, COU_CAP, COU_CURR, COU_STATUS, COU_MADEBY, COU_MADEDT)
        VALUES (COU_CCODE, COU_CODE, COU_NME, COU_NO, COU_RG, COU_CAP, COU_CURR, 1, COU_MADEBY, NOW());
    ELSEIF op IN ('U', 'UPDATE', 'EDIT', 'MODIFY', '2') THEN
        UPDATE PBC113COU c
        SET c.COU_NME = COALESCE(COU_NME, c.COU_NME), c.COU_NO = COALESCE(COU_NO, c.COU_NO),
            c.COU_RG = COALESCE(COU_RG, c.COU_RG), c.COU_CAP = COALESCE(COU_CAP, c.COU_CAP),
            c.COU_CURR = COALESCE(COU_CURR, c.COU_CURR), c.COU_MODIBY = COALESCE(COU_MODIBY, c.COU_MODIBY),
            c.COU_MODIDT = NOW()
        WHERE c.COU_CCODE = COU_CCODE AND c.COU_CODE = COU_CODE;
    ELSEIF op IN ('D', 'DELETE', 'DEL', '3') THEN
        DELETE d FROM PBC113COUD d WHERE d.COUD_CCODE = COU_CCODE AND d.COUD_COU = COU_CODE;
        DELETE c FROM PBC113COU c WHERE c.COU_CCODE = COU_CCODE AND c.COU_CODE = COU_CODE;
    ELSE
        SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'SP_Country_insert1: unknown operation';
    END IF;
END $$

CREATE PROCEDURE SP_Country_insert2(IN COU_CODE VARCHAR(50), IN COU_NME VARCHAR(200), IN COU_NO INT, IN COU_RG VARCHAR(50),
    IN COU_CAP VARCHAR(200), IN COU_CURR VARCHAR(50), IN COU_MADEBY INT, IN COU_MODIBY INT, IN COU_CCODE INT,
    IN COU_ALPHA3COUCODE VARCHAR(50), IN COU_NUMCOUCODE INT, IN COU_ACCOUNTTYPE INT, IN COU_IRFlag INT, IN COU_OTFlag INT,
    IN COU_TotalDigIBAN BIGINT, IN COU_TTALSTATIBAN VARCHAR(100),
    IN xmlString LONGTEXT, IN xmlStringRoutyp LONGTEXT, IN xmlStringIDtyp LONGTEXT, IN Status INT, IN operation VARCHAR(20))
BEGIN
    -- Full country save: insert / update / delete of one PBC113COU row with its three lists.
    -- On insert/update the lists in PBC113COUD are replaced by the rows of the three XML texts
    -- (commonclass.ConvertDataTableToXML: inline schema, then one <dtDetails col="value" .../> per
    -- row); the first three columns of each row go to COUD_COL1..3, matched by the column names in
    -- the schema (a NULL value, which .NET leaves out, stays NULL). The country DML runs last; as in
    -- SQL Server, the rows affected that the caller sees add up the list rows too.
    DECLARE op VARCHAR(20) DEFAULT UPPER(TRIM(IFNULL(operation, '')));
    DECLARE t INT DEFAULT 1;
    DECLARE i INT;
    DECLARE k INT;
    DECLARE n INT;
    DECLARE x LONGTEXT;
    DECLARE a VARCHAR(200);
    DECLARE v VARCHAR(200);
    DECLARE v1 VARCHAR(200);
    DECLARE v2 VARCHAR(200);
    DECLARE v3 VARCHAR(200);
    IF op IN ('I', 'INSERT', 'ADD', 'NEW', 'SAVE', '1', 'U', 'UPDATE', 'EDIT', 'MODIFY', '2', 'D', 'DELETE', 'DEL', '3') THEN
        DELETE d FROM PBC113COUD d WHERE d.COUD_CCODE = COU_CCODE AND d.COUD_COU = COU_CODE;
    ELSE
        SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'SP_Country_insert2: unknown operation';
    END IF;
    IF op NOT IN ('D', 'DELETE', 'DEL', '3') THEN
        WHILE t <= 3 DO
            SET x = CASE t WHEN 1 THEN xmlString WHEN 2 THEN xmlStringRoutyp ELSE xmlStringIDtyp END;
            SET n = IF(IFNULL(x, '') = '', 0, IFNULL(ExtractValue(x, 'count(//dtDetails)'), 0));
            SET i = 1;
            WHILE i <= n DO
                SET k = 1;
                WHILE k <= 3 DO
                    -- XPath text from the loop counters and the XML's own column names; no SQL is built.
                    SET a = ExtractValue(x, CONCAT('//xs:element[@name="dtDetails"]//xs:attribute[', k, ']/@name'));
                    IF IFNULL(a, '') = '' THEN
                        SET v = NULLIF(ExtractValue(x, CONCAT('//dtDetails[', i, ']/@*[', k, ']')), '');
                    ELSE
                        SET v = NULLIF(ExtractValue(x, CONCAT('//dtDetails[', i, ']/@', a)), '');
                    END IF;
                    SET v = REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(v, '&lt;', '<'), '&gt;', '>'), '&quot;', '"'), '&apos;', ''''), '&amp;', '&');
                    IF k = 1 THEN SET v1 = v; ELSEIF k = 2 THEN SET v2 = v; ELSE SET v3 = v; END IF;
                    SET k = k + 1;
                END WHILE;
                INSERT INTO PBC113COUD (COUD_CCODE, COUD_COU, COUD_TYPE, COUD_SLNO, COUD_COL1, COUD_COL2, COUD_COL3)
                VALUES (COU_CCODE, COU_CODE, t, i, v1, v2, v3);
                SET i = i + 1;
            END WHILE;
            SET t = t + 1;
        END WHILE;
    END IF;
    IF op IN ('I', 'INSERT', 'ADD', 'NEW', 'SAVE', '1') THEN
        INSERT INTO PBC113COU (COU_CCODE, COU_CODE, COU_NME, COU_NO, COU_RG, COU_CAP, COU_CURR,
            COU_ALPHA3COUCODE, COU_NUMCOUCODE, COU_ACCOUNTTYPE, COU_IRFlag, COU_OTFlag, COU_TotalDigIBAN, COU_TTALSTATIBAN,
            COU_STATUS, COU_MADEBY, COU_MADEDT)
        VALUES (COU_CCODE, COU_CODE, COU_NME, COU_NO, COU_RG, COU_CAP, COU_CURR,
            COU_ALPHA3COUCODE, COU_NUMCOUCODE, COU_ACCOUNTTYPE, COU_IRFlag, COU_OTFlag, COU_TotalDigIBAN, COU_TTALSTATIBAN,
            IFNULL(Status, 1), COU_MADEBY, NOW());
    ELSEIF op IN ('U', 'UPDATE', 'EDIT', 'MODIFY', '2') THEN
        UPDATE PBC113COU c
        SET c.COU_NME = COALESCE(COU_NME, c.COU_NME), c.COU_NO = COALESCE(COU_NO, c.COU_NO),
            c.COU_RG = COALESCE(COU_RG, c.COU_RG), c.COU_CAP = COALESCE(COU_CAP, c.COU_CAP),
            c.COU_CURR = COALESCE(COU_CURR, c.COU_CURR),
            c.COU_ALPHA3COUCODE = COALESCE(COU_ALPHA3COUCODE, c.COU_ALPHA3COUCODE),
            c.COU_NUMCOUCODE = COALESCE(COU_NUMCOUCODE, c.COU_NUMCOUCODE),
            c.COU_ACCOUNTTYPE = COALESCE(COU_ACCOUNTTYPE, c.COU_ACCOUNTTYPE),
            c.COU_IRFlag = COALESCE(COU_IRFlag, c.COU_IRFlag), c.COU_OTFlag = COALESCE(COU_OTFlag, c.COU_OTFlag),
            c.COU_TotalDigIBAN = COALESCE(COU_TotalDigIBAN, c.COU_TotalDigIBAN),
            c.COU_TTALSTATIBAN = COALESCE(COU_TTALSTATIBAN, c.COU_TTALSTATIBAN),
            c.COU_STATUS = COALESCE(Status, c.COU_STATUS), c.COU_MODIBY = COALESCE(COU_MODIBY, c.COU_MODIBY),
            c.COU_MODIDT = NOW()
        WHERE c.COU_CCODE = COU_CCODE AND c.COU_CODE = COU_CODE;
    ELSE
        DELETE c FROM PBC113COU c WHERE c.COU_CCODE = COU_CCODE AND c.COU_CODE = COU_CODE;
    END IF;
END $$

CREATE PROCEDURE SP_GETCOUNTRYDETNEW(IN COU_CCODE INT, IN COU_CODE VARCHAR(50))
BEGIN
    -- Country by company and code, as four result sets: 0 the PBC113COU row, 1 its currencies,
    -- 2 its routing types, 3 its ID types (PBC113COUD rows of COUD_TYPE 1, 2, 3).
    SELECT c.* FROM PBC113COU c
    WHERE (IFNULL(COU_CCODE, 0) = 0 OR c.COU_CCODE = COU_CCODE)
      AND (IFNULL(COU_CODE, '') = '' OR c.COU_CODE = COU_CODE)
    ORDER BY c.COU_CCODE, c.COU_CODE;
    SELECT d.* FROM PBC113COUD d
    WHERE d.COUD_TYPE = 1 AND (IFNULL(COU_CCODE, 0) = 0 OR d.COUD_CCODE = COU_CCODE)
      AND (IFNULL(COU_CODE, '') = '' OR d.COUD_COU = COU_CODE)
    ORDER BY d.COUD_CCODE, d.COUD_COU, d.COUD_SLNO;
    SELECT d.* FROM PBC113COUD d
    WHERE d.COUD_TYPE = 2 AND (IFNULL(COU_CCODE, 0) = 0 OR d.COUD_CCODE = COU_CCODE)
      AND (IFNULL(COU_CODE, '') = '' OR d.COUD_COU = COU_CODE)
    ORDER BY d.COUD_CCODE, d.COUD_COU, d.COUD_SLNO;
    SELECT d.* FROM PBC113COUD d
    WHERE d.COUD_TYPE = 3 AND (IFNULL(COU_CCODE, 0) = 0 OR d.COUD_CCODE = COU_CCODE)
      AND (IFNULL(COU_CODE, '') = '' OR d.COUD_COU = COU_CODE)
    ORDER BY d.COUD_CCODE, d.COUD_COU, d.COUD_SLNO;
END $$

CREATE PROCEDURE SP_FETCHCOUNTRYDETAILS(IN CCODE INT, IN CODE VARCHAR(50), IN NAME VARCHAR(200), IN STATUS INT, IN REGION VARCHAR(50))
BEGIN
    -- Country search.
    SELECT c.* FROM PBC113COU c
    WHERE (IFNULL(CCODE, 0) = 0 OR c.COU_CCODE = CCODE)
      AND (IFNULL(CODE, '') = '' OR c.COU_CODE LIKE CONCAT('%', CODE, '%'))
      AND (IFNULL(NAME, '') = '' OR c.COU_NME LIKE CONCAT('%', NAME, '%'))
      AND (IFNULL(STATUS, 0) = 0 OR c.COU_STATUS = STATUS)
      AND (IFNULL(REGION, '') = '' OR c.COU_RG = REGION)
    ORDER BY c.COU_CCODE, c.COU_CODE;
END $$

DELIMITER ;
