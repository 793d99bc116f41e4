-- Procedures called by src/Commonclasses/FCcls.cs (class FCCls): foreign-currency (bank-note)
-- buy/sell transactions (PBC170FCM, currency lines PBC170FCMD), inter-branch references, the
-- teller's / branch's currency stock, and FC deals with customers (PBC177FCDL).
--
-- Conventions as in InterfaceCls.sql (uses its helper InterfaceCls_Op and the shared XmlCell,
-- XmlCount of db/functions.sql): an operation is insert I/1, update U/2, delete D/3, approve A/4, reject
-- R/5; anything else raises SQLSTATE 45000 (the C# returns 0). A NULL/empty string or a NULL/0
-- number as a filter matches all. FCM_TYP 1 = buy (notes come in), 2 = sell (notes go out). The
-- stock of a currency is what the non-deleted transactions' lines add up to: buys less sells.
-- Customer types (FCDL_TYPE): 1 customer (PBC143REM), 2 deal client (PBC320EX).
DELIMITER $$

CREATE FUNCTION FCcls_Stock(cc INT, br INT, usr INT, cur VARCHAR(10)) RETURNS DECIMAL(18,4) READS SQL DATA
BEGIN
    -- Helper: the stock of currency cur at branch br (of teller usr only when usr is not NULL).
    RETURN IFNULL((SELECT SUM(IF(m.FCM_TYP = 2, -d.FCMD_FCAMT, d.FCMD_FCAMT))
                   FROM PBC170FCM m JOIN PBC170FCMD d ON d.FCMD_CCODE = m.FCM_CCODE AND d.FCMD_REF = m.FCM_REF
                   WHERE m.FCM_CCODE = cc AND m.FCM_BRCODE = br AND m.FCM_DEL = 0 AND d.FCMD_CURR = cur
                     AND (usr IS NULL OR m.FCM_MADEBY = usr)), 0);
END $$

CREATE PROCEDURE SPBACKOFF_FILLDEFAULTFCVALUE(IN CCODE INT)
BEGIN
    -- The FC screen's lists: 0 currencies dealt in notes, 1 purposes of transfer, 2 sources of
    -- income, 3 ID types, 4 nationalities.
    SELECT c.CM_CODE, c.CM_NAME FROM PBC117CM c
    WHERE c.CM_CCODE = CCODE AND c.CM_STATUS = 1 AND IFNULL(c.CM_FCALLOWED, 1) = 1 ORDER BY c.CM_CODE;
    SELECT l.LST_CODE AS POT_CODE, l.LST_NAME AS POT_NAME FROM MOBREGLIST l
    WHERE l.LST_CCODE = CCODE AND l.LST_TYPE = 'POT' AND l.LST_STATUS = 1 ORDER BY l.LST_SORT, l.LST_NAME;
    SELECT l.LST_CODE AS SOI_CODE, l.LST_NAME AS SOI_NAME FROM MOBREGLIST l
    WHERE l.LST_CCODE = CCODE AND l.LST_TYPE = 'SOI' AND l.LST_STATUS = 1 ORDER BY l.LST_SORT, l.LST_NAME;
    SELECT l.LST_CODE AS IDTYPE_CODE, l.LST_NAME AS IDTYPE_NAME FROM MOBREGLIST l
    WHERE l.LST_CCODE = CCODE AND l.LST_TYPE = 'IDTYPE' AND l.LST_STATUS = 1 ORDER BY l.LST_SORT, l.LST_NAME;
    SELECT c.COU_CODE, c.COU_NME FROM PBC113COU c WHERE c.COU_CCODE = CCODE AND IFNULL(c.COU_STATUS, 1) = 1 ORDER BY c.COU_NME;
END $$

CREATE PROCEDURE SPBACKOFF_FILLCURRPOPUPVALUE(IN CCODE INT, IN TYPE INT)
BEGIN
    -- The currency pop-up: each note currency once per base currency, with its approved rate that
    -- TLRPOSITION values a till at (the highest teller rate of those kept per group, bank or product);
    -- RATE is the teller's buying limit (TELLMIN) for @TYPE 1 (buy), the selling limit (TELLMAX) for 2
    -- (sell), the teller rate otherwise.
    SELECT c.CM_CODE, c.CM_NAME, r.CRMT_BC, r.CRMT_OPR, r.CRMT_TELLRATE, r.CRMT_TELLMIN, r.CRMT_TELLMAX,
        CASE TYPE WHEN 1 THEN r.CRMT_TELLMIN WHEN 2 THEN r.CRMT_TELLMAX ELSE r.CRMT_TELLRATE END AS RATE
    FROM PBC117CM c JOIN (SELECT t.*, ROW_NUMBER() OVER (PARTITION BY t.CRMT_CR, t.CRMT_BC
                              ORDER BY COALESCE(t.CRMT_TELLRATE, t.CRMT_NOR) DESC, t.CRMT_ID) AS k
                          FROM PBC118CRMT t WHERE t.CRMT_CCODE = CCODE AND t.CRMT_STATUS = 1) r
      ON r.CRMT_CR = c.CM_CODE AND r.k = 1
    WHERE c.CM_CCODE = CCODE AND c.CM_STATUS = 1 AND IFNULL(c.CM_FCALLOWED, 1) = 1
    ORDER BY c.CM_CODE, r.CRMT_BC;
END $$

CREATE PROCEDURE SP_GETFCCACCDET(IN CCODE INT, IN BRANCHCOE INT, IN TYPE INT)
BEGIN
    -- The accounts an FC transaction can be set against: @TYPE 2 the other branches (inter-branch,
    -- account = branch code), otherwise the customers (account = customer code).
    IF TYPE = 2 THEN
        SELECT CAST(e.EN_CODE AS SIGNED) AS ACCOUNTNO, e.EN_NAME AS ACCOUNTNAME FROM PBC104EN e
        WHERE e.EN_CCODE = CCODE AND e.EN_CODE <> IFNULL(BRANCHCOE, 0) ORDER BY e.EN_CODE;
    ELSE
        SELECT CAST(r.REM_CODE AS SIGNED) AS ACCOUNTNO, r.REM_FULLNAME AS ACCOUNTNAME FROM PBC143REM r
        WHERE r.REM_CCODE = CCODE ORDER BY r.REM_CODE;
    END IF;
END $$

CREATE PROCEDURE sp_PBC170FCMProcedures(IN CCODE INT, IN BrCode INT, IN FCM_REF BIGINT, IN FFCM_DATE DATETIME, IN FCM_TYP INT,
    IN FCM_BC VARCHAR(10), IN FCM_DACC BIGINT, IN FCM_NTRCV DECIMAL(18,4), IN FCM_TOTAMT DECIMAL(18,4), IN FCM_CHRG DECIMAL(18,4),
    IN FCM_CRVD DECIMAL(18,4), IN FCM_CHRVD DECIMAL(18,4), IN FCM_TTLRVD DECIMAL(18,4), IN FCM_BTOPY DECIMAL(18,4), IN FCM_CARDNO INT,
    IN FCM_NAME VARCHAR(200), IN FCM_ADDR VARCHAR(500), IN FCM_PH VARCHAR(30), IN FCM_MOB VARCHAR(30), IN FCM_EMAIL VARCHAR(200),
    IN FCM_NAT VARCHAR(20), IN FCM_IDTYP INT, IN FCM_IDREF VARCHAR(50), IN FCM_IDEXPDT DATETIME, IN FCM_PLISS VARCHAR(100),
    IN FCM_POT VARCHAR(100), IN FCM_SOI VARCHAR(100), IN FCM_RMRK VARCHAR(500), IN FCM_STATUS INT, IN FCM_MADEBY INT,
    IN FCM_REMTYP1 INT, IN Operation1 INT, IN FCM_WCUS INT, IN FCM_IBPREF BIGINT, IN FCM_IBPFLAG INT, IN xmlString LONGTEXT,
    OUT NewCode BIGINT)
BEGIN
    -- FC transaction save: insert (numbered) / update of an unapproved transaction, with its
    -- currency lines from @xmlString (columns in order: currency, FC amount, rate, local amount,
    -- replacing the old ones); a sale may not take a currency's branch stock below zero.
    -- @NewCode the transaction's reference.
    DECLARE op CHAR(1) DEFAULT InterfaceCls_Op(Operation1);
    DECLARE n INT DEFAULT XmlCount(xmlString, 'dtDetails');
    IF op IS NULL OR op NOT IN ('I', 'U') THEN
        SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'sp_PBC170FCMProcedures: unknown operation';
    END IF;
    IF op = 'U' AND NOT EXISTS (SELECT 1 FROM PBC170FCM m WHERE m.FCM_CCODE = CCODE AND m.FCM_REF = FCM_REF AND m.FCM_DEL = 0 AND m.FCM_STATUS <> 1) THEN
        SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'sp_PBC170FCMProcedures: no such open transaction';
    END IF;
    IF FCM_TYP = 2 AND EXISTS (
        WITH RECURSIVE seq(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM seq WHERE i < n)
        SELECT 1 FROM (SELECT XmlCell(xmlString, s.i, 1) AS cur, SUM(CAST(XmlCell(xmlString, s.i, 2) AS DECIMAL(18,4))) AS amt
                       FROM seq s WHERE s.i <= n GROUP BY XmlCell(xmlString, s.i, 1)) x
        WHERE x.amt > FCcls_Stock(CCODE, BrCode, NULL, x.cur)
              + IF(op = 'U', IFNULL((SELECT SUM(d.FCMD_FCAMT) FROM PBC170FCMD d JOIN PBC170FCM m ON m.FCM_CCODE = d.FCMD_CCODE AND m.FCM_REF = d.FCMD_REF
                                      WHERE d.FCMD_CCODE = CCODE AND d.FCMD_REF = FCM_REF AND d.FCMD_CURR = x.cur AND m.FCM_TYP = 2), 0), 0)) THEN
        SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'sp_PBC170FCMProcedures: not enough notes in stock';
    END IF;
    IF op = 'I' THEN
        SELECT IFNULL(MAX(m.FCM_REF), 0) + 1 INTO NewCode FROM PBC170FCM m WHERE m.FCM_CCODE = CCODE;
    ELSE
        SET NewCode = FCM_REF;
        DELETE d FROM PBC170FCMD d WHERE d.FCMD_CCODE = CCODE AND d.FCMD_REF = FCM_REF;
    END IF;
    INSERT INTO PBC170FCMD (FCMD_CCODE, FCMD_REF, FCMD_SLNO, FCMD_CURR, FCMD_FCAMT, FCMD_RATE, FCMD_LCAMT)
    WITH RECURSIVE seq(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM seq WHERE i < n)
    SELECT CCODE, NewCode, s.i, XmlCell(xmlString, s.i, 1), CAST(XmlCell(xmlString, s.i, 2) AS DECIMAL(18,4)),
        CAST(XmlCell(xmlString, s.i, 3) AS DECIMAL(18,8)), CAST(XmlCell(xmlString, s.i, 4) AS DECIMAL(18,4))
    FROM seq s WHERE s.i <= n;
    IF op = 'I' THEN
        INSERT INTO PBC170FCM (FCM_CCODE, FCM_REF, FCM_BRCODE, FCM_DATE, FCM_TYP, FCM_BC, FCM_DACC, FCM_NTRCV, FCM_TOTAMT, FCM_CHRG,
            FCM_CRVD, FCM_CHRVD, FCM_TTLRVD, FCM_BTOPY, FCM_CARDNO, FCM_NAME, FCM_ADDR, FCM_PH, FCM_MOB, FCM_EMAIL, FCM_NAT,
            FCM_IDTYP, FCM_IDREF, FCM_IDEXPDT, FCM_PLISS, FCM_POT, FCM_SOI, FCM_RMRK, FCM_STATUS, FCM_REMTYP, FCM_WCUS,
            FCM_IBPREF, FCM_IBPFLAG, FCM_MADEBY, FCM_MADEDT)
        VALUES (CCODE, NewCode, BrCode, FFCM_DATE, FCM_TYP, FCM_BC, FCM_DACC, FCM_NTRCV, FCM_TOTAMT, FCM_CHRG, FCM_CRVD, FCM_CHRVD,
            FCM_TTLRVD, FCM_BTOPY, FCM_CARDNO, FCM_NAME, FCM_ADDR, FCM_PH, FCM_MOB, FCM_EMAIL, FCM_NAT, FCM_IDTYP, FCM_IDREF,
            FCM_IDEXPDT, FCM_PLISS, FCM_POT, FCM_SOI, FCM_RMRK, IF(IFNULL(FCM_STATUS, 0) = 1, 0, IFNULL(FCM_STATUS, 0)), FCM_REMTYP1,
            FCM_WCUS, NULLIF(FCM_IBPREF, 0), FCM_IBPFLAG, FCM_MADEBY, NOW());
    ELSE
        UPDATE PBC170FCM m SET m.FCM_DATE = FFCM_DATE, m.FCM_TYP = FCM_TYP, m.FCM_BC = FCM_BC, m.FCM_DACC = FCM_DACC,
            m.FCM_NTRCV = FCM_NTRCV, m.FCM_TOTAMT = FCM_TOTAMT, m.FCM_CHRG = FCM_CHRG, m.FCM_CRVD = FCM_CRVD,
            m.FCM_CHRVD = FCM_CHRVD, m.FCM_TTLRVD = FCM_TTLRVD, m.FCM_BTOPY = FCM_BTOPY, m.FCM_CARDNO = FCM_CARDNO,
            m.FCM_NAME = FCM_NAME, m.FCM_ADDR = FCM_ADDR, m.FCM_PH = FCM_PH, m.FCM_MOB = FCM_MOB, m.FCM_EMAIL = FCM_EMAIL,
            m.FCM_NAT = FCM_NAT, m.FCM_IDTYP = FCM_IDTYP, m.FCM_IDREF = FCM_IDREF, m.FCM_IDEXPDT = FCM_IDEXPDT,
            m.FCM_PLISS = FCM_PLISS, m.FCM_POT = FCM_POT, m.FCM_SOI = FCM_SOI, m.FCM_RMRK = FCM_RMRK, m.FCM_REMTYP = FCM_REMTYP1,
            m.FCM_WCUS = FCM_WCUS, m.FCM_IBPREF = NULLIF(FCM_IBPREF, 0), m.FCM_IBPFLAG = FCM_IBPFLAG
        WHERE m.FCM_CCODE = CCODE AND m.FCM_REF = FCM_REF;
    END IF;
END $$

CREATE PROCEDURE sp_PBC170FCM_DeleteApprove(IN CCODE INT, IN FCM_REF BIGINT, IN FCM_MADEBY INT, IN Operation INT)
BEGIN
    -- @Operation 1 deletes, 2 approves an unapproved, undeleted transaction (@FCM_MADEBY: who).
    -- Returns the number of transactions changed (1, or 0 when there is none to change). An approval
    -- posts its lines (the teller's till against FCM_DACC: GL_Post).
    IF IFNULL(Operation, 0) NOT IN (1, 2) THEN
        SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'sp_PBC170FCM_DeleteApprove: unknown operation';
    END IF;
    IF Operation = 2 THEN CALL GL_Post(CCODE, 'FC', FCM_REF, 1); END IF;
    UPDATE PBC170FCM m
    SET m.FCM_DEL = IF(Operation = 1, 1, m.FCM_DEL), m.FCM_STATUS = IF(Operation = 2, 1, m.FCM_STATUS),
        m.FCM_APPBY = FCM_MADEBY, m.FCM_APPDT = NOW()
    WHERE m.FCM_CCODE = CCODE AND m.FCM_REF = FCM_REF AND m.FCM_DEL = 0 AND m.FCM_STATUS <> 1;
    SELECT CAST(ROW_COUNT() AS SIGNED) AS RESULT;
END $$

CREATE PROCEDURE SP_GETFCACCREFNO(IN CCODE INT, IN BRANCHCODE INT, IN ACCOUNTNO BIGINT)
BEGIN
    -- Inter-branch references still open for account @ACCOUNTNO: other branches' undeleted
    -- transactions on that account that no transaction refers to yet (FCM_IBPREF).
    SELECT m.FCM_REF, m.FCM_BRCODE, m.FCM_DATE, m.FCM_TYP, m.FCM_TOTAMT, m.FCM_NAME FROM PBC170FCM m
    WHERE m.FCM_CCODE = CCODE AND m.FCM_DACC = ACCOUNTNO AND m.FCM_DEL = 0 AND IFNULL(m.FCM_BRCODE, 0) <> IFNULL(BRANCHCODE, 0)
      AND NOT EXISTS (SELECT 1 FROM PBC170FCM x WHERE x.FCM_CCODE = m.FCM_CCODE AND x.FCM_IBPREF = m.FCM_REF AND x.FCM_DEL = 0)
    ORDER BY m.FCM_REF;
END $$

CREATE PROCEDURE SP_PBC189SGL_GetBalance(IN CCODE INT, IN BRANCHCODE INT, IN USERID INT, IN CURRENCY VARCHAR(10), IN TYPE VARCHAR(2))
BEGIN
    -- The cash-ledger balance of @CURRENCY (PBC189SGL cash lines, SGL_GLTYPE 4): the branch's for @TYPE
    -- 'B', otherwise teller @USERID's own.
    SELECT CURRENCY AS CURRENCY, IFNULL(SUM(s.SGL_FCAMT), 0) AS BALANCE FROM PBC189SGL s
    WHERE s.SGL_CCODE = CCODE AND s.SGL_GLTYPE = 4 AND s.SGL_EN = BRANCHCODE AND s.SGL_CURR = CURRENCY
      AND (UPPER(IFNULL(TYPE, '')) = 'B' OR s.SGL_USER = USERID);
END $$

CREATE PROCEDURE SP_FETCHFC(IN CCODE INT, IN FC_REF BIGINT)
BEGIN
    -- Two tables: the transaction, its currency lines.
    SELECT m.* FROM PBC170FCM m WHERE m.FCM_CCODE = CCODE AND m.FCM_REF = FC_REF;
    SELECT d.* FROM PBC170FCMD d WHERE d.FCMD_CCODE = CCODE AND d.FCMD_REF = FC_REF ORDER BY d.FCMD_SLNO;
END $$

CREATE PROCEDURE sp_PBC170FCM_SelectProcedure(IN Ccode INT, IN CharRefNo BIGINT, IN Fromdate DATETIME, IN ToDate DATETIME,
    IN Type INT, IN Account BIGINT, IN Name VARCHAR(200), IN MobileNo VARCHAR(30), IN PhNo VARCHAR(30), IN IDRef VARCHAR(50), IN STAT INT)
BEGIN
    -- FC transaction search (undeleted): reference, date from..to, buy/sell, account, name (part),
    -- mobile, phone, ID number, status (NULL/negative = all; 0 unapproved, 1 approved).
    SELECT m.* FROM PBC170FCM m
    WHERE m.FCM_CCODE = Ccode AND m.FCM_DEL = 0
      AND (IFNULL(CharRefNo, 0) = 0 OR m.FCM_REF = CharRefNo)
      AND (Fromdate IS NULL OR DATE(m.FCM_DATE) >= DATE(Fromdate))
      AND (ToDate IS NULL OR DATE(m.FCM_DATE) <= DATE(ToDate))
      AND (IFNULL(Type, 0) = 0 OR m.FCM_TYP = Type)
      AND (IFNULL(Account, 0) = 0 OR m.FCM_DACC = Account)
      AND (IFNULL(Name, '') = '' OR m.FCM_NAME LIKE CONCAT('%', Name, '%'))
      AND (IFNULL(MobileNo, '') = '' OR m.FCM_MOB = MobileNo)
      AND (IFNULL(PhNo, '') = '' OR m.FCM_PH = PhNo)
      AND (IFNULL(IDRef, '') = '' OR m.FCM_IDREF = IDRef)
      AND (IFNULL(STAT, -1) < 0 OR m.FCM_STATUS = STAT)
    ORDER BY m.FCM_REF;
END $$

-- ---------------------------------------------------------------- FC deals

CREATE PROCEDURE SP_PBC177_FCDEALPROCESS(IN CCODE INT, IN BrCode INT, IN FCDL_REF BIGINT, IN FCDL_DATE DATETIME, IN FCDL_TYPE INT,
    IN FCDL_TYPEID INT, IN FCDL_CURR VARCHAR(10), IN FCDL_DLTYPE VARCHAR(10), IN FCDL_FCAMT DECIMAL(18,4), IN FCDL_RATE DECIMAL(18,8),
    IN FCDL_VALDATE DATETIME, IN FCDL_MARGADV DECIMAL(18,4), IN FCDL_MARGTYPE INT, IN FCDL_STATUS INT, IN FCDL_REMARK VARCHAR(500),
    IN FCDL_MADEBY INT, IN Operation VARCHAR(20), OUT NewCode BIGINT)
BEGIN
    -- FC deal save: insert (numbered, open) / update / delete of an open deal (status 0); the deal
    -- rate must lie within the currency's approved customer-deal limits (PBC118CRMT) where they are
    -- set. @NewCode the deal's reference.
    DECLARE op CHAR(1) DEFAULT InterfaceCls_Op(Operation);
    IF op IS NULL OR op NOT IN ('I', 'U', 'D') THEN
        SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'SP_PBC177_FCDEALPROCESS: unknown operation';
    END IF;
    IF op <> 'I' AND NOT EXISTS (SELECT 1 FROM PBC177FCDL f WHERE f.FCDL_CCODE = CCODE AND f.FCDL_REF = FCDL_REF AND f.FCDL_STATUS = 0) THEN
        SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'SP_PBC177_FCDEALPROCESS: no such open deal';
    END IF;
    IF op IN ('I', 'U') AND EXISTS (SELECT 1 FROM PBC118CRMT r WHERE r.CRMT_CCODE = CCODE AND r.CRMT_CR = FCDL_CURR AND r.CRMT_STATUS = 1
                                     AND (FCDL_RATE < r.CRMT_CUSTDEALMIN OR FCDL_RATE > r.CRMT_CUSTDEALMAX)) THEN
        SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'SP_PBC177_FCDEALPROCESS: rate outside the customer deal limits';
    END IF;
    IF op = 'I' THEN
        SELECT IFNULL(MAX(f.FCDL_REF), 0) + 1 INTO NewCode FROM PBC177FCDL f WHERE f.FCDL_CCODE = CCODE;
        INSERT INTO PBC177FCDL (FCDL_CCODE, FCDL_REF, FCDL_BRCODE, FCDL_DATE, FCDL_TYPE, FCDL_TYPEID, FCDL_CURR, FCDL_DLTYPE,
            FCDL_FCAMT, FCDL_RATE, FCDL_VALDATE, FCDL_MARGADV, FCDL_MARGTYPE, FCDL_STATUS, FCDL_REMARK, FCDL_MADEBY, FCDL_MADEDT)
        VALUES (CCODE, NewCode, BrCode, FCDL_DATE, FCDL_TYPE, FCDL_TYPEID, FCDL_CURR, FCDL_DLTYPE, FCDL_FCAMT, FCDL_RATE,
            FCDL_VALDATE, FCDL_MARGADV, FCDL_MARGTYPE, 0, FCDL_REMARK, FCDL_MADEBY, NOW());
    ELSEIF op = 'U' THEN
        SET NewCode = FCDL_REF;
        UPDATE PBC177FCDL f SET f.FCDL_DATE = FCDL_DATE, f.FCDL_TYPE = FCDL_TYPE, f.FCDL_TYPEID = FCDL_TYPEID,
            f.FCDL_CURR = FCDL_CURR, f.FCDL_DLTYPE = FCDL_DLTYPE, f.FCDL_FCAMT = FCDL_FCAMT, f.FCDL_RATE = FCDL_RATE,
            f.FCDL_VALDATE = FCDL_VALDATE, f.FCDL_MARGADV = FCDL_MARGADV, f.FCDL_MARGTYPE = FCDL_MARGTYPE,
            f.FCDL_REMARK = FCDL_REMARK, f.FCDL_MODIBY = FCDL_MADEBY, f.FCDL_MODIDT = NOW()
        WHERE f.FCDL_CCODE = CCODE AND f.FCDL_REF = FCDL_REF;
    ELSE
        SET NewCode = FCDL_REF;
        DELETE f FROM PBC177FCDL f WHERE f.FCDL_CCODE = CCODE AND f.FCDL_REF = FCDL_REF;
    END IF;
END $$

CREATE PROCEDURE SP_PBC177_FCDEALRETRIEVEALL(IN Ccode INT, IN RefNo BIGINT, IN CusType INT, IN Customer INT, IN Currency VARCHAR(10),
    IN Status INT, IN FrDate DATETIME, IN ToDate DATETIME)
BEGIN
    -- FC deal search: reference, customer type and customer, currency, status (NULL/negative =
    -- all), deal date from..to; CUSTNAME the customer's name.
    SELECT f.*, CASE f.FCDL_TYPE WHEN 1 THEN r.REM_FULLNAME WHEN 2 THEN e.EX_NME END AS CUSTNAME
    FROM PBC177FCDL f
    LEFT JOIN PBC143REM r ON f.FCDL_TYPE = 1 AND r.REM_CCODE = f.FCDL_CCODE AND r.REM_CODE = f.FCDL_TYPEID
    LEFT JOIN PBC320EX e ON f.FCDL_TYPE = 2 AND e.EX_CCODE = f.FCDL_CCODE AND e.EX_CODE = f.FCDL_TYPEID
    WHERE f.FCDL_CCODE = Ccode
      AND (IFNULL(RefNo, 0) = 0 OR f.FCDL_REF = RefNo)
      AND (IFNULL(CusType, 0) = 0 OR f.FCDL_TYPE = CusType)
      AND (IFNULL(Customer, 0) = 0 OR f.FCDL_TYPEID = Customer)
      AND (IFNULL(Currency, '') = '' OR f.FCDL_CURR = Currency)
      AND (IFNULL(Status, -1) < 0 OR f.FCDL_STATUS = Status)
      AND (FrDate IS NULL OR DATE(f.FCDL_DATE) >= DATE(FrDate))
      AND (ToDate IS NULL OR DATE(f.FCDL_DATE) <= DATE(ToDate))
    ORDER BY f.FCDL_REF;
END $$

CREATE PROCEDURE SP_PBC177_FCDEALRETRIEVEDET(IN Ccode INT, IN FCDL_REF BIGINT)
BEGIN
    SELECT f.*, CASE f.FCDL_TYPE WHEN 1 THEN r.REM_FULLNAME WHEN 2 THEN e.EX_NME END AS CUSTNAME
    FROM PBC177FCDL f
    LEFT JOIN PBC143REM r ON f.FCDL_TYPE = 1 AND r.REM_CCODE = f.FCDL_CCODE AND r.REM_CODE = f.FCDL_TYPEID
    LEFT JOIN PBC320EX e ON f.FCDL_TYPE = 2 AND e.EX_CCODE = f.FCDL_CCODE AND e.EX_CODE = f.FCDL_TYPEID
    WHERE f.FCDL_CCODE = Ccode AND f.FCDL_REF = FCDL_REF;
END $$

CREATE PROCEDURE SP_PBC177_UPDATEFCDEAL(IN CCODE INT, IN FCDL_REF BIGINT, IN FCDL_MODIBY INT, IN Operation VARCHAR(20), IN FCDL_STATUS INT)
BEGIN
    -- A deal's status change: approve (1) or reject (2) an open deal, cancel (C/CANCEL: 3) an open
    -- or approved one, update: the status sent. Returns the number of deals changed (1 or 0).
    DECLARE o VARCHAR(20) DEFAULT UPPER(TRIM(IFNULL(Operation, '')));
    DECLARE op CHAR(1) DEFAULT IF(o IN ('C', 'CANCEL'), 'C', InterfaceCls_Op(o));
    IF op IS NULL OR op NOT IN ('A', 'R', 'C', 'U') THEN
        SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'SP_PBC177_UPDATEFCDEAL: unknown operation';
    END IF;
    UPDATE PBC177FCDL f
    SET f.FCDL_STATUS = CASE op WHEN 'A' THEN 1 WHEN 'R' THEN 2 WHEN 'C' THEN 3 ELSE FCDL_STATUS END,
        f.FCDL_MODIBY = FCDL_MODIBY, f.FCDL_MODIDT = NOW()
    WHERE f.FCDL_CCODE = CCODE AND f.FCDL_REF = FCDL_REF
      AND (f.FCDL_STATUS = 0 OR (op IN ('C', 'U') AND f.FCDL_STATUS = 1));
    SELECT CAST(ROW_COUNT() AS SIGNED) AS RESULT;
END $$

CREATE PROCEDURE SP_PBC177_GETDEALREFNO(IN Ccode INT, IN FCDL_CUSTYPE INT, IN FCDL_CUSOMER INT, IN FCDL_DATE DATETIME)
BEGIN
    -- The approved deals of a customer an FC transaction on @FCDL_DATE can use: dealt on or before
    -- that day and valid (value date) on or after it.
    SELECT f.* FROM PBC177FCDL f
    WHERE f.FCDL_CCODE = Ccode AND f.FCDL_TYPE = FCDL_CUSTYPE AND f.FCDL_TYPEID = FCDL_CUSOMER AND f.FCDL_STATUS = 1
      AND (FCDL_DATE IS NULL OR (DATE(f.FCDL_DATE) <= DATE(FCDL_DATE) AND (f.FCDL_VALDATE IS NULL OR DATE(f.FCDL_VALDATE) >= DATE(FCDL_DATE))))
    ORDER BY f.FCDL_REF;
END $$

DELIMITER ;
