-- Procedures called by src/MobDAL/Mobile_TORNENO_DAL.cs for the mobile registration jobs:
-- basic self-registration with OTP (FetchRegistrationRequest, AddNewCustomer, VerifyNewCustOTP,
-- ResendCustRegOTP), e-KYC onboarding (PreRegistration, PreRegVerifyOTP, NewCustomerRegistration,
-- VideoUpload, DocUpload, KycApprove, KYCIDMISSIONLOG, OfflineKYC) and KYC/profile maintenance
-- (Rekyc, EditProfile, TxnLtImageUpload).
--
--  * Customers are PBC143REM rows; OTPs are MOBOTP rows (random 6 digits, 100000-999999 so that
--    the int the DAL sends back compares equal), valid OTPLIMIT minutes (the DAL's setting
--    OTPTimeLimited; 5 when the DAL does not send it), used once. A new OTP for the same purpose
--    and customer/pre-registration retires the older ones.
--  * Result columns are the names the helpers read (row["X"]) or the properties of the classes
--    ConvertDataTable/ToList fill (CustomerFirstMail, CustomerRegMail, CustomerRegResendMail,
--    CustomerMail, IDType, Nationality, ...).
--  * A refusal the helper tells apart is a row with its failure value (existCheck 1, Status 0,
--    STATUS 0, ISVERIFIED 0, custPreRegID 0, ...); an unknown customer gives no rows where the
--    helper reads "no rows" as failure.
DELIMITER $$

-- ---------------------------------------------------------------- self-registration

CREATE PROCEDURE SPMOB_REG_GETNATIONALITYANDID_V1(IN CCODE INT)
BEGIN
    -- The registration form's lists, in the order TORNENO_LOGIC.fetchRegistrationInputDetails
    -- reads them: IDType, Nationality, SOI, Profession, AnnualIncome, Sponsor, SubSponsor,
    -- CountryOfIssue, settings row, AdvertImages, BannerImages, AddressTypes.
    SELECT l.LST_CODE AS CODE, l.LST_NAME AS IDNAME, l.LST_EXTRA AS IDMCODE
    FROM MOBREGLIST l WHERE l.LST_CCODE = CCODE AND l.LST_TYPE = 'IDTYPE' AND l.LST_STATUS = 1 ORDER BY l.LST_SORT, l.LST_CODE;
    SELECT c.COU_CODE AS CODE, c.COU_NME AS COUNME, CAST(IFNULL(c.COU_STATUS, 1) AS CHAR) AS STATUS
    FROM PBC113COU c WHERE c.COU_CCODE = CCODE ORDER BY c.COU_NME;
    SELECT l.LST_CODE AS SOICode, l.LST_NAME AS SOIName, CAST(l.LST_STATUS AS CHAR) AS Status
    FROM MOBREGLIST l WHERE l.LST_CCODE = CCODE AND l.LST_TYPE = 'SOI' AND l.LST_STATUS = 1 ORDER BY l.LST_SORT, l.LST_CODE;
    SELECT l.LST_CODE AS ProfCode, l.LST_NAME AS ProfName
    FROM MOBREGLIST l WHERE l.LST_CCODE = CCODE AND l.LST_TYPE = 'PROF' AND l.LST_STATUS = 1 ORDER BY l.LST_SORT, l.LST_CODE;
    SELECT l.LST_CODE AS IncomeCode, l.LST_NAME AS IncomeName
    FROM MOBREGLIST l WHERE l.LST_CCODE = CCODE AND l.LST_TYPE = 'INCOME' AND l.LST_STATUS = 1 ORDER BY l.LST_SORT, l.LST_CODE;
    SELECT l.LST_CODE AS SponsorCode, l.LST_NAME AS SponsorName
    FROM MOBREGLIST l WHERE l.LST_CCODE = CCODE AND l.LST_TYPE = 'SPONSOR' AND l.LST_STATUS = 1 ORDER BY l.LST_SORT, l.LST_CODE;
    SELECT l.LST_CODE AS SubSponsorCode, l.LST_NAME AS SubSponsorName
    FROM MOBREGLIST l WHERE l.LST_CCODE = CCODE AND l.LST_TYPE = 'SUBSPONSOR' AND l.LST_STATUS = 1 ORDER BY l.LST_SORT, l.LST_CODE;
    SELECT c.COU_CODE AS CountryIssueCode, c.COU_NME AS CountryIssueName
    FROM PBC113COU c WHERE c.COU_CCODE = CCODE ORDER BY c.COU_NME;
    SELECT p.PG_LOGINID AS loginId, p.PG_PASSWORD AS password, p.PG_MERCHANTID AS merchantID,
           p.PG_PRODUCTID AS productID, p.PG_URL AS url
    FROM MOBPGSET p WHERE p.PG_CCODE = CCODE;
    SELECT l.LST_NAME AS ImageURL, l.LST_EXTRA AS AdvtHours, CAST(l.LST_STATUS AS CHAR) AS AdvtVisible
    FROM MOBREGLIST l WHERE l.LST_CCODE = CCODE AND l.LST_TYPE = 'ADVERT' AND l.LST_STATUS = 1 ORDER BY l.LST_SORT, l.LST_CODE;
    SELECT l.LST_NAME AS ImageURL
    FROM MOBREGLIST l WHERE l.LST_CCODE = CCODE AND l.LST_TYPE = 'BANNER' AND l.LST_STATUS = 1 ORDER BY l.LST_SORT, l.LST_CODE;
    SELECT l.LST_CODE AS AddressType, l.LST_NAME AS AddressValue
    FROM MOBREGLIST l WHERE l.LST_CCODE = CCODE AND l.LST_TYPE = 'ADDRTYPE' AND l.LST_STATUS = 1 ORDER BY l.LST_SORT, l.LST_CODE;
END $$

CREATE PROCEDURE SPMOB_REG_CUSTOMERINSERT(IN CCODE INT, IN FName VARCHAR(100), IN LName VARCHAR(100), IN Lang INT,
    IN Nationlity VARCHAR(20), IN Idtype INT, IN IdNo VARCHAR(50), IN Mobile VARCHAR(30), IN Email VARCHAR(200),
    IN deviceId VARCHAR(200), IN source INT, IN SubBy VARCHAR(50), IN Operation VARCHAR(20), IN OTPLIMIT INT)
BEGIN
    -- Self-registration: a customer with the same ID number or mobile is a duplicate (one row,
    -- existCheck 1, no OTP); otherwise the customer is added unverified with a REG OTP, and the
    -- row (CustomerFirstMail) carries it. Only the insert operation exists.
    DECLARE dup INT;
    DECLARE newId INT;
    DECLARE otp VARCHAR(10);
    IF LOWER(TRIM(IFNULL(Operation, ''))) <> 'insert' THEN
        SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'SPMOB_REG_CUSTOMERINSERT: unknown operation';
    END IF;
    SET dup = (SELECT r.REM_CODE FROM PBC143REM r
               WHERE r.REM_CCODE = CCODE
                 AND ((IFNULL(IdNo, '') <> '' AND r.REM_IDNO = IdNo) OR (IFNULL(Mobile, '') <> '' AND r.REM_LMOBILE = Mobile))
               ORDER BY r.REM_CODE LIMIT 1);
    IF dup IS NOT NULL THEN
        SELECT CAST(r.REM_CODE AS CHAR) AS custID, '1' AS existCheck, r.REM_SOURCE AS Sources, r.REM_FULLNAME AS CustName,
               r.REM_LMOBILE AS MobileNo, r.REM_EMAIL AS Email, NULL AS OTP
        FROM PBC143REM r WHERE r.REM_CODE = dup;
    ELSE
        INSERT INTO PBC143REM (REM_CCODE, REM_FNAME, REM_LNAME, REM_FULLNAME, REM_EMAIL, REM_LMOBILE, REM_NATIONALITY,
                               REM_IDTYPE, REM_IDNO, REM_LANGUAGE, REM_SOURCE, REM_SUBBY, REM_ISVERIFY, REM_STATUS, REM_MADEDT)
        VALUES (CCODE, FName, LName, TRIM(CONCAT_WS(' ', FName, LName)), Email, Mobile, Nationlity,
                Idtype, IdNo, Lang, CAST(source AS CHAR), SubBy, 0, 0, NOW());
        SET newId = LAST_INSERT_ID();
        CALL SP_AMLSCREEN(CCODE, 1, 2, newId);
        SET otp = CAST(FLOOR(100000 + RAND() * 900000) AS CHAR);
        INSERT INTO MOBOTP (OTP_CCODE, OTP_REMCODE, OTP_PURPOSE, OTP_VALUE, OTP_EXPIRY)
        VALUES (CCODE, newId, 'REG', otp, NOW() + INTERVAL IFNULL(OTPLIMIT, 5) MINUTE);
        SELECT CAST(r.REM_CODE AS CHAR) AS custID, '0' AS existCheck, r.REM_SOURCE AS Sources, r.REM_FULLNAME AS CustName,
               r.REM_LMOBILE AS MobileNo, r.REM_EMAIL AS Email, otp AS OTP
        FROM PBC143REM r WHERE r.REM_CODE = newId;
    END IF;
END $$

CREATE PROCEDURE SPMOB_REG_VERIFYOTP(IN REMID INT, IN CCODE INT, IN OTP INT, IN MODEL VARCHAR(300), IN IP VARCHAR(50))
BEGIN
    -- Verifies a self-registration OTP: an unused, unexpired REG OTP of the customer with that
    -- value marks the customer verified and active (Status 1 with the CustomerRegMail data);
    -- anything else gives Status 0.
    DECLARE otpId INT;
    SET otpId = (SELECT o.OTP_ID FROM MOBOTP o
                 WHERE o.OTP_CCODE = CCODE AND o.OTP_REMCODE = REMID AND o.OTP_PURPOSE = 'REG'
                   AND o.OTP_USED = 0 AND o.OTP_EXPIRY >= NOW() AND o.OTP_VALUE = CAST(OTP AS CHAR)
                 ORDER BY o.OTP_ID DESC LIMIT 1);
    IF otpId IS NULL THEN
        SELECT '0' AS Status, NULL AS mobile, NULL AS email, NULL AS subBy, NULL AS CustName;
    ELSE
        UPDATE MOBOTP o SET o.OTP_USED = 1 WHERE o.OTP_ID = otpId;
        UPDATE PBC143REM r SET r.REM_ISVERIFY = 1, r.REM_STATUS = 1, r.REM_MODIDT = NOW() WHERE r.REM_CODE = REMID;
        SELECT '1' AS Status, r.REM_LMOBILE AS mobile, r.REM_EMAIL AS email, r.REM_SUBBY AS subBy, r.REM_FULLNAME AS CustName
        FROM PBC143REM r WHERE r.REM_CODE = REMID;
    END IF;
END $$

CREATE PROCEDURE SPMOB_RESENDOTP_REG(IN CCODE INT, IN CUSTID INT, IN OTPLIMIT INT)
BEGIN
    -- A new REG OTP for a customer still awaiting verification (the older ones are retired);
    -- no rows for an unknown or already verified customer.
    DECLARE otp VARCHAR(10);
    IF EXISTS (SELECT 1 FROM PBC143REM r WHERE r.REM_CCODE = CCODE AND r.REM_CODE = CUSTID AND r.REM_ISVERIFY = 0) THEN
        UPDATE MOBOTP o SET o.OTP_USED = 1
        WHERE o.OTP_CCODE = CCODE AND o.OTP_REMCODE = CUSTID AND o.OTP_PURPOSE = 'REG' AND o.OTP_USED = 0;
        SET otp = CAST(FLOOR(100000 + RAND() * 900000) AS CHAR);
        INSERT INTO MOBOTP (OTP_CCODE, OTP_REMCODE, OTP_PURPOSE, OTP_VALUE, OTP_EXPIRY)
        VALUES (CCODE, CUSTID, 'REG', otp, NOW() + INTERVAL IFNULL(OTPLIMIT, 5) MINUTE);
        SELECT CAST(r.REM_CODE AS CHAR) AS CustomerID, otp AS OTP, r.REM_FULLNAME AS FULLNAME, r.REM_EMAIL AS Email,
               r.REM_LMOBILE AS Mobile
        FROM PBC143REM r WHERE r.REM_CODE = CUSTID;
    END IF;
END $$

-- ---------------------------------------------------------------- e-KYC onboarding

CREATE PROCEDURE SPMOBKYC_CUSTPREREG_V1(IN CCODE INT, IN NAME VARCHAR(300), IN MOB VARCHAR(30), IN CPRNO VARCHAR(50),
    IN DOB VARCHAR(30), IN IPADDRESS VARCHAR(50), IN MUSR_DEVICEUID VARCHAR(200), IN REG_TYPE INT, IN OTPLIMIT INT)
BEGIN
    -- e-KYC pre-registration: refused (STATUS 0, RESPONSEMSG) when a customer already has the ID
    -- number or mobile; otherwise the open pre-registration of that mobile and ID (or a new one)
    -- gets a PREREG OTP, returned with STATUS 1 as CustomerMail data (OTP, FULLNAME, EMail).
    DECLARE preId INT;
    DECLARE otp VARCHAR(10);
    IF EXISTS (SELECT 1 FROM PBC143REM r
               WHERE r.REM_CCODE = CCODE
                 AND ((IFNULL(CPRNO, '') <> '' AND r.REM_IDNO = CPRNO) OR (IFNULL(MOB, '') <> '' AND r.REM_LMOBILE = MOB))) THEN
        SELECT 0 AS STATUS, 'Customer already registered with this ID number or mobile number' AS RESPONSEMSG,
               NULL AS OTP, NULL AS FULLNAME, NULL AS EMail;
    ELSE
        SET preId = (SELECT p.PRE_ID FROM PBC143KYCPRECUST p
                     WHERE p.PRE_CCODE = CCODE AND p.PRE_MOB = MOB AND p.PRE_CPRNO = CPRNO AND p.PRE_REMCODE IS NULL
                     ORDER BY p.PRE_ID DESC LIMIT 1);
        IF preId IS NULL THEN
            INSERT INTO PBC143KYCPRECUST (PRE_CCODE, PRE_NAME, PRE_MOB, PRE_CPRNO, PRE_DOB, PRE_IPADDRESS, PRE_DEVICEUID, PRE_REGTYPE, PRE_MADEDT)
            VALUES (CCODE, NAME, MOB, CPRNO, DOB, IPADDRESS, MUSR_DEVICEUID, REG_TYPE, NOW());
            SET preId = LAST_INSERT_ID();
        ELSE
            UPDATE PBC143KYCPRECUST p
            SET p.PRE_NAME = NAME, p.PRE_DOB = DOB, p.PRE_IPADDRESS = IPADDRESS, p.PRE_DEVICEUID = MUSR_DEVICEUID,
                p.PRE_REGTYPE = REG_TYPE, p.PRE_ISVERIFIED = 0
            WHERE p.PRE_ID = preId;
            UPDATE MOBOTP o SET o.OTP_USED = 1 WHERE o.OTP_PURPOSE = 'PREREG' AND o.OTP_REF = preId AND o.OTP_USED = 0;
        END IF;
        SET otp = CAST(FLOOR(100000 + RAND() * 900000) AS CHAR);
        INSERT INTO MOBOTP (OTP_CCODE, OTP_PURPOSE, OTP_REF, OTP_VALUE, OTP_EXPIRY)
        VALUES (CCODE, 'PREREG', preId, otp, NOW() + INTERVAL IFNULL(OTPLIMIT, 5) MINUTE);
        SELECT 1 AS STATUS, 'OTP has been sent' AS RESPONSEMSG, otp AS OTP, NAME AS FULLNAME, NULL AS EMail;
    END IF;
END $$

CREATE PROCEDURE SPMOBKYC_VERIFIED_NEW(IN CCODE INT, IN MOBNO VARCHAR(30), IN OTP VARCHAR(10), IN ID VARCHAR(50))
BEGIN
    -- Verifies the OTP of the latest open pre-registration of the mobile (and ID number, when
    -- sent): ISVERIFIED 1 and RemCode = the pre-registration id, or ISVERIFIED 0 for a wrong,
    -- used or expired OTP; no rows when there is no such pre-registration.
    DECLARE preId INT;
    DECLARE otpId INT;
    SET preId = (SELECT p.PRE_ID FROM PBC143KYCPRECUST p
                 WHERE (IFNULL(CCODE, 0) = 0 OR p.PRE_CCODE = CCODE) AND p.PRE_MOB = MOBNO
                   AND (IFNULL(ID, '') = '' OR p.PRE_CPRNO = ID) AND p.PRE_REMCODE IS NULL
                 ORDER BY p.PRE_ID DESC LIMIT 1);
    IF preId IS NOT NULL THEN
        SET otpId = (SELECT o.OTP_ID FROM MOBOTP o
                     WHERE o.OTP_PURPOSE = 'PREREG' AND o.OTP_REF = preId AND o.OTP_USED = 0
                       AND o.OTP_EXPIRY >= NOW() AND o.OTP_VALUE = TRIM(OTP)
                     ORDER BY o.OTP_ID DESC LIMIT 1);
        IF otpId IS NULL THEN
            SELECT 0 AS ISVERIFIED, 0 AS RemCode;
        ELSE
            UPDATE MOBOTP o SET o.OTP_USED = 1 WHERE o.OTP_ID = otpId;
            UPDATE PBC143KYCPRECUST p SET p.PRE_ISVERIFIED = 1 WHERE p.PRE_ID = preId;
            SELECT 1 AS ISVERIFIED, preId AS RemCode;
        END IF;
    END IF;
END $$

CREATE PROCEDURE SPMOBKYC_CUSTREGOPR_NEW(IN CCODE INT, IN FNAME VARCHAR(100), IN MIDDLENME VARCHAR(100), IN LASTNME VARCHAR(100),
    IN DOB VARCHAR(30), IN NATIONALITY VARCHAR(20), IN EMAIL VARCHAR(200), IN MOBILENO VARCHAR(30), IN IDTYPE VARCHAR(20),
    IN IDNUMBER VARCHAR(50), IN EXPDATE VARCHAR(30), IN PLACEISSUE VARCHAR(100), IN IDISSUEDATE VARCHAR(30),
    IN GENDER VARCHAR(10), IN ADDRESS VARCHAR(200), IN ZIPCODE VARCHAR(20), IN CNTISSUE VARCHAR(20), IN POB VARCHAR(100),
    IN COB VARCHAR(20), IN SOI INT, IN SERVICE INT, IN OPERATION VARCHAR(20))
BEGIN
    -- e-KYC customer details: needs the verified pre-registration of that mobile and ID number.
    -- Its customer (PBC143REM, awaiting KYC approval) is added, or updated when the details are
    -- sent again; custPreRegID = the customer code, 0 when there is no verified pre-registration
    -- or another customer already has the ID number. Dates: yyyy-MM-dd or dd/MM/yyyy.
    DECLARE preId INT;
    DECLARE remId INT;
    DECLARE dDob DATETIME;
    DECLARE dExp DATETIME;
    DECLARE dIssue DATETIME;
    IF LOWER(TRIM(IFNULL(OPERATION, ''))) <> 'insert' THEN
        SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'SPMOBKYC_CUSTREGOPR_NEW: unknown operation';
    END IF;
    SET dDob = COALESCE(STR_TO_DATE(LEFT(DOB, 10), '%Y-%m-%d'), STR_TO_DATE(LEFT(DOB, 10), '%d/%m/%Y'));
    SET dExp = COALESCE(STR_TO_DATE(LEFT(EXPDATE, 10), '%Y-%m-%d'), STR_TO_DATE(LEFT(EXPDATE, 10), '%d/%m/%Y'));
    SET dIssue = COALESCE(STR_TO_DATE(LEFT(IDISSUEDATE, 10), '%Y-%m-%d'), STR_TO_DATE(LEFT(IDISSUEDATE, 10), '%d/%m/%Y'));
    SET preId = (SELECT p.PRE_ID FROM PBC143KYCPRECUST p
                 WHERE p.PRE_CCODE = CCODE AND p.PRE_MOB = MOBILENO AND p.PRE_CPRNO = IDNUMBER AND p.PRE_ISVERIFIED = 1
                 ORDER BY p.PRE_ID DESC LIMIT 1);
    IF preId IS NULL THEN
        SELECT 0 AS custPreRegID;
    ELSE
        SET remId = (SELECT p.PRE_REMCODE FROM PBC143KYCPRECUST p WHERE p.PRE_ID = preId);
        IF remId IS NULL AND EXISTS (SELECT 1 FROM PBC143REM r WHERE r.REM_CCODE = CCODE AND r.REM_IDNO = IDNUMBER) THEN
            SELECT 0 AS custPreRegID;
        ELSE
            IF remId IS NULL THEN
                INSERT INTO PBC143REM (REM_CCODE, REM_LMOBILE, REM_IDNO, REM_SOURCE, REM_ISVERIFY, REM_STATUS, REM_KYCSTATUS, REM_MADEDT)
                VALUES (CCODE, MOBILENO, IDNUMBER, 'KYC', 1, 0, 0, NOW());
                SET remId = LAST_INSERT_ID();
                UPDATE PBC143KYCPRECUST p SET p.PRE_REMCODE = remId WHERE p.PRE_ID = preId;
            END IF;
            UPDATE PBC143REM r
            SET r.REM_FNAME = FNAME, r.REM_MNAME = MIDDLENME, r.REM_LNAME = LASTNME,
                r.REM_FULLNAME = TRIM(CONCAT_WS(' ', NULLIF(FNAME, ''), NULLIF(MIDDLENME, ''), NULLIF(LASTNME, ''))),
                r.REM_DOB = dDob, r.REM_NATIONALITY = NATIONALITY, r.REM_EMAIL = EMAIL, r.REM_IDTYPE = IDTYPE,
                r.REM_EXPDATE = dExp, r.REM_IDPLACEISSUE = PLACEISSUE, r.REM_IDISSUEDATE = dIssue, r.REM_GENDER = GENDER,
                r.REM_ADDR1 = ADDRESS, r.REM_POSTCODE = ZIPCODE, r.REM_IDISSUECOU = CNTISSUE, r.REM_POB = POB,
                r.REM_COB = COB, r.REM_SOI = SOI, r.REM_SERVICE = SERVICE, r.REM_MODIDT = NOW()
            WHERE r.REM_CODE = remId;
            CALL SP_AMLSCREEN(CCODE, 1, 2, remId);
            SELECT remId AS custPreRegID;
        END IF;
    END IF;
END $$

CREATE PROCEDURE SPMOBKYC_VIDEOUPOPR_NEW(IN CCODE INT, IN NAME VARCHAR(300), IN REMCODE INT, IN OPERATION VARCHAR(20))
BEGIN
    -- Records the KYC video's name for the customer (a new upload replaces the old one);
    -- custPreRegID = the customer code, no rows for an unknown customer.
    IF EXISTS (SELECT 1 FROM PBC143REM r WHERE r.REM_CCODE = CCODE AND r.REM_CODE = REMCODE) THEN
        DELETE d FROM PBC143KYCDOCU d WHERE d.KDOC_REMCODE = REMCODE AND d.KDOC_TYPE = 'VIDEO' AND d.KDOC_REKYC IS NULL;
        INSERT INTO PBC143KYCDOCU (KDOC_CCODE, KDOC_REMCODE, KDOC_TYPE, KDOC_NAME, KDOC_MADEDT)
        VALUES (CCODE, REMCODE, 'VIDEO', NAME, NOW());
        SELECT REMCODE AS custPreRegID;
    END IF;
END $$

CREATE PROCEDURE SPMOBKYC_DOCUPOPRIMG_V1(IN CCODE INT, IN DOCBACKIMAGE VARCHAR(300), IN DOCFRONTIMAGE VARCHAR(300),
    IN SELFEEIMAGE VARCHAR(300), IN REMCODE INT)
BEGIN
    -- Records the ID document's front and back and the selfie for the customer (each sent name
    -- replaces the old one of its kind); custPreRegID = the customer code, no rows for an unknown
    -- customer.
    IF EXISTS (SELECT 1 FROM PBC143REM r WHERE r.REM_CCODE = CCODE AND r.REM_CODE = REMCODE) THEN
        DELETE d FROM PBC143KYCDOCU d
        WHERE d.KDOC_REMCODE = REMCODE AND d.KDOC_REKYC IS NULL
          AND ((d.KDOC_TYPE = 'FRONT' AND IFNULL(DOCFRONTIMAGE, '') <> '')
            OR (d.KDOC_TYPE = 'BACK' AND IFNULL(DOCBACKIMAGE, '') <> '')
            OR (d.KDOC_TYPE = 'SELFIE' AND IFNULL(SELFEEIMAGE, '') <> ''));
        INSERT INTO PBC143KYCDOCU (KDOC_CCODE, KDOC_REMCODE, KDOC_TYPE, KDOC_NAME, KDOC_MADEDT)
        SELECT CCODE, REMCODE, x.t, x.n, NOW()
        FROM (SELECT 'FRONT' AS t, DOCFRONTIMAGE AS n UNION ALL SELECT 'BACK', DOCBACKIMAGE UNION ALL SELECT 'SELFIE', SELFEEIMAGE) x
        WHERE IFNULL(x.n, '') <> '';
        SELECT REMCODE AS custPreRegID;
    END IF;
END $$

CREATE PROCEDURE SPMOBKYC_CUSTPROCESS_V1(IN CCODE INT, IN MOB VARCHAR(30), IN IDNO VARCHAR(50), IN REMCODE BIGINT,
    IN PASSWORD VARCHAR(100), IN DEVICEID VARCHAR(200), IN REGSTATUS INT, IN USERID VARCHAR(100))
BEGIN
    -- Submits the e-KYC application of the customer with that code, mobile and ID number: its
    -- mobile user (MOBUSR: user name USERID, or the mobile when none, password, device) is made,
    -- inactive until the back office approves, and REM_KYCSTATUS becomes 1. Status: 1 submitted,
    -- 2 already submitted, 3 the user name belongs to another customer, 0 no such customer.
    DECLARE uname VARCHAR(100) DEFAULT COALESCE(NULLIF(TRIM(USERID), ''), MOB);
    IF NOT EXISTS (SELECT 1 FROM PBC143REM r
                   WHERE r.REM_CCODE = CCODE AND r.REM_CODE = REMCODE AND r.REM_LMOBILE = MOB AND r.REM_IDNO = IDNO) THEN
        SELECT 0 AS Status, 0 AS RemCode;
    ELSEIF EXISTS (SELECT 1 FROM PBC143REM r WHERE r.REM_CODE = REMCODE AND r.REM_KYCSTATUS = 1) THEN
        SELECT 2 AS Status, REMCODE AS RemCode;
    ELSEIF EXISTS (SELECT 1 FROM MOBUSR u WHERE u.MUSR_CCODE = CCODE AND u.MUSR_USERNAME = uname AND u.MUSR_REMCODE <> REMCODE) THEN
        SELECT 3 AS Status, REMCODE AS RemCode;
    ELSE
        INSERT INTO MOBUSR (MUSR_CCODE, MUSR_REMCODE, MUSR_USERNAME, MUSR_PASSWORD, MUSR_DEVICEUID, MUSR_MOBILE, MUSR_STATUS)
        VALUES (CCODE, REMCODE, uname, PASSWORD, DEVICEID, MOB, 0)
        ON DUPLICATE KEY UPDATE MUSR_USERNAME = uname, MUSR_PASSWORD = PASSWORD, MUSR_DEVICEUID = DEVICEID, MUSR_MOBILE = MOB;
        UPDATE PBC143REM r SET r.REM_KYCSTATUS = 1, r.REM_MODIDT = NOW() WHERE r.REM_CODE = REMCODE;
        SELECT 1 AS Status, REMCODE AS RemCode;
    END IF;
END $$

CREATE PROCEDURE SPMOBKYC_IDMISSIONLOG(IN KYCIDMISSION_CPRNO VARCHAR(50), IN KYCIDMISSION_MOBILENO VARCHAR(30),
    IN KYCIDMISSION_RESPONSE VARCHAR(4000), IN KYCREG_SOURCE INT, IN KYCIDMISSION_NAME VARCHAR(300), OUT Newno INT)
BEGIN
    -- Logs one response of the ID-verification kit; Newno = the new log id.
    INSERT INTO KYCIDMISSION (KYCIDMISSION_CPRNO, KYCIDMISSION_MOBILENO, KYCIDMISSION_RESPONSE, KYCREG_SOURCE, KYCIDMISSION_NAME, KYCIDMISSION_MADEDT)
    VALUES (KYCIDMISSION_CPRNO, KYCIDMISSION_MOBILENO, KYCIDMISSION_RESPONSE, KYCREG_SOURCE, KYCIDMISSION_NAME, NOW());
    SET Newno = LAST_INSERT_ID();
END $$

CREATE PROCEDURE SP_CUST_KYCREGN(IN CCODE INT, IN PREREGNCODE VARCHAR(50), IN CUSTNAME VARCHAR(300), IN CUSTMOBNO VARCHAR(30),
    IN IDNO VARCHAR(50), IN ADDR_PROOF_TYPE INT, IN ADDR_PROOF_NAME VARCHAR(300), IN DOC_FRONTNAME VARCHAR(300),
    IN DOC_BACKNAME VARCHAR(300), IN KYCSTATUS INT)
BEGIN
    -- Offline KYC registration: custPreRegID = the new request's id, or 0 when a request for the
    -- same ID number is still pending.
    IF EXISTS (SELECT 1 FROM PBC143REM_OFFLINE_KYC k WHERE k.OKYC_CCODE = CCODE AND k.OKYC_IDNO = IDNO AND k.OKYC_STATUS = 1) THEN
        SELECT 0 AS custPreRegID;
    ELSE
        INSERT INTO PBC143REM_OFFLINE_KYC (OKYC_CCODE, OKYC_PREREGNCODE, OKYC_CUSTNAME, OKYC_CUSTMOBNO, OKYC_IDNO, OKYC_ADDRPRFTYPE,
                                           OKYC_ADDRPRFNAME, OKYC_DOCFRONT, OKYC_DOCBACK, OKYC_STATUS, OKYC_MADEDT)
        VALUES (CCODE, PREREGNCODE, CUSTNAME, CUSTMOBNO, IDNO, ADDR_PROOF_TYPE, ADDR_PROOF_NAME, DOC_FRONTNAME, DOC_BACKNAME,
                IFNULL(KYCSTATUS, 1), NOW());
        SELECT LAST_INSERT_ID() AS custPreRegID;
    END IF;
END $$

-- ---------------------------------------------------------------- KYC and profile maintenance

CREATE PROCEDURE SPMOBREKYC_DOCUPOPR(IN CCODE INT, IN xmlStringDocDetails LONGTEXT, IN IDNO VARCHAR(50), IN MOBNO VARCHAR(30),
    IN IDEXPIRY DATETIME, IN REMARK VARCHAR(500), IN FCM VARCHAR(500))
BEGIN
    -- ID renewal of the customer with that ID number and mobile: a pending PBC143REKYC request
    -- with the sent documents (XML rows dtDetails CustIIDDoc, CustDocType) in PBC143KYCDOCU;
    -- custPreRegID = the request id, 0 when one is already pending; no rows for an unknown customer.
    DECLARE remId INT;
    DECLARE reqId INT;
    DECLARE n INT;
    DECLARE i INT DEFAULT 1;
    SET remId = (SELECT r.REM_CODE FROM PBC143REM r
                 WHERE r.REM_CCODE = CCODE AND r.REM_IDNO = IDNO AND r.REM_LMOBILE = MOBNO ORDER BY r.REM_CODE LIMIT 1);
    IF remId IS NOT NULL THEN
        IF EXISTS (SELECT 1 FROM PBC143REKYC k WHERE k.RKYC_REMCODE = remId AND k.RKYC_STATUS = 1) THEN
            SELECT 0 AS custPreRegID;
        ELSE
            INSERT INTO PBC143REKYC (RKYC_CCODE, RKYC_REMCODE, RKYC_IDNO, RKYC_MOBNO, RKYC_IDEXPIRY, RKYC_REMARK, RKYC_FCM, RKYC_STATUS, RKYC_MADEDT)
            VALUES (CCODE, remId, IDNO, MOBNO, IDEXPIRY, REMARK, FCM, 1, NOW());
            SET reqId = LAST_INSERT_ID();
            SET n = IFNULL(CAST(ExtractValue(IFNULL(xmlStringDocDetails, ''), 'count(//dtDetails)') AS UNSIGNED), 0);
            WHILE i <= n DO
                INSERT INTO PBC143KYCDOCU (KDOC_CCODE, KDOC_REMCODE, KDOC_TYPE, KDOC_NAME, KDOC_REKYC, KDOC_MADEDT)
                VALUES (CCODE, remId, ExtractValue(xmlStringDocDetails, CONCAT('//dtDetails[', i, ']/@CustDocType')),
                        ExtractValue(xmlStringDocDetails, CONCAT('//dtDetails[', i, ']/@CustIIDDoc')), reqId, NOW());
                SET i = i + 1;
            END WHILE;
            SELECT reqId AS custPreRegID;
        END IF;
    END IF;
END $$

CREATE PROCEDURE SPMOB_UPDATEREMITTERDETAILS(IN REMID INT, IN CCODE INT, IN CUSTFNAME VARCHAR(100), IN CUSTMNAME VARCHAR(100),
    IN CUSTLNAME VARCHAR(100), IN MOBILE VARCHAR(30), IN EMAIL VARCHAR(200))
BEGIN
    -- Profile edit: the customer's names, mobile and e-mail (a NULL or empty value, or mobile 0,
    -- keeps the old one; so does a mobile that differs from it only by leading zeros, as the app
    -- sends it as a number); the mobile user's mobile follows. Status 1 done, 0 no such customer.
    IF NOT EXISTS (SELECT 1 FROM PBC143REM r WHERE r.REM_CCODE = CCODE AND r.REM_CODE = REMID) THEN
        SELECT 0 AS Status;
    ELSE
        UPDATE PBC143REM r
        SET r.REM_FNAME = COALESCE(NULLIF(CUSTFNAME, ''), r.REM_FNAME),
            r.REM_MNAME = COALESCE(CUSTMNAME, r.REM_MNAME),
            r.REM_LNAME = COALESCE(NULLIF(CUSTLNAME, ''), r.REM_LNAME),
            r.REM_LMOBILE = IF(IFNULL(TRIM(LEADING '0' FROM MOBILE), '') IN ('', TRIM(LEADING '0' FROM r.REM_LMOBILE)),
                               r.REM_LMOBILE, MOBILE),
            r.REM_EMAIL = COALESCE(NULLIF(EMAIL, ''), r.REM_EMAIL),
            r.REM_MODIDT = NOW()
        WHERE r.REM_CODE = REMID;
        UPDATE PBC143REM r
        SET r.REM_FULLNAME = TRIM(CONCAT_WS(' ', NULLIF(r.REM_FNAME, ''), NULLIF(r.REM_MNAME, ''), NULLIF(r.REM_LNAME, '')))
        WHERE r.REM_CODE = REMID;
        UPDATE MOBUSR u JOIN PBC143REM r ON r.REM_CCODE = u.MUSR_CCODE AND r.REM_CODE = u.MUSR_REMCODE
        SET u.MUSR_MOBILE = r.REM_LMOBILE
        WHERE u.MUSR_CCODE = CCODE AND u.MUSR_REMCODE = REMID;
        SELECT 1 AS Status;
    END IF;
END $$

CREATE PROCEDURE SPMOB_TXNLTIMGUPOPR_V2(IN CCODE INT, IN REMCOE BIGINT, IN IMGPHOTOID VARCHAR(300), IN IMGADDRID VARCHAR(300),
    IN IMGSOFUNDID VARCHAR(300), IN IMGPRMYKEY VARCHAR(100))
BEGIN
    -- Records the documents sent to raise the customer's transaction limit (pending review);
    -- REMCODE = the customer code, no rows for an unknown customer.
    IF EXISTS (SELECT 1 FROM PBC143REM r WHERE r.REM_CCODE = CCODE AND r.REM_CODE = REMCOE) THEN
        INSERT INTO PBC143TXNLT_IMG (TLI_CCODE, TLI_REMCODE, TLI_PHOTOID, TLI_ADDRID, TLI_SOFUNDID, TLI_PRMYKEY, TLI_STATUS, TLI_MADEDT)
        VALUES (CCODE, REMCOE, IMGPHOTOID, IMGADDRID, IMGSOFUNDID, IMGPRMYKEY, 1, NOW());
        SELECT REMCOE AS REMCODE;
    END IF;
END $$

DELIMITER ;
