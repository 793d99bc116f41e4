-- Mobile_TORNENO_DAL: app version and terms, school fees, loyalty and refer-a-friend,
-- notifications and push token, contact us, live chat, branch locator.
-- Tables: PBC143MOBVER (latest build per platform), PBC143MOBTC (terms), MOBNOTIF, MOBUSR (push
-- token), PBC143CONTACTUS, PBC103CP (the company's contact text), PBC143LIVECHAT, PBC104EN
-- (branches), PBC485LPCMPY (loyalty partners), PBC485LPCUST (points history), PBC485LPREFER
-- (referrals), and the school-fee tables shared with SchoolCLS: PBC958SCHOOL, PBC956SCF +
-- PBC956SCFD (fee rows; a fee type starting with M is monthly, with A annual), PBC959CHD
-- (students), PBC961STUD + PBC961STUDD (payments).

DELIMITER $$

-- App version: URL of the latest build for the platform PVER, Status '0' when BVER is that build,
-- '1' when a newer one is there. No row for an unknown platform.
CREATE PROCEDURE SPMOB_GETBUILDVER(IN CCODE VARCHAR(20), IN BVER VARCHAR(50), IN PVER VARCHAR(50))
BEGIN
    SELECT v.VER_URL AS URL, IF(v.VER_BUILD = IFNULL(BVER, ''), '0', '1') AS Status
      FROM PBC143MOBVER v
     WHERE v.VER_CCODE = CCODE AND v.VER_PLATFORM = PVER;
END $$

-- Terms and conditions: set 1 the notices, set 2 the policies (Content, Languages) of the screen
-- TYPE in language LANG (NULL or empty = all).
CREATE PROCEDURE SPMOB_GETTERMCON(IN CCODE INT, IN TYPE VARCHAR(20), IN LANG VARCHAR(20))
BEGIN
    SELECT t.TC_CONTENT AS Content, t.TC_LANG AS Languages FROM PBC143MOBTC t
     WHERE t.TC_CCODE = CCODE AND t.TC_KIND = 1 AND (IFNULL(TYPE, '') = '' OR t.TC_TYPE = TYPE)
       AND (IFNULL(LANG, '') = '' OR t.TC_LANG = LANG)
     ORDER BY t.TC_SORT, t.TC_ID;
    SELECT t.TC_CONTENT AS Content, t.TC_LANG AS Languages FROM PBC143MOBTC t
     WHERE t.TC_CCODE = CCODE AND t.TC_KIND = 2 AND (IFNULL(TYPE, '') = '' OR t.TC_TYPE = TYPE)
       AND (IFNULL(LANG, '') = '' OR t.TC_LANG = LANG)
     ORDER BY t.TC_SORT, t.TC_ID;
END $$

-- A customer's notifications for app source SRC, newest first, with the count of unread ones.
CREATE PROCEDURE SPMOB_GETNOTIFICATION_NEW(IN CCODE VARCHAR(20), IN CUSTID VARCHAR(20), IN SRC INT)
BEGIN
    SELECT CAST(n.NOT_SLNO AS CHAR) AS slno, CAST(n.NOT_ISREAD AS CHAR) AS isRead,
           DATE_FORMAT(n.NOT_MADEDT, '%d/%m/%Y') AS createdON, DATE_FORMAT(n.NOT_MADEDT, '%H:%i') AS createdTime,
           n.NOT_MSGTYPE AS msgType, n.NOT_MSG AS msg,
           CAST((SELECT COUNT(*) FROM MOBNOTIF u WHERE u.NOT_CCODE = n.NOT_CCODE AND u.NOT_REMCODE = n.NOT_REMCODE
                   AND u.NOT_ISREAD = 0 AND (u.NOT_SRC IS NULL OR u.NOT_SRC = SRC)) AS CHAR) AS NotificationCount,
           CAST(ROW_NUMBER() OVER (ORDER BY n.NOT_MADEDT DESC, n.NOT_SLNO DESC) AS CHAR) AS SortOrder
      FROM MOBNOTIF n
     WHERE n.NOT_CCODE = CCODE AND n.NOT_REMCODE = CUSTID AND (n.NOT_SRC IS NULL OR n.NOT_SRC = SRC)
     ORDER BY n.NOT_MADEDT DESC, n.NOT_SLNO DESC;
END $$

-- Marks the customer's notification NOTID read, then returns the list as SPMOB_GETNOTIFICATION_NEW.
CREATE PROCEDURE SPMOB_GETNOTIFICATION_READ_NEW(IN CCODE VARCHAR(20), IN CUSTID VARCHAR(20), IN NOTID VARCHAR(20), IN SRC INT)
BEGIN
    UPDATE MOBNOTIF n SET n.NOT_ISREAD = 1
     WHERE n.NOT_CCODE = CCODE AND n.NOT_REMCODE = CUSTID AND n.NOT_SLNO = NOTID;
    CALL SPMOB_GETNOTIFICATION_NEW(CCODE, CUSTID, SRC);
END $$

-- Push token: stores FCM on the customer's mobile user; STATUS '1' when there is one, else '0'.
CREATE PROCEDURE SPMOB_FCMOPR(IN CCODE INT, IN REMCODE INT, IN FCM VARCHAR(500))
BEGIN
    UPDATE MOBUSR u SET u.MUSR_FCMCODE = FCM WHERE u.MUSR_CCODE = CCODE AND u.MUSR_REMCODE = REMCODE;
    SELECT IF(EXISTS (SELECT 1 FROM MOBUSR u WHERE u.MUSR_CCODE = CCODE AND u.MUSR_REMCODE = REMCODE), '1', '0') AS STATUS;
END $$

-- Contact us: stores the message; Newno = its number.
CREATE PROCEDURE SPMOB_ADDCONTACTUS(IN CCODE INT, IN Name VARCHAR(200), IN Mobile VARCHAR(30), IN Email VARCHAR(200),
    IN DeviceId VARCHAR(200), IN RType VARCHAR(50), IN Descp VARCHAR(2000), OUT Newno INT)
BEGIN
    INSERT INTO PBC143CONTACTUS (CU_CCODE, CU_NAME, CU_MOBILE, CU_EMAIL, CU_DEVICEID, CU_RTYPE, CU_DESCP, CU_MADEDT)
    VALUES (CCODE, Name, Mobile, Email, DeviceId, RType, Descp, NOW());
    SET Newno = LAST_INSERT_ID();
END $$

-- The company's contact text and phone (profile of company 100, the app's company).
CREATE PROCEDURE SPMOB_CONTACTUS()
BEGIN
    SELECT c.CP_CONTACT1 AS conatctus, c.CP_PHONE AS ContactUSMob
      FROM PBC103CP c WHERE c.CP_CCODE = 100 ORDER BY c.CP_CODE LIMIT 1;
END $$

-- Live chat: stores a non-empty message of a known customer, then returns the customer's chat.
CREATE PROCEDURE SPMOB_LIVECHAT(IN LIVEREMCODE VARCHAR(50), IN LIVEMSG VARCHAR(2000), IN LIVEMADEBY VARCHAR(50),
    IN LIVECCODE VARCHAR(20))
BEGIN
    IF IFNULL(LIVEMSG, '') <> '' THEN
        INSERT INTO PBC143LIVECHAT (LIVE_CCODE, LIVE_REMCODE, LIVE_MSG, LIVE_SPECIFY, LIVE_MADEBY, LIVE_MADEDT)
        SELECT r.REM_CCODE, r.REM_CODE, LIVEMSG, 'C', LIVEMADEBY, NOW() FROM PBC143REM r
         WHERE CAST(r.REM_CODE AS CHAR) = LIVEREMCODE AND (IFNULL(LIVECCODE, '') = '' OR CAST(r.REM_CCODE AS CHAR) = LIVECCODE);
    END IF;
    SELECT CAST(l.LIVE_REFNO AS CHAR) AS Refno, COALESCE(r.REM_FULLNAME, CONCAT_WS(' ', r.REM_FNAME, r.REM_LNAME)) AS Customer,
           l.LIVE_MSG AS CustMsg, DATE_FORMAT(l.LIVE_MADEDT, '%d/%m/%Y %H:%i') AS chatDate, l.LIVE_SPECIFY AS Specify
      FROM PBC143LIVECHAT l LEFT JOIN PBC143REM r ON r.REM_CODE = l.LIVE_REMCODE
     WHERE CAST(l.LIVE_REMCODE AS CHAR) = LIVEREMCODE AND (IFNULL(LIVECCODE, '') = '' OR CAST(l.LIVE_CCODE AS CHAR) = LIVECCODE)
     ORDER BY l.LIVE_REFNO;
END $$

-- Branch locator: the company's branches (PBC104EN).
CREATE PROCEDURE SPMOB_BRANCHLOCATOR(IN CCODE INT)
BEGIN
    SELECT CAST(e.EN_CODE AS CHAR) AS CODE, e.EN_NAME AS BRNAME, CONCAT_WS(', ', e.EN_ADD1, e.EN_ADD2, e.EN_ADD3) AS BRADDR
      FROM PBC104EN e WHERE e.EN_CCODE = CCODE ORDER BY e.EN_NAME;
END $$

-- Loyalty partners of the company that are active.
CREATE PROCEDURE SPMOB_GETLPCMPY(IN LP_CCODE INT)
BEGIN
    SELECT CAST(l.LP_ID AS CHAR) AS LPID, l.LP_IMGPATH AS ImgPath, l.LP_CODE AS LPCode, l.LP_LATI AS Lati,
           l.LP_LONGTI AS Longti, l.LP_NAME AS LpCmpyName, l.LP_ADDR AS LpCmpyAddr, l.LP_DESCP AS LPDescp,
           l.LP_VALIDITY AS Vaildality, l.LP_LOCATION AS Location, l.LP_HTML AS HtmlDetails, l.LP_URLS AS URLs,
           CAST(l.LP_STATUS AS CHAR) AS statusvalue
      FROM PBC485LPCMPY l WHERE l.LP_CCODE = LP_CCODE AND l.LP_STATUS = 1 ORDER BY l.LP_NAME;
END $$

-- A customer's loyalty points history, newest first.
CREATE PROCEDURE SPMOB_LPHISTORYLIST(IN CUSTID VARCHAR(20), IN CCODE INT)
BEGIN
    SELECT CAST(h.LPC_CODE AS CHAR) AS code, CAST(h.LPC_REMCODE AS CHAR) AS customerID, h.LPC_SRC AS txtSrc,
           CAST(h.LPC_TXNREF AS CHAR) AS txnRefNo, CAST(h.LPC_COLLPTS AS CHAR) AS collPts, CAST(h.LPC_COLLAMT AS CHAR) AS collAmt,
           CAST(h.LPC_REDEMPTS AS CHAR) AS redemPts, CAST(h.LPC_REDEMAMT AS CHAR) AS redemAmt, p.LP_NAME AS lpName,
           DATE_FORMAT(h.LPC_DATE, '%d/%m/%Y') AS txnDate, CAST(h.LPC_STATUS AS CHAR) AS statsvalue,
           CAST(h.LPC_MERCHANTID AS CHAR) AS merchantid, p.LP_CODE AS lpcode, h.LPC_SCANIMG AS scannerimg
      FROM PBC485LPCUST h LEFT JOIN PBC485LPCMPY p ON p.LP_ID = h.LPC_LPID
     WHERE h.LPC_CCODE = CCODE AND CAST(h.LPC_REMCODE AS CHAR) = CUSTID
     ORDER BY h.LPC_DATE DESC, h.LPC_CODE DESC;
END $$

-- Promotion (referral) code: Flag '1' when UID is the code of another customer of the company.
CREATE PROCEDURE SPMOB_VERIFY_REFERFRIENDLOYALITY(IN UID VARCHAR(50), IN CCODE VARCHAR(20), IN CustID VARCHAR(20))
BEGIN
    SELECT IF(EXISTS (SELECT 1 FROM PBC143REM r WHERE CAST(r.REM_CCODE AS CHAR) = CCODE AND CAST(r.REM_CODE AS CHAR) = UID
                        AND CAST(r.REM_CODE AS CHAR) <> IFNULL(CustID, '')), '1', '0') AS Flag;
END $$

-- Refer a friend: customer CUSTID invites mobile MOBILE. Newno = the referral's number; 0 when the
-- customer is unknown, the mobile is empty or already invited.
CREATE PROCEDURE SPMOB_INSERTPROMOTION(IN CCODE INT, IN CUSTID VARCHAR(20), IN MOBILE VARCHAR(30), IN DEVICEUID VARCHAR(200),
    IN DESCR VARCHAR(500), OUT Newno INT)
BEGIN
    SET Newno = 0;
    IF IFNULL(MOBILE, '') <> ''
       AND EXISTS (SELECT 1 FROM PBC143REM r WHERE r.REM_CCODE = CCODE AND CAST(r.REM_CODE AS CHAR) = CUSTID)
       AND NOT EXISTS (SELECT 1 FROM PBC485LPREFER f WHERE f.REF_CCODE = CCODE AND f.REF_MOBILE = MOBILE) THEN
        INSERT INTO PBC485LPREFER (REF_CCODE, REF_CUSTID, REF_MOBILE, REF_DEVICEUID, REF_DESCR, REF_STATUS, REF_MADEDT)
        VALUES (CCODE, CUSTID, MOBILE, DEVICEUID, DESCR, 0, NOW());
        SET Newno = LAST_INSERT_ID();
    END IF;
END $$

-- The friends customer CUSTID invited, with their state (Pending / Confirmed).
CREATE PROCEDURE SPMOB_GETEXISTREFERALLIST(IN CUSTID VARCHAR(20), IN CCODE INT)
BEGIN
    SELECT CAST(f.REF_REFCUSTID AS CHAR) AS CustomerID, COALESCE(r.REM_FULLNAME, CONCAT_WS(' ', r.REM_FNAME, r.REM_LNAME)) AS CustomerName,
           f.REF_MOBILE AS Mobile, IF(f.REF_STATUS = 1, 'Confirmed', 'Pending') AS ReferalStatus
      FROM PBC485LPREFER f LEFT JOIN PBC143REM r ON r.REM_CODE = f.REF_REFCUSTID
     WHERE f.REF_CCODE = CCODE AND CAST(f.REF_CUSTID AS CHAR) = CUSTID
     ORDER BY f.REF_ID;
END $$

-- The invitations sent to mobile MOBILE: who invited it (CustomerID, CustomerName) and their state.
CREATE PROCEDURE SPMOB_GETREFERALFRIENDLIST(IN CCODE INT, IN MOBILE VARCHAR(30))
BEGIN
    SELECT CAST(f.REF_CUSTID AS CHAR) AS CustomerID, COALESCE(r.REM_FULLNAME, CONCAT_WS(' ', r.REM_FNAME, r.REM_LNAME)) AS CustomerName,
           f.REF_MOBILE AS Mobile, IF(f.REF_STATUS = 1, 'Confirmed', 'Pending') AS ReferalStatus
      FROM PBC485LPREFER f LEFT JOIN PBC143REM r ON r.REM_CODE = f.REF_CUSTID
     WHERE f.REF_CCODE = CCODE AND f.REF_MOBILE = MOBILE
     ORDER BY f.REF_ID;
END $$

-- The invited friend, now customer REFCUSTID, confirms the pending invitation of mobile REFMOBILE
-- (from customer CUSTID when given). Newno = the referral's number; 0 when there is no pending
-- invitation or REFCUSTID is no customer of the company with that mobile.
CREATE PROCEDURE SPMOB_CONFIRMPROMOTION(IN CCODE INT, IN REFCUSTID VARCHAR(20), IN CUSTID VARCHAR(20), IN REFMOBILE VARCHAR(30),
    IN DEVICEID VARCHAR(200), OUT Newno INT)
BEGIN
    DECLARE v_id INT DEFAULT NULL;
    SET Newno = 0;
    SET v_id = (SELECT f.REF_ID FROM PBC485LPREFER f
     WHERE f.REF_CCODE = CCODE AND f.REF_MOBILE = REFMOBILE AND f.REF_STATUS = 0
       AND (IFNULL(CUSTID, '') = '' OR CAST(f.REF_CUSTID AS CHAR) = CUSTID)
     ORDER BY f.REF_ID LIMIT 1);
    IF v_id IS NOT NULL AND EXISTS (SELECT 1 FROM PBC143REM r WHERE r.REM_CCODE = CCODE AND CAST(r.REM_CODE AS CHAR) = REFCUSTID
                                    AND r.REM_LMOBILE = REFMOBILE) THEN
        UPDATE PBC485LPREFER f SET f.REF_STATUS = 1, f.REF_REFCUSTID = REFCUSTID, f.REF_CONFDEVICE = DEVICEID, f.REF_CONFDT = NOW()
         WHERE f.REF_ID = v_id;
        SET Newno = v_id;
    END IF;
END $$

-- Schools of the company that are active.
CREATE PROCEDURE SPMOB_SCHOOLLIST(IN CCODE INT)
BEGIN
    SELECT CAST(s.SCL_REF AS CHAR) AS schoolId, s.SCL_NAME AS sclNameEng, s.SCL_ARNAME AS sclNameArb,
           s.SCL_ADD AS sclAddr, s.SCL_CONPER1 AS sclContPerson
      FROM PBC958SCHOOL s WHERE s.SCL_CCODE = CCODE AND IFNULL(s.SCL_STATUS, 1) = 1 ORDER BY s.SCL_NAME;
END $$

-- The students of parent RemId at school SchoolId (the list SPMOB_INSERTSTUD returns).
CREATE PROCEDURE SPMOB_SCH_STUDENTS(IN CCODE INT, IN SCHOOLCODE BIGINT, IN PARENTID BIGINT)
BEGIN
    SELECT c.CHD_ADMNO AS studRegNo, CAST(c.CHD_PARENTID AS CHAR) AS studParentId, CAST(c.CHD_SLNO AS CHAR) AS studSlNo,
           c.CHD_NAME AS studName, c.CHD_STD AS studStd, c.CHD_DIV AS studDiv, CAST(c.CHD_FEE AS CHAR) AS fee,
           CAST(c.CHD_CCODE AS CHAR) AS cmpCode, c.CHD_STDID AS studStdId
      FROM PBC959CHD c
     WHERE c.CHD_CCODE = CCODE AND c.CHD_SCHOOLCODE = SCHOOLCODE AND c.CHD_PARENTID = PARENTID AND c.CHD_STATUS = 1
     ORDER BY c.CHD_SLNO;
END $$

-- What the fee screen needs for a school: 1 the fee periods the school takes (ApplFee, ApplFeeId:
-- 1 monthly, 2 quarterly, 3 half-yearly, 4 annual, 5 annual only, 6 periodic), 2 the parent's
-- students there, 3 the fees per standard of the latest academic year, 4 the customer charge,
-- 5-8 the months, quarters, half-years and year to pick from (MonID = first month).
CREATE PROCEDURE SPMOB_GETAPPL_FEE(IN CCode INT, IN SchoolCde BIGINT, IN custID INT)
BEGIN
    SELECT p.ApplFee, p.ApplFeeId FROM PBC958SCHOOL s
      JOIN (SELECT 'Monthly' AS ApplFee, '1' AS ApplFeeId UNION ALL SELECT 'Quarterly', '2' UNION ALL SELECT 'Half-yearly', '3'
            UNION ALL SELECT 'Annual', '4' UNION ALL SELECT 'Annual only', '5' UNION ALL SELECT 'Periodic', '6') p
        ON (p.ApplFeeId = '1' AND s.SCL_Monthly = 1) OR (p.ApplFeeId = '2' AND s.SCL_Quarterly = 1)
        OR (p.ApplFeeId = '3' AND s.SCL_HalfYearly = 1) OR (p.ApplFeeId = '4' AND s.SCL_Annualy = 1)
        OR (p.ApplFeeId = '5' AND s.SCL_OnlyAnnualy = 1) OR (p.ApplFeeId = '6' AND s.SCL_Periodic = 1)
     WHERE s.SCL_CCODE = CCode AND s.SCL_REF = SchoolCde
     ORDER BY p.ApplFeeId;
    SELECT c.CHD_ADMNO AS studRegNo, CAST(c.CHD_PARENTID AS CHAR) AS studParentId, CAST(c.CHD_SLNO AS CHAR) AS studSlNo,
           c.CHD_NAME AS studName, c.CHD_STD AS studStd, c.CHD_DIV AS studDiv, CAST(c.CHD_FEE AS CHAR) AS fee, c.CHD_STDID AS studStdId
      FROM PBC959CHD c
     WHERE c.CHD_CCODE = CCode AND c.CHD_SCHOOLCODE = SchoolCde AND c.CHD_PARENTID = custID AND c.CHD_STATUS = 1
     ORDER BY c.CHD_SLNO;
    SELECT CAST(MIN(d.SCFD_SLNO) AS CHAR) AS schDetId, CAST(f.SCF_SCHOOLCODE AS CHAR) AS schCode, d.SCFD_STD AS schSTD,
           CAST(SUM(IF(UPPER(LEFT(d.SCFD_FEETYPE, 1)) = 'M', d.SCFD_AMOUNT, 0)) AS CHAR) AS schMonthFee,
           CAST(SUM(IF(UPPER(LEFT(d.SCFD_FEETYPE, 1)) = 'A', d.SCFD_AMOUNT, 0)) AS CHAR) AS schAnnuFee,
           CAST(f.SCF_CCODE AS CHAR) AS SchCmpy
      FROM PBC956SCF f JOIN PBC956SCFD d ON d.SCFD_REF = f.SCF_REF
     WHERE f.SCF_CCODE = CCode AND f.SCF_SCHOOLCODE = SchoolCde
       AND f.SCF_ACADYEAR = (SELECT MAX(g.SCF_ACADYEAR) FROM PBC956SCF g WHERE g.SCF_CCODE = CCode AND g.SCF_SCHOOLCODE = SchoolCde)
     GROUP BY f.SCF_CCODE, f.SCF_SCHOOLCODE, d.SCFD_STD
     ORDER BY MIN(d.SCFD_SLNO);
    SELECT CAST(s.SCL_STUDCHARGE AS CHAR) AS SchCharge, CAST(s.SCL_STUDCHTYP AS CHAR) AS SchChargeType
      FROM PBC958SCHOOL s WHERE s.SCL_CCODE = CCode AND s.SCL_REF = SchoolCde;
    WITH RECURSIVE m(n) AS (SELECT 1 UNION ALL SELECT n + 1 FROM m WHERE n < 12)
    SELECT CAST(m.n AS CHAR) AS MonID, MONTHNAME(MAKEDATE(2000, 1) + INTERVAL (m.n - 1) MONTH) AS MonName FROM m ORDER BY m.n;
    WITH RECURSIVE m(n) AS (SELECT 1 UNION ALL SELECT n + 3 FROM m WHERE n < 10)
    SELECT CAST(m.n AS CHAR) AS MonID,
           CONCAT(LEFT(MONTHNAME(MAKEDATE(2000, 1) + INTERVAL (m.n - 1) MONTH), 3), ' - ',
                  LEFT(MONTHNAME(MAKEDATE(2000, 1) + INTERVAL (m.n + 1) MONTH), 3)) AS MonName FROM m ORDER BY m.n;
    SELECT '1' AS MonID, 'Jan - Jun' AS MonName UNION ALL SELECT '7', 'Jul - Dec';
    SELECT '1' AS MonID, 'Jan - Dec' AS MonName;
END $$

-- The fee payments made at school SCHOOLREF, one row per student paid for, newest first.
CREATE PROCEDURE SPMOB_FetchPBC961STUDGRID(IN CCODE INT, IN SCHOOLREF BIGINT)
BEGIN
    SELECT CAST(t.ST_TXNREFNO AS CHAR) AS refNo, CAST(t.ST_SCHOOLCODE AS CHAR) AS sclRefNo, d.STD_NAME AS studName,
           d.STD_STD AS stdard, d.STD_DIV AS `div`,
           ELT(t.ST_APPLFEESTRCT, 'Monthly', 'Quarterly', 'Half-yearly', 'Annual', 'Annual only', 'Periodic') AS feeType,
           CONCAT(t.ST_FRMMONTH, ' - ', t.ST_TOMONTH) AS Period, CAST(d.STD_AMOUNT AS CHAR) AS Fees
      FROM PBC961STUD t JOIN PBC961STUDD d ON d.STD_CCODE = t.ST_CCODE AND d.STD_TXNREFNO = t.ST_TXNREFNO
     WHERE t.ST_CCODE = CCODE AND t.ST_SCHOOLCODE = SCHOOLREF
     ORDER BY t.ST_TXNREFNO DESC, d.STD_SLNO;
END $$

-- A parent's student at a school: action I/INSERT (default) adds one, U/UPDATE changes student SlNo,
-- D/DELETE removes it. An admission number the school already has (another active student) is a
-- duplicate: nothing is written. Set 1: the parent's students there; set 2: IsDuplicate 1/0.
CREATE PROCEDURE SPMOB_INSERTSTUD(IN RegNo VARCHAR(50), IN RemId INT, IN Name VARCHAR(200), IN Standard VARCHAR(50),
    IN Division VARCHAR(50), IN Fee DECIMAL(18,4), IN Ccode INT, IN SchoolId INT, IN StdId VARCHAR(50),
    IN action VARCHAR(20), IN SlNo INT)
BEGIN
    DECLARE dup INT DEFAULT 0;
    DECLARE op VARCHAR(20) DEFAULT UPPER(IFNULL(NULLIF(action, ''), 'I'));
    IF op IN ('D', 'DELETE') THEN
        UPDATE PBC959CHD c SET c.CHD_STATUS = 0 WHERE c.CHD_CCODE = Ccode AND c.CHD_SLNO = SlNo AND c.CHD_PARENTID = RemId;
    ELSEIF EXISTS (SELECT 1 FROM PBC959CHD c WHERE c.CHD_CCODE = Ccode AND c.CHD_SCHOOLCODE = SchoolId AND c.CHD_ADMNO = RegNo
                     AND c.CHD_STATUS = 1 AND (op NOT IN ('U', 'UPDATE') OR c.CHD_SLNO <> SlNo)) THEN
        SET dup = 1;
    ELSEIF op IN ('U', 'UPDATE') THEN
        UPDATE PBC959CHD c SET c.CHD_ADMNO = RegNo, c.CHD_NAME = Name, c.CHD_STD = Standard, c.CHD_DIV = Division,
               c.CHD_FEE = Fee, c.CHD_STDID = StdId
         WHERE c.CHD_CCODE = Ccode AND c.CHD_SLNO = SlNo AND c.CHD_PARENTID = RemId;
    ELSE
        INSERT INTO PBC959CHD (CHD_CCODE, CHD_PARENTID, CHD_SCHOOLCODE, CHD_ADMNO, CHD_NAME, CHD_STD, CHD_DIV, CHD_FEE, CHD_STDID, CHD_STATUS, CHD_MADEDT)
        VALUES (Ccode, RemId, SchoolId, RegNo, Name, Standard, Division, Fee, StdId, 1, NOW());
    END IF;
    CALL SPMOB_SCH_STUDENTS(Ccode, SchoolId, RemId);
    SELECT dup AS IsDuplicate;
END $$

-- School-fee payment by parent ParentId: one PBC961STUD row and a PBC961STUDD row per checked
-- student of @xmlString (dtDetails slNo, admNo, sName, std, divs, Fees, isCheck; isCheck 0/false =
-- not paid for). Newno = the new reference, or Duplicate_<ref> when one of the students is already
-- paid for at that school over an overlapping month range by payment <ref> (nothing written).
CREATE PROCEDURE SPMOB_PBC961STUDTXN(IN CCODE VARCHAR(20), IN SchoolCode BIGINT, IN ParentId INT, IN RefNo BIGINT,
    IN ApcbleFeeStructure INT, IN IncAnnulaFeeType INT, IN IncAnnulaFee INT, IN FRMMounth INT, IN TOMounth INT,
    IN TotalFEEpaid DECIMAL(18,4), IN AddCharge DECIMAL(18,4), IN UserID INT, IN xmlString LONGTEXT, IN Operation VARCHAR(20),
    IN Nationality VARCHAR(20), IN IDType INT, IN IdNo VARCHAR(50), IN MobileNo VARCHAR(30), OUT Newno VARCHAR(500))
BEGIN
    DECLARE n INT DEFAULT 0;
    DECLARE i INT DEFAULT 1;
    DECLARE k INT DEFAULT 0;
    DECLARE ref BIGINT DEFAULT NULL;
    DECLARE v_adm VARCHAR(50);
    SET n = IF(IFNULL(xmlString, '') = '', 0, IFNULL(ExtractValue(xmlString, 'count(//dtDetails)'), 0));
    WHILE i <= n AND ref IS NULL DO
        SET v_adm = ExtractValue(xmlString, CONCAT('//dtDetails[', i, ']/@admNo'));
        IF LOWER(ExtractValue(xmlString, CONCAT('//dtDetails[', i, ']/@isCheck'))) NOT IN ('0', 'false', 'n') THEN
            SET ref = (SELECT t.ST_TXNREFNO FROM PBC961STUD t
              JOIN PBC961STUDD d ON d.STD_CCODE = t.ST_CCODE AND d.STD_TXNREFNO = t.ST_TXNREFNO
             WHERE t.ST_CCODE = CCODE AND t.ST_SCHOOLCODE = SchoolCode AND d.STD_ADMNO = v_adm AND IFNULL(t.ST_STATE, 1) <> 3
               AND t.ST_FRMMONTH <= IFNULL(TOMounth, 0) AND t.ST_TOMONTH >= IFNULL(FRMMounth, 0)
             ORDER BY t.ST_TXNREFNO LIMIT 1);
        END IF;
        SET i = i + 1;
    END WHILE;
    IF ref IS NOT NULL THEN
        SET Newno = CONCAT('Duplicate_', ref);
    ELSE
        SELECT IFNULL(MAX(t.ST_TXNREFNO), 0) + 1 INTO ref FROM PBC961STUD t WHERE t.ST_CCODE = CCODE;
        INSERT INTO PBC961STUD (ST_CCODE, ST_TXNREFNO, ST_DATE, ST_STATUS, ST_STATE, ST_SCHOOLCODE, ST_PARENTID, ST_CUSTID,
            ST_APPLFEESTRCT, ST_INCANNUALFEETYPE, ST_INCANNUALFEE, ST_FRMMONTH, ST_TOMONTH, ST_TOTALFEE, ST_ADDCHARGE,
            ST_NATIONALITY, ST_IDTYPE, ST_IDNO, ST_MOBILENO, ST_MADEBY, ST_MADEDT)
        VALUES (CCODE, ref, NOW(), 1, 1, SchoolCode, ParentId, ParentId, ApcbleFeeStructure, IncAnnulaFeeType, IncAnnulaFee,
            FRMMounth, TOMounth, TotalFEEpaid, AddCharge, Nationality, IDType, IdNo, MobileNo, UserID, NOW());
        SET i = 1;
        WHILE i <= n DO
            IF LOWER(ExtractValue(xmlString, CONCAT('//dtDetails[', i, ']/@isCheck'))) NOT IN ('0', 'false', 'n') THEN
                SET k = k + 1;
                INSERT INTO PBC961STUDD (STD_CCODE, STD_TXNREFNO, STD_SLNO, STD_ADMNO, STD_NAME, STD_STD, STD_DIV, STD_AMOUNT)
                VALUES (CCODE, ref, k, ExtractValue(xmlString, CONCAT('//dtDetails[', i, ']/@admNo')),
                    ExtractValue(xmlString, CONCAT('//dtDetails[', i, ']/@sName')),
                    ExtractValue(xmlString, CONCAT('//dtDetails[', i, ']/@std')),
                    ExtractValue(xmlString, CONCAT('//dtDetails[', i, ']/@divs')),
                    CAST(NULLIF(ExtractValue(xmlString, CONCAT('//dtDetails[', i, ']/@Fees')), '') AS DECIMAL(18,4)));
            END IF;
            SET i = i + 1;
        END WHILE;
        SET Newno = CAST(ref AS CHAR);
    END IF;
END $$

-- School-fee receipt of payment ST_TXNREFNO by parent custID: set 1 the payment with its school,
-- set 2 the students paid for.
CREATE PROCEDURE SPMOB_SCH_GETTXNDETAILS(IN custID INT, IN ST_TXNREFNO VARCHAR(50), IN CCode INT)
BEGIN
    SELECT CAST(t.ST_PARENTID AS CHAR) AS customerID, CAST(t.ST_TXNREFNO AS CHAR) AS refNo,
           DATE_FORMAT(t.ST_DATE, '%d/%m/%Y') AS studDate, CAST(t.ST_STATE AS CHAR) AS sstate, CAST(t.ST_STATUS AS CHAR) AS sstatus,
           CAST(t.ST_SCHOOLCODE AS CHAR) AS schoolCode, CAST(t.ST_APPLFEESTRCT AS CHAR) AS applfeeStrct,
           CAST(t.ST_INCANNUALFEETYPE AS CHAR) AS applyfeeType, CAST(t.ST_INCANNUALFEE AS CHAR) AS annualfeeCheck,
           CAST(t.ST_FRMMONTH AS CHAR) AS fromMonth, CAST(t.ST_TOMONTH AS CHAR) AS toMonth,
           CAST(IFNULL(t.ST_TOTALFEE, 0) + IFNULL(t.ST_ADDCHARGE, 0) AS CHAR) AS totalAmount, CAST(t.ST_ADDCHARGE AS CHAR) AS charge,
           CAST(s.SCL_STUDCHTYP AS CHAR) AS chargeType, CAST(s.SCL_STUDCHARGE AS CHAR) AS schCharge, s.SCL_NAME AS schName,
           CAST(t.ST_TOTALFEE AS CHAR) AS totalAmtNOCharge
      FROM PBC961STUD t LEFT JOIN PBC958SCHOOL s ON s.SCL_CCODE = t.ST_CCODE AND s.SCL_REF = t.ST_SCHOOLCODE
     WHERE t.ST_CCODE = CCode AND CAST(t.ST_TXNREFNO AS CHAR) = ST_TXNREFNO AND t.ST_PARENTID = custID;
    SELECT d.STD_ADMNO AS studRegNo, CAST(t.ST_PARENTID AS CHAR) AS studParentId, CAST(t.ST_APPLFEESTRCT AS CHAR) AS studPayMtd,
           CAST(d.STD_SLNO AS CHAR) AS studSlNo, d.STD_NAME AS studName, d.STD_STD AS studStd, d.STD_DIV AS studDiv,
           CAST(d.STD_AMOUNT AS CHAR) AS fee,
           (SELECT c.CHD_STDID FROM PBC959CHD c WHERE c.CHD_CCODE = t.ST_CCODE AND c.CHD_SCHOOLCODE = t.ST_SCHOOLCODE
              AND c.CHD_ADMNO = d.STD_ADMNO AND c.CHD_STATUS = 1 ORDER BY c.CHD_SLNO LIMIT 1) AS studStdId
      FROM PBC961STUD t JOIN PBC961STUDD d ON d.STD_CCODE = t.ST_CCODE AND d.STD_TXNREFNO = t.ST_TXNREFNO
     WHERE t.ST_CCODE = CCode AND CAST(t.ST_TXNREFNO AS CHAR) = ST_TXNREFNO AND t.ST_PARENTID = custID
     ORDER BY d.STD_SLNO;
END $$

DELIMITER ;
