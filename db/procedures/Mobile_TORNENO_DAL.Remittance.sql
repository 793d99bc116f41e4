-- Mobile_TORNENO_DAL procedures of the remittance, card-payment, receipt and agent jobs.
-- Transactions are PBC147RM (RM_STATUS: 0 awaiting OTP, 1 OTP verified, 2 paid, 3 cash collected by
-- an agent, else what RemittanceUpdateStatus set), customers PBC143REM, beneficiaries PBC144BENE,
-- OTPs MOBOTP (purpose TXN, OTP_REF = the transaction), saved cards PBC143REMCARD.

DELIMITER $$

-- Remittance: a new transaction of customer RM_REMID to its verified beneficiary RM_BENSLNO, with a
-- transaction OTP (5 minutes, the other OTPs' default, as no OTPLIMIT is sent; the app gets one
-- through SPMOB_RESENDOTP_TXN). An amount paid in (RM_LCAMNT) over the customer's REM_TXNLIMIT
-- stores nothing and answers AmtExceedStatus 1.
CREATE PROCEDURE SPMOB_TT_INSERT_V2_TEST(
    IN RM_CCODE INT, IN RM_REMID INT, IN RM_BENSLNO INT, IN RM_FCAMT DECIMAL(18,4), IN RM_SOI INT,
    IN RM_POT INT, IN RM_RATE DECIMAL(18,8), IN RM_LCAMNT DECIMAL(18,4), IN RM_AMT DECIMAL(18,4),
    IN REMARKS VARCHAR(500), IN BENEFICIARYAMOUNT DECIMAL(18,4), IN CHARGE DECIMAL(18,4),
    IN CHARGEINUSD DECIMAL(18,4), IN BACKENDCHARGE DECIMAL(18,4), IN ISBENEFIT INT, IN REMIDTYPE INT)
BEGIN
    DECLARE v_found INT;
    DECLARE v_limit DECIMAL(18,4);
    DECLARE v_curr VARCHAR(20);
    DECLARE v_prod BIGINT;
    DECLARE v_ref BIGINT;
    SELECT COUNT(*), MAX(c.REM_TXNLIMIT) INTO v_found, v_limit
      FROM PBC143REM c WHERE c.REM_CCODE = RM_CCODE AND c.REM_CODE = RM_REMID;
    IF v_found = 0 THEN
        SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'Unknown customer';
    END IF;
    SELECT COUNT(*), MAX(b.BEN_TTCURR), MAX(b.BEN_TTPROD) INTO v_found, v_curr, v_prod
      FROM PBC144BENE b
     WHERE b.BEN_CCODE = RM_CCODE AND b.BEN_REM = RM_REMID AND b.BEN_SLNO = RM_BENSLNO AND b.BEN_STATUS = 1;
    IF v_found = 0 THEN
        SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'Unknown or unverified beneficiary';
    END IF;
    IF v_limit IS NOT NULL AND RM_LCAMNT > v_limit THEN
        SELECT '0' AS transactionId, '1' AS AmtExceedStatus,
               CONCAT('The amount exceeds your transaction limit of ', FORMAT(v_limit, 2)) AS AmtExceedStatusMsg;
    ELSE
        INSERT INTO PBC147RM (RM_CCODE, RM_REM, RM_BENSLNO, RM_DATE, RM_PRODUCT, RM_CURR, RM_FCAMT, RM_RATE,
                              RM_LCAMT, RM_CHARGE, RM_BACKCHG, RM_POT, RM_SOI, RM_STATUS, RM_MADEDT, RM_BENAMT,
                              RM_CHGUSD, RM_REDEEMAMT, RM_REMIDTYPE, RM_ISBENEFIT, RM_REMARKS)
        VALUES (RM_CCODE, RM_REMID, RM_BENSLNO, NOW(), v_prod, v_curr, RM_FCAMT, RM_RATE,
                RM_LCAMNT, CHARGE, BACKENDCHARGE, RM_POT, RM_SOI, '0', NOW(), BENEFICIARYAMOUNT,
                CHARGEINUSD, RM_AMT, REMIDTYPE, ISBENEFIT, REMARKS);
        SET v_ref = LAST_INSERT_ID();
        CALL SP_AMLSCREEN(RM_CCODE, 3, 2, v_ref);
        INSERT INTO MOBOTP (OTP_CCODE, OTP_REMCODE, OTP_PURPOSE, OTP_REF, OTP_VALUE, OTP_EXPIRY)
        VALUES (RM_CCODE, RM_REMID, 'TXN', v_ref, CAST(FLOOR(100000 + RAND() * 900000) AS CHAR), NOW() + INTERVAL 5 MINUTE);
        SELECT CAST(v_ref AS CHAR) AS transactionId, '0' AS AmtExceedStatus, '' AS AmtExceedStatusMsg;
    END IF;
END $$

-- ResendOTPWithTXN: a new OTP (OTPLIMIT minutes) for a transaction still awaiting its OTP; earlier
-- ones lapse. The row carries the OTP and the customer's mail data; no row when there is no such
-- transaction.
CREATE PROCEDURE SPMOB_RESENDOTP_TXN(IN CCODE INT, IN MUSR_DEVICEUID VARCHAR(200), IN TXNID VARCHAR(30), IN OTPLIMIT INT)
BEGIN
    DECLARE v_ref BIGINT;
    DECLARE v_rem INT;
    DECLARE v_otp VARCHAR(10);
    SELECT MAX(r.RM_REF), MAX(r.RM_REM) INTO v_ref, v_rem
      FROM PBC147RM r WHERE r.RM_CCODE = CCODE AND r.RM_REF = TXNID AND r.RM_STATUS = '0';
    IF v_ref IS NOT NULL THEN
        UPDATE MOBOTP o SET o.OTP_USED = 9
         WHERE o.OTP_CCODE = CCODE AND o.OTP_PURPOSE = 'TXN' AND o.OTP_REF = v_ref AND o.OTP_USED = 0;
        SET v_otp = CAST(FLOOR(100000 + RAND() * 900000) AS CHAR);
        INSERT INTO MOBOTP (OTP_CCODE, OTP_REMCODE, OTP_PURPOSE, OTP_REF, OTP_VALUE, OTP_EXPIRY)
        VALUES (CCODE, v_rem, 'TXN', v_ref, v_otp, NOW() + INTERVAL OTPLIMIT MINUTE);
    END IF;
    SELECT CAST(r.RM_REF AS CHAR) AS TXN_ID, v_otp AS OTP,
           COALESCE(c.REM_FULLNAME, CONCAT_WS(' ', c.REM_FNAME, c.REM_LNAME)) AS REM_FULLNAME,
           c.REM_LMOBILE AS Mobile, c.REM_EMAIL AS CustEmail, CONCAT_WS(' ', b.BEN_FNAME, b.BEN_LNAME) AS BeneName
      FROM PBC147RM r
      JOIN PBC143REM c ON c.REM_CODE = r.RM_REM
      LEFT JOIN PBC144BENE b ON b.BEN_SLNO = r.RM_BENSLNO
     WHERE r.RM_REF = v_ref;
END $$

-- VerifyOTPWithTXN: the customer's live, unused OTP of a transaction awaiting it; a match marks the OTP
-- used and the transaction verified (1), which earns its loyalty points, and gives CustomerID; no row otherwise.
CREATE PROCEDURE SPMOB_VERIFYOTP_TXN(IN REM_ID INT, IN TXNID BIGINT, IN CCODE INT, IN OTP INT)
BEGIN
    DECLARE v_id INT;
    SELECT MAX(o.OTP_ID) INTO v_id
      FROM MOBOTP o
      JOIN PBC147RM r ON r.RM_REF = o.OTP_REF AND r.RM_STATUS = '0'
     WHERE o.OTP_CCODE = CCODE AND o.OTP_PURPOSE = 'TXN' AND o.OTP_REF = TXNID AND o.OTP_REMCODE = REM_ID
       AND o.OTP_VALUE = CAST(OTP AS CHAR) AND o.OTP_USED = 0 AND o.OTP_EXPIRY >= NOW();
    IF v_id IS NOT NULL THEN
        UPDATE MOBOTP o SET o.OTP_USED = 1 WHERE o.OTP_ID = v_id;
        UPDATE PBC147RM r SET r.RM_STATUS = '1' WHERE r.RM_REF = TXNID;
        CALL LOYALTY_TXNPOINTS(CCODE, TXNID);
    END IF;
    SELECT REM_ID AS CustomerID FROM DUAL WHERE v_id IS NOT NULL;
END $$

-- RemittanceUpdateStatus: sets the status of the customer's OTP-verified (1) transaction to that
-- beneficiary and gives its transactionId; no row when there is no such verified transaction.
CREATE PROCEDURE SPMOB_TT_UPDATESTATUS(IN RM_CCODE INT, IN RM_REMID INT, IN RM_BENSLNO INT, IN RM_STATUS VARCHAR(20), IN RM_TXNREFNO BIGINT)
BEGIN
    DECLARE v_done INT DEFAULT 0;
    UPDATE PBC147RM r SET r.RM_STATUS = RM_STATUS
     WHERE r.RM_CCODE = RM_CCODE AND r.RM_REF = RM_TXNREFNO AND r.RM_REM = RM_REMID AND r.RM_BENSLNO = RM_BENSLNO
       AND r.RM_STATUS = '1';
    SET v_done = ROW_COUNT();
    SELECT CAST(RM_TXNREFNO AS CHAR) AS transactionId FROM DUAL WHERE v_done > 0;
END $$

-- DisplayTransactionStatus: the customer's transactions, newest first (class Txns), with the documents
-- of the customer's latest TxnLtImageUpload (photo ID, address proof, source of funds).
CREATE PROCEDURE SPMOB_TT_GETTXNFORREMID_V2(IN RM_CCODE INT, IN RM_REMID INT)
BEGIN
    SELECT CAST(r.RM_REF AS CHAR) AS txnRefNo,
           CONCAT_WS(' ', b.BEN_FNAME, b.BEN_LNAME) AS BeneName,
           CAST(r.RM_FCAMT AS DECIMAL(18,2)) AS Amount,
           r.RM_STATUS AS Status,
           CASE r.RM_STATUS WHEN '0' THEN 'Awaiting OTP' WHEN '1' THEN 'Submitted' WHEN '2' THEN 'Paid'
                WHEN '3' THEN 'Cash collected' ELSE r.RM_STATUS END AS StatusDesc,
           DATE_FORMAT(r.RM_DATE, '%d/%m/%Y %H:%i') AS SubmitedDate,
           r.RM_CURR AS Currency,
           COALESCE(cou.COU_NME, b.BEN_DCOU) AS Destination,
           CAST(r.RM_LCAMT AS DECIMAL(18,2)) AS LCAmnt,
           IF(r.RM_IMGNAME IS NULL, '0', '1') AS ImgTxnStatus,
           COALESCE(a.REM_FULLNAME, CONCAT_WS(' ', a.REM_FNAME, a.REM_LNAME), '') AS AgentDetail,
           IF(r.RM_DEPOSITREF IS NULL, '0', '1') AS SlipStatus,
           IFNULL(d.TLI_PHOTOID, '') AS PrimaryDoc, IFNULL(d.TLI_ADDRID, '') AS SecondaryDoc,
           IFNULL(d.TLI_SOFUNDID, '') AS SOIDoc
      FROM PBC147RM r
      LEFT JOIN PBC144BENE b ON b.BEN_SLNO = r.RM_BENSLNO
      LEFT JOIN PBC143TXNLT_IMG d ON d.TLI_ID = (SELECT MAX(x.TLI_ID) FROM PBC143TXNLT_IMG x
                                                  WHERE x.TLI_CCODE = r.RM_CCODE AND x.TLI_REMCODE = r.RM_REM)
      LEFT JOIN PBC113COU cou ON cou.COU_CCODE = r.RM_CCODE AND cou.COU_CODE = b.BEN_DCOU
      LEFT JOIN PBC143REM a ON a.REM_CODE = r.RM_AGENTID
     WHERE r.RM_CCODE = RM_CCODE AND r.RM_REM = RM_REMID
     ORDER BY r.RM_REF DESC;
END $$

-- ImageUpload: the deposit slip of the customer's transaction; gives REMCODE, no row when there is no
-- such transaction.
CREATE PROCEDURE SPMOB_TXNIMGUPOPR_130922(IN CCODE INT, IN REFNO BIGINT, IN MADEBY BIGINT, IN DEPOSIT VARCHAR(100),
                                           IN IMGNAME VARCHAR(300), IN IMGPATH VARCHAR(300), IN REMARK VARCHAR(500))
BEGIN
    UPDATE PBC147RM r
       SET r.RM_DEPOSITREF = DEPOSIT, r.RM_IMGNAME = IMGNAME, r.RM_IMGPATH = IMGPATH, r.RM_IMGREMARK = REMARK
     WHERE r.RM_CCODE = CCODE AND r.RM_REF = REFNO AND r.RM_REM = MADEBY;
    SELECT CAST(r.RM_REM AS CHAR) AS REMCODE
      FROM PBC147RM r WHERE r.RM_CCODE = CCODE AND r.RM_REF = REFNO AND r.RM_REM = MADEBY;
END $$

-- CustCardDetails: saves the customer's card (masked to its last four digits) and gives the
-- customer's saved cards.
CREATE PROCEDURE SPMOB_CARDOPR(IN CCODE INT, IN REMCODE INT, IN HOLDERNAME VARCHAR(200), IN EXPIRYDATE VARCHAR(10), IN CARDNO VARCHAR(30))
BEGIN
    IF NOT EXISTS (SELECT 1 FROM PBC143REM c WHERE c.REM_CCODE = CCODE AND c.REM_CODE = REMCODE) THEN
        SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'Unknown customer';
    END IF;
    INSERT INTO PBC143REMCARD (CARD_CCODE, CARD_REMCODE, CARD_NO, CARD_HOLDERNAME, CARD_EXPIRYDATE, CARD_MADEDT)
    VALUES (CCODE, REMCODE, CONCAT(REPEAT('*', GREATEST(CHAR_LENGTH(CARDNO) - 4, 0)), RIGHT(CARDNO, 4)), HOLDERNAME, EXPIRYDATE, NOW())
    ON DUPLICATE KEY UPDATE CARD_HOLDERNAME = VALUES(CARD_HOLDERNAME), CARD_EXPIRYDATE = VALUES(CARD_EXPIRYDATE);
    SELECT k.CARD_NO AS cardno, CAST(k.CARD_REMCODE AS CHAR) AS remcode, k.CARD_HOLDERNAME AS accountholdername,
           k.CARD_EXPIRYDATE AS cardexpirydate
      FROM PBC143REMCARD k WHERE k.CARD_CCODE = CCODE AND k.CARD_REMCODE = REMCODE ORDER BY k.CARD_ID;
END $$

-- JudoTxnDetails: what the JudoPay card page needs about a transaction (class JudoTxnResponse):
-- the payer's address and the amount to pay (paid-in amount plus charge) in the currency of the
-- customer's country.
CREATE PROCEDURE GETJUDOPAYTXN(IN TXN_REFNO VARCHAR(30))
BEGIN
    SELECT r.RM_REF AS TransRef, c.REM_LCNTRY AS Country,
           COALESCE(c.REM_FULLNAME, CONCAT_WS(' ', c.REM_FNAME, c.REM_LNAME)) AS FulName,
           c.REM_ADDR1 AS Adress1, c.REM_ADDR2 AS Adress2, c.REM_ADDR3 AS Adress3,
           c.REM_LMOBILE AS Mobile, c.REM_EMAIL AS Email, c.REM_TOWN AS Town,
           CAST(COALESCE(r.RM_LCAMT, 0) + COALESCE(r.RM_CHARGE, 0) AS DECIMAL(18,2)) AS Amount,
           cou.COU_CURR AS Curcode, cou.COU_NUMCOUCODE AS CntCode, CAST(cou.COU_NO AS CHAR) AS PhoneCntcode,
           CAST(c.REM_CODE AS CHAR) AS REMCODE, c.REM_POSTCODE AS POCODE
      FROM PBC147RM r
      JOIN PBC143REM c ON c.REM_CODE = r.RM_REM
      LEFT JOIN PBC113COU cou ON cou.COU_CCODE = r.RM_CCODE AND cou.COU_CODE = c.REM_LCNTRY
     WHERE r.RM_REF = TXN_REFNO;
END $$

-- UpdateJudoPayStatus: JudoPay's answer for a transaction; Status 1 (paid) marks it paid (2). Gives
-- the transaction, no row when there is none.
CREATE PROCEDURE Sp_JudopayStatusUpdation(IN ReferenceNo BIGINT, IN Status INT, IN Message VARCHAR(500),
                                          IN ReceiptID VARCHAR(100), IN PaymentRef VARCHAR(100))
BEGIN
    UPDATE PBC147RM r
       SET r.RM_JUDOSTATUS = Status, r.RM_JUDOMSG = Message, r.RM_RECEIPTID = ReceiptID, r.RM_PAYMENTREF = PaymentRef,
           r.RM_STATUS = IF(Status = 1, '2', r.RM_STATUS)
     WHERE r.RM_REF = ReferenceNo;
    SELECT CAST(r.RM_REF AS CHAR) AS ReferenceNo, r.RM_STATUS AS RMStatus FROM PBC147RM r WHERE r.RM_REF = ReferenceNo;
END $$

-- TxnSucessDetails: the app confirms the customer's transaction as paid (2); no row when there is no
-- such transaction.
CREATE PROCEDURE SPMOB_SUCESSTXNOPR(IN CCODE INT, IN REMCODE INT, IN TXNREFNO BIGINT)
BEGIN
    UPDATE PBC147RM r SET r.RM_STATUS = '2'
     WHERE r.RM_CCODE = CCODE AND r.RM_REF = TXNREFNO AND r.RM_REM = REMCODE;
    SELECT CAST(r.RM_REF AS CHAR) AS TXNREFNO, r.RM_STATUS AS RMStatus
      FROM PBC147RM r WHERE r.RM_CCODE = CCODE AND r.RM_REF = TXNREFNO AND r.RM_REM = REMCODE;
END $$

-- FetchTXNReceipt: the receipt of the customer's transaction (class TxnReceipt).
CREATE PROCEDURE SPMOB_TT_GETTXNDETAILS_V5(IN RM_REMID INT, IN RM_TXNREFNO BIGINT, IN RM_CCODE INT, IN IP VARCHAR(100), IN BAgent VARCHAR(500))
BEGIN
    SELECT CAST(r.RM_REF AS CHAR) AS txnRefNo, COALESCE(cm.CM_NAME, r.RM_CURR) AS CurrName, b.BEN_MOB AS BenMobileNo,
           CAST(b.BEN_DELTYPE AS CHAR) AS BenDelvrTypeID,
           CASE r.RM_STATUS WHEN '0' THEN 'Awaiting OTP' WHEN '1' THEN 'Submitted' WHEN '2' THEN 'Paid'
                WHEN '3' THEN 'Cash collected' ELSE r.RM_STATUS END AS RMStatus,
           b.BEN_NICKNAME AS BenNicKName, b.BEN_DDACCNAME AS BeneAccountName, b.BEN_DDACCNO AS BeneAccountNo,
           bk.BBM_BNAME AS BeneBank, br.BBR_NAME AS BeneBranch, br.BBR_ROUTECODE AS IFSCCode,
           COALESCE(soi.LST_NAME, r.RM_SOI) AS SourceOfIncome, COALESCE(pot.LST_NAME, r.RM_POT) AS PurposeOfTran,
           CAST(r.RM_FCAMT AS DECIMAL(18,2)) AS PayoutAmt, CAST(r.RM_LCAMT AS DECIMAL(18,2)) AS PayInAmt,
           r.RM_RATE AS Rate, CAST(r.RM_CHARGE AS DECIMAL(18,2)) AS Charge,
           CAST(COALESCE(r.RM_REDEEMAMT, 0) AS DECIMAL(18,2)) AS Discount,
           CAST(COALESCE(r.RM_LCAMT, 0) + COALESCE(r.RM_CHARGE, 0) - COALESCE(r.RM_REDEEMAMT, 0) AS DECIMAL(18,2)) AS NetAmount,
           '' AS BeneAccountType, r.RM_RATE AS MarketRate, '0.00' AS SaveAmount,
           CAST(r.RM_BACKCHG AS DECIMAL(18,2)) AS BackendCharge, CAST(r.RM_FCAMT AS DECIMAL(18,2)) AS FCAmount,
           CAST(r.RM_BENAMT AS DECIMAL(18,2)) AS BeneficiaryAmonut,
           IF(r.RM_JUDOSTATUS IS NULL, 'Cash', 'Card') AS Paytype,
           COALESCE(a.REM_FULLNAME, CONCAT_WS(' ', a.REM_FNAME, a.REM_LNAME), '') AS AgentDetail
      FROM PBC147RM r
      LEFT JOIN PBC144BENE b ON b.BEN_SLNO = r.RM_BENSLNO
      LEFT JOIN PBC143REM a ON a.REM_CODE = r.RM_AGENTID
      LEFT JOIN PBC117CM cm ON cm.CM_CCODE = r.RM_CCODE AND cm.CM_CODE = r.RM_CURR
      LEFT JOIN PBC126BBM bk ON bk.BBM_CCODE = r.RM_CCODE AND bk.BBM_CODE = COALESCE(b.BEN_BANKCODE, b.BEN_DDBBANKC)
      LEFT JOIN PBC127BBR br ON br.BBR_CCODE = r.RM_CCODE AND br.BBR_BANK = bk.BBM_CODE
                            AND br.BBR_CODE = COALESCE(b.BEN_BRANCHCODE, b.BEN_DDBBRC)
      LEFT JOIN MOBREGLIST soi ON soi.LST_CCODE = r.RM_CCODE AND soi.LST_TYPE = 'SOI' AND soi.LST_CODE = r.RM_SOI
      LEFT JOIN MOBREGLIST pot ON pot.LST_CCODE = r.RM_CCODE AND pot.LST_TYPE = 'POT' AND pot.LST_CODE = r.RM_POT
     WHERE r.RM_CCODE = RM_CCODE AND r.RM_REF = RM_TXNREFNO AND r.RM_REM = RM_REMID;
END $$

-- FetchAgentTXNReceipt: an agent (RM_REMID, REM_ISAGENT 1) looks up any transaction to collect its
-- cash (class AgentTxnReceipt: the receipt, the paying customer, whether cash was collected).
CREATE PROCEDURE SPMOB_AGENT_TT_GETTXNDETAILS_V5(IN RM_REMID INT, IN RM_TXNREFNO BIGINT, IN RM_CCODE INT, IN IP VARCHAR(100), IN BAgent VARCHAR(500))
BEGIN
    SELECT CAST(r.RM_REF AS CHAR) AS txnRefNo, COALESCE(cm.CM_NAME, r.RM_CURR) AS CurrName, b.BEN_MOB AS BenMobileNo,
           CAST(b.BEN_DELTYPE AS CHAR) AS BenDelvrTypeID,
           CASE r.RM_STATUS WHEN '0' THEN 'Awaiting OTP' WHEN '1' THEN 'Submitted' WHEN '2' THEN 'Paid'
                WHEN '3' THEN 'Cash collected' ELSE r.RM_STATUS END AS RMStatus,
           b.BEN_NICKNAME AS BenNicKName, b.BEN_DDACCNAME AS BeneAccountName, b.BEN_DDACCNO AS BeneAccountNo,
           bk.BBM_BNAME AS BeneBank, br.BBR_NAME AS BeneBranch, br.BBR_ROUTECODE AS IFSCCode,
           COALESCE(soi.LST_NAME, r.RM_SOI) AS SourceOfIncome, COALESCE(pot.LST_NAME, r.RM_POT) AS PurposeOfTran,
           CAST(r.RM_FCAMT AS DECIMAL(18,2)) AS PayoutAmt, CAST(r.RM_LCAMT AS DECIMAL(18,2)) AS PayInAmt,
           r.RM_RATE AS Rate, CAST(r.RM_CHARGE AS DECIMAL(18,2)) AS Charge,
           CAST(COALESCE(r.RM_REDEEMAMT, 0) AS DECIMAL(18,2)) AS Discount,
           CAST(COALESCE(r.RM_LCAMT, 0) + COALESCE(r.RM_CHARGE, 0) - COALESCE(r.RM_REDEEMAMT, 0) AS DECIMAL(18,2)) AS NetAmount,
           '' AS BeneAccountType, r.RM_RATE AS MarketRate, '0.00' AS SaveAmount,
           CAST(r.RM_BACKCHG AS DECIMAL(18,2)) AS BackendCharge, CAST(r.RM_FCAMT AS DECIMAL(18,2)) AS FCAmount,
           CAST(r.RM_BENAMT AS DECIMAL(18,2)) AS BeneficiaryAmonut,
           IF(r.RM_JUDOSTATUS IS NULL, 'Cash', 'Card') AS Paytype,
           COALESCE(a.REM_FULLNAME, CONCAT_WS(' ', a.REM_FNAME, a.REM_LNAME), '') AS AgentDetail,
           IF(r.RM_COLLDT IS NULL, 'Cash to be collected', 'Cash already collected') AS Message,
           IF(r.RM_COLLDT IS NULL, '0', '1') AS IsCashCollected,
           COALESCE(c.REM_FULLNAME, CONCAT_WS(' ', c.REM_FNAME, c.REM_LNAME)) AS CustNAme,
           c.REM_IDNO AS CustIDNo, c.REM_LMOBILE AS CustMobNo, CAST(c.REM_IDTYPE AS CHAR) AS CustIDType
      FROM PBC147RM r
      JOIN PBC143REM c ON c.REM_CODE = r.RM_REM
      JOIN PBC143REM ag ON ag.REM_CCODE = RM_CCODE AND ag.REM_CODE = RM_REMID AND ag.REM_ISAGENT = 1
      LEFT JOIN PBC144BENE b ON b.BEN_SLNO = r.RM_BENSLNO
      LEFT JOIN PBC143REM a ON a.REM_CODE = r.RM_AGENTID
      LEFT JOIN PBC117CM cm ON cm.CM_CCODE = r.RM_CCODE AND cm.CM_CODE = r.RM_CURR
      LEFT JOIN PBC126BBM bk ON bk.BBM_CCODE = r.RM_CCODE AND bk.BBM_CODE = COALESCE(b.BEN_BANKCODE, b.BEN_DDBBANKC)
      LEFT JOIN PBC127BBR br ON br.BBR_CCODE = r.RM_CCODE AND br.BBR_BANK = bk.BBM_CODE
                            AND br.BBR_CODE = COALESCE(b.BEN_BRANCHCODE, b.BEN_DDBBRC)
      LEFT JOIN MOBREGLIST soi ON soi.LST_CCODE = r.RM_CCODE AND soi.LST_TYPE = 'SOI' AND soi.LST_CODE = r.RM_SOI
      LEFT JOIN MOBREGLIST pot ON pot.LST_CCODE = r.RM_CCODE AND pot.LST_TYPE = 'POT' AND pot.LST_CODE = r.RM_POT
     WHERE r.RM_CCODE = RM_CCODE AND r.RM_REF = RM_TXNREFNO;
END $$

-- AgentTxnVerifcation: agent CustID (REM_ISAGENT 1) records the cash collected for an OTP-verified (1)
-- cash (no JudoPay answer) transaction not yet collected; it becomes 3. Gives the transaction, no row
-- when nothing was recorded.
CREATE PROCEDURE SPMOB_UPDATEAGENTTXN(IN ReferenceNo BIGINT, IN Message VARCHAR(500), IN CustID INT,
                                      IN CollectedAmount DECIMAL(18,4), IN BalanceAmount DECIMAL(18,4), IN CashierID INT)
BEGIN
    DECLARE v_done INT DEFAULT 0;
    IF EXISTS (SELECT 1 FROM PBC143REM ag WHERE ag.REM_CODE = CustID AND ag.REM_ISAGENT = 1) THEN
        UPDATE PBC147RM r
           SET r.RM_AGENTID = CustID, r.RM_CASHIERID = CashierID, r.RM_COLLAMT = CollectedAmount,
               r.RM_BALAMT = BalanceAmount, r.RM_AGENTMSG = Message, r.RM_COLLDT = NOW(), r.RM_STATUS = '3'
         WHERE r.RM_REF = ReferenceNo AND r.RM_COLLDT IS NULL AND r.RM_STATUS = '1' AND r.RM_JUDOSTATUS IS NULL;
        SET v_done = ROW_COUNT();
    END IF;
    SELECT CAST(ReferenceNo AS CHAR) AS ReferenceNo, '3' AS RMStatus FROM DUAL WHERE v_done > 0;
END $$

-- CashCollectReport: the cash agent AGENTID collected between the two dates (inclusive): table 0 the
-- collections (class CashCollectionDetails), table 1 the total and the agent.
CREATE PROCEDURE SP_MOB_CASH_REPORT(IN CCODE INT, IN AGENTID INT, IN FromDate DATETIME, IN ToDate DATETIME)
BEGIN
    SELECT DATE_FORMAT(r.RM_COLLDT, '%d/%m/%Y') AS TransactionDate, CAST(r.RM_REF AS CHAR) AS TransactionNumber,
           COALESCE(c.REM_FULLNAME, CONCAT_WS(' ', c.REM_FNAME, c.REM_LNAME)) AS CustomerName,
           c.REM_LMOBILE AS MobileNumber, CAST(r.RM_COLLAMT AS DECIMAL(18,2)) AS Amount
      FROM PBC147RM r
      JOIN PBC143REM c ON c.REM_CODE = r.RM_REM
     WHERE r.RM_CCODE = CCODE AND r.RM_AGENTID = AGENTID
       AND r.RM_COLLDT >= DATE(FromDate) AND r.RM_COLLDT < DATE(ToDate) + INTERVAL 1 DAY
     ORDER BY r.RM_COLLDT;
    SELECT CAST(COALESCE(SUM(r.RM_COLLAMT), 0) AS DECIMAL(18,2)) AS TotalAmount, CAST(AGENTID AS CHAR) AS AgentId,
           (SELECT COALESCE(a.REM_FULLNAME, CONCAT_WS(' ', a.REM_FNAME, a.REM_LNAME)) FROM PBC143REM a WHERE a.REM_CODE = AGENTID) AS AgentName
      FROM PBC147RM r
     WHERE r.RM_CCODE = CCODE AND r.RM_AGENTID = AGENTID
       AND r.RM_COLLDT >= DATE(FromDate) AND r.RM_COLLDT < DATE(ToDate) + INTERVAL 1 DAY;
END $$

-- AddTransReceipt: the details printed on the customer's receipt of a transaction.
CREATE PROCEDURE SPMOB_TT_GETRECEIPTDTS(IN RM_CCODE INT, IN RM_REMID BIGINT, IN RM_TXNREFNO BIGINT)
BEGIN
    SELECT CAST(r.RM_REF AS CHAR) AS txnRefNo, DATE_FORMAT(r.RM_DATE, '%d/%m/%Y %H:%i') AS TxnDate,
           COALESCE(c.REM_FULLNAME, CONCAT_WS(' ', c.REM_FNAME, c.REM_LNAME)) AS CustomerName,
           c.REM_LMOBILE AS CustomerMobile, c.REM_IDNO AS CustomerIDNo,
           CONCAT_WS(' ', b.BEN_FNAME, b.BEN_LNAME) AS BeneName, b.BEN_DDACCNO AS BeneAccountNo,
           COALESCE(cou.COU_NME, b.BEN_DCOU) AS Destination, COALESCE(cm.CM_NAME, r.RM_CURR) AS Currency,
           CAST(r.RM_FCAMT AS DECIMAL(18,2)) AS FCAmount,
           r.RM_RATE AS Rate, CAST(r.RM_LCAMT AS DECIMAL(18,2)) AS LCAmount, CAST(r.RM_CHARGE AS DECIMAL(18,2)) AS Charge,
           CAST(COALESCE(r.RM_LCAMT, 0) + COALESCE(r.RM_CHARGE, 0) - COALESCE(r.RM_REDEEMAMT, 0) AS DECIMAL(18,2)) AS NetAmount,
           r.RM_STATUS AS Status
      FROM PBC147RM r
      JOIN PBC143REM c ON c.REM_CODE = r.RM_REM
      LEFT JOIN PBC144BENE b ON b.BEN_SLNO = r.RM_BENSLNO
      LEFT JOIN PBC113COU cou ON cou.COU_CCODE = r.RM_CCODE AND cou.COU_CODE = b.BEN_DCOU
      LEFT JOIN PBC117CM cm ON cm.CM_CCODE = r.RM_CCODE AND cm.CM_CODE = r.RM_CURR
     WHERE r.RM_CCODE = RM_CCODE AND r.RM_REF = RM_TXNREFNO AND r.RM_REM = RM_REMID;
END $$

DELIMITER ;
