-- Helper functions shared by the procedure files (db/procedures/*.sql). Loaded by db/load.sh right
-- after db/tables.sql, before the procedures.
--
--  * XmlAttr / XmlCell / XmlCount read the grids the C# sends as XML (@xmlString: DataTable rows,
--    <dtDetails …/> unless the caller names another element). The XPath is made from loop counters
--    and literal names only; no SQL is built.
--  * OpCode reads an operation code; TextDate a date sent as text.
--  * GL_Post posts an approved voucher to the general ledger PBC189SGL, or takes it back.
DELIMITER $$

CREATE FUNCTION XmlAttr(x LONGTEXT, el VARCHAR(30), i INT, nm VARCHAR(64), pos INT, how VARCHAR(20)) RETURNS VARCHAR(4000)
    DETERMINISTIC
BEGIN
    -- Attribute nm of the i-th <el> row, else (no such attribute in the row, or nm NULL) its pos-th
    -- attribute; NULL if empty. how: 'raw' the value as stored; 'decode' with the XML entities
    -- (&lt; &gt; &quot; &apos; &amp;) decoded; 'trim' with the surrounding spaces removed.
    DECLARE v VARCHAR(4000);
    IF nm IS NOT NULL AND ExtractValue(x, CONCAT('count(//', el, '[', i, ']/@', nm, ')')) <> '0' THEN
        SET v = ExtractValue(x, CONCAT('//', el, '[', i, ']/@', nm));
    ELSE
        SET v = ExtractValue(x, CONCAT('//', el, '[', i, ']/@*[', pos, ']'));
    END IF;
    IF FIND_IN_SET('decode', how) THEN
        SET v = REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(v, '&lt;', '<'), '&gt;', '>'), '&quot;', '"'), '&apos;', ''''), '&amp;', '&');
    END IF;
    IF FIND_IN_SET('trim', how) THEN
        SET v = TRIM(v);
    END IF;
    RETURN NULLIF(v, '');
END $$

CREATE FUNCTION XmlCell(x LONGTEXT, i INT, k INT) RETURNS VARCHAR(200) DETERMINISTIC
BEGIN
    -- Column k (in the order of the grid's inline schema) of row i of an @xmlString grid
    -- (commonclass.ConvertDataTableToXML), read by the schema's column name (by position when the
    -- XML has no schema); entities decoded. NULL when the value is left out (.NET leaves a NULL value
    -- out). A function, so the saves' rows affected count only their own tables' rows.
    DECLARE a VARCHAR(200);
    DECLARE v VARCHAR(200);
    SET a = ExtractValue(x, CONCAT('//xs:element[@name="dtDetails"]//xs:attribute[', k, ']/@name'));
    IF IFNULL(a, '') = '' THEN
        SET v = NULLIF(ExtractValue(x, CONCAT('//dtDetails[', i, ']/@*[', k, ']')), '');
    ELSE
        SET v = NULLIF(ExtractValue(x, CONCAT('//dtDetails[', i, ']/@', a)), '');
    END IF;
    RETURN REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(v, '&lt;', '<'), '&gt;', '>'), '&quot;', '"'), '&apos;', ''''), '&amp;', '&');
END $$

CREATE FUNCTION XmlCount(x LONGTEXT, el VARCHAR(30)) RETURNS INT
    DETERMINISTIC
BEGIN
    -- The number of <el> rows of an @xmlString grid: 0 for NULL or empty text, NULL when the text is
    -- not well-formed XML.
    IF IFNULL(x, '') = '' THEN RETURN 0; END IF;
    RETURN CAST(ExtractValue(x, CONCAT('count(//', el, ')')) AS UNSIGNED);
END $$

CREATE FUNCTION OpCode(o VARCHAR(20), codes VARCHAR(5)) RETURNS CHAR(1)
    DETERMINISTIC
BEGIN
    -- The operation letter of an operation value (case-insensitive): I (I, INSERT, ADD, NEW, SAVE, 1),
    -- U (U, UPDATE, EDIT, MODIFY, 2), D (D, DELETE, DEL, 3), A (A, APPROVE, 4), R (R, REJECT, 5);
    -- NULL when unknown or when the letter is not one of codes (the letters the caller accepts,
    -- e.g. 'IUDAR' or 'IUD').
    DECLARE op VARCHAR(20) DEFAULT UPPER(TRIM(IFNULL(o, '')));
    DECLARE c CHAR(1) DEFAULT CASE
        WHEN op IN ('I', 'INSERT', 'ADD', 'NEW', 'SAVE', '1') THEN 'I'
        WHEN op IN ('U', 'UPDATE', 'EDIT', 'MODIFY', '2') THEN 'U'
        WHEN op IN ('D', 'DELETE', 'DEL', '3') THEN 'D'
        WHEN op IN ('A', 'APPROVE', '4') THEN 'A'
        WHEN op IN ('R', 'REJECT', '5') THEN 'R'
        ELSE NULL END;
    RETURN IF(LOCATE(c, codes) > 0, c, NULL);
END $$

CREATE FUNCTION TextDate(s VARCHAR(50)) RETURNS DATE
    DETERMINISTIC
BEGIN
    -- A date sent as text: yyyy-MM-dd (with or without a time), dd/MM/yyyy or dd-MM-yyyy; NULL if none.
    DECLARE t VARCHAR(50) DEFAULT TRIM(IFNULL(s, ''));
    IF t = '' THEN RETURN NULL; END IF;
    IF t REGEXP '^[0-9]{4}-[0-9]{1,2}-[0-9]{1,2}' THEN RETURN STR_TO_DATE(LEFT(t, 10), '%Y-%m-%d'); END IF;
    IF t REGEXP '^[0-9]{1,2}/[0-9]{1,2}/[0-9]{4}' THEN RETURN STR_TO_DATE(SUBSTRING_INDEX(t, ' ', 1), '%d/%m/%Y'); END IF;
    IF t REGEXP '^[0-9]{1,2}-[0-9]{1,2}-[0-9]{4}' THEN RETURN STR_TO_DATE(SUBSTRING_INDEX(t, ' ', 1), '%d-%m-%Y'); END IF;
    RETURN NULL;
END $$

CREATE PROCEDURE GL_Post(cc INT, kind CHAR(2), ref BIGINT, sg INT)
BEGIN
    -- Posts voucher ref of kind to the general ledger PBC189SGL (sg 1), or takes it back (sg -1: its lines
    -- reversed), as the comment above that table describes; debits equal credits. Kinds (SGL_SRC): JV journal
    -- voucher still pending (1); CD cash deposit (2); CW cash withdrawal (3); PV payment voucher (4); RV
    -- receipt voucher (5); TT outward cash TT still pending (6); FC FC buy/sell still unapproved (7); FD
    -- fixed-deposit interest (9); FA depreciation (10); CP the pending customer payments of remittance ref
    -- (11); CR customer receipt (12). Amounts in a currency (NULL: the company's CP_LC) without a local
    -- amount are converted at its rate (CRMT_NOR units for one base unit). Cash lines (SGL_GLTYPE 4, SGL_USER
    -- the cashier): cash accounts (COA5_TYP C) and the cashier's till (acc NULL); the till's other side with
    -- no account goes to the branch's account (PBC104EN.EN_BRACCCODE). The client of a payment or receipt
    -- voucher (PVM_CUS / RVM_CUS) makes its side of that voucher (the PV's debit, the RV's credit) a customer
    -- line (2, SGL_CUST). A TT's product side is owed to its correspondent (RM_BANK, else PDT_CORRBNK): a
    -- bank line (3, SGL_BANK); its cash side goes to the branch's account, not a till, when a receipt (CREG /
    -- CREGD) took that cash.
    INSERT INTO PBC189SGL (SGL_CCODE, SGL_EN, SGL_DATE, SGL_ACC, SGL_ACCTYP, SGL_GLTYPE, SGL_CURR, SGL_FCAMT, SGL_RATE, SGL_LCAMT,
                           SGL_SRC, SGL_SRCREF, SGL_NARR, SGL_USER, SGL_MADEDT, SGL_CUST, SGL_BANK)
    WITH p AS (SELECT 1 AS s UNION ALL SELECT -1),
    l AS (SELECT 1 AS src, m.JVM_REF AS ref, IF(m.JVM_BR REGEXP '^[0-9]+$', m.JVM_BR, NULL) AS en, m.JVM_DATE AS dt, m.JVM_MADEBY AS usr,
                 CAST(NULL AS CHAR(10)) AS curr, IFNULL(d.JVD_RMRK, m.JVM_REMARKS) AS narr, d.JVD_ACC AS acc, 0 AS till,
                 d.JVD_DRAMT - d.JVD_CRAMT AS amt, CAST(NULL AS DECIMAL(18,4)) AS lc, CAST(NULL AS SIGNED) AS cus, CAST(NULL AS SIGNED) AS bnk
          FROM PBC181JVM m JOIN PBC182JVD d ON d.JVD_REF = m.JVM_REF
          WHERE kind = 'JV' AND m.JVM_CCODE = cc AND m.JVM_REF = ref AND m.JVM_STATUS = 1
          UNION ALL SELECT 9, j.FDJV_REF, j.FDJV_BR, j.FDJV_DATE, j.FDJV_MADEBY, f.FDM_CURR, j.FDJV_RMRK,
                 IF(p.s = 1, (SELECT MAX(b.RBANK_ACC) FROM PBC230RBANK b WHERE b.RBANK_CCODE = cc AND b.RBANK_CODE = f.FDM_BANK
                              AND b.RBANK_CURR = f.FDM_CURR), f.FDM_INTACC), 0, p.s * d.FDJVD_FC, p.s * d.FDJVD_LC, NULL, NULL
          FROM PBC262FDJV j JOIN PBC262FDJVD d ON d.FDJVD_REF = j.FDJV_REF JOIN PBC261FDM f ON f.FDM_REF = d.FDJVD_FDM JOIN p
          WHERE kind = 'FD' AND j.FDJV_CCODE = cc AND j.FDJV_REF = ref
          UNION ALL SELECT 10, v.DEPJVM_REF, v.DEPJVM_BR, v.DEPJVM_DATE, v.DEPJVM_MADEBY, NULL, m.FAM_NAME,
                 IF(p.s = 1, m.FAM_DRACC, m.FAM_CRACC), 0, p.s * d.DEPJVD_AMT, NULL, NULL, NULL
          FROM PBC218DEPJVM v JOIN PBC218DEPJVD d ON d.DEPJVD_MREF = v.DEPJVM_REF JOIN PBC217FAM m ON m.FAM_FANO = d.DEPJVD_FANO JOIN p
          WHERE kind = 'FA' AND v.DEPJVM_CCODE = cc AND v.DEPJVM_REF = ref
          UNION ALL SELECT 2, c.CD_REF, c.CD_BR, c.CD_DATE, c.CD_MADEBY, c.CD_CURR, c.CD_RMRK, IF(p.s = 1, c.CD_DACC, c.CD_CACC), 0,
                 p.s * c.CD_AMT, NULL, NULL, NULL
          FROM PBC183CD c JOIN p WHERE kind = 'CD' AND c.CD_CCODE = cc AND c.CD_REF = ref
          UNION ALL SELECT 3, w.CW_REF, w.CW_BR, w.CW_DATE, w.CW_MADEBY, w.CW_CURR, w.CW_RMRK, IF(p.s = 1, w.CW_DACC, w.CW_CACC), 0,
                 p.s * w.CW_AMT, NULL, NULL, NULL
          FROM PBC184CW w JOIN p WHERE kind = 'CW' AND w.CW_CCODE = cc AND w.CW_REF = ref
          UNION ALL SELECT 4, v.PVM_REF, v.PVM_BR, v.PVM_DATE, v.PVM_MADEBY, v.PVM_CURR, v.PVM_RMRK, IF(p.s = 1, v.PVM_DACC, v.PVM_CACC), 0,
                 p.s * v.PVM_AMT, NULL, IF(p.s = 1, NULLIF(v.PVM_CUS, 0), NULL), NULL
          FROM PBC185PVM v JOIN p WHERE kind = 'PV' AND v.PVM_CCODE = cc AND v.PVM_REF = ref
          UNION ALL SELECT 11, c.CPMNT_SLNO, c.CPMNT_EN, c.CPMNT_MADEDT, c.CPMNT_MADEBY, NULL, c.CPMNT_CUS, NULL, p.s = 1,
                 -p.s * c.CPMNT_AMTPAID, NULL, NULL, NULL
          FROM PBC172CPMNT c JOIN p WHERE kind = 'CP' AND c.CPMNT_CCODE = cc AND c.CPMNT_REF = ref AND c.CPMNT_STATUS = 1
          UNION ALL SELECT 5, v.RVM_REF, v.RVM_ENT, v.RVM_DATE, v.RVM_MADEBY, v.RVM_CURR, v.RVM_RMRK, IF(p.s = 1, v.RVM_DACC, v.RVM_CACC), 0,
                 p.s * v.RVM_AMT, NULL, IF(p.s = 1, NULL, NULLIF(v.RVM_CUS, 0)), NULL
          FROM PBC187RVM v JOIN p WHERE kind = 'RV' AND v.RVM_CCODE = cc AND v.RVM_REF = ref
          UNION ALL SELECT 12, r.CREG_NO, r.CREG_EN, r.CREG_MADEDT, r.CREG_MADEBY, NULL, r.CREG_CUSNAME, NULL, p.s = 1,
                 p.s * r.CREG_CAMT, NULL, NULL, NULL
          FROM CREG r JOIN p WHERE kind = 'CR' AND r.CREG_CCODE = cc AND r.CREG_NO = ref
          UNION ALL SELECT 6, t.RM_REF, t.RM_BR, t.RM_DATE, t.RM_MADEBY, NULL, t.RM_REMARKS, IF(p.s = 1, NULL, d.PDT_POSTACC),
                 p.s = 1 AND NOT EXISTS (SELECT 1 FROM CREG r LEFT JOIN CREGD g ON g.CREGD_CCODE = r.CREG_CCODE AND g.CREGD_NO = r.CREG_NO
                     WHERE r.CREG_CCODE = cc AND (r.RCPT_REF = t.RM_REF AND r.CREG_STATUS = 2 OR g.CREGD_KIND = 'T' AND g.CREGD_REF = t.RM_REF)),
                 p.s * COALESCE(t.RM_NETAMOUNT, t.RM_LCAMT), NULL, NULL, IF(p.s = 1, NULL, COALESCE(t.RM_BANK, d.PDT_CORRBNK))
          FROM PBC147RM t LEFT JOIN PBC142PDT d ON d.PDT_CCODE = t.RM_CCODE AND d.PDT_CODE = t.RM_PRODUCT JOIN p
          WHERE kind = 'TT' AND t.RM_CCODE = cc AND t.RM_REF = ref AND t.RM_STATUS = '0' AND IFNULL(t.RM_SPLSTAT, 0) <> 1
            AND IFNULL(t.RM_PAYTYPE, 1) <> 2
          UNION ALL SELECT 7, m.FCM_REF, m.FCM_BRCODE, m.FCM_DATE, m.FCM_MADEBY, IF(p.s = 1, d.FCMD_CURR, NULL), m.FCM_NAME,
                 IF(p.s = 1, NULL, NULLIF(m.FCM_DACC, 0)), p.s = 1,
                 p.s * IF(m.FCM_TYP = 2, -1, 1) * IF(p.s = 1, d.FCMD_FCAMT, d.FCMD_LCAMT),
                 p.s * IF(m.FCM_TYP = 2, -1, 1) * d.FCMD_LCAMT, NULL, NULL
          FROM PBC170FCM m JOIN PBC170FCMD d ON d.FCMD_CCODE = m.FCM_CCODE AND d.FCMD_REF = m.FCM_REF JOIN p
          WHERE kind = 'FC' AND m.FCM_CCODE = cc AND m.FCM_REF = ref AND m.FCM_DEL = 0 AND m.FCM_STATUS <> 1),
    x AS (SELECT l.*, IF(l.till, NULL, COALESCE(l.acc, (SELECT IF(e.EN_BRACCCODE REGEXP '^[0-9]+$', e.EN_BRACCCODE, NULL) FROM PBC104EN e
                 WHERE e.EN_CCODE = cc AND e.EN_CODE = l.en))) AS gacc,
                 COALESCE(l.curr, (SELECT MAX(c.CP_LC) FROM PBC103CP c WHERE c.CP_CCODE = cc)) AS gcurr FROM l)
    SELECT cc, x.en, x.dt, x.gacc, IF(x.till OR a.COA5_TYP IN ('C', 'B'), 'A', a.COA5_TYP), IF(x.cus IS NOT NULL, 2, IF(x.bnk IS NOT NULL, 3, IF(x.till OR a.COA5_TYP = 'C', 4, 1))), x.gcurr,
           sg * x.amt, IFNULL(x.amt / NULLIF(x.lc, 0), IFNULL(r.nor, 1)), sg * IFNULL(x.lc, x.amt / IFNULL(r.nor, 1)), x.src, x.ref, x.narr,
           x.usr, NOW(), x.cus, x.bnk
    FROM x LEFT JOIN PBC138COA5 a ON a.COA5_ACCODE = x.gacc
    LEFT JOIN (SELECT t.CRMT_CR, MAX(t.CRMT_NOR) AS nor FROM PBC118CRMT t WHERE t.CRMT_CCODE = cc AND t.CRMT_STATUS = 1
               GROUP BY t.CRMT_CR) r ON r.CRMT_CR = x.gcurr
    WHERE x.amt <> 0;
END $$

DELIMITER ;
