-- Procedures called by src/Cashier.cs (cashier/teller jobs); TLRPOSITION is also called by ReportCls
-- (FetchVouUMBAL, which sends @DT as well). Tables: PBC311FCLC (+ PBC311FCLCD) cashiers' cash balances,
-- PBC196BLTRM (+ PBC196BLTRD) bulk transfers, PBC192TLTRM (+ PBC192TLTRD) till transfers, PBC172CPMNT
-- customer payments, CREG (+ CREGD) customer receipts; reads PBC106UM, PBC117CM, PBC118CRMT, PBC143REM,
-- PBC147RM, PBC189SGL.
--
--  * String operations (case-insensitive): I/INSERT/ADD/NEW/SAVE/1 insert, U/UPDATE/EDIT/MODIFY/2 update,
--    D/DELETE/DEL/3 delete, A/APPROVE/4 approve, R/REJECT/5 reject; anything else raises SQLSTATE 45000
--    (the C# then returns -1). NewCode = the record's number, 0 when the rule refuses the save.
--  * Transfer states: 1 entered, 2 approved (sent: the amounts leave the sending cashier's balance),
--    3 rejected, 4 received (they reach the receiving cashier), 5 refused by the receiver (they go back).
--    A transfer may not send more of a currency than the sender holds, nor go to the sender itself.
--  * Integer operations: PBC311FCLC_DbOperations 1 fetch, 2 save, 3 delete; SP_PBC172CPMNT_DBOperations
--    1 pay, 2 approve, 3 delete; SP_PBC196BLTRM_DBOperations 1 fetch, 2 receive, 3 refuse;
--    SP_PBC192TLTRM_DBOperations 1 fetch, 2 record a row's received quantity, 3 receive, 4 refuse.
--  * XML rows (attribute name, else position): balance entry DENO, QTY, AMT (default DENO x QTY);
--    transfers CURR, QTY; bulk receipt <Receipt> RM_REF, AMT; cheques and single-receipt items: the
--    first three values as sent.
--  * Filters: a NULL, 0 or empty value matches all.
DELIMITER $$

CREATE PROCEDURE CSH_Move(IN cc INT, IN emp INT, IN curr VARCHAR(10), IN amt DECIMAL(18,4))
BEGIN
    -- Adds amt (negative: takes it) to a cashier's balance of curr.
    INSERT INTO PBC311FCLC (FCLC_CCODE, FCLC_EMP, FCLC_CURR, FCLC_AMT, FCLC_MODIDT) VALUES (cc, emp, curr, amt, NOW())
        ON DUPLICATE KEY UPDATE FCLC_AMT = FCLC_AMT + VALUES(FCLC_AMT), FCLC_MODIDT = NOW();
END $$

-- ---- Teller position and balance entry ----

CREATE PROCEDURE TLRPOSITION(IN CCODE INT, IN CID INT, IN BC VARCHAR(10), IN EN INT, IN DT VARCHAR(50))
BEGIN
    -- A cashier's (CID; 0 = every cashier of branch EN) cash per currency and its value in the base
    -- currency BC at the teller rate (units of the currency for one BC; the highest where several
    -- groups, banks or products have one approved). DT (sent by ReportCls): the position on that day,
    -- i.e. the balances that stood by its end (not changed since).
    SELECT f.FCLC_EMP AS CASHIER, u.UM_NAME, f.FCLC_EN AS ENTITY, f.FCLC_CURR AS CURRENCY, m.CM_NAME, f.FCLC_AMT AS BALANCE,
           x.RATE, ROUND(f.FCLC_AMT / x.RATE, 4) AS BCAMOUNT
      FROM PBC311FCLC f
      LEFT JOIN PBC106UM u ON u.UM_CCODE = f.FCLC_CCODE AND u.UM_EMP = f.FCLC_EMP
      LEFT JOIN PBC117CM m ON m.CM_CCODE = f.FCLC_CCODE AND m.CM_CODE = f.FCLC_CURR
      LEFT JOIN (SELECT r.CRMT_CR, MAX(COALESCE(r.CRMT_TELLRATE, r.CRMT_NOR)) AS RATE FROM PBC118CRMT r
                  WHERE r.CRMT_CCODE = CCODE AND r.CRMT_BC = BC AND r.CRMT_STATUS = 1 GROUP BY r.CRMT_CR
                 UNION ALL SELECT BC, 1) x ON x.CRMT_CR = f.FCLC_CURR
     WHERE f.FCLC_CCODE = CCODE
       AND (IFNULL(CID, 0) = 0 OR f.FCLC_EMP = CID)
       AND (IFNULL(EN, 0) = 0 OR f.FCLC_EN = EN)
       AND (TextDate(DT) IS NULL OR f.FCLC_MODIDT < TextDate(DT) + INTERVAL 1 DAY)
     ORDER BY f.FCLC_EMP, f.FCLC_CURR;
END $$

CREATE PROCEDURE SPBACKOFF_GETCURRENCYBYTYPE(IN CCODE INT, IN TYPE INT)
BEGIN
    -- Active currencies of a type: 1 foreign-currency cash (CM_FCALLOWED), 2 inward (CM_IRALLOWED),
    -- 3 outward (CM_OTALLOWED); other values all.
    SELECT m.CM_CODE, m.CM_NAME FROM PBC117CM m
     WHERE m.CM_CCODE = CCODE AND m.CM_STATUS = 1
       AND CASE IFNULL(TYPE, 0) WHEN 1 THEN m.CM_FCALLOWED = 1 WHEN 2 THEN m.CM_IRALLOWED = 1
                                WHEN 3 THEN m.CM_OTALLOWED = 1 ELSE 1 = 1 END
     ORDER BY m.CM_CODE;
END $$

CREATE PROCEDURE PBC311FCLC_DbOperations(IN CCODE INT, IN FCLC_EN INT, IN FCLC_EMP INT, IN FCLC_TYP INT, IN FCLC_CURR VARCHAR(10),
    IN Operation INT, IN xmlString LONGTEXT)
BEGIN
    -- 1: the cashier's balance entry of a currency (empty: all) with its denomination rows;
    -- 2: save the entry from @xmlString (the balance becomes the counted total); 3: delete it.
    DECLARE n INT;
    DECLARE i INT DEFAULT 1;
    DECLARE deno DECIMAL(18,4);
    DECLARE qty DECIMAL(18,4);
    IF IFNULL(Operation, 0) NOT IN (1, 2, 3) THEN SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'Unknown operation'; END IF;
    IF Operation = 1 THEN
        SELECT f.FCLC_EMP, f.FCLC_EN, f.FCLC_TYP, f.FCLC_CURR, f.FCLC_AMT, d.FCLCD_SLNO, d.FCLCD_DENO, d.FCLCD_QTY, d.FCLCD_AMT
          FROM PBC311FCLC f
          LEFT JOIN PBC311FCLCD d ON d.FCLCD_CCODE = f.FCLC_CCODE AND d.FCLCD_EMP = f.FCLC_EMP AND d.FCLCD_CURR = f.FCLC_CURR
         WHERE f.FCLC_CCODE = CCODE AND f.FCLC_EMP = FCLC_EMP
           AND (IFNULL(FCLC_CURR, '') = '' OR f.FCLC_CURR = FCLC_CURR)
           AND (IFNULL(FCLC_TYP, 0) = 0 OR f.FCLC_TYP = FCLC_TYP)
         ORDER BY f.FCLC_CURR, d.FCLCD_SLNO;
    ELSEIF Operation = 2 THEN
        DELETE d FROM PBC311FCLCD d WHERE d.FCLCD_CCODE = CCODE AND d.FCLCD_EMP = FCLC_EMP AND d.FCLCD_CURR = FCLC_CURR;
        SET n = XmlCount(xmlString, 'dtDetails');
        WHILE i <= n DO
            SET deno = CAST(XmlAttr(xmlString, 'dtDetails', i, 'DENO', 1, 'decode') AS DECIMAL(18,4));
            SET qty = CAST(XmlAttr(xmlString, 'dtDetails', i, 'QTY', 2, 'decode') AS DECIMAL(18,4));
            INSERT INTO PBC311FCLCD (FCLCD_CCODE, FCLCD_EMP, FCLCD_CURR, FCLCD_SLNO, FCLCD_DENO, FCLCD_QTY, FCLCD_AMT)
            VALUES (CCODE, FCLC_EMP, FCLC_CURR, i, deno, qty,
                    IFNULL(CAST(XmlAttr(xmlString, 'dtDetails', i, 'AMT', 3, 'decode') AS DECIMAL(18,4)), IFNULL(deno, 0) * IFNULL(qty, 0)));
            SET i = i + 1;
        END WHILE;
        INSERT INTO PBC311FCLC (FCLC_CCODE, FCLC_EMP, FCLC_CURR, FCLC_EN, FCLC_TYP, FCLC_AMT, FCLC_MODIBY, FCLC_MODIDT)
        SELECT CCODE, FCLC_EMP, FCLC_CURR, FCLC_EN, FCLC_TYP, IFNULL(SUM(d.FCLCD_AMT), 0), FCLC_EMP, NOW()
          FROM PBC311FCLCD d WHERE d.FCLCD_CCODE = CCODE AND d.FCLCD_EMP = FCLC_EMP AND d.FCLCD_CURR = FCLC_CURR
        ON DUPLICATE KEY UPDATE FCLC_EN = VALUES(FCLC_EN), FCLC_TYP = VALUES(FCLC_TYP), FCLC_AMT = VALUES(FCLC_AMT),
               FCLC_MODIBY = VALUES(FCLC_MODIBY), FCLC_MODIDT = NOW();
    ELSE
        DELETE d FROM PBC311FCLCD d WHERE d.FCLCD_CCODE = CCODE AND d.FCLCD_EMP = FCLC_EMP AND d.FCLCD_CURR = FCLC_CURR;
        DELETE f FROM PBC311FCLC f WHERE f.FCLC_CCODE = CCODE AND f.FCLC_EMP = FCLC_EMP AND f.FCLC_CURR = FCLC_CURR;
    END IF;
END $$

CREATE PROCEDURE GetBalQty_Bulk(IN CCODE INT, IN Entity INT, IN UserID INT, IN Curr VARCHAR(10), IN Typ INT, OUT Balqty BIGINT)
BEGIN
    -- The cashier's balance of a currency (whole units), of currency type Typ (FCLC_TYP).
    SELECT FLOOR(IFNULL(SUM(f.FCLC_AMT), 0)) INTO Balqty FROM PBC311FCLC f
     WHERE f.FCLC_CCODE = CCODE AND f.FCLC_EMP = UserID AND f.FCLC_CURR = Curr
       AND (IFNULL(Entity, 0) = 0 OR f.FCLC_EN IS NULL OR f.FCLC_EN = Entity)
       AND (IFNULL(Typ, 0) = 0 OR f.FCLC_TYP IS NULL OR f.FCLC_TYP = Typ);
END $$

CREATE PROCEDURE SP_GETSGLBALANCE(IN CCODE INT, IN brCode INT, IN userId INT)
BEGIN
    -- The cashier's cash-ledger balance per currency (PBC189SGL cash lines, SGL_GLTYPE 4).
    SELECT s.SGL_CURR AS CURRENCY, SUM(s.SGL_FCAMT) AS FCBALANCE, SUM(s.SGL_LCAMT) AS LCBALANCE
      FROM PBC189SGL s
     WHERE s.SGL_CCODE = CCODE AND s.SGL_GLTYPE = 4
       AND (IFNULL(brCode, 0) = 0 OR s.SGL_EN = brCode)
       AND (IFNULL(userId, 0) = 0 OR s.SGL_USER = userId)
     GROUP BY s.SGL_CURR ORDER BY s.SGL_CURR;
END $$

-- ---- Customer payments and receipts ----

CREATE PROCEDURE SP_GETREFNODETAILS(IN CCODE INT, IN REFNO BIGINT, IN SOURCE INT)
BEGIN
    -- A remittance to pay back or collect: its customer, amount, what was paid out on it (payments of
    -- source SOURCE) and the rest.
    SELECT t.RM_REF AS REFNO, SOURCE AS SOURCE, t.RM_REM AS CUSTCODE, c.REM_FULLNAME AS CUSNAME, t.RM_CURR, t.RM_FCAMT,
           t.RM_LCAMT AS AMOUNT, p.PAID AS AMTPAID, t.RM_LCAMT - p.PAID AS BALANCE
      FROM PBC147RM t
      LEFT JOIN PBC143REM c ON c.REM_CODE = t.RM_REM
      JOIN (SELECT IFNULL(SUM(x.CPMNT_AMTPAID), 0) AS PAID FROM PBC172CPMNT x WHERE x.CPMNT_CCODE = CCODE AND x.CPMNT_REF = REFNO
                  AND (IFNULL(SOURCE, 0) = 0 OR x.CPMNT_SOURCE = SOURCE)) p
     WHERE t.RM_CCODE = CCODE AND t.RM_REF = REFNO;
END $$

CREATE PROCEDURE SP_CHECKTRANEXIST(IN CCODE INT, IN REFNO BIGINT)
BEGIN
    -- How many payments were made on the reference.
    SELECT CAST(COUNT(*) AS INT) AS CNT FROM PBC172CPMNT p WHERE p.CPMNT_CCODE = CCODE AND p.CPMNT_REF = REFNO;
END $$

CREATE PROCEDURE SP_PBC172CPMNT_DBOperations(IN CCODE INT, IN CPMNT_EN INT, IN CPMNT_SOURCE INT, IN CPMNT_REF BIGINT,
    IN CPMNT_CUS VARCHAR(300), IN CPMNT_AMT DECIMAL(18,4), IN CPMNT_AMTPAID DECIMAL(18,4), IN CPMNT_BALANCE DECIMAL(18,4),
    IN CPMNT_RMRK VARCHAR(500), IN CPMNT_STATUS INT, IN CPMNT_MADEBY INT, IN Operation INT)
BEGIN
    -- 1 pays CPMNT_AMTPAID on the reference (refused, no row, when it is more than CPMNT_AMT less what
    -- was paid on it before); 2 approves its payments (first posted as cash out of the paying cashier's
    -- till: GL_Post); 3 deletes its unapproved payments.
    DECLARE paid DECIMAL(18,4);
    IF IFNULL(Operation, 0) NOT IN (1, 2, 3) THEN SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'Unknown operation'; END IF;
    IF Operation = 1 THEN
        SET paid = (SELECT IFNULL(SUM(p.CPMNT_AMTPAID), 0) FROM PBC172CPMNT p WHERE p.CPMNT_CCODE = CCODE AND p.CPMNT_REF = CPMNT_REF);
        INSERT INTO PBC172CPMNT (CPMNT_CCODE, CPMNT_EN, CPMNT_SOURCE, CPMNT_REF, CPMNT_CUS, CPMNT_AMT, CPMNT_AMTPAID, CPMNT_BALANCE,
               CPMNT_RMRK, CPMNT_STATUS, CPMNT_MADEBY, CPMNT_MADEDT)
        SELECT CCODE, CPMNT_EN, CPMNT_SOURCE, CPMNT_REF, CPMNT_CUS, CPMNT_AMT, CPMNT_AMTPAID, CPMNT_AMT - paid - CPMNT_AMTPAID,
               CPMNT_RMRK, IFNULL(NULLIF(CPMNT_STATUS, 0), 1), CPMNT_MADEBY, NOW()
          FROM DUAL WHERE CPMNT_AMTPAID > 0 AND CPMNT_AMTPAID <= IFNULL(CPMNT_AMT, 0) - paid;
    ELSEIF Operation = 2 THEN
        CALL GL_Post(CCODE, 'CP', CPMNT_REF, 1);
        UPDATE PBC172CPMNT p SET p.CPMNT_STATUS = 2 WHERE p.CPMNT_CCODE = CCODE AND p.CPMNT_REF = CPMNT_REF AND p.CPMNT_STATUS = 1;
    ELSE
        DELETE p FROM PBC172CPMNT p WHERE p.CPMNT_CCODE = CCODE AND p.CPMNT_REF = CPMNT_REF AND p.CPMNT_STATUS = 1;
    END IF;
END $$

CREATE PROCEDURE SP_SingleReceipt_DbOperationNew(IN CCODE INT, IN BrCode INT, IN CREG_MADEBY INT, IN RCPT_REF BIGINT, IN RCPT_SRC INT,
    IN CREG_CAMT DECIMAL(18,4), IN CREG_CHQAMT DECIMAL(18,4), IN CREG_CCAMT DECIMAL(18,4), IN CREG_BAL DECIMAL(18,4),
    IN CREG_RCVD DECIMAL(18,4), IN CREG_PAYTYPE VARCHAR(20), IN CREG_RMRK VARCHAR(500), IN RCPT_STATUS INT, IN Operation VARCHAR(20),
    IN CusName VARCHAR(300), IN xmlString LONGTEXT, OUT NewCode BIGINT)
BEGIN
    -- I records the receipt of a reference (one per reference and source: a second gives 0), with its
    -- @xmlString items; U changes it, A approves it (its cash posted to the till once: GL_Post), R / D
    -- remove it (an approved one's posting taken back) (all by RCPT_REF and RCPT_SRC).
    DECLARE op CHAR(1) DEFAULT OpCode(Operation, 'IUDAR');
    DECLARE st INT;
    DECLARE no BIGINT;
    DECLARE n INT;
    DECLARE i INT DEFAULT 1;
    SET NewCode = 0;
    IF op IS NULL THEN SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'Unknown operation'; END IF;
    SELECT MAX(r.CREG_NO) INTO no FROM CREG r WHERE r.CREG_CCODE = CCODE AND r.RCPT_REF = RCPT_REF AND r.RCPT_SRC <=> RCPT_SRC;
    IF op = 'I' AND no IS NULL THEN
        SELECT IFNULL(MAX(r.CREG_NO), 0) + 1 INTO no FROM CREG r WHERE r.CREG_CCODE = CCODE;
        INSERT INTO CREG (CREG_CCODE, CREG_NO, CREG_EN, RCPT_REF, RCPT_SRC, CREG_CUSNAME, CREG_PAYTYPE, CREG_CAMT, CREG_CHQAMT, CREG_CCAMT,
               CREG_BAL, CREG_RCVD, CREG_RMRK, CREG_STATUS, CREG_MADEBY, CREG_MADEDT)
        VALUES (CCODE, no, BrCode, RCPT_REF, RCPT_SRC, CusName, CREG_PAYTYPE, CREG_CAMT, CREG_CHQAMT, CREG_CCAMT, CREG_BAL, CREG_RCVD,
               CREG_RMRK, IFNULL(NULLIF(RCPT_STATUS, 0), 1), CREG_MADEBY, NOW());
        SET n = XmlCount(xmlString, 'dtDetails');
        WHILE i <= n DO
            INSERT INTO CREGD (CREGD_CCODE, CREGD_NO, CREGD_KIND, CREGD_SLNO, CREGD_COL1, CREGD_COL2, CREGD_COL3)
            VALUES (CCODE, no, 'I', i, XmlAttr(xmlString, 'dtDetails', i, NULL, 1, 'decode'), XmlAttr(xmlString, 'dtDetails', i, NULL, 2, 'decode'),
                    XmlAttr(xmlString, 'dtDetails', i, NULL, 3, 'decode'));
            SET i = i + 1;
        END WHILE;
        SET NewCode = no;
    ELSEIF op <> 'I' AND no IS NOT NULL THEN
        SELECT r.CREG_STATUS INTO st FROM CREG r WHERE r.CREG_CCODE = CCODE AND r.CREG_NO = no;
        IF op = 'A' AND st <> 2 OR op IN ('D', 'R') AND st = 2 THEN CALL GL_Post(CCODE, 'CR', no, IF(op = 'A', 1, -1)); END IF;
        IF op = 'U' THEN
            UPDATE CREG r SET r.CREG_CUSNAME = CusName, r.CREG_PAYTYPE = CREG_PAYTYPE, r.CREG_CAMT = CREG_CAMT, r.CREG_CHQAMT = CREG_CHQAMT,
                   r.CREG_CCAMT = CREG_CCAMT, r.CREG_BAL = CREG_BAL, r.CREG_RCVD = CREG_RCVD, r.CREG_RMRK = CREG_RMRK
             WHERE r.CREG_CCODE = CCODE AND r.CREG_NO = no;
        ELSEIF op = 'A' THEN
            UPDATE CREG r SET r.CREG_STATUS = 2 WHERE r.CREG_CCODE = CCODE AND r.CREG_NO = no;
        ELSE
            DELETE d FROM CREGD d WHERE d.CREGD_CCODE = CCODE AND d.CREGD_NO = no;
            DELETE r FROM CREG r WHERE r.CREG_CCODE = CCODE AND r.CREG_NO = no;
        END IF;
        SET NewCode = no;
    END IF;
END $$

CREATE PROCEDURE SP_GETTRANSBYREM(IN CCODE INT, IN REMID INT, IN BRCODE INT, IN PAYTYPE INT)
BEGIN
    -- The customer's remittances of branch BRCODE and pay type PAYTYPE that no receipt has paid yet.
    SELECT t.RM_REF, t.RM_DATE, t.RM_CURR, t.RM_FCAMT, t.RM_LCAMT, t.RM_CHARGE, IFNULL(t.RM_LCAMT, 0) + IFNULL(t.RM_CHARGE, 0) AS AMOUNT
      FROM PBC147RM t
     WHERE t.RM_CCODE = CCODE AND t.RM_REM = REMID
       AND (IFNULL(BRCODE, 0) = 0 OR t.RM_BR = BRCODE) AND (IFNULL(PAYTYPE, 0) = 0 OR t.RM_PAYTYPE = PAYTYPE)
       AND NOT EXISTS (SELECT 1 FROM CREGD d WHERE d.CREGD_CCODE = t.RM_CCODE AND d.CREGD_KIND = 'T' AND d.CREGD_REF = t.RM_REF)
       AND NOT EXISTS (SELECT 1 FROM CREG r WHERE r.CREG_CCODE = t.RM_CCODE AND r.RCPT_REF = t.RM_REF)
     ORDER BY t.RM_REF;
END $$

CREATE PROCEDURE SP_BulkReceipt_DbOperation(IN CCODE INT, IN BrCode INT, IN CREG_PAYTYPE VARCHAR(20), IN CREG_RCVD DECIMAL(18,4),
    IN CREG_RMRK VARCHAR(500), IN CREG_BAL DECIMAL(18,4), IN CREG_CAMT DECIMAL(18,4), IN CREG_CHQAMT DECIMAL(18,4),
    IN CREG_CCAMT DECIMAL(18,4), IN CREG_MADEBY INT, IN CusName VARCHAR(300), IN Operation VARCHAR(20), IN xmlString LONGTEXT,
    IN xmlString1 LONGTEXT, OUT NewCode BIGINT)
BEGIN
    -- Records one receipt for several remittances (<Receipt> rows of @xmlString1) paid partly by the
    -- cheques of @xmlString (<Cheque> rows), its cash posted to the till (GL_Post). A remittance that
    -- already has a receipt refuses it (0).
    -- Only I: the C# sends no receipt number to change.
    DECLARE no BIGINT;
    DECLARE n INT;
    DECLARE i INT DEFAULT 1;
    DECLARE clash INT DEFAULT 0;
    SET NewCode = 0;
    IF IFNULL(OpCode(Operation, 'IUDAR'), '') <> 'I' THEN SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'Unknown operation'; END IF;
    SET n = XmlCount(xmlString1, 'Receipt');
    WHILE i <= n DO
        IF EXISTS (SELECT 1 FROM CREGD d WHERE d.CREGD_CCODE = CCODE AND d.CREGD_KIND = 'T'
                      AND d.CREGD_REF = CAST(XmlAttr(xmlString1, 'Receipt', i, 'RM_REF', 1, 'decode') AS SIGNED))
           OR EXISTS (SELECT 1 FROM CREG r WHERE r.CREG_CCODE = CCODE AND r.RCPT_REF = CAST(XmlAttr(xmlString1, 'Receipt', i, 'RM_REF', 1, 'decode') AS SIGNED)) THEN
            SET clash = 1;
        END IF;
        SET i = i + 1;
    END WHILE;
    IF n > 0 AND clash = 0 THEN
        SELECT IFNULL(MAX(r.CREG_NO), 0) + 1 INTO no FROM CREG r WHERE r.CREG_CCODE = CCODE;
        INSERT INTO CREG (CREG_CCODE, CREG_NO, CREG_EN, CREG_CUSNAME, CREG_PAYTYPE, CREG_CAMT, CREG_CHQAMT, CREG_CCAMT, CREG_BAL, CREG_RCVD,
               CREG_RMRK, CREG_STATUS, CREG_MADEBY, CREG_MADEDT)
        VALUES (CCODE, no, BrCode, CusName, CREG_PAYTYPE, CREG_CAMT, CREG_CHQAMT, CREG_CCAMT, CREG_BAL, CREG_RCVD, CREG_RMRK, 1, CREG_MADEBY, NOW());
        SET i = 1;
        WHILE i <= n DO
            INSERT INTO CREGD (CREGD_CCODE, CREGD_NO, CREGD_KIND, CREGD_SLNO, CREGD_REF, CREGD_AMT)
            VALUES (CCODE, no, 'T', i, CAST(XmlAttr(xmlString1, 'Receipt', i, 'RM_REF', 1, 'decode') AS SIGNED),
                    CAST(XmlAttr(xmlString1, 'Receipt', i, 'AMT', 2, 'decode') AS DECIMAL(18,4)));
            SET i = i + 1;
        END WHILE;
        SET n = XmlCount(xmlString, 'Cheque');
        SET i = 1;
        WHILE i <= n DO
            INSERT INTO CREGD (CREGD_CCODE, CREGD_NO, CREGD_KIND, CREGD_SLNO, CREGD_COL1, CREGD_COL2, CREGD_COL3)
            VALUES (CCODE, no, 'C', i, XmlAttr(xmlString, 'Cheque', i, NULL, 1, 'decode'), XmlAttr(xmlString, 'Cheque', i, NULL, 2, 'decode'),
                    XmlAttr(xmlString, 'Cheque', i, NULL, 3, 'decode'));
            SET i = i + 1;
        END WHILE;
        CALL GL_Post(CCODE, 'CR', no, 1);
        SET NewCode = no;
    END IF;
END $$

-- ---- Bulk transfers (cashier to cashier) ----

CREATE PROCEDURE sp_PBC196_FetchGrid(IN CCODE INT, IN ENTITY INT, IN USERID INT)
BEGIN
    -- The cashier's balances a bulk transfer is entered from.
    SELECT f.FCLC_CURR AS CURR, m.CM_NAME, f.FCLC_AMT AS BALANCE FROM PBC311FCLC f
      LEFT JOIN PBC117CM m ON m.CM_CCODE = f.FCLC_CCODE AND m.CM_CODE = f.FCLC_CURR
     WHERE f.FCLC_CCODE = CCODE AND f.FCLC_EMP = USERID AND (IFNULL(ENTITY, 0) = 0 OR f.FCLC_EN IS NULL OR f.FCLC_EN = ENTITY)
     ORDER BY f.FCLC_CURR;
END $$

CREATE PROCEDURE SP_GETTOCASHIER(IN CCODE INT, IN CashStatus INT, IN FrmCashier INT)
BEGIN
    -- The users with the cashier status a transfer can go to, other than the sender.
    SELECT u.UM_EMP, u.UM_NAME FROM PBC106UM u
     WHERE u.UM_CCODE = CCODE AND u.UM_EMP <> IFNULL(FrmCashier, 0)
       AND (CashStatus IS NULL OR u.UM_CASHSTAT = CAST(CashStatus AS CHAR))
     ORDER BY u.UM_NAME;
END $$

CREATE FUNCTION CSH_TransferOk(cc INT, kind CHAR(1), ref BIGINT) RETURNS INT
    READS SQL DATA
BEGIN
    DECLARE ok INT;
    -- 1 when the sender holds at least what transfer ref sends of each currency and is not the receiver.
    IF kind = 'B' THEN
        SELECT IF(COUNT(*) = 0, 1, 0) INTO ok FROM (
            SELECT d.BLTRD_CURR FROM PBC196BLTRD d JOIN PBC196BLTRM m ON m.BLTRM_CCODE = d.BLTRD_CCODE AND m.BLTRM_REF = d.BLTRD_REF
              LEFT JOIN PBC311FCLC f ON f.FCLC_CCODE = m.BLTRM_CCODE AND f.FCLC_EMP = m.BLTRM_FRM AND f.FCLC_CURR = d.BLTRD_CURR
             WHERE d.BLTRD_CCODE = cc AND d.BLTRD_REF = ref
             GROUP BY d.BLTRD_CURR HAVING SUM(d.BLTRD_QTY) > IFNULL(MAX(f.FCLC_AMT), 0) OR MAX(m.BLTRM_FRM <=> m.BLTRM_TO) = 1) x;
    ELSE
        SELECT IF(COUNT(*) = 0, 1, 0) INTO ok FROM (
            SELECT d.TLTRD_CURR FROM PBC192TLTRD d JOIN PBC192TLTRM m ON m.TLTRM_CCODE = d.TLTRD_CCODE AND m.TLTRM_REF = d.TLTRD_REF
              LEFT JOIN PBC311FCLC f ON f.FCLC_CCODE = m.TLTRM_CCODE AND f.FCLC_EMP = m.TLTRM_FRM AND f.FCLC_CURR = d.TLTRD_CURR
             WHERE d.TLTRD_CCODE = cc AND d.TLTRD_REF = ref
             GROUP BY d.TLTRD_CURR HAVING SUM(d.TLTRD_QTY) > IFNULL(MAX(f.FCLC_AMT), 0) OR MAX(m.TLTRM_FRM <=> m.TLTRM_TO) = 1) x;
    END IF;
    RETURN ok;
END $$

CREATE PROCEDURE sp_PBC196_InsertBLTRM(IN BLTRM_REF BIGINT, IN BLTRM_FRM INT, IN BLTRM_TO INT, IN BLTRM_TRNMARK VARCHAR(500),
    IN BLTRM_RRMRK VARCHAR(500), IN BLTRM_STAT INT, IN BLTRM_MADEBY INT, IN Operation VARCHAR(20), IN xmlString LONGTEXT,
    IN BrCode INT, IN CCODE INT, OUT NewCode BIGINT)
BEGIN
    -- I / U save an entered bulk transfer with its @xmlString rows (refused, 0, when the sender lacks
    -- the amounts or sends to itself); D deletes an entered one; A / R approve / reject it.
    DECLARE op CHAR(1) DEFAULT OpCode(Operation, 'IUDAR');
    DECLARE ref BIGINT DEFAULT IFNULL(BLTRM_REF, 0);
    DECLARE n INT;
    DECLARE i INT DEFAULT 1;
    DECLARE ok INT;
    SET NewCode = 0;
    IF op IS NULL THEN SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'Unknown operation'; END IF;
    IF op = 'I' THEN
        SELECT IFNULL(MAX(m.BLTRM_REF), 0) + 1 INTO ref FROM PBC196BLTRM m WHERE m.BLTRM_CCODE = CCODE;
        INSERT INTO PBC196BLTRM (BLTRM_CCODE, BLTRM_REF, BLTRM_EN, BLTRM_FRM, BLTRM_TO, BLTRM_TRNMARK, BLTRM_RRMRK, BLTRM_STAT,
               BLTRM_MADEBY, BLTRM_MADEDT)
        VALUES (CCODE, ref, BrCode, BLTRM_FRM, BLTRM_TO, BLTRM_TRNMARK, BLTRM_RRMRK, 1, BLTRM_MADEBY, NOW());
    ELSEIF NOT EXISTS (SELECT 1 FROM PBC196BLTRM m WHERE m.BLTRM_CCODE = CCODE AND m.BLTRM_REF = ref AND m.BLTRM_STAT = 1) THEN
        SET ref = 0;
    ELSEIF op = 'U' THEN
        UPDATE PBC196BLTRM m SET m.BLTRM_FRM = BLTRM_FRM, m.BLTRM_TO = BLTRM_TO, m.BLTRM_TRNMARK = BLTRM_TRNMARK,
               m.BLTRM_RRMRK = BLTRM_RRMRK, m.BLTRM_MADEBY = BLTRM_MADEBY, m.BLTRM_MADEDT = NOW()
         WHERE m.BLTRM_CCODE = CCODE AND m.BLTRM_REF = ref;
        DELETE d FROM PBC196BLTRD d WHERE d.BLTRD_CCODE = CCODE AND d.BLTRD_REF = ref;
    ELSEIF op = 'D' THEN
        DELETE d FROM PBC196BLTRD d WHERE d.BLTRD_CCODE = CCODE AND d.BLTRD_REF = ref;
        DELETE m FROM PBC196BLTRM m WHERE m.BLTRM_CCODE = CCODE AND m.BLTRM_REF = ref;
    ELSE
        CALL sp_PBC196_ApproveBLTRM(CCODE, ref, BLTRM_MADEBY, IF(op = 'A', 2, 3));
        IF NOT EXISTS (SELECT 1 FROM PBC196BLTRM m WHERE m.BLTRM_CCODE = CCODE AND m.BLTRM_REF = ref AND m.BLTRM_STAT = IF(op = 'A', 2, 3)) THEN
            SET ref = 0;
        END IF;
    END IF;
    IF op IN ('I', 'U') AND ref > 0 THEN
        SET n = XmlCount(xmlString, 'dtDetails');
        WHILE i <= n DO
            INSERT INTO PBC196BLTRD (BLTRD_CCODE, BLTRD_REF, BLTRD_SLNO, BLTRD_CURR, BLTRD_QTY)
            VALUES (CCODE, ref, i, XmlAttr(xmlString, 'dtDetails', i, 'CURR', 1, 'decode'),
                    CAST(XmlAttr(xmlString, 'dtDetails', i, 'QTY', 2, 'decode') AS DECIMAL(18,4)));
            SET i = i + 1;
        END WHILE;
        SET ok = CSH_TransferOk(CCODE, 'B', ref);
        IF ok = 0 OR n = 0 THEN
            DELETE d FROM PBC196BLTRD d WHERE d.BLTRD_CCODE = CCODE AND d.BLTRD_REF = ref;
            DELETE m FROM PBC196BLTRM m WHERE m.BLTRM_CCODE = CCODE AND m.BLTRM_REF = ref;
            SET ref = 0;
        END IF;
    END IF;
    SET NewCode = ref;
END $$

CREATE PROCEDURE sp_PBC196_ApproveBLTRM(IN CCODE INT, IN BLTRM_REF BIGINT, IN BLTRM_APPBY INT, IN BLTRM_STAT INT)
BEGIN
    -- BLTRM_STAT 2 approves an entered transfer (its amounts leave the sender; refused when the sender
    -- no longer holds them), 3 rejects it. Returns 1 when it was changed, else 0.
    DECLARE ok INT DEFAULT 0;
    IF EXISTS (SELECT 1 FROM PBC196BLTRM m WHERE m.BLTRM_CCODE = CCODE AND m.BLTRM_REF = BLTRM_REF AND m.BLTRM_STAT = 1)
       AND BLTRM_STAT IN (2, 3) THEN
        IF BLTRM_STAT = 2 THEN
            SET ok = CSH_TransferOk(CCODE, 'B', BLTRM_REF);
            IF ok = 1 THEN
                INSERT INTO PBC311FCLC (FCLC_CCODE, FCLC_EMP, FCLC_CURR, FCLC_AMT, FCLC_MODIDT)
                SELECT CCODE, m.BLTRM_FRM, d.BLTRD_CURR, -SUM(d.BLTRD_QTY), NOW()
                  FROM PBC196BLTRD d JOIN PBC196BLTRM m ON m.BLTRM_CCODE = d.BLTRD_CCODE AND m.BLTRM_REF = d.BLTRD_REF
                 WHERE d.BLTRD_CCODE = CCODE AND d.BLTRD_REF = BLTRM_REF GROUP BY m.BLTRM_FRM, d.BLTRD_CURR
                ON DUPLICATE KEY UPDATE FCLC_AMT = FCLC_AMT + VALUES(FCLC_AMT), FCLC_MODIDT = NOW();
            END IF;
        ELSE
            SET ok = 1;
        END IF;
        IF ok = 1 THEN
            UPDATE PBC196BLTRM m SET m.BLTRM_STAT = BLTRM_STAT, m.BLTRM_APPBY = BLTRM_APPBY, m.BLTRM_APPDT = NOW()
             WHERE m.BLTRM_CCODE = CCODE AND m.BLTRM_REF = BLTRM_REF;
        END IF;
    END IF;
    SELECT ok AS RESULT;
END $$

CREATE PROCEDURE sp_PBC196_FetchBulkTransDetails(IN CCODE INT, IN BLTRM_REF BIGINT, IN BLTRM_FRM INT, IN BLTRM_TO INT,
    IN DateFrm DATETIME, IN DateTo DATETIME)
BEGIN
    SELECT m.*, uf.UM_NAME AS FRM_NAME, ut.UM_NAME AS TO_NAME FROM PBC196BLTRM m
      LEFT JOIN PBC106UM uf ON uf.UM_CCODE = m.BLTRM_CCODE AND uf.UM_EMP = m.BLTRM_FRM
      LEFT JOIN PBC106UM ut ON ut.UM_CCODE = m.BLTRM_CCODE AND ut.UM_EMP = m.BLTRM_TO
     WHERE m.BLTRM_CCODE = CCODE
       AND (IFNULL(BLTRM_REF, 0) = 0 OR m.BLTRM_REF = BLTRM_REF)
       AND (IFNULL(BLTRM_FRM, 0) = 0 OR m.BLTRM_FRM = BLTRM_FRM)
       AND (IFNULL(BLTRM_TO, 0) = 0 OR m.BLTRM_TO = BLTRM_TO)
       AND (DateFrm IS NULL OR YEAR(DateFrm) < 1900 OR m.BLTRM_MADEDT >= DATE(DateFrm))
       AND (DateTo IS NULL OR YEAR(DateTo) < 1900 OR m.BLTRM_MADEDT < DATE(DateTo) + INTERVAL 1 DAY)
     ORDER BY m.BLTRM_REF;
END $$

CREATE PROCEDURE sp_PBC196_FetchBulkTrans(IN BLTRM_CCODE INT, IN BLTRM_REF BIGINT)
BEGIN
    -- [0] the transfer, [1] its rows.
    SELECT m.* FROM PBC196BLTRM m WHERE m.BLTRM_CCODE = BLTRM_CCODE AND m.BLTRM_REF = BLTRM_REF;
    SELECT d.* FROM PBC196BLTRD d WHERE d.BLTRD_CCODE = BLTRM_CCODE AND d.BLTRD_REF = BLTRM_REF ORDER BY d.BLTRD_SLNO;
END $$

CREATE PROCEDURE SP_PBC196BLTRM_DBOperations(IN CCODE INT, IN BLTRM_RAPPBY INT, IN BLTRM_REF BIGINT, IN BLTRM_FRM INT, IN BLTRM_TO INT,
    IN BLTRM_RRMRK VARCHAR(500), IN operation INT)
BEGIN
    -- The receiving cashier's side of a sent (approved) bulk transfer: 1 its rows, 2 receive it (the
    -- amounts reach BLTRM_TO), 3 refuse it (they go back to the sender).
    DECLARE sent INT DEFAULT 0;
    IF IFNULL(operation, 0) NOT IN (1, 2, 3) THEN SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'Unknown operation'; END IF;
    IF operation = 1 THEN
        SELECT m.BLTRM_REF, m.BLTRM_FRM, m.BLTRM_TO, m.BLTRM_STAT, m.BLTRM_TRNMARK, d.BLTRD_SLNO, d.BLTRD_CURR, d.BLTRD_QTY
          FROM PBC196BLTRM m JOIN PBC196BLTRD d ON d.BLTRD_CCODE = m.BLTRM_CCODE AND d.BLTRD_REF = m.BLTRM_REF
         WHERE m.BLTRM_CCODE = CCODE AND m.BLTRM_REF = BLTRM_REF
           AND (IFNULL(BLTRM_FRM, 0) = 0 OR m.BLTRM_FRM = BLTRM_FRM) AND (IFNULL(BLTRM_TO, 0) = 0 OR m.BLTRM_TO = BLTRM_TO)
         ORDER BY d.BLTRD_SLNO;
    ELSE
        SET sent = (SELECT COUNT(*) FROM PBC196BLTRM m
         WHERE m.BLTRM_CCODE = CCODE AND m.BLTRM_REF = BLTRM_REF AND m.BLTRM_STAT = 2
           AND (IFNULL(BLTRM_TO, 0) = 0 OR m.BLTRM_TO = BLTRM_TO));
        IF sent > 0 THEN
            INSERT INTO PBC311FCLC (FCLC_CCODE, FCLC_EMP, FCLC_CURR, FCLC_AMT, FCLC_MODIDT)
            SELECT CCODE, IF(operation = 2, m.BLTRM_TO, m.BLTRM_FRM), d.BLTRD_CURR, SUM(d.BLTRD_QTY), NOW()
              FROM PBC196BLTRD d JOIN PBC196BLTRM m ON m.BLTRM_CCODE = d.BLTRD_CCODE AND m.BLTRM_REF = d.BLTRD_REF
             WHERE d.BLTRD_CCODE = CCODE AND d.BLTRD_REF = BLTRM_REF GROUP BY m.BLTRM_TO, m.BLTRM_FRM, d.BLTRD_CURR
            ON DUPLICATE KEY UPDATE FCLC_AMT = FCLC_AMT + VALUES(FCLC_AMT), FCLC_MODIDT = NOW();
        END IF;
        UPDATE PBC196BLTRM m SET m.BLTRM_STAT = IF(operation = 2, 4, 5), m.BLTRM_RAPPBY = BLTRM_RAPPBY, m.BLTRM_RAPPDT = NOW(),
               m.BLTRM_RRMRK = BLTRM_RRMRK
         WHERE m.BLTRM_CCODE = CCODE AND m.BLTRM_REF = BLTRM_REF AND m.BLTRM_STAT = 2 AND sent > 0;
    END IF;
END $$

-- ---- Till transfers ----

CREATE PROCEDURE sp_PBC192_InsertTLTRMD(IN CCODE INT, IN BRCODE INT, IN TLTRM_MADEBY INT, IN TLTRM_REF BIGINT, IN TLTRM_FRM INT,
    IN TLTRM_TO INT, IN TLTRM_TRNMARK VARCHAR(500), IN TLTRM_RRMRK VARCHAR(500), IN operation VARCHAR(20), IN TLTRM_STAT INT,
    IN xmlString LONGTEXT, OUT NewCode BIGINT)
BEGIN
    -- As sp_PBC196_InsertBLTRM, for a till transfer.
    DECLARE op CHAR(1) DEFAULT OpCode(operation, 'IUDAR');
    DECLARE ref BIGINT DEFAULT IFNULL(TLTRM_REF, 0);
    DECLARE n INT;
    DECLARE i INT DEFAULT 1;
    DECLARE ok INT;
    SET NewCode = 0;
    IF op IS NULL THEN SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'Unknown operation'; END IF;
    IF op = 'I' THEN
        SELECT IFNULL(MAX(m.TLTRM_REF), 0) + 1 INTO ref FROM PBC192TLTRM m WHERE m.TLTRM_CCODE = CCODE;
        INSERT INTO PBC192TLTRM (TLTRM_CCODE, TLTRM_REF, TLTRM_EN, TLTRM_FRM, TLTRM_TO, TLTRM_TRNMARK, TLTRM_RRMRK, TLTRM_STAT,
               TLTRM_MADEBY, TLTRM_MADEDT)
        VALUES (CCODE, ref, BRCODE, TLTRM_FRM, TLTRM_TO, TLTRM_TRNMARK, TLTRM_RRMRK, 1, TLTRM_MADEBY, NOW());
    ELSEIF NOT EXISTS (SELECT 1 FROM PBC192TLTRM m WHERE m.TLTRM_CCODE = CCODE AND m.TLTRM_REF = ref AND m.TLTRM_STAT = 1) THEN
        SET ref = 0;
    ELSEIF op = 'U' THEN
        UPDATE PBC192TLTRM m SET m.TLTRM_FRM = TLTRM_FRM, m.TLTRM_TO = TLTRM_TO, m.TLTRM_TRNMARK = TLTRM_TRNMARK,
               m.TLTRM_RRMRK = TLTRM_RRMRK, m.TLTRM_MADEBY = TLTRM_MADEBY, m.TLTRM_MADEDT = NOW()
         WHERE m.TLTRM_CCODE = CCODE AND m.TLTRM_REF = ref;
        DELETE d FROM PBC192TLTRD d WHERE d.TLTRD_CCODE = CCODE AND d.TLTRD_REF = ref;
    ELSEIF op = 'D' THEN
        DELETE d FROM PBC192TLTRD d WHERE d.TLTRD_CCODE = CCODE AND d.TLTRD_REF = ref;
        DELETE m FROM PBC192TLTRM m WHERE m.TLTRM_CCODE = CCODE AND m.TLTRM_REF = ref;
    ELSE
        CALL sp_PBC192_ApproveTLTRMD(CCODE, ref, IF(op = 'A', 2, 3), TLTRM_MADEBY);
        IF NOT EXISTS (SELECT 1 FROM PBC192TLTRM m WHERE m.TLTRM_CCODE = CCODE AND m.TLTRM_REF = ref AND m.TLTRM_STAT = IF(op = 'A', 2, 3)) THEN
            SET ref = 0;
        END IF;
    END IF;
    IF op IN ('I', 'U') AND ref > 0 THEN
        SET n = XmlCount(xmlString, 'dtDetails');
        WHILE i <= n DO
            INSERT INTO PBC192TLTRD (TLTRD_CCODE, TLTRD_REF, TLTRD_SLNO, TLTRD_CURR, TLTRD_QTY)
            VALUES (CCODE, ref, i, XmlAttr(xmlString, 'dtDetails', i, 'CURR', 1, 'decode'),
                    CAST(XmlAttr(xmlString, 'dtDetails', i, 'QTY', 2, 'decode') AS DECIMAL(18,4)));
            SET i = i + 1;
        END WHILE;
        SET ok = CSH_TransferOk(CCODE, 'T', ref);
        IF ok = 0 OR n = 0 THEN
            DELETE d FROM PBC192TLTRD d WHERE d.TLTRD_CCODE = CCODE AND d.TLTRD_REF = ref;
            DELETE m FROM PBC192TLTRM m WHERE m.TLTRM_CCODE = CCODE AND m.TLTRM_REF = ref;
            SET ref = 0;
        END IF;
    END IF;
    SET NewCode = ref;
END $$

CREATE PROCEDURE sp_PBC192_ApproveTLTRMD(IN CCODE INT, IN TLTRM_REF BIGINT, IN TLTRM_STAT INT, IN TLTRM_APPBY INT)
BEGIN
    -- TLTRM_STAT 2 approves an entered till transfer (its amounts leave the sender; refused when the
    -- sender no longer holds them), 3 rejects it. Ends with the transfer's update (rows affected).
    DECLARE ok INT DEFAULT 0;
    IF EXISTS (SELECT 1 FROM PBC192TLTRM m WHERE m.TLTRM_CCODE = CCODE AND m.TLTRM_REF = TLTRM_REF AND m.TLTRM_STAT = 1)
       AND TLTRM_STAT IN (2, 3) THEN
        IF TLTRM_STAT = 2 THEN
            SET ok = CSH_TransferOk(CCODE, 'T', TLTRM_REF);
            IF ok = 1 THEN
                INSERT INTO PBC311FCLC (FCLC_CCODE, FCLC_EMP, FCLC_CURR, FCLC_AMT, FCLC_MODIDT)
                SELECT CCODE, m.TLTRM_FRM, d.TLTRD_CURR, -SUM(d.TLTRD_QTY), NOW()
                  FROM PBC192TLTRD d JOIN PBC192TLTRM m ON m.TLTRM_CCODE = d.TLTRD_CCODE AND m.TLTRM_REF = d.TLTRD_REF
                 WHERE d.TLTRD_CCODE = CCODE AND d.TLTRD_REF = TLTRM_REF GROUP BY m.TLTRM_FRM, d.TLTRD_CURR
                ON DUPLICATE KEY UPDATE FCLC_AMT = FCLC_AMT + VALUES(FCLC_AMT), FCLC_MODIDT = NOW();
            END IF;
        ELSE
            SET ok = 1;
        END IF;
    END IF;
    UPDATE PBC192TLTRM m SET m.TLTRM_STAT = TLTRM_STAT, m.TLTRM_APPBY = TLTRM_APPBY, m.TLTRM_APPDT = NOW()
     WHERE m.TLTRM_CCODE = CCODE AND m.TLTRM_REF = TLTRM_REF AND m.TLTRM_STAT = 1 AND ok = 1;
END $$

CREATE PROCEDURE sp_PBC192_FetchTranToTill(IN TLTRM_CCODE INT, IN TLTRM_REF BIGINT)
BEGIN
    -- [0] the till transfer, [1] its rows.
    SELECT m.* FROM PBC192TLTRM m WHERE m.TLTRM_CCODE = TLTRM_CCODE AND m.TLTRM_REF = TLTRM_REF;
    SELECT d.* FROM PBC192TLTRD d WHERE d.TLTRD_CCODE = TLTRM_CCODE AND d.TLTRD_REF = TLTRM_REF ORDER BY d.TLTRD_SLNO;
END $$

CREATE PROCEDURE sp_PBC192_FetchTranToTillDetail(IN CCODE INT, IN TLTRM_REF BIGINT, IN TLTRM_FRM INT, IN TLTRM_TO INT,
    IN DateFrm DATETIME, IN DateTo DATETIME)
BEGIN
    SELECT m.*, uf.UM_NAME AS FRM_NAME, ut.UM_NAME AS TO_NAME FROM PBC192TLTRM m
      LEFT JOIN PBC106UM uf ON uf.UM_CCODE = m.TLTRM_CCODE AND uf.UM_EMP = m.TLTRM_FRM
      LEFT JOIN PBC106UM ut ON ut.UM_CCODE = m.TLTRM_CCODE AND ut.UM_EMP = m.TLTRM_TO
     WHERE m.TLTRM_CCODE = CCODE
       AND (IFNULL(TLTRM_REF, 0) = 0 OR m.TLTRM_REF = TLTRM_REF)
       AND (IFNULL(TLTRM_FRM, 0) = 0 OR m.TLTRM_FRM = TLTRM_FRM)
       AND (IFNULL(TLTRM_TO, 0) = 0 OR m.TLTRM_TO = TLTRM_TO)
       AND (DateFrm IS NULL OR YEAR(DateFrm) < 1900 OR m.TLTRM_MADEDT >= DATE(DateFrm))
       AND (DateTo IS NULL OR YEAR(DateTo) < 1900 OR m.TLTRM_MADEDT < DATE(DateTo) + INTERVAL 1 DAY)
     ORDER BY m.TLTRM_REF;
END $$

CREATE PROCEDURE SP_PBC192TLTRM_GetCashierRef(IN CCODE INT, IN ToCashierREF INT)
BEGIN
    -- The sent (approved) till transfers awaiting receipt by a cashier.
    SELECT m.TLTRM_REF, m.TLTRM_FRM, u.UM_NAME AS FRM_NAME, m.TLTRM_TRNMARK, m.TLTRM_MADEDT FROM PBC192TLTRM m
      LEFT JOIN PBC106UM u ON u.UM_CCODE = m.TLTRM_CCODE AND u.UM_EMP = m.TLTRM_FRM
     WHERE m.TLTRM_CCODE = CCODE AND m.TLTRM_TO = ToCashierREF AND m.TLTRM_STAT = 2
     ORDER BY m.TLTRM_REF;
END $$

CREATE PROCEDURE sp_PBC192_FetchBulkToTillRef(IN TLTRM_CCODE INT, IN BLTRM_TO INT, IN BLTRM_FRM INT)
BEGIN
    -- The sent (approved) bulk transfers awaiting receipt by cashier BLTRM_TO (from BLTRM_FRM; 0 = any).
    SELECT m.BLTRM_REF, m.BLTRM_FRM, m.BLTRM_TO, m.BLTRM_TRNMARK, m.BLTRM_MADEDT FROM PBC196BLTRM m
     WHERE m.BLTRM_CCODE = TLTRM_CCODE AND m.BLTRM_STAT = 2
       AND (IFNULL(BLTRM_TO, 0) = 0 OR m.BLTRM_TO = BLTRM_TO) AND (IFNULL(BLTRM_FRM, 0) = 0 OR m.BLTRM_FRM = BLTRM_FRM)
     ORDER BY m.BLTRM_REF;
END $$

CREATE PROCEDURE SP_PBC192TLTRM_DBOperations(IN CCODE INT, IN TLTRM_REF BIGINT, IN TLTRM_FRM INT, IN TLTRM_TO INT, IN Operation INT,
    IN TLTRM_RRMRK VARCHAR(500), IN TLTRM_RAPPBY INT, IN TLTRD_REF BIGINT, IN TLTRD_SLNO INT, IN TLTRD_RQTY DECIMAL(18,4))
BEGIN
    -- The receiving cashier's side of a sent till transfer: 1 its rows; 2 record the received quantity
    -- of row TLTRD_SLNO; 3 receive it (each row's received quantity, else the sent one, reaches
    -- TLTRM_TO; what was sent but not received goes back to the sender); 4 refuse it (all goes back).
    DECLARE sent INT DEFAULT 0;
    IF IFNULL(Operation, 0) NOT IN (1, 2, 3, 4) THEN SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'Unknown operation'; END IF;
    SET sent = (SELECT COUNT(*) FROM PBC192TLTRM m
     WHERE m.TLTRM_CCODE = CCODE AND m.TLTRM_REF = TLTRM_REF AND m.TLTRM_STAT = 2
       AND (IFNULL(TLTRM_TO, 0) = 0 OR m.TLTRM_TO = TLTRM_TO));
    IF Operation = 1 THEN
        SELECT m.TLTRM_REF, m.TLTRM_FRM, m.TLTRM_TO, m.TLTRM_STAT, m.TLTRM_TRNMARK, d.TLTRD_SLNO, d.TLTRD_CURR, d.TLTRD_QTY, d.TLTRD_RQTY
          FROM PBC192TLTRM m JOIN PBC192TLTRD d ON d.TLTRD_CCODE = m.TLTRM_CCODE AND d.TLTRD_REF = m.TLTRM_REF
         WHERE m.TLTRM_CCODE = CCODE AND m.TLTRM_REF = TLTRM_REF
           AND (IFNULL(TLTRM_FRM, 0) = 0 OR m.TLTRM_FRM = TLTRM_FRM) AND (IFNULL(TLTRM_TO, 0) = 0 OR m.TLTRM_TO = TLTRM_TO)
         ORDER BY d.TLTRD_SLNO;
    ELSEIF Operation = 2 THEN
        UPDATE PBC192TLTRD d SET d.TLTRD_RQTY = TLTRD_RQTY
         WHERE d.TLTRD_CCODE = CCODE AND d.TLTRD_REF = IFNULL(NULLIF(TLTRD_REF, 0), TLTRM_REF) AND d.TLTRD_SLNO = TLTRD_SLNO
           AND sent > 0 AND TLTRD_RQTY >= 0 AND TLTRD_RQTY <= d.TLTRD_QTY;
    ELSE
        IF sent > 0 THEN
            IF Operation = 3 THEN
                INSERT INTO PBC311FCLC (FCLC_CCODE, FCLC_EMP, FCLC_CURR, FCLC_AMT, FCLC_MODIDT)
                SELECT CCODE, m.TLTRM_TO, d.TLTRD_CURR, SUM(IFNULL(d.TLTRD_RQTY, d.TLTRD_QTY)), NOW()
                  FROM PBC192TLTRD d JOIN PBC192TLTRM m ON m.TLTRM_CCODE = d.TLTRD_CCODE AND m.TLTRM_REF = d.TLTRD_REF
                 WHERE d.TLTRD_CCODE = CCODE AND d.TLTRD_REF = TLTRM_REF GROUP BY m.TLTRM_TO, d.TLTRD_CURR
                ON DUPLICATE KEY UPDATE FCLC_AMT = FCLC_AMT + VALUES(FCLC_AMT), FCLC_MODIDT = NOW();
            END IF;
            INSERT INTO PBC311FCLC (FCLC_CCODE, FCLC_EMP, FCLC_CURR, FCLC_AMT, FCLC_MODIDT)
            SELECT CCODE, m.TLTRM_FRM, d.TLTRD_CURR, SUM(IF(Operation = 3, d.TLTRD_QTY - IFNULL(d.TLTRD_RQTY, d.TLTRD_QTY), d.TLTRD_QTY)), NOW()
              FROM PBC192TLTRD d JOIN PBC192TLTRM m ON m.TLTRM_CCODE = d.TLTRD_CCODE AND m.TLTRM_REF = d.TLTRD_REF
             WHERE d.TLTRD_CCODE = CCODE AND d.TLTRD_REF = TLTRM_REF GROUP BY m.TLTRM_FRM, d.TLTRD_CURR
            ON DUPLICATE KEY UPDATE FCLC_AMT = FCLC_AMT + VALUES(FCLC_AMT), FCLC_MODIDT = NOW();
        END IF;
        UPDATE PBC192TLTRM m SET m.TLTRM_STAT = IF(Operation = 3, 4, 5), m.TLTRM_RAPPBY = TLTRM_RAPPBY, m.TLTRM_RAPPDT = NOW(),
               m.TLTRM_RRMRK = TLTRM_RRMRK
         WHERE m.TLTRM_CCODE = CCODE AND m.TLTRM_REF = TLTRM_REF AND m.TLTRM_STAT = 2 AND sent > 0;
    END IF;
END $$

DELIMITER ;
