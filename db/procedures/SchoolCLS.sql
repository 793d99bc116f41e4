-- Procedures called by src/SOLVIDEX/SchoolCLS.cs (school-fee product: school master, fee
-- structures, student fee payments, settlements to schools). Tables: PBC958SCHOOL, PBC956SCF +
-- PBC956SCFD, PBC959CHD (students), PBC961STUD + PBC961STUDD (payments), PBC964SETTLSCLFEE.
--
--  * Operation codes (case-insensitive): I/INSERT/ADD/NEW/SAVE/1 insert, U/UPDATE/EDIT/MODIFY/2
--    update (a NULL parameter keeps the value), D/DELETE/DEL/3 delete, A/APPROVE/4 approve (state 2),
--    R/REJECT/5 reject (state 3); anything else raises SQLSTATE 45000 (the C# then returns -1).
--    The OUT number is the record's reference; 0 when the record does not exist or a rule refuses it.
--  * New references: the numbering parameters (@Ref series, @Nme, @Yr, @En, @No start number) give
--    the first number; a new reference is the larger of @No and the highest stored one + 1.
--  * XML rows (DataTable columns, read by name, else by position): fee structure
--    (SCFD_STD, SCFD_FEETYPE, SCFD_AMOUNT); fee payment (STD_ADMNO, STD_NAME, STD_STD, STD_DIV,
--    STD_AMOUNT); settlement (ST_TXNREFNO: the payments it settles).
--  * Rules: one school per name; one fee structure per school and academic year; a payment
--    registers each paid student (PBC959CHD) under the parent; a settlement takes only the
--    school's payments not settled yet (none -> 0).
--  * Filters: a NULL, 0 or empty value matches all; names match as "contains".
DELIMITER $$

-- ---- School master ----

CREATE PROCEDURE SP_PBC958SCHOOLINSERTDETAILS(IN CCODE INT, IN SCL_REF BIGINT, IN SCL_NAME VARCHAR(200), IN SCL_ARNAME VARCHAR(200),
    IN SCL_ADD VARCHAR(500), IN SCL_CONPER1 VARCHAR(200), IN SCL_CONTPER2 VARCHAR(200), IN SCL_EMAIL1 VARCHAR(200),
    IN SCL_EMAIL2 VARCHAR(200), IN SCL_WEB VARCHAR(200), IN SCL_PHONENO1 VARCHAR(30), IN SCL_PHONENO2 VARCHAR(30),
    IN SCL_MOBILE1 VARCHAR(30), IN SCL_MOBILE2 VARCHAR(30), IN SCL_FAXNO VARCHAR(30), IN SCL_ForanyKid INT, IN SCL_ForallKids INT,
    IN SCL_ACCNAME VARCHAR(200), IN SCL_ACCNO VARCHAR(50), IN SCL_BANKCDE VARCHAR(50), IN SCL_BRANCHCDE VARCHAR(50),
    IN SCL_STUDCHTYP INT, IN SCL_STUDCHARGE DECIMAL(18,4), IN SCL_SCHCHRTYP INT, IN SCL_SCHCHARGE DECIMAL(18,4),
    IN SCL_REMARKS VARCHAR(500), IN SCL_STATE INT, IN SCL_STATUS INT, IN SCL_USERID INT, IN BRANCHCODE VARCHAR(50),
    IN Operation VARCHAR(20), IN Ref INT, IN Nme VARCHAR(50), IN Yr VARCHAR(20), IN En VARCHAR(20), IN No INT,
    IN Monthly INT, IN Quarterly INT, IN HalfYearly INT, IN Annualy INT, IN OnlyAnnualy INT, IN Periodic INT, OUT NewNo INT)
BEGIN
    -- School save / approve / reject / delete.
    DECLARE op CHAR(1) DEFAULT OpCode(Operation, 'IUDAR');
    DECLARE code BIGINT DEFAULT IFNULL(SCL_REF, 0);
    SET NewNo = 0;
    IF op IS NULL THEN
        SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'SP_PBC958SCHOOLINSERTDETAILS: unknown operation';
    END IF;
    IF op = 'I' THEN
        IF EXISTS (SELECT 1 FROM PBC958SCHOOL s WHERE s.SCL_CCODE = CCODE AND s.SCL_NAME = SCL_NAME) THEN
            SET code = 0;
        ELSE
            SELECT GREATEST(IFNULL(MAX(s.SCL_REF), 0) + 1, IFNULL(No, 1)) INTO code FROM PBC958SCHOOL s WHERE s.SCL_CCODE = CCODE;
            INSERT INTO PBC958SCHOOL (SCL_CCODE, SCL_REF, SCL_NAME, SCL_ARNAME, SCL_ADD, SCL_CONPER1, SCL_CONTPER2, SCL_EMAIL1,
                SCL_EMAIL2, SCL_WEB, SCL_PHONENO1, SCL_PHONENO2, SCL_MOBILE1, SCL_MOBILE2, SCL_FAXNO, SCL_ForanyKid, SCL_ForallKids,
                SCL_ACCNAME, SCL_ACCNO, SCL_BANKCDE, SCL_BRANCHCDE, SCL_STUDCHTYP, SCL_STUDCHARGE, SCL_SCHCHRTYP, SCL_SCHCHARGE,
                SCL_REMARKS, SCL_STATE, SCL_STATUS, SCL_BRANCHCODE, SCL_Monthly, SCL_Quarterly, SCL_HalfYearly, SCL_Annualy,
                SCL_OnlyAnnualy, SCL_Periodic, SCL_MADEBY, SCL_MADEDT)
            VALUES (CCODE, code, SCL_NAME, SCL_ARNAME, SCL_ADD, SCL_CONPER1, SCL_CONTPER2, SCL_EMAIL1,
                SCL_EMAIL2, SCL_WEB, SCL_PHONENO1, SCL_PHONENO2, SCL_MOBILE1, SCL_MOBILE2, SCL_FAXNO, SCL_ForanyKid, SCL_ForallKids,
                SCL_ACCNAME, SCL_ACCNO, SCL_BANKCDE, SCL_BRANCHCDE, SCL_STUDCHTYP, SCL_STUDCHARGE, SCL_SCHCHRTYP, SCL_SCHCHARGE,
                SCL_REMARKS, IFNULL(NULLIF(SCL_STATE, 0), 1), IFNULL(SCL_STATUS, 1), BRANCHCODE, Monthly, Quarterly, HalfYearly, Annualy,
                OnlyAnnualy, Periodic, SCL_USERID, NOW());
        END IF;
    ELSEIF NOT EXISTS (SELECT 1 FROM PBC958SCHOOL s WHERE s.SCL_CCODE = CCODE AND s.SCL_REF = code) THEN
        SET code = 0;
    ELSEIF op = 'U' THEN
        UPDATE PBC958SCHOOL s
        SET s.SCL_NAME = COALESCE(SCL_NAME, s.SCL_NAME), s.SCL_ARNAME = COALESCE(SCL_ARNAME, s.SCL_ARNAME),
            s.SCL_ADD = COALESCE(SCL_ADD, s.SCL_ADD), s.SCL_CONPER1 = COALESCE(SCL_CONPER1, s.SCL_CONPER1),
            s.SCL_CONTPER2 = COALESCE(SCL_CONTPER2, s.SCL_CONTPER2), s.SCL_EMAIL1 = COALESCE(SCL_EMAIL1, s.SCL_EMAIL1),
            s.SCL_EMAIL2 = COALESCE(SCL_EMAIL2, s.SCL_EMAIL2), s.SCL_WEB = COALESCE(SCL_WEB, s.SCL_WEB),
            s.SCL_PHONENO1 = COALESCE(SCL_PHONENO1, s.SCL_PHONENO1), s.SCL_PHONENO2 = COALESCE(SCL_PHONENO2, s.SCL_PHONENO2),
            s.SCL_MOBILE1 = COALESCE(SCL_MOBILE1, s.SCL_MOBILE1), s.SCL_MOBILE2 = COALESCE(SCL_MOBILE2, s.SCL_MOBILE2),
            s.SCL_FAXNO = COALESCE(SCL_FAXNO, s.SCL_FAXNO), s.SCL_ForanyKid = COALESCE(SCL_ForanyKid, s.SCL_ForanyKid),
            s.SCL_ForallKids = COALESCE(SCL_ForallKids, s.SCL_ForallKids), s.SCL_ACCNAME = COALESCE(SCL_ACCNAME, s.SCL_ACCNAME),
            s.SCL_ACCNO = COALESCE(SCL_ACCNO, s.SCL_ACCNO), s.SCL_BANKCDE = COALESCE(SCL_BANKCDE, s.SCL_BANKCDE),
            s.SCL_BRANCHCDE = COALESCE(SCL_BRANCHCDE, s.SCL_BRANCHCDE), s.SCL_STUDCHTYP = COALESCE(SCL_STUDCHTYP, s.SCL_STUDCHTYP),
            s.SCL_STUDCHARGE = COALESCE(SCL_STUDCHARGE, s.SCL_STUDCHARGE), s.SCL_SCHCHRTYP = COALESCE(SCL_SCHCHRTYP, s.SCL_SCHCHRTYP),
            s.SCL_SCHCHARGE = COALESCE(SCL_SCHCHARGE, s.SCL_SCHCHARGE), s.SCL_REMARKS = COALESCE(SCL_REMARKS, s.SCL_REMARKS),
            s.SCL_STATUS = COALESCE(SCL_STATUS, s.SCL_STATUS), s.SCL_BRANCHCODE = COALESCE(BRANCHCODE, s.SCL_BRANCHCODE),
            s.SCL_Monthly = COALESCE(Monthly, s.SCL_Monthly), s.SCL_Quarterly = COALESCE(Quarterly, s.SCL_Quarterly),
            s.SCL_HalfYearly = COALESCE(HalfYearly, s.SCL_HalfYearly), s.SCL_Annualy = COALESCE(Annualy, s.SCL_Annualy),
            s.SCL_OnlyAnnualy = COALESCE(OnlyAnnualy, s.SCL_OnlyAnnualy), s.SCL_Periodic = COALESCE(Periodic, s.SCL_Periodic),
            s.SCL_STATE = 1
        WHERE s.SCL_CCODE = CCODE AND s.SCL_REF = code;
    ELSEIF op IN ('A', 'R') THEN
        UPDATE PBC958SCHOOL s SET s.SCL_STATE = IF(op = 'A', 2, 3) WHERE s.SCL_CCODE = CCODE AND s.SCL_REF = code;
    ELSE
        DELETE s FROM PBC958SCHOOL s WHERE s.SCL_CCODE = CCODE AND s.SCL_REF = code;
    END IF;
    SET NewNo = code;
END $$

CREATE PROCEDURE SP_PBC958SCHOOL_FETCHDETAILS(IN CCODE INT, IN SCL_REF BIGINT)
BEGIN
    -- Table 0: the school; table 1: its fee structures (latest year first).
    SELECT s.* FROM PBC958SCHOOL s WHERE s.SCL_CCODE = CCODE AND s.SCL_REF = SCL_REF;
    SELECT f.* FROM PBC956SCF f WHERE f.SCF_CCODE = CCODE AND f.SCF_SCHOOLCODE = SCL_REF ORDER BY f.SCF_ACADYEAR DESC;
END $$

CREATE PROCEDURE SP_PBC958SCHOOL_SEARCHSCHOOL(IN SCL_REF BIGINT, IN SCL_NAME VARCHAR(200), IN CCODE INT)
BEGIN
    SELECT s.* FROM PBC958SCHOOL s
    WHERE s.SCL_CCODE = CCODE
      AND (IFNULL(SCL_REF, 0) = 0 OR s.SCL_REF = SCL_REF)
      AND (IFNULL(SCL_NAME, '') = '' OR s.SCL_NAME LIKE CONCAT('%', SCL_NAME, '%') OR s.SCL_ARNAME LIKE CONCAT('%', SCL_NAME, '%'))
    ORDER BY s.SCL_REF;
END $$

CREATE PROCEDURE PBC958SCHOOL_GETBANKACCDETLS(IN CCODE INT, IN SCHOOLCODE BIGINT)
BEGIN
    -- The school's bank account (what a settlement pays into).
    SELECT s.SCL_REF, s.SCL_NAME, s.SCL_ACCNAME, s.SCL_ACCNO, s.SCL_BANKCDE, s.SCL_BRANCHCDE
    FROM PBC958SCHOOL s WHERE s.SCL_CCODE = CCODE AND s.SCL_REF = SCHOOLCODE;
END $$

CREATE PROCEDURE SP_GETSChool_SF(IN SCL_REF BIGINT, IN CCODE INT)
BEGIN
    -- The school (or all active schools for 0) for the fee-structure screen.
    SELECT s.* FROM PBC958SCHOOL s
    WHERE s.SCL_CCODE = CCODE AND (IFNULL(SCL_REF, 0) = 0 OR s.SCL_REF = SCL_REF)
    ORDER BY s.SCL_REF;
END $$

CREATE PROCEDURE SP_GETSChoolPOPUP_SF(IN CCODE INT, IN SCL_REF BIGINT, IN SCL_ENNAME VARCHAR(200), IN SCL_ARNAME VARCHAR(200))
BEGIN
    SELECT s.SCL_REF, s.SCL_NAME, s.SCL_ARNAME, s.SCL_STATE, s.SCL_STATUS FROM PBC958SCHOOL s
    WHERE s.SCL_CCODE = CCODE
      AND (IFNULL(SCL_REF, 0) = 0 OR s.SCL_REF = SCL_REF)
      AND (IFNULL(SCL_ENNAME, '') = '' OR s.SCL_NAME LIKE CONCAT('%', SCL_ENNAME, '%'))
      AND (IFNULL(SCL_ARNAME, '') = '' OR s.SCL_ARNAME LIKE CONCAT('%', SCL_ARNAME, '%'))
    ORDER BY s.SCL_REF;
END $$

-- ---- Fee structure ----

CREATE PROCEDURE SP_PBC956_SchoolFee(IN CCODE INT, IN BRcde INT, IN SCF_SCHOOLCODE BIGINT, IN SCF_STATUS INT, IN SCF_STATE INT,
    IN SCF_ACADYEAR INT, IN SCF_REMARK VARCHAR(500), IN SCF_MADEBY INT, IN Operation VARCHAR(20), IN xmlString LONGTEXT,
    OUT Newno BIGINT)
BEGIN
    -- A school's fee structure for a year (found by school and year): save / approve / reject /
    -- delete; I or U with rows replaces its fee rows.
    DECLARE op CHAR(1) DEFAULT OpCode(Operation, 'IUDAR');
    DECLARE ref BIGINT DEFAULT 0;
    DECLARE n INT DEFAULT XmlCount(xmlString, 'dtDetails');
    DECLARE i INT DEFAULT 1;
    SET Newno = 0;
    IF op IS NULL THEN
        SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'SP_PBC956_SchoolFee: unknown operation';
    END IF;
    SELECT IFNULL(MAX(f.SCF_REF), 0) INTO ref FROM PBC956SCF f
    WHERE f.SCF_CCODE = CCODE AND f.SCF_SCHOOLCODE = SCF_SCHOOLCODE AND f.SCF_ACADYEAR = SCF_ACADYEAR;
    IF op = 'I' THEN
        IF ref <> 0 OR NOT EXISTS (SELECT 1 FROM PBC958SCHOOL s WHERE s.SCL_CCODE = CCODE AND s.SCL_REF = SCF_SCHOOLCODE) THEN
            SET ref = 0;
        ELSE
            INSERT INTO PBC956SCF (SCF_CCODE, SCF_SCHOOLCODE, SCF_ACADYEAR, SCF_BR, SCF_STATUS, SCF_STATE, SCF_REMARK, SCF_MADEBY, SCF_MADEDT)
            VALUES (CCODE, SCF_SCHOOLCODE, SCF_ACADYEAR, BRcde, IFNULL(SCF_STATUS, 1), IFNULL(NULLIF(SCF_STATE, 0), 1), SCF_REMARK, SCF_MADEBY, NOW());
            SET ref = LAST_INSERT_ID();
        END IF;
    ELSEIF ref = 0 THEN
        SET ref = 0;
    ELSEIF op = 'U' THEN
        UPDATE PBC956SCF f
        SET f.SCF_STATUS = COALESCE(SCF_STATUS, f.SCF_STATUS), f.SCF_REMARK = COALESCE(SCF_REMARK, f.SCF_REMARK), f.SCF_STATE = 1
        WHERE f.SCF_REF = ref;
    ELSEIF op IN ('A', 'R') THEN
        UPDATE PBC956SCF f SET f.SCF_STATE = IF(op = 'A', 2, 3) WHERE f.SCF_REF = ref;
    ELSE
        DELETE d FROM PBC956SCFD d WHERE d.SCFD_REF = ref;
        DELETE f FROM PBC956SCF f WHERE f.SCF_REF = ref;
    END IF;
    IF ref <> 0 AND op IN ('I', 'U') AND n > 0 THEN
        DELETE d FROM PBC956SCFD d WHERE d.SCFD_REF = ref;
        WHILE i <= n DO
            INSERT INTO PBC956SCFD (SCFD_REF, SCFD_SLNO, SCFD_STD, SCFD_FEETYPE, SCFD_AMOUNT)
            VALUES (ref, i, XmlAttr(xmlString, 'dtDetails', i, 'SCFD_STD', 1, 'decode'), XmlAttr(xmlString, 'dtDetails', i, 'SCFD_FEETYPE', 2, 'decode'),
                CAST(XmlAttr(xmlString, 'dtDetails', i, 'SCFD_AMOUNT', 3, 'decode') AS DECIMAL(18,4)));
            SET i = i + 1;
        END WHILE;
    END IF;
    SET Newno = ref;
END $$

CREATE PROCEDURE SP_BindFees_SF(IN CCODE INT, IN SCL_REF BIGINT, IN SCF_ACADYEAR INT)
BEGIN
    -- Table 0: the fee structure of the school and year (latest year for 0); table 1: its fee rows.
    DECLARE ref BIGINT;
    SELECT f.SCF_REF INTO ref FROM PBC956SCF f
    WHERE f.SCF_CCODE = CCODE AND f.SCF_SCHOOLCODE = SCL_REF AND (IFNULL(SCF_ACADYEAR, 0) = 0 OR f.SCF_ACADYEAR = SCF_ACADYEAR)
    ORDER BY f.SCF_ACADYEAR DESC LIMIT 1;
    SELECT f.*, s.SCL_NAME FROM PBC956SCF f LEFT JOIN PBC958SCHOOL s ON s.SCL_CCODE = f.SCF_CCODE AND s.SCL_REF = f.SCF_SCHOOLCODE
    WHERE f.SCF_REF = ref;
    SELECT d.* FROM PBC956SCFD d WHERE d.SCFD_REF = ref ORDER BY d.SCFD_SLNO;
END $$

CREATE PROCEDURE Sp_PBC958getAPPLfee(IN SchoolCde BIGINT, IN CCode INT)
BEGIN
    -- The ways of paying the school accepts (fee periods) and its charges.
    SELECT s.SCL_REF, s.SCL_NAME, s.SCL_Monthly, s.SCL_Quarterly, s.SCL_HalfYearly, s.SCL_Annualy, s.SCL_OnlyAnnualy,
           s.SCL_Periodic, s.SCL_ForanyKid, s.SCL_ForallKids, s.SCL_STUDCHTYP, s.SCL_STUDCHARGE, s.SCL_SCHCHRTYP, s.SCL_SCHCHARGE
    FROM PBC958SCHOOL s WHERE s.SCL_CCODE = CCode AND s.SCL_REF = SchoolCde;
END $$

CREATE PROCEDURE SP_PBC961STUDFETCHSTD(IN SchoolCde BIGINT, IN CCode INT)
BEGIN
    -- The standards (classes) of the school's latest fee structure.
    SELECT DISTINCT d.SCFD_STD FROM PBC956SCFD d
    WHERE d.SCFD_REF = (SELECT f.SCF_REF FROM PBC956SCF f WHERE f.SCF_CCODE = CCode AND f.SCF_SCHOOLCODE = SchoolCde
                        ORDER BY f.SCF_ACADYEAR DESC LIMIT 1)
    ORDER BY d.SCFD_STD;
END $$

CREATE PROCEDURE SP_PBC961STUDFEEDETAILS(IN SchoolCde BIGINT, IN std VARCHAR(50), IN CCode INT)
BEGIN
    -- The fee rows of one standard in the school's latest fee structure.
    SELECT d.* FROM PBC956SCFD d
    WHERE d.SCFD_REF = (SELECT f.SCF_REF FROM PBC956SCF f WHERE f.SCF_CCODE = CCode AND f.SCF_SCHOOLCODE = SchoolCde
                        ORDER BY f.SCF_ACADYEAR DESC LIMIT 1)
      AND (IFNULL(std, '') = '' OR d.SCFD_STD = std)
    ORDER BY d.SCFD_SLNO;
END $$

-- ---- Student fee payments ----

CREATE PROCEDURE SP_PBC961STUD_INSERT(IN Ref INT, IN Nme VARCHAR(50), IN Yr VARCHAR(20), IN En VARCHAR(20), IN No INT, IN CCODE INT,
    IN RefNo INT, IN `Date` DATETIME, IN Status INT, IN SchoolCode INT, IN State INT, IN ParentId BIGINT, IN CustId INT,
    IN ApcbleFeeStructure INT, IN IncAnnulaFeeType INT, IN IncAnnulaFee INT, IN FRMMounth INT, IN TOMounth INT,
    IN TotalFEEpaid DECIMAL(18,4), IN Remarks VARCHAR(500), IN UserID INT, IN Operation VARCHAR(20), IN xmlString LONGTEXT,
    IN Nationality VARCHAR(20), IN IDType INT, IN IdNo VARCHAR(50), IN MobileNo VARCHAR(30), OUT Newno INT)
BEGIN
    -- A fee payment (RefNo = its reference for U/D/A/R): I saves it with its students (the XML rows),
    -- registering each student under the parent; U changes the header (and replaces the students
    -- when rows are sent); A/R approve/reject; D deletes an unsettled payment.
    DECLARE op CHAR(1) DEFAULT OpCode(Operation, 'IUDAR');
    DECLARE ref BIGINT DEFAULT IFNULL(RefNo, 0);
    DECLARE n INT DEFAULT XmlCount(xmlString, 'dtDetails');
    DECLARE i INT DEFAULT 1;
    DECLARE adm VARCHAR(50);
    SET Newno = 0;
    IF op IS NULL THEN
        SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'SP_PBC961STUD_INSERT: unknown operation';
    END IF;
    IF op = 'I' THEN
        IF NOT EXISTS (SELECT 1 FROM PBC958SCHOOL s WHERE s.SCL_CCODE = CCODE AND s.SCL_REF = SchoolCode) THEN
            SET ref = 0;
        ELSE
            SELECT GREATEST(IFNULL(MAX(t.ST_TXNREFNO), 0) + 1, IFNULL(NULLIF(No, 0), 1)) INTO ref FROM PBC961STUD t WHERE t.ST_CCODE = CCODE;
            INSERT INTO PBC961STUD (ST_CCODE, ST_TXNREFNO, ST_DATE, ST_STATUS, ST_STATE, ST_SCHOOLCODE, ST_PARENTID, ST_CUSTID,
                ST_APPLFEESTRCT, ST_INCANNUALFEETYPE, ST_INCANNUALFEE, ST_FRMMONTH, ST_TOMONTH, ST_TOTALFEE, ST_REMARKS,
                ST_NATIONALITY, ST_IDTYPE, ST_IDNO, ST_MOBILENO, ST_MADEBY, ST_MADEDT)
            VALUES (CCODE, ref, IFNULL(`Date`, NOW()), IFNULL(Status, 1), IFNULL(NULLIF(State, 0), 1), SchoolCode, ParentId, CustId,
                ApcbleFeeStructure, IncAnnulaFeeType, IncAnnulaFee, FRMMounth, TOMounth, TotalFEEpaid, Remarks,
                Nationality, IDType, IdNo, MobileNo, UserID, NOW());
        END IF;
    ELSEIF NOT EXISTS (SELECT 1 FROM PBC961STUD t WHERE t.ST_CCODE = CCODE AND t.ST_TXNREFNO = ref) THEN
        SET ref = 0;
    ELSEIF op = 'U' THEN
        UPDATE PBC961STUD t
        SET t.ST_DATE = COALESCE(`Date`, t.ST_DATE), t.ST_STATUS = COALESCE(Status, t.ST_STATUS),
            t.ST_FRMMONTH = COALESCE(FRMMounth, t.ST_FRMMONTH), t.ST_TOMONTH = COALESCE(TOMounth, t.ST_TOMONTH),
            t.ST_TOTALFEE = COALESCE(TotalFEEpaid, t.ST_TOTALFEE), t.ST_REMARKS = COALESCE(Remarks, t.ST_REMARKS),
            t.ST_MOBILENO = COALESCE(MobileNo, t.ST_MOBILENO), t.ST_STATE = 1
        WHERE t.ST_CCODE = CCODE AND t.ST_TXNREFNO = ref;
    ELSEIF op IN ('A', 'R') THEN
        UPDATE PBC961STUD t SET t.ST_STATE = IF(op = 'A', 2, 3) WHERE t.ST_CCODE = CCODE AND t.ST_TXNREFNO = ref;
    ELSEIF EXISTS (SELECT 1 FROM PBC961STUD t WHERE t.ST_CCODE = CCODE AND t.ST_TXNREFNO = ref AND t.ST_SETTLREF IS NOT NULL) THEN
        SET ref = 0;
    ELSE
        DELETE d FROM PBC961STUDD d WHERE d.STD_CCODE = CCODE AND d.STD_TXNREFNO = ref;
        DELETE t FROM PBC961STUD t WHERE t.ST_CCODE = CCODE AND t.ST_TXNREFNO = ref;
    END IF;
    IF ref <> 0 AND op IN ('I', 'U') AND n > 0 THEN
        DELETE d FROM PBC961STUDD d WHERE d.STD_CCODE = CCODE AND d.STD_TXNREFNO = ref;
        WHILE i <= n DO
            SET adm = XmlAttr(xmlString, 'dtDetails', i, 'STD_ADMNO', 1, 'decode');
            INSERT INTO PBC961STUDD (STD_CCODE, STD_TXNREFNO, STD_SLNO, STD_ADMNO, STD_NAME, STD_STD, STD_DIV, STD_AMOUNT)
            VALUES (CCODE, ref, i, adm, XmlAttr(xmlString, 'dtDetails', i, 'STD_NAME', 2, 'decode'), XmlAttr(xmlString, 'dtDetails', i, 'STD_STD', 3, 'decode'),
                XmlAttr(xmlString, 'dtDetails', i, 'STD_DIV', 4, 'decode'), CAST(XmlAttr(xmlString, 'dtDetails', i, 'STD_AMOUNT', 5, 'decode') AS DECIMAL(18,4)));
            IF adm IS NOT NULL AND NOT EXISTS (SELECT 1 FROM PBC959CHD c
                    WHERE c.CHD_CCODE = CCODE AND c.CHD_SCHOOLCODE = SchoolCode AND c.CHD_ADMNO = adm) THEN
                INSERT INTO PBC959CHD (CHD_CCODE, CHD_PARENTID, CHD_SCHOOLCODE, CHD_ADMNO, CHD_NAME, CHD_STD, CHD_DIV, CHD_FEE, CHD_MADEDT)
                SELECT CCODE, ParentId, SchoolCode, d.STD_ADMNO, d.STD_NAME, d.STD_STD, d.STD_DIV, d.STD_AMOUNT, NOW()
                FROM PBC961STUDD d WHERE d.STD_CCODE = CCODE AND d.STD_TXNREFNO = ref AND d.STD_SLNO = i;
            END IF;
            SET i = i + 1;
        END WHILE;
    END IF;
    SET Newno = ref;
END $$

CREATE PROCEDURE SP_FetchPBC961STUDFEETRANS(IN CCODE INT, IN RefNo INT)
BEGIN
    -- Table 0: the payment with its school's name; table 1: the students it pays for.
    SELECT t.*, s.SCL_NAME FROM PBC961STUD t
    LEFT JOIN PBC958SCHOOL s ON s.SCL_CCODE = t.ST_CCODE AND s.SCL_REF = t.ST_SCHOOLCODE
    WHERE t.ST_CCODE = CCODE AND t.ST_TXNREFNO = RefNo;
    SELECT d.* FROM PBC961STUDD d WHERE d.STD_CCODE = CCODE AND d.STD_TXNREFNO = RefNo ORDER BY d.STD_SLNO;
END $$

CREATE PROCEDURE SP_PBC961STUD_SEARCH(IN SCL_REF BIGINT, IN SCL_NAME VARCHAR(200), IN CCODE INT)
BEGIN
    -- Payment search: SCL_REF = the payment reference, SCL_NAME = part of the school's name.
    SELECT t.*, s.SCL_NAME FROM PBC961STUD t
    LEFT JOIN PBC958SCHOOL s ON s.SCL_CCODE = t.ST_CCODE AND s.SCL_REF = t.ST_SCHOOLCODE
    WHERE t.ST_CCODE = CCODE
      AND (IFNULL(SCL_REF, 0) = 0 OR t.ST_TXNREFNO = SCL_REF)
      AND (IFNULL(SCL_NAME, '') = '' OR s.SCL_NAME LIKE CONCAT('%', SCL_NAME, '%'))
    ORDER BY t.ST_TXNREFNO DESC;
END $$

CREATE PROCEDURE PBC959CHD_FINDADMISSIONNO(IN SCLOCDE BIGINT, IN CCODE INT, IN ADMNO VARCHAR(50))
BEGIN
    -- Duplicate check: the students of the school with this admission number.
    SELECT c.* FROM PBC959CHD c WHERE c.CHD_CCODE = CCODE AND c.CHD_SCHOOLCODE = SCLOCDE AND c.CHD_ADMNO = ADMNO;
END $$

CREATE PROCEDURE PBC959CHD_FETCHSTUDENT(IN PARENTID BIGINT, IN CCODE INT, IN SCHOOLCODE BIGINT)
BEGIN
    -- A parent's students (at one school, or at all for 0).
    SELECT c.* FROM PBC959CHD c
    WHERE c.CHD_CCODE = CCODE AND c.CHD_PARENTID = PARENTID AND (IFNULL(SCHOOLCODE, 0) = 0 OR c.CHD_SCHOOLCODE = SCHOOLCODE)
    ORDER BY c.CHD_SLNO;
END $$

-- ---- Settlement to schools ----

CREATE PROCEDURE FetchPBC961STUD_SETLEMNTGRID_new(IN CCODE INT, IN SCHOOLREF INT)
BEGIN
    -- Table 0: the school with its bank account; table 1: its payments not settled yet (not rejected).
    SELECT s.SCL_REF, s.SCL_NAME, s.SCL_ACCNAME, s.SCL_ACCNO, s.SCL_BANKCDE, s.SCL_BRANCHCDE
    FROM PBC958SCHOOL s WHERE s.SCL_CCODE = CCODE AND s.SCL_REF = SCHOOLREF;
    SELECT t.* FROM PBC961STUD t
    WHERE t.ST_CCODE = CCODE AND t.ST_SCHOOLCODE = SCHOOLREF AND t.ST_SETTLREF IS NULL AND IFNULL(t.ST_STATE, 1) <> 3
    ORDER BY t.ST_TXNREFNO;
END $$

CREATE PROCEDURE PBC964SETTLSCLFEE_INSERT_NEW(IN Ref INT, IN Nme VARCHAR(50), IN Yr VARCHAR(20), IN En VARCHAR(20), IN No INT,
    IN CCODE INT, IN RefNo INT, IN `Date` DATETIME, IN Status INT, IN State INT, IN SchoolCode BIGINT, IN TotalFee DECIMAL(18,4),
    IN SettlMode INT, IN BankCode BIGINT, IN Cheque INT, IN Chequedate DATETIME, IN AccName VARCHAR(200), IN AccNo VARCHAR(50),
    IN AccBank VARCHAR(50), IN AccBranch VARCHAR(50), IN AccRemarks VARCHAR(500), IN UserID INT, IN Operation VARCHAR(20),
    IN xmlString LONGTEXT, OUT Newno INT)
BEGIN
    -- A settlement (RefNo = its reference for U/D/A/R): I settles the listed payments of the school
    -- that are not settled yet; U changes the header; A/R approve/reject (reject frees the
    -- payments); D deletes it and frees its payments.
    DECLARE op CHAR(1) DEFAULT OpCode(Operation, 'IUDAR');
    DECLARE ref BIGINT DEFAULT IFNULL(RefNo, 0);
    DECLARE n INT DEFAULT XmlCount(xmlString, 'dtDetails');
    DECLARE i INT DEFAULT 1;
    DECLARE txn BIGINT;
    DECLARE cnt INT DEFAULT 0;
    SET Newno = 0;
    IF op IS NULL THEN
        SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'PBC964SETTLSCLFEE_INSERT_NEW: unknown operation';
    END IF;
    IF op = 'I' THEN
        WHILE i <= n DO
            SET txn = CAST(XmlAttr(xmlString, 'dtDetails', i, 'ST_TXNREFNO', 1, 'decode') AS SIGNED);
            IF EXISTS (SELECT 1 FROM PBC961STUD t WHERE t.ST_CCODE = CCODE AND t.ST_TXNREFNO = txn
                       AND t.ST_SCHOOLCODE = SchoolCode AND t.ST_SETTLREF IS NULL) THEN
                SET cnt = cnt + 1;
            END IF;
            SET i = i + 1;
        END WHILE;
        IF cnt = 0 THEN
            SET ref = 0;
        ELSE
            SELECT GREATEST(IFNULL(MAX(x.SETL_REFNO), 0) + 1, IFNULL(NULLIF(No, 0), 1)) INTO ref FROM PBC964SETTLSCLFEE x WHERE x.SETL_CCODE = CCODE;
            SET i = 1;
            WHILE i <= n DO
                SET txn = CAST(XmlAttr(xmlString, 'dtDetails', i, 'ST_TXNREFNO', 1, 'decode') AS SIGNED);
                UPDATE PBC961STUD t SET t.ST_SETTLREF = ref
                WHERE t.ST_CCODE = CCODE AND t.ST_TXNREFNO = txn AND t.ST_SCHOOLCODE = SchoolCode AND t.ST_SETTLREF IS NULL;
                SET i = i + 1;
            END WHILE;
            INSERT INTO PBC964SETTLSCLFEE (SETL_CCODE, SETL_REFNO, SETL_DATE, SETL_STATUS, SETL_STATE, SETL_SCHOOLCODE, SETL_TOTALFEE,
                SETL_MODE, SETL_BANKCODE, SETL_CHEQUE, SETL_CHEQUEDATE, SETL_ACCNAME, SETL_ACCNO, SETL_ACCBANK, SETL_ACCBRANCH,
                SETL_REMARKS, SETL_MADEBY, SETL_MADEDT)
            VALUES (CCODE, ref, IFNULL(`Date`, NOW()), IFNULL(Status, 1), IFNULL(NULLIF(State, 0), 1), SchoolCode, TotalFee,
                SettlMode, BankCode, Cheque, Chequedate, AccName, AccNo, AccBank, AccBranch, AccRemarks, UserID, NOW());
        END IF;
    ELSEIF NOT EXISTS (SELECT 1 FROM PBC964SETTLSCLFEE x WHERE x.SETL_CCODE = CCODE AND x.SETL_REFNO = ref) THEN
        SET ref = 0;
    ELSEIF op = 'U' THEN
        UPDATE PBC964SETTLSCLFEE x
        SET x.SETL_DATE = COALESCE(`Date`, x.SETL_DATE), x.SETL_STATUS = COALESCE(Status, x.SETL_STATUS),
            x.SETL_TOTALFEE = COALESCE(TotalFee, x.SETL_TOTALFEE), x.SETL_MODE = COALESCE(SettlMode, x.SETL_MODE),
            x.SETL_BANKCODE = COALESCE(BankCode, x.SETL_BANKCODE), x.SETL_CHEQUE = COALESCE(Cheque, x.SETL_CHEQUE),
            x.SETL_CHEQUEDATE = COALESCE(Chequedate, x.SETL_CHEQUEDATE), x.SETL_ACCNAME = COALESCE(AccName, x.SETL_ACCNAME),
            x.SETL_ACCNO = COALESCE(AccNo, x.SETL_ACCNO), x.SETL_ACCBANK = COALESCE(AccBank, x.SETL_ACCBANK),
            x.SETL_ACCBRANCH = COALESCE(AccBranch, x.SETL_ACCBRANCH), x.SETL_REMARKS = COALESCE(AccRemarks, x.SETL_REMARKS),
            x.SETL_STATE = 1
        WHERE x.SETL_CCODE = CCODE AND x.SETL_REFNO = ref;
    ELSEIF op = 'A' THEN
        UPDATE PBC964SETTLSCLFEE x SET x.SETL_STATE = 2 WHERE x.SETL_CCODE = CCODE AND x.SETL_REFNO = ref;
    ELSE
        UPDATE PBC961STUD t SET t.ST_SETTLREF = NULL WHERE t.ST_CCODE = CCODE AND t.ST_SETTLREF = ref;
        IF op = 'R' THEN
            UPDATE PBC964SETTLSCLFEE x SET x.SETL_STATE = 3 WHERE x.SETL_CCODE = CCODE AND x.SETL_REFNO = ref;
        ELSE
            DELETE x FROM PBC964SETTLSCLFEE x WHERE x.SETL_CCODE = CCODE AND x.SETL_REFNO = ref;
        END IF;
    END IF;
    SET Newno = ref;
END $$

CREATE PROCEDURE PBC964SETTLSCLFEE_RETREIVE(IN CCODE INT, IN RefNo INT)
BEGIN
    -- Table 0: the settlement with its school's name; table 1: the payments it settles.
    SELECT x.*, s.SCL_NAME FROM PBC964SETTLSCLFEE x
    LEFT JOIN PBC958SCHOOL s ON s.SCL_CCODE = x.SETL_CCODE AND s.SCL_REF = x.SETL_SCHOOLCODE
    WHERE x.SETL_CCODE = CCODE AND x.SETL_REFNO = RefNo;
    SELECT t.* FROM PBC961STUD t WHERE t.ST_CCODE = CCODE AND t.ST_SETTLREF = RefNo ORDER BY t.ST_TXNREFNO;
END $$

CREATE PROCEDURE PBC964SETTLSCLFEE_SEARCH(IN REFNO INT, IN SCLCODE BIGINT, IN SCL_NAME VARCHAR(200), IN CCODE INT)
BEGIN
    SELECT x.*, s.SCL_NAME FROM PBC964SETTLSCLFEE x
    LEFT JOIN PBC958SCHOOL s ON s.SCL_CCODE = x.SETL_CCODE AND s.SCL_REF = x.SETL_SCHOOLCODE
    WHERE x.SETL_CCODE = CCODE
      AND (IFNULL(REFNO, 0) = 0 OR x.SETL_REFNO = REFNO)
      AND (IFNULL(SCLCODE, 0) = 0 OR x.SETL_SCHOOLCODE = SCLCODE)
      AND (IFNULL(SCL_NAME, '') = '' OR s.SCL_NAME LIKE CONCAT('%', SCL_NAME, '%'))
    ORDER BY x.SETL_REFNO DESC;
END $$

DELIMITER ;
