-- Procedures called by src/Commonclasses/LoginCls.cs (back-office staff login, OTP verify and
-- resend, password reset and recovery). Tables: PBC106UM (staff users: UM_EMP = PBC105EM.EM_NO),
-- PBC105EM (employees: e-mail, mobile, branch EM_CEN), PBC104EN (branches), MOBOTP (the OTPs,
-- OTP_PURPOSE 'BOEMP', OTP_REF = the employee number). Only active users (UM_STATUS 1) log in;
-- passwords compare case-sensitively.
DELIMITER $$

CREATE PROCEDURE SP_LOGFAIL(IN CCODE INT, IN LF_TYPE INT, IN LF_USER VARCHAR(100), IN LF_BRANCH VARCHAR(50))
BEGIN
    -- A refused log-in, for the failed-login report (Report.LOGINFAILEDREPORT): LF_TYPE 1 back-office
    -- user, 2 online/mobile customer; the name or customer tried; the branch. Called by the log-in procedures.
    INSERT INTO PBC106LOGFAIL (LF_CCODE, LF_TYPE, LF_USER, LF_BRANCH, LF_DATE) VALUES (CCODE, LF_TYPE, LF_USER, LF_BRANCH, NOW());
END $$

CREATE PROCEDURE SPBACKOFF_PBC106UMUserAuthentication(IN CCODE BIGINT, IN UserName VARCHAR(100), IN Password VARCHAR(100),
    IN Branch VARCHAR(50))
BEGIN
    -- Login: one row (the user, its employee and the branch chosen, with a fresh OTP valid for
    -- 5 minutes that the screen sends to the user) when the name and password match an active
    -- user; no row for a wrong name or password.
    DECLARE emp INT DEFAULT NULL;
    DECLARE otp INT;
    SELECT u.UM_EMP INTO emp FROM PBC106UM u
    WHERE u.UM_CCODE = CCODE AND u.UM_NAME = UserName AND BINARY u.UM_PWD = BINARY Password AND u.UM_STATUS = 1
    LIMIT 1;
    IF emp IS NOT NULL THEN
        SET otp = FLOOR(100000 + RAND() * 900000);
        UPDATE MOBOTP o SET o.OTP_USED = 1
        WHERE o.OTP_CCODE = CCODE AND o.OTP_PURPOSE = 'BOEMP' AND o.OTP_REF = emp AND o.OTP_USED = 0;
        INSERT INTO MOBOTP (OTP_CCODE, OTP_PURPOSE, OTP_REF, OTP_VALUE, OTP_EXPIRY)
        VALUES (CCODE, 'BOEMP', emp, otp, NOW() + INTERVAL 5 MINUTE);
    ELSE
        CALL SP_LOGFAIL(CCODE, 1, UserName, Branch);
    END IF;
    SELECT u.UM_CCODE, u.UM_EMP, u.UM_NAME, u.UM_STATUS, u.UM_PCHFLG, u.UM_CASHSTAT, u.UM_LASTLOGIN,
           m.EM_CODE, m.EM_FNME, m.EM_LNME, m.EM_EMAIL, m.EM_MOB, m.EM_CEN,
           Branch AS BRANCH, e.EN_NAME, otp AS OTP
    FROM PBC106UM u
    LEFT JOIN PBC105EM m ON m.EM_CCODE = u.UM_CCODE AND m.EM_NO = u.UM_EMP
    LEFT JOIN PBC104EN e ON e.EN_CCODE = u.UM_CCODE AND (CAST(e.EN_CODE AS CHAR) = Branch OR e.EN_BRCODE = Branch)
    WHERE emp IS NOT NULL AND u.UM_CCODE = CCODE AND u.UM_EMP = emp
    LIMIT 1;
END $$

CREATE PROCEDURE SPBACKOFF_VERIFYOTP(IN EMPID INT, IN CCODE INT, IN OTP INT)
BEGIN
    -- OTP check: when OTP is the employee's latest unused, unexpired one it is used up, the
    -- login time recorded and the user row returned; otherwise no row.
    DECLARE id INT DEFAULT NULL;
    SELECT o.OTP_ID INTO id FROM MOBOTP o
    WHERE o.OTP_CCODE = CCODE AND o.OTP_PURPOSE = 'BOEMP' AND o.OTP_REF = EMPID AND o.OTP_USED = 0
      AND o.OTP_EXPIRY >= NOW() AND o.OTP_VALUE = CAST(OTP AS CHAR)
    ORDER BY o.OTP_ID DESC LIMIT 1;
    IF id IS NOT NULL THEN
        UPDATE MOBOTP o SET o.OTP_USED = 1 WHERE o.OTP_ID = id;
        UPDATE PBC106UM u SET u.UM_LASTLOGIN = NOW() WHERE u.UM_CCODE = CCODE AND u.UM_EMP = EMPID;
    END IF;
    SELECT u.UM_CCODE, u.UM_EMP, u.UM_NAME, u.UM_STATUS, u.UM_PCHFLG, m.EM_FNME, m.EM_LNME, m.EM_EMAIL, m.EM_CEN
    FROM PBC106UM u
    LEFT JOIN PBC105EM m ON m.EM_CCODE = u.UM_CCODE AND m.EM_NO = u.UM_EMP
    WHERE id IS NOT NULL AND u.UM_CCODE = CCODE AND u.UM_EMP = EMPID;
END $$

CREATE PROCEDURE SPBACKOFF_RESENDOTP(IN UM_EMP INT, IN CCODE INT, IN OTPLIMIT INT, IN Branch VARCHAR(50))
BEGIN
    -- New OTP for an active user, valid OTPLIMIT minutes (5 when not given); earlier ones are
    -- used up. Returns the OTP with the user's e-mail and mobile; no row for an unknown user.
    DECLARE otp INT DEFAULT NULL;
    IF EXISTS (SELECT 1 FROM PBC106UM u WHERE u.UM_CCODE = CCODE AND u.UM_EMP = UM_EMP AND u.UM_STATUS = 1) THEN
        SET otp = FLOOR(100000 + RAND() * 900000);
        UPDATE MOBOTP o SET o.OTP_USED = 1
        WHERE o.OTP_CCODE = CCODE AND o.OTP_PURPOSE = 'BOEMP' AND o.OTP_REF = UM_EMP AND o.OTP_USED = 0;
        INSERT INTO MOBOTP (OTP_CCODE, OTP_PURPOSE, OTP_REF, OTP_VALUE, OTP_EXPIRY)
        VALUES (CCODE, 'BOEMP', UM_EMP, otp, NOW() + INTERVAL IF(IFNULL(OTPLIMIT, 0) > 0, OTPLIMIT, 5) MINUTE);
    END IF;
    SELECT u.UM_CCODE, u.UM_EMP, u.UM_NAME, m.EM_FNME, m.EM_EMAIL, m.EM_MOB, Branch AS BRANCH, otp AS OTP
    FROM PBC106UM u
    LEFT JOIN PBC105EM m ON m.EM_CCODE = u.UM_CCODE AND m.EM_NO = u.UM_EMP
    WHERE otp IS NOT NULL AND u.UM_CCODE = CCODE AND u.UM_EMP = UM_EMP;
END $$

CREATE PROCEDURE SPBACKOFF_LOGINFETCH(IN CCODE BIGINT, IN UID VARCHAR(100), IN ENCODE INT)
BEGIN
    -- The session details of a user in a branch: user, employee and the branch ENCODE.
    SELECT u.UM_CCODE, u.UM_EMP, u.UM_NAME, u.UM_STATUS, u.UM_PCHFLG, u.UM_CASHSTAT, u.UM_ISPRESEN, u.UM_OUTACC,
           u.UM_LASTLOGIN, m.EM_CODE, m.EM_FNME, m.EM_MNME, m.EM_LNME, m.EM_EMAIL, m.EM_MOB, m.EM_CEN,
           e.EN_CODE, e.EN_NAME, e.EN_BRCODE
    FROM PBC106UM u
    LEFT JOIN PBC105EM m ON m.EM_CCODE = u.UM_CCODE AND m.EM_NO = u.UM_EMP
    LEFT JOIN PBC104EN e ON e.EN_CCODE = u.UM_CCODE AND e.EN_CODE = ENCODE
    WHERE u.UM_CCODE = CCODE AND u.UM_NAME = UID;
END $$

CREATE PROCEDURE SP_CHECKUSER(IN CCODE BIGINT, IN USER VARCHAR(100))
BEGIN
    -- The user of that name (with its employee's e-mail and mobile), for password recovery.
    SELECT u.UM_CCODE, u.UM_EMP, u.UM_NAME, u.UM_STATUS, m.EM_FNME, m.EM_EMAIL, m.EM_MOB
    FROM PBC106UM u
    LEFT JOIN PBC105EM m ON m.EM_CCODE = u.UM_CCODE AND m.EM_NO = u.UM_EMP
    WHERE u.UM_CCODE = CCODE AND u.UM_NAME = USER;
END $$

CREATE PROCEDURE SPBACKOFF_RESETPWD(IN UM_NAME VARCHAR(100), IN UM_PWD VARCHAR(100), IN UM_CCODE INT)
BEGIN
    -- Password reset of the user of that name; rows affected = 1 when it exists.
    UPDATE PBC106UM u SET u.UM_PWD = UM_PWD, u.UM_PCHFLG = 0, u.UM_MODIDT = NOW()
    WHERE u.UM_CCODE = UM_CCODE AND u.UM_NAME = UM_NAME;
END $$

CREATE PROCEDURE PBC105EM_GETPASSWORDEMAIL(IN CCODE BIGINT, IN EMP_CODE INT)
BEGIN
    -- Password recovery: the user name, password and e-mail of employee EMP_CODE.
    SELECT u.UM_NAME, u.UM_PWD, m.EM_EMAIL, m.EM_FNME, m.EM_MOB
    FROM PBC106UM u
    JOIN PBC105EM m ON m.EM_CCODE = u.UM_CCODE AND m.EM_NO = u.UM_EMP
    WHERE u.UM_CCODE = CCODE AND u.UM_EMP = EMP_CODE;
END $$

DELIMITER ;
