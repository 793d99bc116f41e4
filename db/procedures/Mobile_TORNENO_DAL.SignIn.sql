-- Mobile_TORNENO_DAL: account activation and device binding, sign-in, PIN recovery and
-- change. Customers are PBC143REM rows (made at a branch or by app registration); MOBUSR holds the
-- customer's mobile user (bound device, user name, PIN); MOBOTP the OTPs (purpose ACT or MPIN).
-- Activation: SPMOB_ACTIVATEACCOUNT_V1 (ID + mobile) -> ACT OTP for the asking device ->
-- SPMOB_VERIFYOTP binds that device (MUSR_STATUS 1) -> SPMOB_INSERTMPIN sets user name and PIN.
-- PIN recovery: SPMOB_FORGETPIN (ID + mobile) or SPMOB_ACTIVATERESETMPIN_V4 (bound device) -> MPIN
-- OTP -> SPMOB_VERIFYMPINOTP binds the device -> SPMOB_UPDATEPIN spends the verified OTP.
-- The OTP results carry CustomerID and the mail data (OTP, FULLNAME, EMail); no row = refused.

DELIMITER $$

-- Sends an OTP: retires the customer's open OTPs of PURPOSE, makes a random 6-digit one that
-- expires after OTPLIMIT minutes, and returns CustomerID, OTP, FULLNAME, EMail (no row when REMCODE
-- is NULL).
CREATE PROCEDURE SPMOB_ACCOUNT_SENDOTP(IN CCODE INT, IN REMCODE INT, IN PURPOSE VARCHAR(10),
    IN DEVICEUID VARCHAR(200), IN OTPLIMIT INT)
BEGIN
    DECLARE v_otp VARCHAR(10) DEFAULT NULL;
    IF REMCODE IS NOT NULL THEN
        UPDATE MOBOTP o SET o.OTP_USED = 9
         WHERE o.OTP_CCODE = CCODE AND o.OTP_REMCODE = REMCODE AND o.OTP_PURPOSE = PURPOSE AND o.OTP_USED IN (0, 1);
        SET v_otp = LPAD(FLOOR(RAND() * 1000000), 6, '0');
        INSERT INTO MOBOTP (OTP_CCODE, OTP_REMCODE, OTP_PURPOSE, OTP_VALUE, OTP_EXPIRY, OTP_USED, OTP_DEVICE)
        VALUES (CCODE, REMCODE, PURPOSE, v_otp, NOW() + INTERVAL IFNULL(OTPLIMIT, 5) MINUTE, 0, DEVICEUID);
    END IF;
    SELECT CAST(r.REM_CODE AS CHAR) AS CustomerID, v_otp AS OTP,
           COALESCE(r.REM_FULLNAME, CONCAT_WS(' ', r.REM_FNAME, r.REM_MNAME, r.REM_LNAME)) AS FULLNAME,
           r.REM_EMAIL AS EMail
      FROM PBC143REM r
     WHERE r.REM_CCODE = CCODE AND r.REM_CODE = REMCODE;
END $$

-- Checks an OTP of PURPOSE sent to DEVICEUID for the mobile user of MOBILE: when it matches, is
-- open and not expired, marks it verified, binds the device and activates the user; returns
-- CustomerID (0 when refused).
CREATE PROCEDURE SPMOB_ACCOUNT_VERIFYOTP(IN CCODE INT, IN PURPOSE VARCHAR(10), IN DEVICEUID VARCHAR(200),
    IN MOBILE VARCHAR(30), IN OTP VARCHAR(10))
BEGIN
    DECLARE v_id INT DEFAULT NULL;
    DECLARE v_rem INT DEFAULT NULL;
    SET v_id = (SELECT o.OTP_ID FROM MOBOTP o
                  JOIN MOBUSR u ON u.MUSR_CCODE = o.OTP_CCODE AND u.MUSR_REMCODE = o.OTP_REMCODE
                 WHERE o.OTP_CCODE = CCODE AND o.OTP_PURPOSE = PURPOSE AND o.OTP_USED = 0
                   AND o.OTP_DEVICE = DEVICEUID AND u.MUSR_MOBILE = MOBILE
                   AND o.OTP_VALUE = OTP AND o.OTP_EXPIRY >= NOW()
                 ORDER BY o.OTP_ID DESC LIMIT 1);
    IF v_id IS NULL THEN
        SELECT 0 AS CustomerID;
    ELSE
        SET v_rem = (SELECT o.OTP_REMCODE FROM MOBOTP o WHERE o.OTP_ID = v_id);
        UPDATE MOBOTP o SET o.OTP_USED = 1 WHERE o.OTP_ID = v_id;
        UPDATE MOBUSR u SET u.MUSR_DEVICEUID = DEVICEUID, u.MUSR_STATUS = 1
         WHERE u.MUSR_CCODE = CCODE AND u.MUSR_REMCODE = v_rem;
        SELECT v_rem AS CustomerID;
    END IF;
END $$

-- The customer's profile as FetchCustomerDetail reads it (no row when REMCODE is NULL).
CREATE PROCEDURE SPMOB_ACCOUNT_CUSTOMERROW(IN CCODE INT, IN REMCODE INT)
BEGIN
    SELECT r.REM_GENDER, r.REM_EMAIL, r.REM_EMPLYR,
           COALESCE(r.REM_FULLNAME, CONCAT_WS(' ', r.REM_FNAME, r.REM_MNAME, r.REM_LNAME)) AS REM_FULLNAME,
           CAST(r.REM_CODE AS CHAR) AS REM_CODE, r.REM_CCODE, r.REM_PHOTO AS IMG_FILEPATH, r.REM_LMOBILE,
           u.MUSR_PASSWORD AS Password, CAST(u.MUSR_STATUS AS CHAR) AS STATUS, u.MUSR_DEVICEUID AS DeviceId,
           DATE_FORMAT(u.MUSR_LASTLOGIN, '%Y-%m-%d %H:%i:%s') AS LastLogInDateTime,
           t.LST_NAME AS IDTYPENAME, r.REM_IDNO AS IDNO, CAST(u.MUSR_ISFIRSTLOG AS CHAR) AS IsFirstLog,
           u.MUSR_FCMCODE AS fcmcode, r.REM_FNAME, r.REM_MNAME, r.REM_LNAME,
           CAST(r.REM_ISAGENT AS CHAR) AS ISAgent, r.REM_CASHIERID AS CashierID
      FROM PBC143REM r
      JOIN MOBUSR u ON u.MUSR_CCODE = r.REM_CCODE AND u.MUSR_REMCODE = r.REM_CODE
      LEFT JOIN MOBREGLIST t ON t.LST_CCODE = r.REM_CCODE AND t.LST_TYPE = 'IDTYPE' AND t.LST_CODE = CAST(r.REM_IDTYPE AS CHAR)
     WHERE r.REM_CCODE = CCODE AND r.REM_CODE = REMCODE;
END $$

-- Rows when the caller's IP address is barred (activation and PIN sign-in refuse it).
CREATE PROCEDURE SPMOB_CHECKIPADDRESS(IN IPADDRESS VARCHAR(60))
BEGIN
    SELECT b.BIP_IPADDRESS FROM MOBBLOCKIP b WHERE b.BIP_IPADDRESS = IPADDRESS;
END $$

-- Activation: the customer with this ID number (and ID type, when sent) and mobile gets an ACT
-- OTP for the asking device. CustomerID 'WrongInput' when no customer matches, 'AlreadyActive'
-- when the customer's mobile user is active with a PIN. MUSR_EXPDATE (the ID's expiry) is not kept.
CREATE PROCEDURE SPMOB_ACTIVATEACCOUNT_V1(IN CCODE INT, IN IDType INT, IN IDNo VARCHAR(50),
    IN MUSR_DEVICEUID VARCHAR(200), IN MUSR_MOBILE VARCHAR(30), IN MUSR_EXPDATE VARCHAR(50), IN OTPLIMIT INT)
BEGIN
    DECLARE v_rem INT DEFAULT NULL;
    SET v_rem = (SELECT r.REM_CODE FROM PBC143REM r
                  WHERE r.REM_CCODE = CCODE AND r.REM_IDNO = IDNo AND r.REM_LMOBILE = MUSR_MOBILE
                    AND (IFNULL(IDType, 0) = 0 OR r.REM_IDTYPE = IDType)
                  ORDER BY r.REM_CODE DESC LIMIT 1);
    IF v_rem IS NULL THEN
        SELECT 'WrongInput' AS CustomerID;
    ELSEIF EXISTS (SELECT 1 FROM MOBUSR u WHERE u.MUSR_CCODE = CCODE AND u.MUSR_REMCODE = v_rem
                      AND u.MUSR_STATUS = 1 AND u.MUSR_MPIN IS NOT NULL) THEN
        SELECT 'AlreadyActive' AS CustomerID;
    ELSE
        INSERT IGNORE INTO MOBUSR (MUSR_CCODE, MUSR_REMCODE, MUSR_MOBILE, MUSR_STATUS) VALUES (CCODE, v_rem, MUSR_MOBILE, 0);
        UPDATE MOBUSR u SET u.MUSR_MOBILE = MUSR_MOBILE WHERE u.MUSR_CCODE = CCODE AND u.MUSR_REMCODE = v_rem;
        CALL SPMOB_ACCOUNT_SENDOTP(CCODE, v_rem, 'ACT', MUSR_DEVICEUID, OTPLIMIT);
    END IF;
END $$

-- Checks the activation OTP; binds the device (CustomerID, 0 when refused).
CREATE PROCEDURE SPMOB_VERIFYOTP(IN CCODE INT, IN MUSR_DEVICEUID VARCHAR(200), IN MUSR_MOBILE VARCHAR(30), IN OTP VARCHAR(10))
BEGIN
    CALL SPMOB_ACCOUNT_VERIFYOTP(CCODE, 'ACT', MUSR_DEVICEUID, MUSR_MOBILE, OTP);
END $$

-- A new activation OTP for the device and mobile whose activation OTP is still open.
CREATE PROCEDURE SPMOB_RESENDOTP(IN CCODE INT, IN MUSR_DEVICEUID VARCHAR(200), IN MUSR_MOBILE VARCHAR(30), IN OTPLIMIT INT)
BEGIN
    DECLARE v_rem INT DEFAULT NULL;
    SET v_rem = (SELECT o.OTP_REMCODE FROM MOBOTP o
                   JOIN MOBUSR u ON u.MUSR_CCODE = o.OTP_CCODE AND u.MUSR_REMCODE = o.OTP_REMCODE
                  WHERE o.OTP_CCODE = CCODE AND o.OTP_PURPOSE = 'ACT' AND o.OTP_USED = 0
                    AND o.OTP_DEVICE = MUSR_DEVICEUID AND u.MUSR_MOBILE = MUSR_MOBILE
                  ORDER BY o.OTP_ID DESC LIMIT 1);
    CALL SPMOB_ACCOUNT_SENDOTP(CCODE, v_rem, 'ACT', MUSR_DEVICEUID, OTPLIMIT);
END $$

-- Sets the user name and PIN of a verified mobile user on its bound device. CHECKMPIN: 1 saved,
-- 0 a PIN is already set, 3 the user name belongs to another user, 2 no such verified user.
CREATE PROCEDURE SPMOB_INSERTMPIN(IN CCODE INT, IN MUSR_DEVICEUID VARCHAR(200), IN MUSR_MOBILE VARCHAR(30),
    IN MUSR_PWD VARCHAR(100), IN MUSR_USERNAME VARCHAR(100), IN MUSR_REMCODE INT)
BEGIN
    DECLARE v_check INT DEFAULT 1;
    IF NOT EXISTS (SELECT 1 FROM MOBUSR u WHERE u.MUSR_CCODE = CCODE AND u.MUSR_REMCODE = MUSR_REMCODE
                      AND u.MUSR_MOBILE = MUSR_MOBILE AND u.MUSR_DEVICEUID = MUSR_DEVICEUID AND u.MUSR_STATUS = 1) THEN
        SET v_check = 2;
    ELSEIF IFNULL(MUSR_USERNAME, '') <> '' AND EXISTS (SELECT 1 FROM MOBUSR u WHERE u.MUSR_USERNAME = MUSR_USERNAME
                      AND NOT (u.MUSR_CCODE = CCODE AND u.MUSR_REMCODE = MUSR_REMCODE)) THEN
        SET v_check = 3;
    ELSEIF EXISTS (SELECT 1 FROM MOBUSR u WHERE u.MUSR_CCODE = CCODE AND u.MUSR_REMCODE = MUSR_REMCODE
                      AND u.MUSR_MPIN IS NOT NULL) THEN
        SET v_check = 0;
    ELSE
        UPDATE MOBUSR u SET u.MUSR_PASSWORD = MUSR_PWD, u.MUSR_MPIN = MUSR_PWD,
               u.MUSR_USERNAME = IF(IFNULL(MUSR_USERNAME, '') = '', u.MUSR_USERNAME, MUSR_USERNAME)
         WHERE u.MUSR_CCODE = CCODE AND u.MUSR_REMCODE = MUSR_REMCODE;
    END IF;
    SELECT v_check AS CHECKMPIN, MUSR_REMCODE AS CustomerID;
END $$

-- The bound device and push token of the active mobile user with this mobile number.
CREATE PROCEDURE SPMOB_FETCHDEVICEID(IN CCODE INT, IN MUSR_MOBILE VARCHAR(30))
BEGIN
    SELECT u.MUSR_DEVICEUID, u.MUSR_FCMCODE
      FROM MOBUSR u
     WHERE u.MUSR_CCODE = CCODE AND u.MUSR_MOBILE = MUSR_MOBILE AND u.MUSR_STATUS = 1;
END $$

-- Sign-in by user name (or the customer's e-mail) on the bound device: the customer's profile with
-- its Password, which the caller compares; none (a failed log-in recorded) for an unknown name or device.
CREATE PROCEDURE SPMOB_REM_VALIDATECUSTOMER(IN CCODE INT, IN REM_EMAIL VARCHAR(200), IN DEVICEID VARCHAR(200))
BEGIN
    DECLARE v_rem INT DEFAULT NULL;
    SET v_rem = (SELECT u.MUSR_REMCODE FROM MOBUSR u
                   JOIN PBC143REM r ON r.REM_CCODE = u.MUSR_CCODE AND r.REM_CODE = u.MUSR_REMCODE
                  WHERE u.MUSR_CCODE = CCODE AND u.MUSR_STATUS = 1 AND u.MUSR_DEVICEUID = DEVICEID
                    AND (u.MUSR_USERNAME = REM_EMAIL OR r.REM_EMAIL = REM_EMAIL)
                  ORDER BY u.MUSR_REMCODE DESC LIMIT 1);
    IF v_rem IS NULL THEN CALL SP_LOGFAIL(CCODE, 2, REM_EMAIL, NULL); END IF;
    CALL SPMOB_ACCOUNT_CUSTOMERROW(CCODE, v_rem);
END $$

-- Sign-in by PIN on the bound device (and mobile / ID number, when sent): the customer's profile,
-- no row for a wrong PIN (a failed log-in is recorded: the device's customer). Records the sign-in time.
-- USERNAME and PASSWORD are not used.
CREATE PROCEDURE SPMOB_REM_VALIDATECUSTOMERWITHMPIN_V5(IN CCODE INT, IN MPIN VARCHAR(100), IN DEVICEID VARCHAR(200),
    IN CPRNO VARCHAR(50), IN MOBILENO VARCHAR(30), IN USERNAME VARCHAR(100), IN PASSWORD VARCHAR(100))
BEGIN
    DECLARE v_rem INT DEFAULT NULL;
    SET v_rem = (SELECT u.MUSR_REMCODE FROM MOBUSR u
                   JOIN PBC143REM r ON r.REM_CCODE = u.MUSR_CCODE AND r.REM_CODE = u.MUSR_REMCODE
                  WHERE u.MUSR_CCODE = CCODE AND u.MUSR_STATUS = 1 AND u.MUSR_DEVICEUID = DEVICEID
                    AND u.MUSR_MPIN = MPIN COLLATE utf8mb4_bin
                    AND (IFNULL(MOBILENO, '') = '' OR u.MUSR_MOBILE = MOBILENO)
                    AND (IFNULL(CPRNO, '') = '' OR r.REM_IDNO = CPRNO)
                  ORDER BY u.MUSR_REMCODE DESC LIMIT 1);
    IF v_rem IS NULL THEN
        CALL SP_LOGFAIL(CCODE, 2, COALESCE((SELECT MAX(u.MUSR_REMCODE) FROM MOBUSR u WHERE u.MUSR_CCODE = CCODE
                                            AND u.MUSR_DEVICEUID = DEVICEID), NULLIF(MOBILENO, ''), DEVICEID), NULL);
    END IF;
    CALL SPMOB_ACCOUNT_CUSTOMERROW(CCODE, v_rem);
    UPDATE MOBUSR u SET u.MUSR_LASTLOGIN = NOW(), u.MUSR_ISFIRSTLOG = 0
     WHERE u.MUSR_CCODE = CCODE AND u.MUSR_REMCODE = v_rem;
END $$

-- Forgotten PIN: the active user with this ID number (and ID type, when sent) and mobile gets an
-- MPIN OTP for the asking device.
CREATE PROCEDURE SPMOB_FORGETPIN(IN CCODE INT, IN IDType INT, IN IDNO VARCHAR(50), IN MUSR_DEVICEUID VARCHAR(200),
    IN MUSR_MOBILE VARCHAR(30), IN OTPLIMIT INT)
BEGIN
    DECLARE v_rem INT DEFAULT NULL;
    SET v_rem = (SELECT u.MUSR_REMCODE FROM MOBUSR u
                   JOIN PBC143REM r ON r.REM_CCODE = u.MUSR_CCODE AND r.REM_CODE = u.MUSR_REMCODE
                  WHERE u.MUSR_CCODE = CCODE AND u.MUSR_STATUS = 1 AND u.MUSR_MOBILE = MUSR_MOBILE
                    AND r.REM_IDNO = IDNO AND (IFNULL(IDType, 0) = 0 OR r.REM_IDTYPE = IDType)
                  ORDER BY u.MUSR_REMCODE DESC LIMIT 1);
    CALL SPMOB_ACCOUNT_SENDOTP(CCODE, v_rem, 'MPIN', MUSR_DEVICEUID, OTPLIMIT);
END $$

-- PIN reset from the bound device: the active user with this mobile gets an MPIN OTP.
CREATE PROCEDURE SPMOB_ACTIVATERESETMPIN_V4(IN CCODE INT, IN MUSR_DEVICEUID VARCHAR(200), IN MUSR_MOBILE VARCHAR(30), IN OTPLIMIT INT)
BEGIN
    DECLARE v_rem INT DEFAULT NULL;
    SET v_rem = (SELECT u.MUSR_REMCODE FROM MOBUSR u
                  WHERE u.MUSR_CCODE = CCODE AND u.MUSR_STATUS = 1 AND u.MUSR_MOBILE = MUSR_MOBILE
                    AND u.MUSR_DEVICEUID = MUSR_DEVICEUID
                  ORDER BY u.MUSR_REMCODE DESC LIMIT 1);
    CALL SPMOB_ACCOUNT_SENDOTP(CCODE, v_rem, 'MPIN', MUSR_DEVICEUID, OTPLIMIT);
END $$

-- A new MPIN OTP for the device and mobile whose MPIN OTP is still open.
CREATE PROCEDURE SPMOB_RESENDOTP_MPIN(IN CCODE INT, IN MUSR_DEVICEUID VARCHAR(200), IN MUSR_MOBILE VARCHAR(30), IN OTPLIMIT INT)
BEGIN
    DECLARE v_rem INT DEFAULT NULL;
    SET v_rem = (SELECT o.OTP_REMCODE FROM MOBOTP o
                   JOIN MOBUSR u ON u.MUSR_CCODE = o.OTP_CCODE AND u.MUSR_REMCODE = o.OTP_REMCODE
                  WHERE o.OTP_CCODE = CCODE AND o.OTP_PURPOSE = 'MPIN' AND o.OTP_USED = 0
                    AND o.OTP_DEVICE = MUSR_DEVICEUID AND u.MUSR_MOBILE = MUSR_MOBILE
                  ORDER BY o.OTP_ID DESC LIMIT 1);
    CALL SPMOB_ACCOUNT_SENDOTP(CCODE, v_rem, 'MPIN', MUSR_DEVICEUID, OTPLIMIT);
END $$

-- Checks the MPIN OTP; binds the device (CustomerID, 0 when refused).
CREATE PROCEDURE SPMOB_VERIFYMPINOTP(IN CCODE INT, IN MUSR_DEVICEUID VARCHAR(200), IN MUSR_MOBILE VARCHAR(30), IN OTP VARCHAR(10))
BEGIN
    CALL SPMOB_ACCOUNT_VERIFYOTP(CCODE, 'MPIN', MUSR_DEVICEUID, MUSR_MOBILE, OTP);
END $$

-- New PIN after a verified MPIN OTP, from the device it was verified on. Flag: 'Sucess' (the OTP is
-- spent), 'SamepasswordExist' (the new PIN is the current one), 'Failed' (no verified OTP).
-- USERID is not used.
CREATE PROCEDURE SPMOB_UPDATEPIN(IN CustID VARCHAR(20), IN PASSWORD VARCHAR(100), IN USERID VARCHAR(100),
    IN MUSR_DEVICEUID VARCHAR(200), IN CCODE INT)
BEGIN
    DECLARE v_id INT DEFAULT NULL;
    DECLARE v_flag VARCHAR(30) DEFAULT 'Failed';
    SET v_id = (SELECT o.OTP_ID FROM MOBOTP o
                  JOIN MOBUSR u ON u.MUSR_CCODE = o.OTP_CCODE AND u.MUSR_REMCODE = o.OTP_REMCODE
                 WHERE o.OTP_CCODE = CCODE AND o.OTP_REMCODE = CustID AND o.OTP_PURPOSE = 'MPIN' AND o.OTP_USED = 1
                   AND o.OTP_DEVICE = MUSR_DEVICEUID AND u.MUSR_DEVICEUID = MUSR_DEVICEUID
                 ORDER BY o.OTP_ID DESC LIMIT 1);
    IF v_id IS NOT NULL THEN
        IF EXISTS (SELECT 1 FROM MOBUSR u WHERE u.MUSR_CCODE = CCODE AND u.MUSR_REMCODE = CustID
                      AND u.MUSR_MPIN = PASSWORD COLLATE utf8mb4_bin) THEN
            SET v_flag = 'SamepasswordExist';
        ELSE
            UPDATE MOBUSR u SET u.MUSR_PASSWORD = PASSWORD, u.MUSR_MPIN = PASSWORD
             WHERE u.MUSR_CCODE = CCODE AND u.MUSR_REMCODE = CustID;
            UPDATE MOBOTP o SET o.OTP_USED = 2 WHERE o.OTP_ID = v_id;
            SET v_flag = 'Sucess';
        END IF;
    END IF;
    SELECT v_flag AS Flag, r.REM_IDNO AS IDNo
      FROM (SELECT 1 AS one) x
      LEFT JOIN PBC143REM r ON r.REM_CCODE = CCODE AND r.REM_CODE = CustID;
END $$

-- Change of PIN with the old one. Flag: 'Sucess', 'PasswordNotExist' (old PIN wrong),
-- 'SamepasswordExist' (new = old); with the mail data Email, FULLNAME, Mobile. No row for a
-- customer without an active mobile user.
CREATE PROCEDURE SPMOB_RESETPIN(IN CustID VARCHAR(20), IN PWD VARCHAR(100), IN OLDPWD VARCHAR(100), IN CCODE INT)
BEGIN
    DECLARE v_flag VARCHAR(30) DEFAULT NULL;
    IF EXISTS (SELECT 1 FROM MOBUSR u WHERE u.MUSR_CCODE = CCODE AND u.MUSR_REMCODE = CustID AND u.MUSR_STATUS = 1) THEN
        IF NOT EXISTS (SELECT 1 FROM MOBUSR u WHERE u.MUSR_CCODE = CCODE AND u.MUSR_REMCODE = CustID
                          AND u.MUSR_MPIN = OLDPWD COLLATE utf8mb4_bin) THEN
            SET v_flag = 'PasswordNotExist';
        ELSEIF PWD = OLDPWD COLLATE utf8mb4_bin THEN
            SET v_flag = 'SamepasswordExist';
        ELSE
            UPDATE MOBUSR u SET u.MUSR_PASSWORD = PWD, u.MUSR_MPIN = PWD
             WHERE u.MUSR_CCODE = CCODE AND u.MUSR_REMCODE = CustID;
            SET v_flag = 'Sucess';
        END IF;
    END IF;
    SELECT v_flag AS Flag, r.REM_EMAIL AS Email,
           COALESCE(r.REM_FULLNAME, CONCAT_WS(' ', r.REM_FNAME, r.REM_MNAME, r.REM_LNAME)) AS FULLNAME,
           u.MUSR_MOBILE AS Mobile
      FROM PBC143REM r
      JOIN MOBUSR u ON u.MUSR_CCODE = r.REM_CCODE AND u.MUSR_REMCODE = r.REM_CODE
     WHERE v_flag IS NOT NULL AND r.REM_CCODE = CCODE AND r.REM_CODE = CustID;
END $$

DELIMITER ;
