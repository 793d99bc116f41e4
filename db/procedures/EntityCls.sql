-- Procedures called by src/Commonclasses/EntityCls.cs (entity = branch master: duplicate check,
-- add/modify/authorise/delete, fetch, search). Table PBC104EN.
--
-- Conventions: operations (case-insensitive, trimmed) insert I/INSERT/ADD/NEW/SAVE/1, update
-- U/UPDATE/EDIT/MODIFY/2, delete D/DELETE/DEL/3, approve A/APPROVE/AUTHORISE/AUTHORIZE/AUTH/4
-- (status 1), reject R/REJECT/5 (status 2); anything else raises SQLSTATE 45000 (the C# returns -1).
-- A NULL/empty string or a NULL/0 number as a filter matches all.
DELIMITER $$

CREATE PROCEDURE SP_CHKENTITYDUP(IN EN_CCODE INT, IN EN_CODE INT, IN EN_NAME VARCHAR(200), IN Operation VARCHAR(20),
    IN EN_BRCODE VARCHAR(50))
BEGIN
    -- Duplicate check: the entities of the company with the same name or the same branch code;
    -- for an update-type Operation, other than the entity EN_CODE itself.
    DECLARE isUpd INT DEFAULT UPPER(TRIM(IFNULL(Operation, ''))) IN ('U', 'UPDATE', 'EDIT', 'MODIFY', '2');
    SELECT e.* FROM PBC104EN e
    WHERE e.EN_CCODE = EN_CCODE
      AND (e.EN_NAME = EN_NAME OR (IFNULL(EN_BRCODE, '') <> '' AND e.EN_BRCODE = EN_BRCODE))
      AND (isUpd = 0 OR e.EN_CODE <> IFNULL(EN_CODE, 0));
END $$

CREATE PROCEDURE sp_PBC104_InsertEN(IN EN_CODE INT, IN EN_NAME VARCHAR(200), IN EN_GROUP INT, IN EN_ADD1 VARCHAR(200),
    IN EN_ADD2 VARCHAR(200), IN EN_ADD3 VARCHAR(200), IN EN_PHONE VARCHAR(50), IN EN_FAX VARCHAR(50),
    IN EN_EMAIL VARCHAR(200), IN EN_CONTACT1 VARCHAR(200), IN EN_CONTACT2 VARCHAR(200), IN EN_MADEBY INT,
    IN EN_MODIBY INT, IN operation VARCHAR(20), IN EN_CCODE INT, IN EN_BRCODE VARCHAR(50), IN EN_BRACCCODE VARCHAR(50),
    IN EN_AREA VARCHAR(50), IN EN_REGION VARCHAR(50), IN EN_DENOFLAGLC INT, IN EN_DENOFLAGFC INT, IN EN_SINGLEWIN INT,
    IN EN_STATUS INT, IN EN_TYPE INT, IN EN_DELBY INT, OUT Newno INT)
BEGIN
    -- Entity save. Newno: the entity code (a new one on insert when EN_CODE is 0), -1 when another
    -- entity of the company has the same name or branch code, -2 on delete of an entity that
    -- staff (PBC105EM.EM_CEN) still belong to, 0 when no row was found.
    DECLARE op VARCHAR(20) DEFAULT UPPER(TRIM(IFNULL(operation, '')));
    DECLARE newCode INT;
    DECLARE found INT DEFAULT EXISTS (SELECT 1 FROM PBC104EN e WHERE e.EN_CCODE = EN_CCODE AND e.EN_CODE = EN_CODE);
    IF op IN ('I', 'INSERT', 'ADD', 'NEW', 'SAVE', '1', 'U', 'UPDATE', 'EDIT', 'MODIFY', '2')
       AND EXISTS (SELECT 1 FROM PBC104EN e WHERE e.EN_CCODE = EN_CCODE
                   AND (e.EN_NAME = EN_NAME OR (IFNULL(EN_BRCODE, '') <> '' AND e.EN_BRCODE = EN_BRCODE))
                   AND (op IN ('I', 'INSERT', 'ADD', 'NEW', 'SAVE', '1') OR e.EN_CODE <> EN_CODE)) THEN
        SET Newno = -1;
    ELSEIF op IN ('I', 'INSERT', 'ADD', 'NEW', 'SAVE', '1') THEN
        SET newCode = IF(IFNULL(EN_CODE, 0) > 0, EN_CODE,
            (SELECT IFNULL(MAX(e.EN_CODE), 0) + 1 FROM PBC104EN e WHERE e.EN_CCODE = EN_CCODE));
        INSERT INTO PBC104EN (EN_CCODE, EN_CODE, EN_NAME, EN_GROUP, EN_ADD1, EN_ADD2, EN_ADD3, EN_PHONE, EN_FAX, EN_EMAIL,
            EN_CONTACT1, EN_CONTACT2, EN_BRCODE, EN_BRACCCODE, EN_AREA, EN_REGION, EN_DENOFLAGLC, EN_DENOFLAGFC,
            EN_SINGLEWIN, EN_STATUS, EN_TYPE, EN_MADEBY, EN_MADEDT)
        VALUES (EN_CCODE, newCode, EN_NAME, EN_GROUP, EN_ADD1, EN_ADD2, EN_ADD3, EN_PHONE, EN_FAX, EN_EMAIL,
            EN_CONTACT1, EN_CONTACT2, EN_BRCODE, EN_BRACCCODE, EN_AREA, EN_REGION, EN_DENOFLAGLC, EN_DENOFLAGFC,
            EN_SINGLEWIN, IFNULL(EN_STATUS, 0), EN_TYPE, EN_MADEBY, NOW());
        SET Newno = newCode;
    ELSEIF op IN ('U', 'UPDATE', 'EDIT', 'MODIFY', '2') THEN
        SET Newno = IF(found, EN_CODE, 0);
        UPDATE PBC104EN e
        SET e.EN_NAME = COALESCE(EN_NAME, e.EN_NAME), e.EN_GROUP = COALESCE(EN_GROUP, e.EN_GROUP),
            e.EN_ADD1 = COALESCE(EN_ADD1, e.EN_ADD1), e.EN_ADD2 = COALESCE(EN_ADD2, e.EN_ADD2),
            e.EN_ADD3 = COALESCE(EN_ADD3, e.EN_ADD3), e.EN_PHONE = COALESCE(EN_PHONE, e.EN_PHONE),
            e.EN_FAX = COALESCE(EN_FAX, e.EN_FAX), e.EN_EMAIL = COALESCE(EN_EMAIL, e.EN_EMAIL),
            e.EN_CONTACT1 = COALESCE(EN_CONTACT1, e.EN_CONTACT1), e.EN_CONTACT2 = COALESCE(EN_CONTACT2, e.EN_CONTACT2),
            e.EN_BRCODE = COALESCE(EN_BRCODE, e.EN_BRCODE), e.EN_BRACCCODE = COALESCE(EN_BRACCCODE, e.EN_BRACCCODE),
            e.EN_AREA = COALESCE(EN_AREA, e.EN_AREA), e.EN_REGION = COALESCE(EN_REGION, e.EN_REGION),
            e.EN_DENOFLAGLC = COALESCE(EN_DENOFLAGLC, e.EN_DENOFLAGLC), e.EN_DENOFLAGFC = COALESCE(EN_DENOFLAGFC, e.EN_DENOFLAGFC),
            e.EN_SINGLEWIN = COALESCE(EN_SINGLEWIN, e.EN_SINGLEWIN), e.EN_STATUS = COALESCE(EN_STATUS, e.EN_STATUS),
            e.EN_TYPE = COALESCE(EN_TYPE, e.EN_TYPE), e.EN_MODIBY = EN_MODIBY, e.EN_MODIDT = NOW()
        WHERE e.EN_CCODE = EN_CCODE AND e.EN_CODE = EN_CODE;
    ELSEIF op IN ('A', 'APPROVE', 'AUTHORISE', 'AUTHORIZE', 'AUTH', '4', 'R', 'REJECT', '5') THEN
        SET Newno = IF(found, EN_CODE, 0);
        UPDATE PBC104EN e
        SET e.EN_STATUS = IF(op IN ('R', 'REJECT', '5'), 2, 1), e.EN_MODIBY = EN_MODIBY, e.EN_MODIDT = NOW()
        WHERE e.EN_CCODE = EN_CCODE AND e.EN_CODE = EN_CODE;
    ELSEIF op IN ('D', 'DELETE', 'DEL', '3') THEN
        IF EXISTS (SELECT 1 FROM PBC105EM m WHERE m.EM_CCODE = EN_CCODE AND m.EM_CEN = CAST(EN_CODE AS CHAR)) THEN
            SET Newno = -2;
        ELSE
            SET Newno = IF(found, EN_CODE, 0);
            DELETE e FROM PBC104EN e WHERE e.EN_CCODE = EN_CCODE AND e.EN_CODE = EN_CODE;
        END IF;
    ELSE
        SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'sp_PBC104_InsertEN: unknown operation';
    END IF;
END $$

CREATE PROCEDURE sp_PBC104_FetchEntity(IN EN_CCODE INT, IN EN_CODE INT)
BEGIN
    -- One entity by company and code.
    SELECT e.* FROM PBC104EN e
    WHERE (IFNULL(EN_CCODE, 0) = 0 OR e.EN_CCODE = EN_CCODE)
      AND (IFNULL(EN_CODE, 0) = 0 OR e.EN_CODE = EN_CODE)
    ORDER BY e.EN_CCODE, e.EN_CODE;
END $$

CREATE PROCEDURE SP_FETCHENTITYDETAILS(IN CCODE INT, IN CODE VARCHAR(50), IN NAME VARCHAR(200), IN BRCODE VARCHAR(50),
    IN TYPE INT)
BEGIN
    -- Entity search: code exactly (as text), name and branch code as "contains", type exactly.
    SELECT e.* FROM PBC104EN e
    WHERE (IFNULL(CCODE, 0) = 0 OR e.EN_CCODE = CCODE)
      AND (IFNULL(CODE, '') = '' OR CAST(e.EN_CODE AS CHAR) = TRIM(CODE))
      AND (IFNULL(NAME, '') = '' OR e.EN_NAME LIKE CONCAT('%', NAME, '%'))
      AND (IFNULL(BRCODE, '') = '' OR e.EN_BRCODE LIKE CONCAT('%', BRCODE, '%'))
      AND (IFNULL(TYPE, 0) = 0 OR e.EN_TYPE = TYPE)
    ORDER BY e.EN_CCODE, e.EN_CODE;
END $$

DELIMITER ;
