-- Procedures called by src/Commonclasses/CompanyProfileCls.cs (company profile master: fetch,
-- add/modify/authorise, search, duplicate check). Table PBC103CP.
--
-- Conventions: operations (case-insensitive, trimmed) insert I/INSERT/ADD/NEW/SAVE/1, update
-- U/UPDATE/EDIT/MODIFY/2, delete D/DELETE/DEL/3, approve A/APPROVE/AUTHORISE/AUTHORIZE/AUTH/4
-- (status 1), reject R/REJECT/5 (status 2); anything else raises SQLSTATE 45000 (the C# returns -1).
-- A NULL/empty string or a NULL/0 number as a filter matches all.
DELIMITER $$

CREATE PROCEDURE GETCMPDETAILS(IN CCODE BIGINT, IN CODE BIGINT)
BEGIN
    -- The company profile(s) of a company code and profile code.
    SELECT c.* FROM PBC103CP c
    WHERE (IFNULL(CCODE, 0) = 0 OR c.CP_CCODE = CCODE)
      AND (IFNULL(CODE, 0) = 0 OR c.CP_CODE = CODE)
    ORDER BY c.CP_CODE;
END $$

CREATE PROCEDURE sp_PBC103_UpdateCP(IN CP_NAME VARCHAR(200), IN CP_ADD1 VARCHAR(200), IN CP_ADD2 VARCHAR(200),
    IN CP_ADD3 VARCHAR(200), IN CP_CITY VARCHAR(100), IN CP_CON VARCHAR(50), IN CP_PHONE VARCHAR(50),
    IN CP_FAX VARCHAR(50), IN CP_EMAIL VARCHAR(200), IN CP_WEB VARCHAR(200), IN CP_CONTACT1 VARCHAR(200),
    IN CP_CONTACT2 VARCHAR(200), IN CP_LC VARCHAR(20), IN CP_BCLC DOUBLE, IN COMP_MODIBY INT, IN CP_STATUS INT,
    IN CP_CCODE BIGINT, IN CP_CODE INT, IN Operation VARCHAR(20), OUT Newno INT)
BEGIN
    -- Company profile save. Newno: the profile code (a new one on insert when CP_CODE is 0),
    -- -1 when another profile has the same name in the same country, -2 on delete of a
    -- company that still has entities (PBC104EN), 0 when no row was found.
    DECLARE op VARCHAR(20) DEFAULT UPPER(TRIM(IFNULL(Operation, '')));
    DECLARE newCode INT;
    IF op IN ('I', 'INSERT', 'ADD', 'NEW', 'SAVE', '1') THEN
        IF EXISTS (SELECT 1 FROM PBC103CP c WHERE c.CP_NAME = CP_NAME AND IFNULL(c.CP_CON, '') = IFNULL(CP_CON, '')) THEN
            SET Newno = -1;
        ELSE
            SET newCode = IF(IFNULL(CP_CODE, 0) > 0, CP_CODE, (SELECT IFNULL(MAX(c.CP_CODE), 0) + 1 FROM PBC103CP c));
            INSERT INTO PBC103CP (CP_CCODE, CP_CODE, CP_NAME, CP_ADD1, CP_ADD2, CP_ADD3, CP_CITY, CP_CON, CP_PHONE,
                CP_FAX, CP_EMAIL, CP_WEB, CP_CONTACT1, CP_CONTACT2, CP_LC, CP_BCLC, CP_STATUS, CP_MADEBY, CP_MADEDT)
            VALUES (IF(IFNULL(CP_CCODE, 0) > 0, CP_CCODE, newCode), newCode, CP_NAME, CP_ADD1, CP_ADD2, CP_ADD3,
                CP_CITY, CP_CON, CP_PHONE, CP_FAX, CP_EMAIL, CP_WEB, CP_CONTACT1, CP_CONTACT2, CP_LC, CP_BCLC,
                IFNULL(CP_STATUS, 0), COMP_MODIBY, NOW());
            SET Newno = newCode;
        END IF;
    ELSEIF op IN ('U', 'UPDATE', 'EDIT', 'MODIFY', '2') THEN
        IF EXISTS (SELECT 1 FROM PBC103CP c WHERE c.CP_CODE <> CP_CODE AND c.CP_NAME = CP_NAME
                   AND IFNULL(c.CP_CON, '') = IFNULL(CP_CON, '')) THEN
            SET Newno = -1;
        ELSE
            SET Newno = IF(EXISTS (SELECT 1 FROM PBC103CP c WHERE c.CP_CODE = CP_CODE), CP_CODE, 0);
            UPDATE PBC103CP c
            SET c.CP_NAME = COALESCE(CP_NAME, c.CP_NAME), c.CP_ADD1 = COALESCE(CP_ADD1, c.CP_ADD1),
                c.CP_ADD2 = COALESCE(CP_ADD2, c.CP_ADD2), c.CP_ADD3 = COALESCE(CP_ADD3, c.CP_ADD3),
                c.CP_CITY = COALESCE(CP_CITY, c.CP_CITY), c.CP_CON = COALESCE(CP_CON, c.CP_CON),
                c.CP_PHONE = COALESCE(CP_PHONE, c.CP_PHONE), c.CP_FAX = COALESCE(CP_FAX, c.CP_FAX),
                c.CP_EMAIL = COALESCE(CP_EMAIL, c.CP_EMAIL), c.CP_WEB = COALESCE(CP_WEB, c.CP_WEB),
                c.CP_CONTACT1 = COALESCE(CP_CONTACT1, c.CP_CONTACT1), c.CP_CONTACT2 = COALESCE(CP_CONTACT2, c.CP_CONTACT2),
                c.CP_LC = COALESCE(CP_LC, c.CP_LC), c.CP_BCLC = COALESCE(CP_BCLC, c.CP_BCLC),
                c.CP_STATUS = COALESCE(CP_STATUS, c.CP_STATUS), c.CP_MODIBY = COMP_MODIBY, c.CP_MODIDT = NOW()
            WHERE c.CP_CODE = CP_CODE;
        END IF;
    ELSEIF op IN ('A', 'APPROVE', 'AUTHORISE', 'AUTHORIZE', 'AUTH', '4', 'R', 'REJECT', '5') THEN
        SET Newno = IF(EXISTS (SELECT 1 FROM PBC103CP c WHERE c.CP_CODE = CP_CODE), CP_CODE, 0);
        UPDATE PBC103CP c
        SET c.CP_STATUS = IF(op IN ('R', 'REJECT', '5'), 2, 1), c.CP_APPBY = COMP_MODIBY, c.CP_APPDT = NOW()
        WHERE c.CP_CODE = CP_CODE;
    ELSEIF op IN ('D', 'DELETE', 'DEL', '3') THEN
        IF EXISTS (SELECT 1 FROM PBC103CP c JOIN PBC104EN e ON e.EN_CCODE = c.CP_CCODE
                   WHERE c.CP_CODE = CP_CODE) THEN
            SET Newno = -2;
        ELSE
            SET Newno = IF(EXISTS (SELECT 1 FROM PBC103CP c WHERE c.CP_CODE = CP_CODE), CP_CODE, 0);
            DELETE c FROM PBC103CP c WHERE c.CP_CODE = CP_CODE;
        END IF;
    ELSE
        SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'sp_PBC103_UpdateCP: unknown operation';
    END IF;
END $$

CREATE PROCEDURE SP_SEARCHCOMPANY(IN CODE INT, IN CNAME VARCHAR(200), IN STATUS INT)
BEGIN
    -- Company profile search: code exactly, name as "contains", status exactly.
    SELECT c.* FROM PBC103CP c
    WHERE (IFNULL(CODE, 0) = 0 OR c.CP_CODE = CODE)
      AND (IFNULL(CNAME, '') = '' OR c.CP_NAME LIKE CONCAT('%', CNAME, '%'))
      AND (IFNULL(STATUS, 0) = 0 OR c.CP_STATUS = STATUS)
    ORDER BY c.CP_CODE;
END $$

CREATE PROCEDURE SP_CHKCMPDUP(IN CCODE INT, IN Operation VARCHAR(20), IN CMPNAME VARCHAR(200), IN COUNTRY VARCHAR(50))
BEGIN
    -- Duplicate check: the profiles with the same name in the same country; for an update-type
    -- Operation, other than the profile CCODE itself.
    DECLARE isUpd INT DEFAULT UPPER(TRIM(IFNULL(Operation, ''))) IN ('U', 'UPDATE', 'EDIT', 'MODIFY', '2');
    SELECT c.* FROM PBC103CP c
    WHERE c.CP_NAME = CMPNAME AND IFNULL(c.CP_CON, '') = IFNULL(COUNTRY, '')
      AND (isUpd = 0 OR c.CP_CODE <> CCODE);
END $$

DELIMITER ;
