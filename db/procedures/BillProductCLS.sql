-- Procedures called by src/BillProductCLS.cs (bill-payment products, customers' bill registrations,
-- bill cancellation/refund). Tables: PBC962BLPRD (+ PBC962BLPRDD items), PBC963CBR (+ PBC963CBEB
-- registered bills), PBC964BLTAN (paid bills), PBC965BLCAN (cancellations), PBC143REM (customers).
--
--  * Operation codes (case-insensitive): I/INSERT/ADD/NEW/SAVE/1 insert, U/UPDATE/EDIT/MODIFY/2
--    update (a NULL parameter keeps the value), D/DELETE/DEL/3 delete, A/APPROVE/4 approve,
--    R/REJECT/5 reject; anything else raises SQLSTATE 45000 (the C# then returns -1).
--    Newno = the record's reference, 0 when the record does not exist or the rule refuses it.
--  * PBC963_Operations is sent the screen's operation in @CBR_Ref (the C# has no other parameter for
--    it); a registration is the customer's (one per customer): I/U save it and replace its bills
--    with the @xmlString rows (columns CBEB_PrdCode, CBEB_ShortName, CBEB_AccNo, or by position).
--  * 965BLCAN_Operations I cancels a paid bill (PBC964BLTAN status 1 -> 2); a bill that is unknown
--    or already cancelled gives Newno 0. D removes the cancellation and marks the bill paid again.
--  * Filters: a NULL, 0 or empty value matches all; names match as "contains".
DELIMITER $$

CREATE PROCEDURE PBC962_Operations(IN CCODE INT, IN BRcde INT, IN Operation VARCHAR(20), IN BLPRD_Code BIGINT,
    IN BLPRD_Type INT, IN BLPRD_SrvType INT, IN BLPRD_Status INT, IN BLPRD_SrvProvider BIGINT, IN BLPRD_PrdName VARCHAR(200),
    IN BLPRD_collFrmCustFlag INT, IN BLPRD_State INT, IN BLPRD_MinBillAmtRec DECIMAL(18,4), IN BLPRD_CustType INT,
    IN BLPRD_ProviderChrgTyp INT, IN BLPRD_CostDedType INT, IN BLPRD_MaxBillAmtRec DECIMAL(18,4), IN BLPRD_CustCharge DECIMAL(18,4),
    IN BLPRD_ProviderCharge DECIMAL(18,4), IN BLPRD_CostDedAmt DECIMAL(18,4), IN BLPRD_SettlCurr VARCHAR(20),
    IN BLPRD_SettlCurrACCNT BIGINT, IN BLPRD_ChrgSettlCurr VARCHAR(20), IN BLPRD_ChrgSettlCurrAmt DECIMAL(18,4),
    IN BLPRD_ExchCommACCNT BIGINT, IN BLPRD_Remarks VARCHAR(500), IN BLPRD_MadeBy INT, IN xmlString LONGTEXT, OUT Newno BIGINT)
BEGIN
    -- Bill product save / approve / reject / delete; the product's item rows come in @xmlString.
    DECLARE op CHAR(1) DEFAULT OpCode(Operation, 'IUDAR');
    DECLARE code BIGINT DEFAULT IFNULL(BLPRD_Code, 0);
    DECLARE n INT;
    DECLARE i INT DEFAULT 1;
    SET Newno = 0;
    IF op IS NULL THEN
        SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'PBC962_Operations: unknown operation';
    END IF;
    IF op = 'I' THEN
        INSERT INTO PBC962BLPRD (BLPRD_CCODE, BLPRD_BR, BLPRD_Type, BLPRD_SrvType, BLPRD_Status, BLPRD_SrvProvider, BLPRD_PrdName,
            BLPRD_collFrmCustFlag, BLPRD_State, BLPRD_MinBillAmtRec, BLPRD_MaxBillAmtRec, BLPRD_CustType, BLPRD_ProviderChrgTyp,
            BLPRD_ProviderCharge, BLPRD_CostDedType, BLPRD_CostDedAmt, BLPRD_CustCharge, BLPRD_SettlCurr, BLPRD_SettlCurrACCNT,
            BLPRD_ChrgSettlCurr, BLPRD_ChrgSettlCurrAmt, BLPRD_ExchCommACCNT, BLPRD_Remarks, BLPRD_MadeBy, BLPRD_MadeDt)
        VALUES (CCODE, BRcde, BLPRD_Type, BLPRD_SrvType, IFNULL(BLPRD_Status, 1), BLPRD_SrvProvider, BLPRD_PrdName,
            BLPRD_collFrmCustFlag, IFNULL(NULLIF(BLPRD_State, 0), 1), BLPRD_MinBillAmtRec, BLPRD_MaxBillAmtRec, BLPRD_CustType, BLPRD_ProviderChrgTyp,
            BLPRD_ProviderCharge, BLPRD_CostDedType, BLPRD_CostDedAmt, BLPRD_CustCharge, BLPRD_SettlCurr, BLPRD_SettlCurrACCNT,
            BLPRD_ChrgSettlCurr, BLPRD_ChrgSettlCurrAmt, BLPRD_ExchCommACCNT, BLPRD_Remarks, BLPRD_MadeBy, NOW());
        SET code = LAST_INSERT_ID();
    ELSEIF NOT EXISTS (SELECT 1 FROM PBC962BLPRD p WHERE p.BLPRD_CCODE = CCODE AND p.BLPRD_Code = code) THEN
        SET code = 0;
    ELSEIF op = 'U' THEN
        UPDATE PBC962BLPRD p
        SET p.BLPRD_Type = COALESCE(BLPRD_Type, p.BLPRD_Type), p.BLPRD_SrvType = COALESCE(BLPRD_SrvType, p.BLPRD_SrvType),
            p.BLPRD_Status = COALESCE(BLPRD_Status, p.BLPRD_Status), p.BLPRD_SrvProvider = COALESCE(BLPRD_SrvProvider, p.BLPRD_SrvProvider),
            p.BLPRD_PrdName = COALESCE(BLPRD_PrdName, p.BLPRD_PrdName),
            p.BLPRD_collFrmCustFlag = COALESCE(BLPRD_collFrmCustFlag, p.BLPRD_collFrmCustFlag),
            p.BLPRD_MinBillAmtRec = COALESCE(BLPRD_MinBillAmtRec, p.BLPRD_MinBillAmtRec),
            p.BLPRD_MaxBillAmtRec = COALESCE(BLPRD_MaxBillAmtRec, p.BLPRD_MaxBillAmtRec),
            p.BLPRD_CustType = COALESCE(BLPRD_CustType, p.BLPRD_CustType),
            p.BLPRD_ProviderChrgTyp = COALESCE(BLPRD_ProviderChrgTyp, p.BLPRD_ProviderChrgTyp),
            p.BLPRD_ProviderCharge = COALESCE(BLPRD_ProviderCharge, p.BLPRD_ProviderCharge),
            p.BLPRD_CostDedType = COALESCE(BLPRD_CostDedType, p.BLPRD_CostDedType),
            p.BLPRD_CostDedAmt = COALESCE(BLPRD_CostDedAmt, p.BLPRD_CostDedAmt),
            p.BLPRD_CustCharge = COALESCE(BLPRD_CustCharge, p.BLPRD_CustCharge),
            p.BLPRD_SettlCurr = COALESCE(BLPRD_SettlCurr, p.BLPRD_SettlCurr),
            p.BLPRD_SettlCurrACCNT = COALESCE(BLPRD_SettlCurrACCNT, p.BLPRD_SettlCurrACCNT),
            p.BLPRD_ChrgSettlCurr = COALESCE(BLPRD_ChrgSettlCurr, p.BLPRD_ChrgSettlCurr),
            p.BLPRD_ChrgSettlCurrAmt = COALESCE(BLPRD_ChrgSettlCurrAmt, p.BLPRD_ChrgSettlCurrAmt),
            p.BLPRD_ExchCommACCNT = COALESCE(BLPRD_ExchCommACCNT, p.BLPRD_ExchCommACCNT),
            p.BLPRD_Remarks = COALESCE(BLPRD_Remarks, p.BLPRD_Remarks), p.BLPRD_State = 1
        WHERE p.BLPRD_CCODE = CCODE AND p.BLPRD_Code = code;
    ELSEIF op IN ('A', 'R') THEN
        UPDATE PBC962BLPRD p SET p.BLPRD_State = IF(op = 'A', 2, 3)
        WHERE p.BLPRD_CCODE = CCODE AND p.BLPRD_Code = code;
    ELSE
        DELETE d FROM PBC962BLPRDD d WHERE d.BLPRDD_Code = code;
        DELETE p FROM PBC962BLPRD p WHERE p.BLPRD_CCODE = CCODE AND p.BLPRD_Code = code;
    END IF;
    IF code <> 0 AND op IN ('I', 'U') THEN
        SET n = IF(IFNULL(xmlString, '') = '', 0, IFNULL(ExtractValue(xmlString, 'count(//dtDetails)'), 0));
        IF op = 'I' OR n > 0 THEN
            DELETE d FROM PBC962BLPRDD d WHERE d.BLPRDD_Code = code;
        END IF;
        WHILE i <= n DO
            INSERT INTO PBC962BLPRDD (BLPRDD_Code, BLPRDD_SLNO, BLPRDD_COL1, BLPRDD_COL2, BLPRDD_COL3)
            VALUES (code, i, XmlAttr(xmlString, 'dtDetails', i, NULL, 1, 'decode'), XmlAttr(xmlString, 'dtDetails', i, NULL, 2, 'decode'), XmlAttr(xmlString, 'dtDetails', i, NULL, 3, 'decode'));
            SET i = i + 1;
        END WHILE;
    END IF;
    SET Newno = code;
END $$

CREATE PROCEDURE PBC962_RetrivePopup(IN CCODE INT, IN BillCode VARCHAR(50), IN BillType INT, IN BLPRD_SrvType INT,
    IN BLPRD_Status INT, IN BLPRD_SrvProvider BIGINT, IN BLPRD_PrdName VARCHAR(200))
BEGIN
    -- Product search.
    SELECT p.* FROM PBC962BLPRD p
    WHERE p.BLPRD_CCODE = CCODE
      AND (IFNULL(BillCode, '') IN ('', '0') OR p.BLPRD_Code = BillCode)
      AND (IFNULL(BillType, 0) = 0 OR p.BLPRD_Type = BillType)
      AND (IFNULL(BLPRD_SrvType, 0) = 0 OR p.BLPRD_SrvType = BLPRD_SrvType)
      AND (IFNULL(BLPRD_Status, 0) = 0 OR p.BLPRD_Status = BLPRD_Status)
      AND (IFNULL(BLPRD_SrvProvider, 0) = 0 OR p.BLPRD_SrvProvider = BLPRD_SrvProvider)
      AND (IFNULL(BLPRD_PrdName, '') = '' OR p.BLPRD_PrdName LIKE CONCAT('%', BLPRD_PrdName, '%'))
    ORDER BY p.BLPRD_Code;
END $$

CREATE PROCEDURE PBC962_Retrive(IN CCODE INT, IN BillCode BIGINT)
BEGIN
    -- Table 0: the product; table 1: its item rows.
    SELECT p.* FROM PBC962BLPRD p WHERE p.BLPRD_CCODE = CCODE AND p.BLPRD_Code = BillCode;
    SELECT d.* FROM PBC962BLPRDD d JOIN PBC962BLPRD p ON p.BLPRD_Code = d.BLPRDD_Code
    WHERE p.BLPRD_CCODE = CCODE AND d.BLPRDD_Code = BillCode ORDER BY d.BLPRDD_SLNO;
END $$

CREATE PROCEDURE PBC962_GetProduct(IN CCODE INT, IN BillType INT, IN SrvProvider INT)
BEGIN
    -- The approved, active products of a bill type and service provider (the list a bill
    -- registration picks from).
    SELECT p.BLPRD_Code, p.BLPRD_PrdName, p.BLPRD_Type, p.BLPRD_SrvType, p.BLPRD_SrvProvider, p.BLPRD_CustCharge,
           p.BLPRD_MinBillAmtRec, p.BLPRD_MaxBillAmtRec, p.BLPRD_SettlCurr
    FROM PBC962BLPRD p
    WHERE p.BLPRD_CCODE = CCODE AND p.BLPRD_State = 2 AND IFNULL(p.BLPRD_Status, 1) = 1
      AND (IFNULL(BillType, 0) = 0 OR p.BLPRD_Type = BillType)
      AND (IFNULL(SrvProvider, 0) = 0 OR p.BLPRD_SrvProvider = SrvProvider)
    ORDER BY p.BLPRD_PrdName;
END $$

CREATE PROCEDURE PBC963_Operations(IN CCODE INT, IN BRcde INT, IN CBR_Ref VARCHAR(20), IN CBR_Remarks VARCHAR(500),
    IN CBR_CustCode BIGINT, IN CBR_Status INT, IN CBR_MadeBy INT, IN xmlString LONGTEXT, OUT Newno BIGINT)
BEGIN
    -- A customer's bill registration: save (I/U) with its bills, or delete (D). CBR_Ref carries the
    -- operation (see the file header).
    DECLARE op CHAR(1) DEFAULT OpCode(CBR_Ref, 'IUDAR');
    DECLARE ref BIGINT DEFAULT 0;
    DECLARE n INT;
    DECLARE i INT DEFAULT 1;
    SET Newno = 0;
    IF op IS NULL OR op IN ('A', 'R') THEN
        SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'PBC963_Operations: unknown operation';
    END IF;
    SELECT IFNULL(MAX(r.CBR_Ref), 0) INTO ref FROM PBC963CBR r WHERE r.CBR_CCODE = CCODE AND r.CBR_CustCode = CBR_CustCode;
    IF op = 'D' THEN
        DELETE b FROM PBC963CBEB b WHERE b.CBEB_Ref = ref;
        DELETE r FROM PBC963CBR r WHERE r.CBR_Ref = ref;
    ELSEIF NOT EXISTS (SELECT 1 FROM PBC143REM c WHERE c.REM_CCODE = CCODE AND c.REM_CODE = CBR_CustCode) THEN
        SET ref = 0;
    ELSE
        IF ref = 0 THEN
            INSERT INTO PBC963CBR (CBR_CCODE, CBR_BR, CBR_CustCode, CBR_Remarks, CBR_Status, CBR_MadeBy, CBR_MadeDt)
            VALUES (CCODE, BRcde, CBR_CustCode, CBR_Remarks, IFNULL(CBR_Status, 1), CBR_MadeBy, NOW());
            SET ref = LAST_INSERT_ID();
        ELSE
            UPDATE PBC963CBR r
            SET r.CBR_Remarks = COALESCE(CBR_Remarks, r.CBR_Remarks), r.CBR_Status = COALESCE(CBR_Status, r.CBR_Status)
            WHERE r.CBR_Ref = ref;
        END IF;
        SET n = IF(IFNULL(xmlString, '') = '', 0, IFNULL(ExtractValue(xmlString, 'count(//dtDetails)'), 0));
        DELETE b FROM PBC963CBEB b WHERE b.CBEB_Ref = ref;
        WHILE i <= n DO
            INSERT INTO PBC963CBEB (CBEB_CCODE, CBEB_Ref, CBEB_SLNO, CBEB_CustCode, CBEB_PrdCode, CBEB_ShortName, CBEB_AccNo)
            VALUES (CCODE, ref, i, CBR_CustCode, XmlAttr(xmlString, 'dtDetails', i, 'CBEB_PrdCode', 1, 'decode'),
                XmlAttr(xmlString, 'dtDetails', i, 'CBEB_ShortName', 2, 'decode'), XmlAttr(xmlString, 'dtDetails', i, 'CBEB_AccNo', 3, 'decode'));
            SET i = i + 1;
        END WHILE;
    END IF;
    SET Newno = ref;
END $$

CREATE PROCEDURE `143REM_CustRetrivePopup`(IN CCODE INT, IN CustCode BIGINT, IN REM_FNAME VARCHAR(100), IN REM_MNAME VARCHAR(100),
    IN REM_LNAME VARCHAR(100), IN Nationalty VARCHAR(20), IN MobileNo VARCHAR(30), IN PhoneNo VARCHAR(30))
BEGIN
    -- Customer search for the bill screens; PhoneNo is matched against the customer's number too.
    SELECT c.REM_CODE, c.REM_FNAME, c.REM_MNAME, c.REM_LNAME, c.REM_FULLNAME, c.REM_NATIONALITY, c.REM_LMOBILE,
           c.REM_IDTYPE, c.REM_IDNO, c.REM_STATUS
    FROM PBC143REM c
    WHERE c.REM_CCODE = CCODE
      AND (IFNULL(CustCode, 0) = 0 OR c.REM_CODE = CustCode)
      AND (IFNULL(REM_FNAME, '') = '' OR c.REM_FNAME LIKE CONCAT('%', REM_FNAME, '%'))
      AND (IFNULL(REM_MNAME, '') = '' OR c.REM_MNAME LIKE CONCAT('%', REM_MNAME, '%'))
      AND (IFNULL(REM_LNAME, '') = '' OR c.REM_LNAME LIKE CONCAT('%', REM_LNAME, '%'))
      AND (IFNULL(Nationalty, '') = '' OR c.REM_NATIONALITY = Nationalty)
      AND (IFNULL(MobileNo, '') = '' OR c.REM_LMOBILE LIKE CONCAT('%', MobileNo, '%'))
      AND (IFNULL(PhoneNo, '') = '' OR c.REM_LMOBILE LIKE CONCAT('%', PhoneNo, '%'))
    ORDER BY c.REM_CODE;
END $$

CREATE PROCEDURE `143REM_GetBillRegCust`(IN CCODE INT, IN CustCode BIGINT)
BEGIN
    -- Table 0: the customer; table 1: the bill registration; table 2: the registered bills with
    -- their product names.
    SELECT c.* FROM PBC143REM c WHERE c.REM_CCODE = CCODE AND c.REM_CODE = CustCode;
    SELECT r.* FROM PBC963CBR r WHERE r.CBR_CCODE = CCODE AND r.CBR_CustCode = CustCode;
    SELECT b.*, p.BLPRD_PrdName FROM PBC963CBEB b LEFT JOIN PBC962BLPRD p ON p.BLPRD_Code = b.CBEB_PrdCode
    WHERE b.CBEB_CCODE = CCODE AND b.CBEB_CustCode = CustCode ORDER BY b.CBEB_SLNO;
END $$

CREATE PROCEDURE PBC963_CHKshortNME(IN CCODE INT, IN CBEB_ShortName VARCHAR(100), IN CustCode BIGINT)
BEGIN
    -- Duplicate check: the customer's registered bills that already use this short name.
    SELECT b.* FROM PBC963CBEB b
    WHERE b.CBEB_CCODE = CCODE AND b.CBEB_CustCode = CustCode AND b.CBEB_ShortName = CBEB_ShortName;
END $$

CREATE PROCEDURE PBC964_BillCancelRetrivePopup(IN CCODE INT, IN custCDE VARCHAR(50), IN CustNME VARCHAR(200))
BEGIN
    -- Paid (not cancelled) bills by customer code and name.
    SELECT t.*, c.REM_FNAME, c.REM_LNAME, p.BLPRD_PrdName
    FROM PBC964BLTAN t
    LEFT JOIN PBC143REM c ON c.REM_CODE = t.BLTAN_CUSTNO
    LEFT JOIN PBC962BLPRD p ON p.BLPRD_Code = t.BLTAN_PRDCODE
    WHERE t.BLTAN_CCODE = CCODE AND t.BLTAN_STATUS = 1
      AND (IFNULL(custCDE, '') IN ('', '0') OR t.BLTAN_CUSTNO = custCDE)
      AND (IFNULL(CustNME, '') = '' OR CONCAT_WS(' ', c.REM_FNAME, c.REM_MNAME, c.REM_LNAME) LIKE CONCAT('%', CustNME, '%'))
    ORDER BY t.BLTAN_REF DESC;
END $$

CREATE PROCEDURE `964BLTAN_GetTrans`(IN CCODE INT, IN BLTAN_REF BIGINT)
BEGIN
    -- One bill-payment transaction with its customer and product names.
    SELECT t.*, c.REM_FNAME, c.REM_LNAME, p.BLPRD_PrdName
    FROM PBC964BLTAN t
    LEFT JOIN PBC143REM c ON c.REM_CODE = t.BLTAN_CUSTNO
    LEFT JOIN PBC962BLPRD p ON p.BLPRD_Code = t.BLTAN_PRDCODE
    WHERE t.BLTAN_CCODE = CCODE AND t.BLTAN_REF = BLTAN_REF;
END $$

CREATE PROCEDURE `965BLCAN_Operations`(IN CCODE INT, IN BR INT, IN BLCAN_CancelRef BIGINT, IN BLCAN_TranRref BIGINT,
    IN BLCAN_DATE DATETIME, IN BLCAN_status INT, IN BLCAN_CUSTNO BIGINT, IN BLCAN_RefundCharge DECIMAL(18,4),
    IN BLCAN_RefundAmount DECIMAL(18,4), IN BLCAN_PaybackCharge DECIMAL(18,4), IN BLCAN_Remarks VARCHAR(500),
    IN MadeBy INT, IN Operation VARCHAR(20), OUT Newno BIGINT)
BEGIN
    -- Bill cancellation: I cancels a paid bill, U changes a cancellation, D removes it (the bill is
    -- paid again), A/R approve (status 2) / reject (status 3, the bill is paid again).
    DECLARE op CHAR(1) DEFAULT OpCode(Operation, 'IUDAR');
    DECLARE ref BIGINT DEFAULT IFNULL(BLCAN_CancelRef, 0);
    DECLARE tran BIGINT;
    SET Newno = 0;
    IF op IS NULL THEN
        SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = '965BLCAN_Operations: unknown operation';
    END IF;
    IF op = 'I' THEN
        IF EXISTS (SELECT 1 FROM PBC964BLTAN t WHERE t.BLTAN_CCODE = CCODE AND t.BLTAN_REF = BLCAN_TranRref AND t.BLTAN_STATUS = 1) THEN
            INSERT INTO PBC965BLCAN (BLCAN_CCODE, BLCAN_BR, BLCAN_TranRref, BLCAN_DATE, BLCAN_status, BLCAN_CUSTNO,
                BLCAN_RefundCharge, BLCAN_RefundAmount, BLCAN_PaybackCharge, BLCAN_Remarks, BLCAN_MadeBy, BLCAN_MadeDt)
            VALUES (CCODE, BR, BLCAN_TranRref, IFNULL(BLCAN_DATE, NOW()), IFNULL(NULLIF(BLCAN_status, 0), 1), BLCAN_CUSTNO,
                BLCAN_RefundCharge, BLCAN_RefundAmount, BLCAN_PaybackCharge, BLCAN_Remarks, MadeBy, NOW());
            SET ref = LAST_INSERT_ID();
            UPDATE PBC964BLTAN t SET t.BLTAN_STATUS = 2 WHERE t.BLTAN_CCODE = CCODE AND t.BLTAN_REF = BLCAN_TranRref;
        ELSE
            SET ref = 0;
        END IF;
    ELSE
        SELECT MAX(b.BLCAN_TranRref) INTO tran FROM PBC965BLCAN b WHERE b.BLCAN_CCODE = CCODE AND b.BLCAN_CancelRef = ref;
        IF tran IS NULL THEN
            SET ref = 0;
        ELSEIF op = 'U' THEN
            UPDATE PBC965BLCAN b
            SET b.BLCAN_DATE = COALESCE(BLCAN_DATE, b.BLCAN_DATE), b.BLCAN_status = COALESCE(NULLIF(BLCAN_status, 0), b.BLCAN_status),
                b.BLCAN_RefundCharge = COALESCE(BLCAN_RefundCharge, b.BLCAN_RefundCharge),
                b.BLCAN_RefundAmount = COALESCE(BLCAN_RefundAmount, b.BLCAN_RefundAmount),
                b.BLCAN_PaybackCharge = COALESCE(BLCAN_PaybackCharge, b.BLCAN_PaybackCharge),
                b.BLCAN_Remarks = COALESCE(BLCAN_Remarks, b.BLCAN_Remarks)
            WHERE b.BLCAN_CancelRef = ref;
        ELSEIF op = 'A' THEN
            UPDATE PBC965BLCAN b SET b.BLCAN_status = 2 WHERE b.BLCAN_CancelRef = ref;
        ELSE
            IF op = 'R' THEN
                UPDATE PBC965BLCAN b SET b.BLCAN_status = 3 WHERE b.BLCAN_CancelRef = ref;
            ELSE
                DELETE b FROM PBC965BLCAN b WHERE b.BLCAN_CancelRef = ref;
            END IF;
            UPDATE PBC964BLTAN t SET t.BLTAN_STATUS = 1 WHERE t.BLTAN_CCODE = CCODE AND t.BLTAN_REF = tran;
        END IF;
    END IF;
    SET Newno = ref;
END $$

DELIMITER ;
