-- Procedures of the Report class (src/Commonclasses/Report.cs): one read-only report a procedure,
-- returning the stored rows that match what the report screen sends. Ledger reports read the
-- postings in PBC189SGL; FC (bank-note) reports PBC170FCM/PBC170FCMD; remittance reports PBC147RM.
-- A filter sent as NULL, 0 or '' means "all". Shared procedures defined elsewhere:
-- SP_PBC183CD_Retrive, SP_PBC185PVM_Retrive (Accounts.sql), SP_PBC162TRF_Retrive,
-- SP_Fetch_PBC161TSP, sp_PBC167_FetchIBTDetail (Transaction.sql).

DELIMITER $$

-- Report_Dt: a report date sent as text ('yyyy-MM-dd[ time]' or 'dd/MM/yyyy'); NULL when empty.
CREATE FUNCTION Report_Dt(s VARCHAR(40)) RETURNS DATETIME DETERMINISTIC
BEGIN
    IF s IS NULL OR TRIM(s) = '' THEN RETURN NULL; END IF;
    IF s LIKE '__/__/____%' THEN RETURN STR_TO_DATE(LEFT(s, 10), '%d/%m/%Y'); END IF;
    RETURN CAST(s AS DATETIME);
END $$

-- ---------------------------------------------------------------- financial statements (ledger)

-- Statement of account: the postings of one account (currency, entity, ledger type, customer
-- optional) between two dates.
CREATE PROCEDURE SPBACKOFF_SOA(IN CCODE INT, IN en INT, IN acc BIGINT, IN cur VARCHAR(10), IN StmtTyp INT,
    IN GLTYPE INT, IN GL_GLKEY INT, IN grp VARCHAR(20), IN dt1 DATETIME, IN dt2 DATETIME)
BEGIN
    SELECT g.SGL_DATE, g.SGL_EN, g.SGL_ACC, a.COA5_NAME AS ACCNAME, g.SGL_CURR, g.SGL_SRC, g.SGL_SRCREF, g.SGL_NARR,
           g.SGL_FCAMT, g.SGL_RATE, g.SGL_LCAMT,
           CASE WHEN g.SGL_LCAMT > 0 THEN g.SGL_LCAMT ELSE 0 END AS DEBIT,
           CASE WHEN g.SGL_LCAMT < 0 THEN -g.SGL_LCAMT ELSE 0 END AS CREDIT
    FROM PBC189SGL g LEFT JOIN PBC138COA5 a ON a.COA5_ACCODE = g.SGL_ACC
    WHERE g.SGL_CCODE = CCODE AND g.SGL_ACC = acc
      AND (IFNULL(en, 0) = 0 OR g.SGL_EN = en)
      AND (IFNULL(cur, '') = '' OR g.SGL_CURR = cur)
      AND (IFNULL(GLTYPE, 0) = 0 OR g.SGL_GLTYPE = GLTYPE)
      AND (IFNULL(GL_GLKEY, 0) = 0 OR g.SGL_CUST = GL_GLKEY OR g.SGL_BANK = GL_GLKEY)
      AND (dt1 IS NULL OR DATE(g.SGL_DATE) >= DATE(dt1))
      AND (dt2 IS NULL OR DATE(g.SGL_DATE) <= DATE(dt2))
    ORDER BY g.SGL_DATE, g.SGL_SLNO;
END $$

-- Trial balance as on a date: each account's debit and credit totals and balance.
CREATE PROCEDURE SPBACKOFF_BTSPD1(IN CCODE INT, IN en INT, IN dt1 DATETIME)
BEGIN
    SELECT g.SGL_ACC, MAX(a.COA5_NAME) AS ACCNAME, g.SGL_ACCTYP,
           SUM(CASE WHEN g.SGL_LCAMT > 0 THEN g.SGL_LCAMT ELSE 0 END) AS DEBIT,
           SUM(CASE WHEN g.SGL_LCAMT < 0 THEN -g.SGL_LCAMT ELSE 0 END) AS CREDIT,
           SUM(g.SGL_LCAMT) AS BALANCE
    FROM PBC189SGL g LEFT JOIN PBC138COA5 a ON a.COA5_ACCODE = g.SGL_ACC
    WHERE g.SGL_CCODE = CCODE AND (IFNULL(en, 0) = 0 OR g.SGL_EN = en)
      AND (dt1 IS NULL OR DATE(g.SGL_DATE) <= DATE(dt1))
    GROUP BY g.SGL_ACC, g.SGL_ACCTYP
    ORDER BY g.SGL_ACC;
END $$

-- Balance sheet as on a date: balances of the asset, liability and capital accounts.
CREATE PROCEDURE SBSP1(IN CCODE INT, IN en INT, IN dt1 DATETIME)
BEGIN
    SELECT g.SGL_ACCTYP, g.SGL_ACC, MAX(a.COA5_NAME) AS ACCNAME, SUM(g.SGL_LCAMT) AS BALANCE
    FROM PBC189SGL g LEFT JOIN PBC138COA5 a ON a.COA5_ACCODE = g.SGL_ACC
    WHERE g.SGL_CCODE = CCODE AND g.SGL_ACCTYP IN ('A', 'L', 'C')
      AND (IFNULL(en, 0) = 0 OR g.SGL_EN = en)
      AND (dt1 IS NULL OR DATE(g.SGL_DATE) <= DATE(dt1))
    GROUP BY g.SGL_ACCTYP, g.SGL_ACC
    ORDER BY g.SGL_ACCTYP, g.SGL_ACC;
END $$

-- Profit and loss for a period: the income and expense accounts' movements (AMOUNT = credit - debit).
CREATE PROCEDURE LPPERSP1(IN CCODE INT, IN en INT, IN DT1 DATETIME, IN DT2 DATETIME)
BEGIN
    SELECT g.SGL_ACCTYP, g.SGL_ACC, MAX(a.COA5_NAME) AS ACCNAME, -SUM(g.SGL_LCAMT) AS AMOUNT
    FROM PBC189SGL g LEFT JOIN PBC138COA5 a ON a.COA5_ACCODE = g.SGL_ACC
    WHERE g.SGL_CCODE = CCODE AND g.SGL_ACCTYP IN ('I', 'E')
      AND (IFNULL(en, 0) = 0 OR g.SGL_EN = en)
      AND (DT1 IS NULL OR DATE(g.SGL_DATE) >= DATE(DT1))
      AND (DT2 IS NULL OR DATE(g.SGL_DATE) <= DATE(DT2))
    GROUP BY g.SGL_ACCTYP, g.SGL_ACC
    ORDER BY g.SGL_ACCTYP, g.SGL_ACC;
END $$

-- Profit and loss as on a date (the year to that date). cot (the screen's check option, echoed)
-- selects nothing the ledger holds, so it does not narrow the report.
CREATE PROCEDURE LPBKASP(IN CCODE INT, IN en INT, IN dt1 DATETIME, IN cot VARCHAR(20))
BEGIN
    SELECT g.SGL_ACCTYP, g.SGL_ACC, MAX(a.COA5_NAME) AS ACCNAME, -SUM(g.SGL_LCAMT) AS AMOUNT, cot AS OPTION_SENT
    FROM PBC189SGL g LEFT JOIN PBC138COA5 a ON a.COA5_ACCODE = g.SGL_ACC
    WHERE g.SGL_CCODE = CCODE AND g.SGL_ACCTYP IN ('I', 'E')
      AND (IFNULL(en, 0) = 0 OR g.SGL_EN = en)
      AND YEAR(g.SGL_DATE) = YEAR(dt1) AND DATE(g.SGL_DATE) <= DATE(dt1)
    GROUP BY g.SGL_ACCTYP, g.SGL_ACC
    ORDER BY g.SGL_ACCTYP, g.SGL_ACC;
END $$

-- Year-to-date profit and loss: per month of the year up to DT5.
CREATE PROCEDURE LPYTDTSP1(IN CCODE INT, IN en INT, IN DT5 DATETIME, IN cot VARCHAR(20))
BEGIN
    SELECT g.SGL_ACCTYP, g.SGL_ACC, MAX(a.COA5_NAME) AS ACCNAME, MONTH(g.SGL_DATE) AS MONTHNO, -SUM(g.SGL_LCAMT) AS AMOUNT
    FROM PBC189SGL g LEFT JOIN PBC138COA5 a ON a.COA5_ACCODE = g.SGL_ACC
    WHERE g.SGL_CCODE = CCODE AND g.SGL_ACCTYP IN ('I', 'E')
      AND (IFNULL(en, 0) = 0 OR g.SGL_EN = en)
      AND YEAR(g.SGL_DATE) = YEAR(DT5) AND DATE(g.SGL_DATE) <= DATE(DT5)
    GROUP BY g.SGL_ACCTYP, g.SGL_ACC, MONTH(g.SGL_DATE)
    ORDER BY g.SGL_ACCTYP, g.SGL_ACC, MONTHNO;
END $$

-- Provisional profit and loss: the month to dt1.
CREATE PROCEDURE PROVPL(IN CCODE INT, IN en INT, IN cot VARCHAR(20), IN dt1 DATETIME)
BEGIN
    SELECT g.SGL_ACCTYP, g.SGL_ACC, MAX(a.COA5_NAME) AS ACCNAME, -SUM(g.SGL_LCAMT) AS AMOUNT
    FROM PBC189SGL g LEFT JOIN PBC138COA5 a ON a.COA5_ACCODE = g.SGL_ACC
    WHERE g.SGL_CCODE = CCODE AND g.SGL_ACCTYP IN ('I', 'E')
      AND (IFNULL(en, 0) = 0 OR g.SGL_EN = en)
      AND DATE(g.SGL_DATE) BETWEEN DATE(DATE_FORMAT(dt1, '%Y-%m-01')) AND DATE(dt1)
    GROUP BY g.SGL_ACCTYP, g.SGL_ACC
    ORDER BY g.SGL_ACCTYP, g.SGL_ACC;
END $$

-- Year-end JV: the entries that close the year's income and expense accounts (AMOUNT = -balance).
CREATE PROCEDURE YEARENDJV(IN CCODE INT, IN en INT, IN dt1 DATETIME)
BEGIN
    SELECT g.SGL_ACC, MAX(a.COA5_NAME) AS ACCNAME, g.SGL_ACCTYP, g.SGL_CURR, SUM(g.SGL_LCAMT) AS BALANCE, -SUM(g.SGL_LCAMT) AS AMOUNT
    FROM PBC189SGL g LEFT JOIN PBC138COA5 a ON a.COA5_ACCODE = g.SGL_ACC
    WHERE g.SGL_CCODE = CCODE AND g.SGL_ACCTYP IN ('I', 'E')
      AND (IFNULL(en, 0) = 0 OR g.SGL_EN = en)
      AND YEAR(g.SGL_DATE) = YEAR(dt1) AND DATE(g.SGL_DATE) <= DATE(dt1)
    GROUP BY g.SGL_ACC, g.SGL_ACCTYP, g.SGL_CURR
    HAVING SUM(g.SGL_LCAMT) <> 0
    ORDER BY g.SGL_ACC;
END $$

-- General ledger as on a date: every posting up to dt1, by account.
CREATE PROCEDURE CBGL1(IN CCODE INT, IN en INT, IN dt1 DATETIME)
BEGIN
    SELECT g.SGL_ACC, a.COA5_NAME AS ACCNAME, g.SGL_ACCTYP, g.SGL_DATE, g.SGL_CURR, g.SGL_FCAMT, g.SGL_LCAMT, g.SGL_SRC,
           g.SGL_SRCREF, g.SGL_NARR
    FROM PBC189SGL g LEFT JOIN PBC138COA5 a ON a.COA5_ACCODE = g.SGL_ACC
    WHERE g.SGL_CCODE = CCODE AND (IFNULL(en, 0) = 0 OR g.SGL_EN = en)
      AND (dt1 IS NULL OR DATE(g.SGL_DATE) <= DATE(dt1))
    ORDER BY g.SGL_ACC, g.SGL_DATE, g.SGL_SLNO;
END $$

-- Daily journal: the postings between two dates in date order.
CREATE PROCEDURE Daily_JournalNormal(IN CCODE INT, IN ent INT, IN `from` DATETIME, IN `to` DATETIME)
BEGIN
    SELECT g.SGL_DATE, g.SGL_SRC, g.SGL_SRCREF, g.SGL_ACC, a.COA5_NAME AS ACCNAME, g.SGL_CURR, g.SGL_FCAMT, g.SGL_NARR,
           CASE WHEN g.SGL_LCAMT > 0 THEN g.SGL_LCAMT ELSE 0 END AS DEBIT,
           CASE WHEN g.SGL_LCAMT < 0 THEN -g.SGL_LCAMT ELSE 0 END AS CREDIT
    FROM PBC189SGL g LEFT JOIN PBC138COA5 a ON a.COA5_ACCODE = g.SGL_ACC
    WHERE g.SGL_CCODE = CCODE AND (IFNULL(ent, 0) = 0 OR g.SGL_EN = ent)
      AND (`from` IS NULL OR DATE(g.SGL_DATE) >= DATE(`from`))
      AND (`to` IS NULL OR DATE(g.SGL_DATE) <= DATE(`to`))
    ORDER BY g.SGL_DATE, g.SGL_SRC, g.SGL_SRCREF, g.SGL_SLNO;
END $$

-- Daily journal (export form): one line per voucher with its debit and credit totals.
CREATE PROCEDURE SPBACKOFF_DAILYJOURNAL(IN CCODE INT, IN ent INT, IN `from` DATETIME, IN `to` DATETIME)
BEGIN
    SELECT DATE(g.SGL_DATE) AS SGL_DATE, g.SGL_SRC, g.SGL_SRCREF, MIN(g.SGL_NARR) AS SGL_NARR,
           SUM(CASE WHEN g.SGL_LCAMT > 0 THEN g.SGL_LCAMT ELSE 0 END) AS DEBIT,
           SUM(CASE WHEN g.SGL_LCAMT < 0 THEN -g.SGL_LCAMT ELSE 0 END) AS CREDIT
    FROM PBC189SGL g
    WHERE g.SGL_CCODE = CCODE AND (IFNULL(ent, 0) = 0 OR g.SGL_EN = ent)
      AND (`from` IS NULL OR DATE(g.SGL_DATE) >= DATE(`from`))
      AND (`to` IS NULL OR DATE(g.SGL_DATE) <= DATE(`to`))
    GROUP BY DATE(g.SGL_DATE), g.SGL_SRC, g.SGL_SRCREF
    ORDER BY SGL_DATE, g.SGL_SRC, g.SGL_SRCREF;
END $$

-- GL account statement (one account between two dates).
CREATE PROCEDURE SOA_GLENTRY(IN CCODE INT, IN en INT, IN acc BIGINT, IN dt1 DATETIME, IN dt2 DATETIME)
BEGIN
    SELECT g.SGL_DATE, g.SGL_ACC, a.COA5_NAME AS ACCNAME, g.SGL_CURR, g.SGL_SRC, g.SGL_SRCREF, g.SGL_NARR, g.SGL_FCAMT, g.SGL_LCAMT,
           CASE WHEN g.SGL_LCAMT > 0 THEN g.SGL_LCAMT ELSE 0 END AS DEBIT,
           CASE WHEN g.SGL_LCAMT < 0 THEN -g.SGL_LCAMT ELSE 0 END AS CREDIT
    FROM PBC189SGL g LEFT JOIN PBC138COA5 a ON a.COA5_ACCODE = g.SGL_ACC
    WHERE g.SGL_CCODE = CCODE AND g.SGL_ACC = acc AND (IFNULL(en, 0) = 0 OR g.SGL_EN = en)
      AND (dt1 IS NULL OR DATE(g.SGL_DATE) >= DATE(dt1))
      AND (dt2 IS NULL OR DATE(g.SGL_DATE) <= DATE(dt2))
    ORDER BY g.SGL_DATE, g.SGL_SLNO;
END $$

-- Bank balances: each bank account's movement between two dates and its balance at the end.
CREATE PROCEDURE BTSPD1Bank(IN CCODE INT, IN en INT, IN dtf DATETIME, IN dtt DATETIME)
BEGIN
    SELECT g.SGL_BANK, b.BM_NME, g.SGL_ACC, g.SGL_CURR,
           SUM(CASE WHEN dtf IS NULL OR DATE(g.SGL_DATE) >= DATE(dtf) THEN g.SGL_LCAMT ELSE 0 END) AS MOVEMENT,
           SUM(g.SGL_FCAMT) AS FCBALANCE, SUM(g.SGL_LCAMT) AS BALANCE
    FROM PBC189SGL g
    LEFT JOIN PBC123BM b ON b.BM_CCODE = g.SGL_CCODE AND b.BM_CODE = g.SGL_BANK
    WHERE g.SGL_CCODE = CCODE AND g.SGL_BANK IS NOT NULL AND (IFNULL(en, 0) = 0 OR g.SGL_EN = en)
      AND (dtt IS NULL OR DATE(g.SGL_DATE) <= DATE(dtt))
    GROUP BY g.SGL_BANK, b.BM_NME, g.SGL_ACC, g.SGL_CURR
    ORDER BY g.SGL_BANK, g.SGL_CURR;
END $$

-- Client sub-ledger: a customer's postings up to dt1 (GLTYPE: 2 customer ledger; 0 any).
CREATE PROCEDURE STMT_CUSTOMER(IN CCODE INT, IN en INT, IN acc BIGINT, IN GLTYPE SMALLINT, IN dt1 DATETIME)
BEGIN
    SELECT g.SGL_DATE, g.SGL_CUST, g.SGL_ACC, g.SGL_CURR, g.SGL_SRC, g.SGL_SRCREF, g.SGL_NARR,
           g.SGL_FCAMT, g.SGL_LCAMT
    FROM PBC189SGL g
    WHERE g.SGL_CCODE = CCODE AND g.SGL_CUST = acc AND (IFNULL(en, 0) = 0 OR g.SGL_EN = en)
      AND (IFNULL(GLTYPE, 0) = 0 OR g.SGL_GLTYPE = GLTYPE)
      AND (dt1 IS NULL OR DATE(g.SGL_DATE) <= DATE(dt1))
    ORDER BY g.SGL_DATE, g.SGL_SLNO;
END $$

-- Custodian summary: cash held per cashier and currency as on a date (the cash lines, SGL_GLTYPE 4).
CREATE PROCEDURE PBC189FetchCustodianSummRpT(IN CCODE INT, IN SGL_EN INT, IN SGL_CURR VARCHAR(10), IN SGL_DATE DATETIME)
BEGIN
    SELECT g.SGL_EN, g.SGL_USER, g.SGL_CURR, SUM(g.SGL_FCAMT) AS FCBALANCE, SUM(g.SGL_LCAMT) AS LCBALANCE
    FROM PBC189SGL g
    WHERE g.SGL_CCODE = CCODE AND g.SGL_USER IS NOT NULL AND g.SGL_GLTYPE = 4
      AND (IFNULL(SGL_EN, 0) = 0 OR g.SGL_EN = SGL_EN)
      AND (IFNULL(SGL_CURR, '') = '' OR g.SGL_CURR = SGL_CURR)
      AND (SGL_DATE IS NULL OR DATE(g.SGL_DATE) <= DATE(SGL_DATE))
    GROUP BY g.SGL_EN, g.SGL_USER, g.SGL_CURR
    ORDER BY g.SGL_EN, g.SGL_USER, g.SGL_CURR;
END $$

-- Audit trail: the postings a user made from a source between two dates.
CREATE PROCEDURE AUDIT_TRAIL(IN CCODE INT, IN Entity INT, IN Cashier INT, IN Source INT, IN FromDt DATETIME, IN ToDt DATETIME)
BEGIN
    SELECT g.SGL_DATE, g.SGL_MADEDT, g.SGL_EN, g.SGL_USER, g.SGL_SRC, g.SGL_SRCREF, g.SGL_ACC, g.SGL_CURR,
           g.SGL_FCAMT, g.SGL_LCAMT, g.SGL_NARR
    FROM PBC189SGL g
    WHERE g.SGL_CCODE = CCODE AND (IFNULL(Entity, 0) = 0 OR g.SGL_EN = Entity)
      AND (IFNULL(Cashier, 0) = 0 OR g.SGL_USER = Cashier)
      AND (IFNULL(Source, 0) = 0 OR g.SGL_SRC = Source)
      AND (FromDt IS NULL OR DATE(g.SGL_DATE) >= DATE(FromDt))
      AND (ToDt IS NULL OR DATE(g.SGL_DATE) <= DATE(ToDt))
    ORDER BY g.SGL_DATE, g.SGL_SLNO;
END $$

-- Supplementary report: every account's balance per currency as on a date, with the company name sent.
CREATE PROCEDURE SUPPLIMENTARYREPORT(IN CCODE INT, IN En INT, IN AsOnDate DATETIME, IN CompName VARCHAR(200))
BEGIN
    SELECT CompName AS COMPANYNAME, g.SGL_ACC, MAX(a.COA5_NAME) AS ACCNAME, g.SGL_ACCTYP, g.SGL_CURR,
           SUM(g.SGL_FCAMT) AS FCBALANCE, SUM(g.SGL_LCAMT) AS LCBALANCE
    FROM PBC189SGL g LEFT JOIN PBC138COA5 a ON a.COA5_ACCODE = g.SGL_ACC
    WHERE g.SGL_CCODE = CCODE AND (IFNULL(En, 0) = 0 OR g.SGL_EN = En)
      AND (AsOnDate IS NULL OR DATE(g.SGL_DATE) <= DATE(AsOnDate))
    GROUP BY g.SGL_ACC, g.SGL_ACCTYP, g.SGL_CURR
    ORDER BY g.SGL_ACC, g.SGL_CURR;
END $$

DELIMITER ;

DELIMITER $$

-- ---------------------------------------------------------------- FC (bank-note) buy/sell reports
-- An FC line: PBC170FCM (header: branch FCM_BRCODE, cashier FCM_MADEBY, customer FCM_CARDNO,
-- FCM_TYP 1 buy / 2 sell) with its PBC170FCMD currency lines; deleted transactions (FCM_DEL 1) left out.

-- Exchange gain for a period (also the summary report with value): per currency, the sales
-- against the period's average buying rate.
CREATE PROCEDURE EXGNPER(IN CCODE INT, IN en INT, IN dt1 DATETIME, IN dt2 DATETIME)
BEGIN
    SELECT x.CURR, x.BUYFC, x.BUYLC, x.SALEFC, x.SALELC,
           CASE WHEN x.BUYFC > 0 THEN x.SALELC - x.SALEFC * x.BUYLC / x.BUYFC ELSE 0 END AS GAIN
    FROM (SELECT d.FCMD_CURR AS CURR,
                 SUM(CASE WHEN m.FCM_TYP = 1 THEN d.FCMD_FCAMT ELSE 0 END) AS BUYFC,
                 SUM(CASE WHEN m.FCM_TYP = 1 THEN d.FCMD_LCAMT ELSE 0 END) AS BUYLC,
                 SUM(CASE WHEN m.FCM_TYP = 2 THEN d.FCMD_FCAMT ELSE 0 END) AS SALEFC,
                 SUM(CASE WHEN m.FCM_TYP = 2 THEN d.FCMD_LCAMT ELSE 0 END) AS SALELC
          FROM PBC170FCM m JOIN PBC170FCMD d ON d.FCMD_CCODE = m.FCM_CCODE AND d.FCMD_REF = m.FCM_REF
          WHERE m.FCM_CCODE = CCODE AND m.FCM_DEL = 0 AND (IFNULL(en, 0) = 0 OR m.FCM_BRCODE = en)
            AND (dt1 IS NULL OR DATE(m.FCM_DATE) >= DATE(dt1)) AND (dt2 IS NULL OR DATE(m.FCM_DATE) <= DATE(dt2))
          GROUP BY d.FCMD_CURR) x
    ORDER BY x.CURR;
END $$

-- Exchange gain per branch (bank summary) for a period.
CREATE PROCEDURE R89EXGNANA_BS(IN CCODE INT, IN en INT, IN dt1 DATETIME, IN dt2 DATETIME)
BEGIN
    SELECT m.FCM_BRCODE, e.EN_NAME, d.FCMD_CURR AS CURR,
           SUM(CASE WHEN m.FCM_TYP = 1 THEN d.FCMD_LCAMT ELSE 0 END) AS BUYLC,
           SUM(CASE WHEN m.FCM_TYP = 2 THEN d.FCMD_LCAMT ELSE 0 END) AS SALELC,
           COUNT(*) AS TXNCOUNT
    FROM PBC170FCM m JOIN PBC170FCMD d ON d.FCMD_CCODE = m.FCM_CCODE AND d.FCMD_REF = m.FCM_REF
    LEFT JOIN PBC104EN e ON e.EN_CCODE = m.FCM_CCODE AND e.EN_CODE = m.FCM_BRCODE
    WHERE m.FCM_CCODE = CCODE AND m.FCM_DEL = 0 AND (IFNULL(en, 0) = 0 OR m.FCM_BRCODE = en)
      AND (dt1 IS NULL OR DATE(m.FCM_DATE) >= DATE(dt1)) AND (dt2 IS NULL OR DATE(m.FCM_DATE) <= DATE(dt2))
    GROUP BY m.FCM_BRCODE, e.EN_NAME, d.FCMD_CURR
    ORDER BY m.FCM_BRCODE, CURR;
END $$

-- FC consolidated: per currency, buys and sells (FC and local) for a period, all branches or one.
CREATE PROCEDURE R89EXGNANA_FC(IN CCODE INT, IN en INT, IN dt1 DATETIME, IN dt2 DATETIME)
BEGIN
    SELECT d.FCMD_CURR AS CURR,
           SUM(CASE WHEN m.FCM_TYP = 1 THEN d.FCMD_FCAMT ELSE 0 END) AS BUYFC,
           SUM(CASE WHEN m.FCM_TYP = 1 THEN d.FCMD_LCAMT ELSE 0 END) AS BUYLC,
           SUM(CASE WHEN m.FCM_TYP = 2 THEN d.FCMD_FCAMT ELSE 0 END) AS SALEFC,
           SUM(CASE WHEN m.FCM_TYP = 2 THEN d.FCMD_LCAMT ELSE 0 END) AS SALELC
    FROM PBC170FCM m JOIN PBC170FCMD d ON d.FCMD_CCODE = m.FCM_CCODE AND d.FCMD_REF = m.FCM_REF
    WHERE m.FCM_CCODE = CCODE AND m.FCM_DEL = 0 AND (IFNULL(en, 0) = 0 OR m.FCM_BRCODE = en)
      AND (dt1 IS NULL OR DATE(m.FCM_DATE) >= DATE(dt1)) AND (dt2 IS NULL OR DATE(m.FCM_DATE) <= DATE(dt2))
    GROUP BY d.FCMD_CURR
    ORDER BY CURR;
END $$

-- Exchange-gain summary for one day: per currency, of one type (TYP '1'/'B' buy, '2'/'S' sell, else both).
CREATE PROCEDURE R89EXGNANA_SUMMEXCH(IN CCODE INT, IN en INT, IN dt1 DATETIME, IN TYP VARCHAR(10))
BEGIN
    SELECT m.FCM_TYP, d.FCMD_CURR AS CURR, SUM(d.FCMD_FCAMT) AS FCAMT, SUM(d.FCMD_LCAMT) AS LCAMT,
           COUNT(*) AS TXNCOUNT
    FROM PBC170FCM m JOIN PBC170FCMD d ON d.FCMD_CCODE = m.FCM_CCODE AND d.FCMD_REF = m.FCM_REF
    WHERE m.FCM_CCODE = CCODE AND m.FCM_DEL = 0 AND (IFNULL(en, 0) = 0 OR m.FCM_BRCODE = en)
      AND DATE(m.FCM_DATE) = DATE(dt1)
      AND (CASE WHEN TYP IN ('1', 'B', 'P') THEN m.FCM_TYP = 1 WHEN TYP IN ('2', 'S') THEN m.FCM_TYP = 2 ELSE 1 END)
    GROUP BY m.FCM_TYP, d.FCMD_CURR
    ORDER BY m.FCM_TYP, CURR;
END $$

-- Exchange-gain detail for one day: the FC lines themselves.
CREATE PROCEDURE R89EXGNANA_SUMMEXCHDET(IN CCODE INT, IN en INT, IN dt1 DATETIME, IN TYP VARCHAR(10))
BEGIN
    SELECT m.FCM_REF, m.FCM_DATE, m.FCM_TYP, m.FCM_BRCODE, m.FCM_NAME, d.FCMD_CURR, d.FCMD_FCAMT,
           d.FCMD_RATE, d.FCMD_LCAMT
    FROM PBC170FCM m JOIN PBC170FCMD d ON d.FCMD_CCODE = m.FCM_CCODE AND d.FCMD_REF = m.FCM_REF
    WHERE m.FCM_CCODE = CCODE AND m.FCM_DEL = 0 AND (IFNULL(en, 0) = 0 OR m.FCM_BRCODE = en)
      AND DATE(m.FCM_DATE) = DATE(dt1)
      AND (CASE WHEN TYP IN ('1', 'B', 'P') THEN m.FCM_TYP = 1 WHEN TYP IN ('2', 'S') THEN m.FCM_TYP = 2 ELSE 1 END)
    ORDER BY m.FCM_REF, d.FCMD_SLNO;
END $$

-- Stock position as on a date: per currency, bought - sold, of the branches of group gr (EN_GROUP)
-- and of one type (typ '1'/'B'/'P' buys, '2'/'S' sells, else both).
CREATE PROCEDURE R5STKPOS(IN CCODE INT, IN en INT, IN cr VARCHAR(10), IN gr SMALLINT, IN dt1 DATETIME, IN typ VARCHAR(10))
BEGIN
    SELECT d.FCMD_CURR AS CURR,
           SUM(CASE WHEN m.FCM_TYP = 1 THEN d.FCMD_FCAMT ELSE -d.FCMD_FCAMT END) AS STOCKFC,
           SUM(CASE WHEN m.FCM_TYP = 1 THEN d.FCMD_LCAMT ELSE -d.FCMD_LCAMT END) AS STOCKLC
    FROM PBC170FCM m JOIN PBC170FCMD d ON d.FCMD_CCODE = m.FCM_CCODE AND d.FCMD_REF = m.FCM_REF
    WHERE m.FCM_CCODE = CCODE AND m.FCM_DEL = 0 AND (IFNULL(en, 0) = 0 OR m.FCM_BRCODE = en)
      AND (IFNULL(cr, '') = '' OR d.FCMD_CURR = cr)
      AND (IFNULL(gr, 0) = 0 OR EXISTS (SELECT 1 FROM PBC104EN e WHERE e.EN_CCODE = CCODE AND e.EN_CODE = m.FCM_BRCODE AND e.EN_GROUP = gr))
      AND (CASE WHEN typ IN ('1', 'B', 'P') THEN m.FCM_TYP = 1 WHEN typ IN ('2', 'S') THEN m.FCM_TYP = 2 ELSE 1 END)
      AND (dt1 IS NULL OR DATE(m.FCM_DATE) <= DATE(dt1))
    GROUP BY d.FCMD_CURR
    ORDER BY CURR;
END $$

-- Global stock: per branch and currency, bought - sold as on a date.
CREATE PROCEDURE global_stock(IN CCODE INT, IN ent INT, IN curr VARCHAR(10), IN `date` DATETIME)
BEGIN
    SELECT m.FCM_BRCODE, e.EN_NAME, d.FCMD_CURR AS CURR,
           SUM(CASE WHEN m.FCM_TYP = 1 THEN d.FCMD_FCAMT ELSE -d.FCMD_FCAMT END) AS STOCKFC,
           SUM(CASE WHEN m.FCM_TYP = 1 THEN d.FCMD_LCAMT ELSE -d.FCMD_LCAMT END) AS STOCKLC
    FROM PBC170FCM m JOIN PBC170FCMD d ON d.FCMD_CCODE = m.FCM_CCODE AND d.FCMD_REF = m.FCM_REF
    LEFT JOIN PBC104EN e ON e.EN_CCODE = m.FCM_CCODE AND e.EN_CODE = m.FCM_BRCODE
    WHERE m.FCM_CCODE = CCODE AND m.FCM_DEL = 0 AND (IFNULL(ent, 0) = 0 OR m.FCM_BRCODE = ent)
      AND (IFNULL(curr, '') = '' OR d.FCMD_CURR = curr)
      AND (`date` IS NULL OR DATE(m.FCM_DATE) <= DATE(`date`))
    GROUP BY m.FCM_BRCODE, e.EN_NAME, d.FCMD_CURR
    ORDER BY m.FCM_BRCODE, CURR;
END $$

-- Customer exposure (and currency exposure): a customer's FC dealings per currency up to a date.
CREATE PROCEDURE R6CUSEXP(IN CCODE INT, IN en INT, IN cr BIGINT, IN dt1 DATETIME)
BEGIN
    SELECT m.FCM_CARDNO, MAX(m.FCM_NAME) AS FCM_NAME, d.FCMD_CURR AS CURR,
           SUM(CASE WHEN m.FCM_TYP = 1 THEN d.FCMD_FCAMT ELSE 0 END) AS BUYFC,
           SUM(CASE WHEN m.FCM_TYP = 2 THEN d.FCMD_FCAMT ELSE 0 END) AS SALEFC,
           SUM(d.FCMD_LCAMT) AS LCAMT
    FROM PBC170FCM m JOIN PBC170FCMD d ON d.FCMD_CCODE = m.FCM_CCODE AND d.FCMD_REF = m.FCM_REF
    WHERE m.FCM_CCODE = CCODE AND m.FCM_DEL = 0 AND (IFNULL(en, 0) = 0 OR m.FCM_BRCODE = en)
      AND (IFNULL(cr, 0) = 0 OR m.FCM_CARDNO = cr)
      AND (dt1 IS NULL OR DATE(m.FCM_DATE) <= DATE(dt1))
    GROUP BY m.FCM_CARDNO, d.FCMD_CURR
    ORDER BY m.FCM_CARDNO, CURR;
END $$

-- Cashier currency position for a period: per currency a cashier's buys and sells; the screen's
-- group, local currency and cash figures are echoed.
CREATE PROCEDURE R1CASHCURSTK(IN CCODE INT, IN encode INT, IN cashier INT, IN curr VARCHAR(10), IN dt1 DATETIME,
    IN dt2 DATETIME, IN gr1 VARCHAR(20), IN lccode VARCHAR(10), IN lccash BIGINT, IN fccash BIGINT)
BEGIN
    SELECT m.FCM_MADEBY AS CASHIER, d.FCMD_CURR AS CURR,
           SUM(CASE WHEN m.FCM_TYP = 1 THEN d.FCMD_FCAMT ELSE 0 END) AS BUYFC,
           SUM(CASE WHEN m.FCM_TYP = 1 THEN d.FCMD_LCAMT ELSE 0 END) AS BUYLC,
           SUM(CASE WHEN m.FCM_TYP = 2 THEN d.FCMD_FCAMT ELSE 0 END) AS SALEFC,
           SUM(CASE WHEN m.FCM_TYP = 2 THEN d.FCMD_LCAMT ELSE 0 END) AS SALELC,
           lccode AS LCCODE, lccash AS LCCASH, fccash AS FCCASH
    FROM PBC170FCM m JOIN PBC170FCMD d ON d.FCMD_CCODE = m.FCM_CCODE AND d.FCMD_REF = m.FCM_REF
    WHERE m.FCM_CCODE = CCODE AND m.FCM_DEL = 0 AND (IFNULL(encode, 0) = 0 OR m.FCM_BRCODE = encode)
      AND (IFNULL(cashier, 0) = 0 OR m.FCM_MADEBY = cashier) AND (IFNULL(curr, '') = '' OR d.FCMD_CURR = curr)
      AND (dt1 IS NULL OR DATE(m.FCM_DATE) >= DATE(dt1)) AND (dt2 IS NULL OR DATE(m.FCM_DATE) <= DATE(dt2))
    GROUP BY m.FCM_MADEBY, d.FCMD_CURR
    ORDER BY CASHIER, CURR;
END $$

-- Cashier report: a cashier's FC transactions for a period.
CREATE PROCEDURE PBC_CashierReport(IN CCODE INT, IN Entity INT, IN Cashier INT, IN FromDate DATETIME, IN ToDate DATETIME)
BEGIN
    SELECT m.FCM_REF, m.FCM_DATE, m.FCM_TYP, m.FCM_BRCODE, m.FCM_MADEBY, m.FCM_NAME, d.FCMD_CURR,
           d.FCMD_FCAMT, d.FCMD_RATE, d.FCMD_LCAMT
    FROM PBC170FCM m JOIN PBC170FCMD d ON d.FCMD_CCODE = m.FCM_CCODE AND d.FCMD_REF = m.FCM_REF
    WHERE m.FCM_CCODE = CCODE AND m.FCM_DEL = 0 AND (IFNULL(Entity, 0) = 0 OR m.FCM_BRCODE = Entity)
      AND (IFNULL(Cashier, 0) = 0 OR m.FCM_MADEBY = Cashier)
      AND (FromDate IS NULL OR DATE(m.FCM_DATE) >= DATE(FromDate)) AND (ToDate IS NULL OR DATE(m.FCM_DATE) <= DATE(ToDate))
    ORDER BY m.FCM_DATE, m.FCM_REF, d.FCMD_SLNO;
END $$

-- Cashier summary: per cashier and currency, totals bought and sold for a period.
CREATE PROCEDURE RptCashierSumm(IN CCODE INT, IN Entity INT, IN Cashier INT, IN Fromdate DATETIME, IN ToDate DATETIME)
BEGIN
    SELECT m.FCM_MADEBY AS CASHIER, d.FCMD_CURR AS CURR,
           SUM(CASE WHEN m.FCM_TYP = 1 THEN d.FCMD_FCAMT ELSE 0 END) AS BUYFC,
           SUM(CASE WHEN m.FCM_TYP = 1 THEN d.FCMD_LCAMT ELSE 0 END) AS BUYLC,
           SUM(CASE WHEN m.FCM_TYP = 2 THEN d.FCMD_FCAMT ELSE 0 END) AS SALEFC,
           SUM(CASE WHEN m.FCM_TYP = 2 THEN d.FCMD_LCAMT ELSE 0 END) AS SALELC
    FROM PBC170FCM m JOIN PBC170FCMD d ON d.FCMD_CCODE = m.FCM_CCODE AND d.FCMD_REF = m.FCM_REF
    WHERE m.FCM_CCODE = CCODE AND m.FCM_DEL = 0 AND (IFNULL(Entity, 0) = 0 OR m.FCM_BRCODE = Entity)
      AND (IFNULL(Cashier, 0) = 0 OR m.FCM_MADEBY = Cashier)
      AND (Fromdate IS NULL OR DATE(m.FCM_DATE) >= DATE(Fromdate)) AND (ToDate IS NULL OR DATE(m.FCM_DATE) <= DATE(ToDate))
    GROUP BY m.FCM_MADEBY, d.FCMD_CURR
    ORDER BY CASHIER, CURR;
END $$

-- Teller summary: per currency, a teller's totals for a period, with the heading texts sent.
CREATE PROCEDURE TellerSummarry_Report(IN CCODE INT, IN BrCode INT, IN CashierCode INT, IN SumDate DATETIME,
    IN FDate DATETIME, IN TDate DATETIME, IN CompanyName VARCHAR(200), IN BranchName VARCHAR(200),
    IN PrintedBy VARCHAR(200), IN Branch VARCHAR(200), IN Cashier VARCHAR(200))
BEGIN
    SELECT CompanyName AS COMPANYNAME, BranchName AS BRANCHNAME, PrintedBy AS PRINTEDBY, Branch AS BRANCH,
           Cashier AS CASHIER, SumDate AS SUMDATE, d.FCMD_CURR AS CURR,
           SUM(CASE WHEN m.FCM_TYP = 1 THEN d.FCMD_FCAMT ELSE 0 END) AS BUYFC,
           SUM(CASE WHEN m.FCM_TYP = 1 THEN d.FCMD_LCAMT ELSE 0 END) AS BUYLC,
           SUM(CASE WHEN m.FCM_TYP = 2 THEN d.FCMD_FCAMT ELSE 0 END) AS SALEFC,
           SUM(CASE WHEN m.FCM_TYP = 2 THEN d.FCMD_LCAMT ELSE 0 END) AS SALELC
    FROM PBC170FCM m JOIN PBC170FCMD d ON d.FCMD_CCODE = m.FCM_CCODE AND d.FCMD_REF = m.FCM_REF
    WHERE m.FCM_CCODE = CCODE AND m.FCM_DEL = 0 AND (IFNULL(BrCode, 0) = 0 OR m.FCM_BRCODE = BrCode)
      AND (IFNULL(CashierCode, 0) = 0 OR m.FCM_MADEBY = CashierCode)
      AND (FDate IS NULL OR DATE(m.FCM_DATE) >= DATE(FDate)) AND (TDate IS NULL OR DATE(m.FCM_DATE) <= DATE(TDate))
    GROUP BY d.FCMD_CURR
    ORDER BY CURR;
END $$

-- Teller summary detail: a teller's FC lines for a period, with the heading texts sent.
CREATE PROCEDURE `TellerSummarryDetails-Report`(IN CCODE INT, IN BrCode INT, IN CashierCode INT, IN SumDate DATETIME,
    IN FDate DATETIME, IN TDate DATETIME, IN CompanyName VARCHAR(200), IN BranchName VARCHAR(200),
    IN PrintedBy VARCHAR(200), IN Branch VARCHAR(200), IN Cashier VARCHAR(200))
BEGIN
    SELECT CompanyName AS COMPANYNAME, BranchName AS BRANCHNAME, PrintedBy AS PRINTEDBY, Branch AS BRANCH,
           Cashier AS CASHIER, m.FCM_REF, m.FCM_DATE, m.FCM_TYP, m.FCM_NAME, d.FCMD_CURR, d.FCMD_FCAMT,
           d.FCMD_RATE, d.FCMD_LCAMT
    FROM PBC170FCM m JOIN PBC170FCMD d ON d.FCMD_CCODE = m.FCM_CCODE AND d.FCMD_REF = m.FCM_REF
    WHERE m.FCM_CCODE = CCODE AND m.FCM_DEL = 0 AND (IFNULL(BrCode, 0) = 0 OR m.FCM_BRCODE = BrCode)
      AND (IFNULL(CashierCode, 0) = 0 OR m.FCM_MADEBY = CashierCode)
      AND (FDate IS NULL OR DATE(m.FCM_DATE) >= DATE(FDate)) AND (TDate IS NULL OR DATE(m.FCM_DATE) <= DATE(TDate))
    ORDER BY m.FCM_DATE, m.FCM_REF, d.FCMD_SLNO;
END $$

-- Sale/purchase analysis for a period: per currency (typ1 'P'/'1' purchases, 'S'/'2' sales, else both).
CREATE PROCEDURE R2PURSALANA(IN CCODE INT, IN encode INT, IN cashier INT, IN curr VARCHAR(10), IN gr SMALLINT,
    IN typ1 VARCHAR(10), IN dt1 DATETIME, IN dt2 DATETIME)
BEGIN
    SELECT m.FCM_TYP, d.FCMD_CURR AS CURR, SUM(d.FCMD_FCAMT) AS FCAMT, SUM(d.FCMD_LCAMT) AS LCAMT,
           CASE WHEN SUM(d.FCMD_FCAMT) <> 0 THEN SUM(d.FCMD_LCAMT) / SUM(d.FCMD_FCAMT) ELSE 0 END AS AVGRATE,
           COUNT(*) AS TXNCOUNT
    FROM PBC170FCM m JOIN PBC170FCMD d ON d.FCMD_CCODE = m.FCM_CCODE AND d.FCMD_REF = m.FCM_REF
    WHERE m.FCM_CCODE = CCODE AND m.FCM_DEL = 0 AND (IFNULL(encode, 0) = 0 OR m.FCM_BRCODE = encode)
      AND (IFNULL(cashier, 0) = 0 OR m.FCM_MADEBY = cashier) AND (IFNULL(curr, '') = '' OR d.FCMD_CURR = curr)
      AND (CASE WHEN typ1 IN ('1', 'P', 'B') THEN m.FCM_TYP = 1 WHEN typ1 IN ('2', 'S') THEN m.FCM_TYP = 2 ELSE 1 END)
      AND (dt1 IS NULL OR DATE(m.FCM_DATE) >= DATE(dt1)) AND (dt2 IS NULL OR DATE(m.FCM_DATE) <= DATE(dt2))
    GROUP BY m.FCM_TYP, d.FCMD_CURR
    ORDER BY m.FCM_TYP, CURR;
END $$

-- Year-to-date sales and purchases: per month and currency.
CREATE PROCEDURE Ytd_sales_purchase(IN CCODE INT, IN ent INT, IN cashier INT, IN cur VARCHAR(10), IN grp SMALLINT,
    IN `type` VARCHAR(10), IN `from` DATETIME, IN `to` DATETIME)
BEGIN
    SELECT YEAR(m.FCM_DATE) AS YEARNO, MONTH(m.FCM_DATE) AS MONTHNO, m.FCM_TYP, d.FCMD_CURR AS CURR,
           SUM(d.FCMD_FCAMT) AS FCAMT, SUM(d.FCMD_LCAMT) AS LCAMT
    FROM PBC170FCM m JOIN PBC170FCMD d ON d.FCMD_CCODE = m.FCM_CCODE AND d.FCMD_REF = m.FCM_REF
    WHERE m.FCM_CCODE = CCODE AND m.FCM_DEL = 0 AND (IFNULL(ent, 0) = 0 OR m.FCM_BRCODE = ent)
      AND (IFNULL(cashier, 0) = 0 OR m.FCM_MADEBY = cashier) AND (IFNULL(cur, '') = '' OR d.FCMD_CURR = cur)
      AND (CASE WHEN `type` IN ('1', 'P', 'B') THEN m.FCM_TYP = 1 WHEN `type` IN ('2', 'S') THEN m.FCM_TYP = 2 ELSE 1 END)
      AND (`from` IS NULL OR DATE(m.FCM_DATE) >= DATE(`from`)) AND (`to` IS NULL OR DATE(m.FCM_DATE) <= DATE(`to`))
    GROUP BY YEAR(m.FCM_DATE), MONTH(m.FCM_DATE), m.FCM_TYP, d.FCMD_CURR
    ORDER BY YEARNO, MONTHNO, m.FCM_TYP, CURR;
END $$

-- Year-to-date sales and purchases, summary: per currency for the whole period.
CREATE PROCEDURE Ytd_sales_purchase_sum(IN CCODE INT, IN ent INT, IN cashier INT, IN cur VARCHAR(10), IN grp SMALLINT,
    IN `type` VARCHAR(10), IN `from` DATETIME, IN `to` DATETIME)
BEGIN
    SELECT m.FCM_TYP, d.FCMD_CURR AS CURR, SUM(d.FCMD_FCAMT) AS FCAMT, SUM(d.FCMD_LCAMT) AS LCAMT
    FROM PBC170FCM m JOIN PBC170FCMD d ON d.FCMD_CCODE = m.FCM_CCODE AND d.FCMD_REF = m.FCM_REF
    WHERE m.FCM_CCODE = CCODE AND m.FCM_DEL = 0 AND (IFNULL(ent, 0) = 0 OR m.FCM_BRCODE = ent)
      AND (IFNULL(cashier, 0) = 0 OR m.FCM_MADEBY = cashier) AND (IFNULL(cur, '') = '' OR d.FCMD_CURR = cur)
      AND (CASE WHEN `type` IN ('1', 'P', 'B') THEN m.FCM_TYP = 1 WHEN `type` IN ('2', 'S') THEN m.FCM_TYP = 2 ELSE 1 END)
      AND (`from` IS NULL OR DATE(m.FCM_DATE) >= DATE(`from`)) AND (`to` IS NULL OR DATE(m.FCM_DATE) <= DATE(`to`))
    GROUP BY m.FCM_TYP, d.FCMD_CURR
    ORDER BY m.FCM_TYP, CURR;
END $$

-- FC purchases/sales at or above a local amount for a period.
CREATE PROCEDURE sp_RPTFCPurchaseSaleLC(IN CCODE INT, IN `from` DATETIME, IN `to` DATETIME, IN ent INT, IN Amt DECIMAL(18,4))
BEGIN
    SELECT m.FCM_REF, m.FCM_DATE, m.FCM_TYP, m.FCM_BRCODE, m.FCM_CARDNO, m.FCM_NAME, m.FCM_IDREF,
           d.FCMD_CURR, d.FCMD_FCAMT, d.FCMD_RATE, d.FCMD_LCAMT
    FROM PBC170FCM m JOIN PBC170FCMD d ON d.FCMD_CCODE = m.FCM_CCODE AND d.FCMD_REF = m.FCM_REF
    WHERE m.FCM_CCODE = CCODE AND m.FCM_DEL = 0 AND (IFNULL(ent, 0) = 0 OR m.FCM_BRCODE = ent)
      AND d.FCMD_LCAMT >= IFNULL(Amt, 0)
      AND (`from` IS NULL OR DATE(m.FCM_DATE) >= DATE(`from`)) AND (`to` IS NULL OR DATE(m.FCM_DATE) <= DATE(`to`))
    ORDER BY m.FCM_DATE, m.FCM_REF;
END $$

-- Customers whose FC dealings of a type in a period exceed their transaction limit (PBC143REM.REM_TXNLIMIT).
CREATE PROCEDURE FC_EXCEEDCACCAMT(IN CCODE INT, IN FCM_TYPE VARCHAR(10), IN `DATE` DATETIME, IN DATE1 DATETIME, IN en INT)
BEGIN
    SELECT m.FCM_CARDNO, r.REM_FULLNAME, r.REM_TXNLIMIT, COUNT(*) AS TXNCOUNT, SUM(d.FCMD_LCAMT) AS TOTALLC
    FROM PBC170FCM m JOIN PBC170FCMD d ON d.FCMD_CCODE = m.FCM_CCODE AND d.FCMD_REF = m.FCM_REF
    JOIN PBC143REM r ON r.REM_CODE = m.FCM_CARDNO
    WHERE m.FCM_CCODE = CCODE AND m.FCM_DEL = 0 AND (IFNULL(en, 0) = 0 OR m.FCM_BRCODE = en)
      AND (CASE WHEN FCM_TYPE IN ('1', 'P', 'B') THEN m.FCM_TYP = 1 WHEN FCM_TYPE IN ('2', 'S') THEN m.FCM_TYP = 2 ELSE 1 END)
      AND (`DATE` IS NULL OR DATE(m.FCM_DATE) >= DATE(`DATE`)) AND (DATE1 IS NULL OR DATE(m.FCM_DATE) <= DATE(DATE1))
    GROUP BY m.FCM_CARDNO, r.REM_FULLNAME, r.REM_TXNLIMIT
    HAVING SUM(d.FCMD_LCAMT) > r.REM_TXNLIMIT
    ORDER BY m.FCM_CARDNO;
END $$

-- A customer's unfixed (not yet approved, FCM_STATUS 0) FC transactions for a period.
CREATE PROCEDURE SP_UnfixCust(IN CCODE INT, IN cur VARCHAR(10), IN Client INT, IN dt1 DATETIME, IN dt2 DATETIME)
BEGIN
    SELECT m.FCM_REF, m.FCM_DATE, m.FCM_TYP, m.FCM_CARDNO, m.FCM_NAME, m.FCM_STATUS, d.FCMD_CURR,
           d.FCMD_FCAMT, d.FCMD_RATE, d.FCMD_LCAMT
    FROM PBC170FCM m JOIN PBC170FCMD d ON d.FCMD_CCODE = m.FCM_CCODE AND d.FCMD_REF = m.FCM_REF
    WHERE m.FCM_CCODE = CCODE AND m.FCM_DEL = 0 AND m.FCM_STATUS = 0
      AND (IFNULL(Client, 0) = 0 OR m.FCM_CARDNO = Client) AND (IFNULL(cur, '') = '' OR d.FCMD_CURR = cur)
      AND (dt1 IS NULL OR DATE(m.FCM_DATE) >= DATE(dt1)) AND (dt2 IS NULL OR DATE(m.FCM_DATE) <= DATE(dt2))
    ORDER BY m.FCM_DATE, m.FCM_REF;
END $$

-- Central-bank return UCB3 (CB14): FC purchases and sales per currency for a period.
CREATE PROCEDURE UCB3SP1(IN CCODE INT, IN dt1 DATETIME, IN dt2 DATETIME, IN encode INT)
BEGIN
    CALL R89EXGNANA_FC(CCODE, encode, dt1, dt2);
END $$

DELIMITER ;

DELIMITER $$

-- ---------------------------------------------------------------- currency revaluation
-- Ledger revaluation: per currency, the FC and book (local) balances of entity ent's postings,
-- the rate in force (PBC118CRMT, CRMT_NOR units of the currency for one base unit) and the
-- revalued local amount. grp: ledger type (SGL_GLTYPE), ref: one account (SGL_ACC); 0 = all.
CREATE PROCEDURE currency_revaluationreport(IN CCODE INT, IN ent INT, IN grp SMALLINT, IN `ref` BIGINT)
BEGIN
    SELECT x.SGL_CURR, x.FCBALANCE, x.LCBALANCE, r.CRMT_NOR AS RATE,
           CASE WHEN r.CRMT_NOR > 0 THEN ROUND(x.FCBALANCE / r.CRMT_NOR, 4) END AS REVALUEDLC,
           CASE WHEN r.CRMT_NOR > 0 THEN ROUND(x.FCBALANCE / r.CRMT_NOR - x.LCBALANCE, 4) END AS GAINLOSS
    FROM (SELECT g.SGL_CURR, SUM(g.SGL_FCAMT) AS FCBALANCE, SUM(g.SGL_LCAMT) AS LCBALANCE
          FROM PBC189SGL g
          WHERE g.SGL_CCODE = CCODE AND (IFNULL(ent, 0) = 0 OR g.SGL_EN = ent)
            AND (IFNULL(grp, 0) = 0 OR g.SGL_GLTYPE = grp) AND (IFNULL(`ref`, 0) = 0 OR g.SGL_ACC = `ref`)
          GROUP BY g.SGL_CURR) x
    LEFT JOIN (SELECT c.CRMT_CR, MAX(c.CRMT_NOR) AS CRMT_NOR FROM PBC118CRMT c
               WHERE c.CRMT_CCODE = CCODE AND c.CRMT_STATUS = 1 GROUP BY c.CRMT_CR) r ON r.CRMT_CR = x.SGL_CURR
    ORDER BY x.SGL_CURR;
END $$

-- TT revaluation: per currency, the remittances of branch ent (RM_BR) not yet paid, stopped or
-- refunded (RM_STATUS not 2, 4, 5) at their booked local amount against the rate in force.
-- ref: one remittance (0 = all); grp is not stored with a remittance.
CREATE PROCEDURE currency_revaluationreport_TT(IN CCODE INT, IN ent INT, IN grp SMALLINT, IN `ref` BIGINT)
BEGIN
    SELECT x.RM_CURR, x.TXNCOUNT, x.FCAMT, x.LCAMT, r.CRMT_NOR AS RATE,
           CASE WHEN r.CRMT_NOR > 0 THEN ROUND(x.FCAMT / r.CRMT_NOR, 4) END AS REVALUEDLC,
           CASE WHEN r.CRMT_NOR > 0 THEN ROUND(x.LCAMT - x.FCAMT / r.CRMT_NOR, 4) END AS GAINLOSS
    FROM (SELECT t.RM_CURR, COUNT(*) AS TXNCOUNT, SUM(t.RM_FCAMT) AS FCAMT, SUM(t.RM_LCAMT) AS LCAMT
          FROM PBC147RM t
          WHERE t.RM_CCODE = CCODE AND IFNULL(t.RM_STATUS, '') NOT IN ('2', '4', '5') AND (IFNULL(ent, 0) = 0 OR t.RM_BR = ent)
            AND (IFNULL(`ref`, 0) = 0 OR t.RM_REF = `ref`)
          GROUP BY t.RM_CURR) x
    LEFT JOIN (SELECT c.CRMT_CR, MAX(c.CRMT_NOR) AS CRMT_NOR FROM PBC118CRMT c
               WHERE c.CRMT_CCODE = CCODE AND c.CRMT_STATUS = 1 GROUP BY c.CRMT_CR) r ON r.CRMT_CR = x.RM_CURR
    ORDER BY x.RM_CURR;
END $$

-- TT revaluation detail: the same remittances one by one.
CREATE PROCEDURE currency_revaluationreport_TT_Detail(IN CCODE INT, IN ent INT, IN grp SMALLINT, IN `ref` BIGINT)
BEGIN
    SELECT t.RM_REF, t.RM_DATE, t.RM_REM, t.RM_CURR, t.RM_FCAMT, t.RM_RATE, t.RM_LCAMT, r.CRMT_NOR AS RATE,
           CASE WHEN r.CRMT_NOR > 0 THEN ROUND(t.RM_LCAMT - t.RM_FCAMT / r.CRMT_NOR, 4) END AS GAINLOSS
    FROM PBC147RM t
    LEFT JOIN (SELECT c.CRMT_CR, MAX(c.CRMT_NOR) AS CRMT_NOR FROM PBC118CRMT c
               WHERE c.CRMT_CCODE = CCODE AND c.CRMT_STATUS = 1 GROUP BY c.CRMT_CR) r ON r.CRMT_CR = t.RM_CURR
    WHERE t.RM_CCODE = CCODE AND IFNULL(t.RM_STATUS, '') NOT IN ('2', '4', '5') AND (IFNULL(ent, 0) = 0 OR t.RM_BR = ent)
            AND (IFNULL(`ref`, 0) = 0 OR t.RM_REF = `ref`)
    ORDER BY t.RM_CURR, t.RM_REF;
END $$

-- ---------------------------------------------------------------- central-bank (CB/UCB) returns

-- UCB1: assets, liabilities and capital per class and currency as on a date.
CREATE PROCEDURE UCB1SP1(IN CCODE INT, IN dt1 DATETIME, IN en INT)
BEGIN
    SELECT g.SGL_ACCTYP, g.SGL_ACC, MAX(a.COA5_NAME) AS ACCNAME, g.SGL_CURR, SUM(g.SGL_FCAMT) AS FCBALANCE, SUM(g.SGL_LCAMT) AS LCBALANCE
    FROM PBC189SGL g LEFT JOIN PBC138COA5 a ON a.COA5_ACCODE = g.SGL_ACC
    WHERE g.SGL_CCODE = CCODE AND g.SGL_ACCTYP IN ('A', 'L', 'C') AND (IFNULL(en, 0) = 0 OR g.SGL_EN = en)
      AND (dt1 IS NULL OR DATE(g.SGL_DATE) <= DATE(dt1))
    GROUP BY g.SGL_ACCTYP, g.SGL_ACC, g.SGL_CURR
    ORDER BY g.SGL_ACCTYP, g.SGL_ACC, g.SGL_CURR;
END $$

-- UCB2: income and expense per account for the year to a date.
CREATE PROCEDURE UCB2SP1(IN CCODE INT, IN dt1 DATETIME, IN en INT)
BEGIN
    SELECT g.SGL_ACCTYP, g.SGL_ACC, MAX(a.COA5_NAME) AS ACCNAME, -SUM(g.SGL_LCAMT) AS AMOUNT
    FROM PBC189SGL g LEFT JOIN PBC138COA5 a ON a.COA5_ACCODE = g.SGL_ACC
    WHERE g.SGL_CCODE = CCODE AND g.SGL_ACCTYP IN ('I', 'E') AND (IFNULL(en, 0) = 0 OR g.SGL_EN = en)
      AND YEAR(g.SGL_DATE) = YEAR(dt1) AND DATE(g.SGL_DATE) <= DATE(dt1)
    GROUP BY g.SGL_ACCTYP, g.SGL_ACC
    ORDER BY g.SGL_ACCTYP, g.SGL_ACC;
END $$

-- CB3: amounts due from banks (bank ledger balances above zero) as on a date.
CREATE PROCEDURE RptBnkDueAmt(IN CCODE INT, IN ToDate DATETIME, IN en INT)
BEGIN
    SELECT g.SGL_BANK, b.BM_NME, b.BM_COU, g.SGL_CURR, SUM(g.SGL_FCAMT) AS FCBALANCE, SUM(g.SGL_LCAMT) AS LCBALANCE
    FROM PBC189SGL g LEFT JOIN PBC123BM b ON b.BM_CCODE = g.SGL_CCODE AND b.BM_CODE = g.SGL_BANK
    WHERE g.SGL_CCODE = CCODE AND g.SGL_BANK IS NOT NULL AND (IFNULL(en, 0) = 0 OR g.SGL_EN = en)
      AND (ToDate IS NULL OR DATE(g.SGL_DATE) <= DATE(ToDate))
    GROUP BY g.SGL_BANK, b.BM_NME, b.BM_COU, g.SGL_CURR
    HAVING SUM(g.SGL_LCAMT) > 0
    ORDER BY g.SGL_BANK, g.SGL_CURR;
END $$

-- CB4: placements (fixed deposits, PBC261FDM) running on a date.
CREATE PROCEDURE RptEncuPlacement(IN CCODE INT, IN ToDate DATETIME)
BEGIN
    SELECT f.FDM_REF, f.FDM_NAME, f.FDM_BANK, b.BM_NME, f.FDM_CURR, f.FDM_DEPAMT, f.FDM_DEPVAL, f.FDM_ROI,
           f.FDM_DOD, f.FDM_DOM, f.FDM_STATUS
    FROM PBC261FDM f LEFT JOIN PBC123BM b ON b.BM_CCODE = f.FDM_CCODE AND b.BM_CODE = f.FDM_BANK
    WHERE f.FDM_CCODE = CCODE
      AND (ToDate IS NULL OR ((f.FDM_DOD IS NULL OR DATE(f.FDM_DOD) <= DATE(ToDate))
                              AND (f.FDM_DOM IS NULL OR DATE(f.FDM_DOM) >= DATE(ToDate))))
    ORDER BY f.FDM_REF;
END $$

-- CB5: borrowals (PBC921CB5BORROW) outstanding on a date.
CREATE PROCEDURE RptCB5Borrow(IN CCODE INT, IN ToDate DATETIME)
BEGIN
    SELECT b.SLNO, b.NAMELOC, b.OUTSTAND, b.TYPLIMIT, b.DOFORG, b.PURPOSE, b.DOFEXP, b.SECURITY, b.STATUS
    FROM PBC921CB5BORROW b
    WHERE b.CCODE = CCODE AND b.STATUS = 1
      AND (ToDate IS NULL OR ((b.DOFORG IS NULL OR DATE(b.DOFORG) <= DATE(ToDate))
                              AND (b.DOFEXP IS NULL OR DATE(b.DOFEXP) >= DATE(ToDate))))
    ORDER BY b.SLNO;
END $$

-- CB6: remittances of the month to a date, per destination country and currency.
CREATE PROCEDURE RptCB6Remit(IN CCODE INT, IN ToDate DATETIME, IN en INT)
BEGIN
    SELECT p.PDT_DESTCNTRY, t.RM_CURR, COUNT(*) AS TXNCOUNT, SUM(t.RM_FCAMT) AS FCAMT, SUM(t.RM_LCAMT) AS LCAMT
    FROM PBC147RM t LEFT JOIN PBC142PDT p ON p.PDT_CCODE = t.RM_CCODE AND p.PDT_CODE = t.RM_PRODUCT
    WHERE t.RM_CCODE = CCODE AND (IFNULL(en, 0) = 0 OR t.RM_BR = en)
      AND DATE(t.RM_DATE) BETWEEN DATE(DATE_FORMAT(ToDate, '%Y-%m-01')) AND DATE(ToDate)
    GROUP BY p.PDT_DESTCNTRY, t.RM_CURR
    ORDER BY p.PDT_DESTCNTRY, t.RM_CURR;
END $$

-- CB7 / CB17: correspondent banks (PBC123BM), active, set up by ToDate, with their country; with en,
-- those the branch's TTs went through (RM_BANK, the product's correspondent) up to ToDate.
CREATE PROCEDURE RptCB17NofCorr(IN CCODE INT, IN ToDate DATETIME, IN en INT)
BEGIN
    SELECT b.BM_CODE, b.BM_NME, b.BM_COU, b.BM_SWIFTCODE, b.BM_ACCTYP, b.BM_STATUS
    FROM PBC123BM b
    WHERE b.BM_CCODE = CCODE AND IFNULL(b.BM_STATUS, 1) = 1
      AND (ToDate IS NULL OR b.BM_MADEDT IS NULL OR DATE(b.BM_MADEDT) <= DATE(ToDate))
      AND (IFNULL(en, 0) = 0 OR EXISTS (SELECT 1 FROM PBC147RM t WHERE t.RM_CCODE = CCODE AND t.RM_BANK = b.BM_CODE
           AND t.RM_BR = en AND (ToDate IS NULL OR DATE(t.RM_DATE) <= DATE(ToDate))))
    ORDER BY b.BM_COU, b.BM_CODE;
END $$

-- CB8: bank guarantees (PBC922CB8GUARANTEE) in force on a date.
CREATE PROCEDURE RptCB8BankGua(IN CCODE INT, IN ToDate DATETIME)
BEGIN
    SELECT g.SLNO, g.LOG, g.DOFEXP, g.ISSBANK, b.BM_NME, g.BENE, g.AMT, g.PURPOSE, g.SECURITY, g.STATUS
    FROM PBC922CB8GUARANTEE g LEFT JOIN PBC123BM b ON b.BM_CCODE = g.CCODE AND b.BM_CODE = g.ISSBANK
    WHERE g.CCODE = CCODE AND g.STATUS = 1
      AND (ToDate IS NULL OR g.DOFEXP IS NULL OR DATE(g.DOFEXP) >= DATE(ToDate))
    ORDER BY g.SLNO;
END $$

-- CB9: staff (PBC105EM).
CREATE PROCEDURE RptCB9Staff(IN CCODE INT)
BEGIN
    SELECT e.EM_NO, e.EM_CODE, e.EM_FNME, e.EM_MNME, e.EM_LNME, e.EM_NAT, e.EM_SEX, e.EM_DESI, e.EM_DEPT,
           e.EM_DOJ, e.EM_CEN, e.EM_STATUS
    FROM PBC105EM e
    WHERE e.EM_CCODE = CCODE
    ORDER BY e.EM_NO;
END $$

-- CB10 / CB11: bank balances as on a date with banks outside / inside the company's country
-- (PBC103CP.CP_CON; a bank without a country, or a company without one, counts as outside).
CREATE PROCEDURE RptCB10BnkOutSide(IN CCODE INT, IN ToDate DATETIME, IN en INT)
BEGIN
    SELECT g.SGL_BANK, b.BM_NME, b.BM_COU, g.SGL_CURR, SUM(g.SGL_FCAMT) AS FCBALANCE, SUM(g.SGL_LCAMT) AS LCBALANCE
    FROM PBC189SGL g LEFT JOIN PBC123BM b ON b.BM_CCODE = g.SGL_CCODE AND b.BM_CODE = g.SGL_BANK
    WHERE g.SGL_CCODE = CCODE AND g.SGL_BANK IS NOT NULL AND (IFNULL(en, 0) = 0 OR g.SGL_EN = en)
      AND (ToDate IS NULL OR DATE(g.SGL_DATE) <= DATE(ToDate))
      AND NOT (IFNULL(b.BM_COU, '') <> '' AND b.BM_COU <=> (SELECT MAX(c.CP_CON) FROM PBC103CP c WHERE c.CP_CCODE = CCODE))
    GROUP BY g.SGL_BANK, b.BM_NME, b.BM_COU, g.SGL_CURR
    ORDER BY g.SGL_BANK, g.SGL_CURR;
END $$

CREATE PROCEDURE RptCB11BnkInSide(IN CCODE INT, IN ToDate DATETIME, IN en INT)
BEGIN
    SELECT g.SGL_BANK, b.BM_NME, b.BM_COU, g.SGL_CURR, SUM(g.SGL_FCAMT) AS FCBALANCE, SUM(g.SGL_LCAMT) AS LCBALANCE
    FROM PBC189SGL g JOIN PBC123BM b ON b.BM_CCODE = g.SGL_CCODE AND b.BM_CODE = g.SGL_BANK
    WHERE g.SGL_CCODE = CCODE AND (IFNULL(en, 0) = 0 OR g.SGL_EN = en)
      AND (ToDate IS NULL OR DATE(g.SGL_DATE) <= DATE(ToDate))
      AND IFNULL(b.BM_COU, '') <> '' AND b.BM_COU <=> (SELECT MAX(c.CP_CON) FROM PBC103CP c WHERE c.CP_CCODE = CCODE)
    GROUP BY g.SGL_BANK, b.BM_NME, b.BM_COU, g.SGL_CURR
    ORDER BY g.SGL_BANK, g.SGL_CURR;
END $$

-- CB12: vostro balances (bank ledger balances in credit) as on a date.
CREATE PROCEDURE RptCB12Vostro(IN CCODE INT, IN ToDate DATETIME, IN en INT)
BEGIN
    SELECT g.SGL_BANK, b.BM_NME, b.BM_COU, g.SGL_CURR, SUM(g.SGL_FCAMT) AS FCBALANCE, SUM(g.SGL_LCAMT) AS LCBALANCE
    FROM PBC189SGL g LEFT JOIN PBC123BM b ON b.BM_CCODE = g.SGL_CCODE AND b.BM_CODE = g.SGL_BANK
    WHERE g.SGL_CCODE = CCODE AND g.SGL_BANK IS NOT NULL AND (IFNULL(en, 0) = 0 OR g.SGL_EN = en)
      AND (ToDate IS NULL OR DATE(g.SGL_DATE) <= DATE(ToDate))
    GROUP BY g.SGL_BANK, b.BM_NME, b.BM_COU, g.SGL_CURR
    HAVING SUM(g.SGL_LCAMT) < 0
    ORDER BY g.SGL_BANK, g.SGL_CURR;
END $$

-- CB13: currency exposure: FC and local balances per foreign currency (not the company's CP_LC) as on a date.
CREATE PROCEDURE Rptcb13CurExp(IN CCODE INT, IN ToDate DATETIME, IN en INT)
BEGIN
    SELECT g.SGL_CURR, SUM(g.SGL_FCAMT) AS FCBALANCE, SUM(g.SGL_LCAMT) AS LCBALANCE
    FROM PBC189SGL g
    WHERE g.SGL_CCODE = CCODE AND (IFNULL(en, 0) = 0 OR g.SGL_EN = en)
      AND (ToDate IS NULL OR DATE(g.SGL_DATE) <= DATE(ToDate))
      AND NOT (g.SGL_CURR <=> (SELECT MAX(c.CP_LC) FROM PBC103CP c WHERE c.CP_CCODE = CCODE))
    GROUP BY g.SGL_CURR
    ORDER BY g.SGL_CURR;
END $$

-- CB15: the company's branches (PBC104EN).
CREATE PROCEDURE RptCB15Branch(IN CCODE INT)
BEGIN
    SELECT e.EN_CODE, e.EN_NAME, e.EN_BRCODE, e.EN_ADD1, e.EN_ADD2, e.EN_ADD3, e.EN_PHONE, e.EN_AREA, e.EN_REGION,
           e.EN_TYPE, e.EN_STATUS
    FROM PBC104EN e
    WHERE e.EN_CCODE = CCODE
    ORDER BY e.EN_CODE;
END $$

-- CB16: branches abroad (PBC923CB16BRABOAD).
CREATE PROCEDURE RptCB16BrOutside(IN CCODE INT)
BEGIN
    SELECT b.SLNO, b.NAME, b.`ADD`, b.TYPOFUNT, b.DOFOP, b.OWNDET, b.FUN, b.LICAPPBY, b.STATUS
    FROM PBC923CB16BRABOAD b
    WHERE b.CCODE = CCODE AND b.STATUS = 1
    ORDER BY b.SLNO;
END $$

-- ---------------------------------------------------------------- drawings (payment orders on correspondents)

-- Drawing support: the payment orders (PBC159POM) drawn on a bank in a currency between two dates.
CREATE PROCEDURE sp_PBC199_FetchDrawingSupportRpt(IN CCODE INT, IN DRS_EN INT, IN DRS_BANK INT, IN DRS_CURR VARCHAR(10),
    IN DRS_DATE DATETIME, IN DRS_DATE1 DATETIME)
BEGIN
    SELECT p.POM_REF, p.POM_DATE, p.POM_BR, p.POM_BANK, b.BM_NME, p.POM_PDT, p.POM_CURR, p.POM_AMT, p.POM_STAT, p.POM_RMRK
    FROM PBC159POM p LEFT JOIN PBC123BM b ON b.BM_CCODE = p.POM_CCODE AND b.BM_CODE = p.POM_BANK
    WHERE p.POM_CCODE = CCODE AND (IFNULL(DRS_EN, 0) = 0 OR p.POM_BR = DRS_EN)
      AND (IFNULL(DRS_BANK, 0) = 0 OR p.POM_BANK = DRS_BANK) AND (IFNULL(DRS_CURR, '') = '' OR p.POM_CURR = DRS_CURR)
      AND (DRS_DATE IS NULL OR DATE(p.POM_DATE) >= DATE(DRS_DATE)) AND (DRS_DATE1 IS NULL OR DATE(p.POM_DATE) <= DATE(DRS_DATE1))
    ORDER BY p.POM_DATE, p.POM_REF;
END $$

-- Drawing summary by date: the same orders totalled per day, bank and currency.
CREATE PROCEDURE sp_PBC199_FetchDrawingSumDateRpt(IN CCODE INT, IN DRS_EN INT, IN DRS_BANK INT, IN DRS_CURR VARCHAR(10),
    IN DRS_DATE DATETIME, IN DRS_DATE1 DATETIME)
BEGIN
    SELECT DATE(p.POM_DATE) AS POM_DATE, p.POM_BANK, b.BM_NME, p.POM_CURR, COUNT(*) AS POCOUNT, SUM(p.POM_AMT) AS POM_AMT
    FROM PBC159POM p LEFT JOIN PBC123BM b ON b.BM_CCODE = p.POM_CCODE AND b.BM_CODE = p.POM_BANK
    WHERE p.POM_CCODE = CCODE AND (IFNULL(DRS_EN, 0) = 0 OR p.POM_BR = DRS_EN)
      AND (IFNULL(DRS_BANK, 0) = 0 OR p.POM_BANK = DRS_BANK) AND (IFNULL(DRS_CURR, '') = '' OR p.POM_CURR = DRS_CURR)
      AND (DRS_DATE IS NULL OR DATE(p.POM_DATE) >= DATE(DRS_DATE)) AND (DRS_DATE1 IS NULL OR DATE(p.POM_DATE) <= DATE(DRS_DATE1))
    GROUP BY DATE(p.POM_DATE), p.POM_BANK, b.BM_NME, p.POM_CURR
    ORDER BY POM_DATE, p.POM_BANK;
END $$

DELIMITER ;

DELIMITER $$

-- ---------------------------------------------------------------- remittance reports (PBC147RM)

-- Remitting customers for a period: each customer (REM_TYPE = Type unless 0, one customer when
-- Remcode is given) with the count and totals of the remittances made in the period.
CREATE PROCEDURE sp_RemitCustListRpt(IN CCODE INT, IN FRMDATE VARCHAR(40), IN TODATE VARCHAR(40), IN `Type` INT, IN Remcode VARCHAR(50))
BEGIN
    SELECT r.REM_CODE, r.REM_FULLNAME, r.REM_LMOBILE, r.REM_IDNO, r.REM_NATIONALITY, r.REM_TYPE,
           COUNT(*) AS TXNCOUNT, SUM(t.RM_FCAMT) AS FCAMT, SUM(t.RM_LCAMT) AS LCAMT
    FROM PBC147RM t JOIN PBC143REM r ON r.REM_CODE = t.RM_REM
    WHERE t.RM_CCODE = CCODE AND (IFNULL(`Type`, 0) = 0 OR r.REM_TYPE = `Type`)
      AND (IFNULL(Remcode, '') = '' OR CAST(r.REM_CODE AS CHAR) = Remcode)
      AND (Report_Dt(FRMDATE) IS NULL OR DATE(t.RM_DATE) >= DATE(Report_Dt(FRMDATE)))
      AND (Report_Dt(TODATE) IS NULL OR DATE(t.RM_DATE) <= DATE(Report_Dt(TODATE)))
    GROUP BY r.REM_CODE, r.REM_FULLNAME, r.REM_LMOBILE, r.REM_IDNO, r.REM_NATIONALITY, r.REM_TYPE
    ORDER BY r.REM_CODE;
END $$

-- Remittances per purpose (and currency) for a period.
CREATE PROCEDURE sp_PBC147_FetchRemPurpSummRpt(IN CCODE INT, IN frmdt DATETIME, IN todt DATETIME, IN en INT, IN curr VARCHAR(10))
BEGIN
    SELECT t.RM_POT, t.RM_CURR, COUNT(*) AS TXNCOUNT, SUM(t.RM_FCAMT) AS FCAMT, SUM(t.RM_LCAMT) AS LCAMT
    FROM PBC147RM t
    WHERE t.RM_CCODE = CCODE AND (IFNULL(en, 0) = 0 OR t.RM_BR = en) AND (IFNULL(curr, '') = '' OR t.RM_CURR = curr)
      AND (frmdt IS NULL OR DATE(t.RM_DATE) >= DATE(frmdt)) AND (todt IS NULL OR DATE(t.RM_DATE) <= DATE(todt))
    GROUP BY t.RM_POT, t.RM_CURR
    ORDER BY t.RM_POT, t.RM_CURR;
END $$

-- Account transfers: remittances to beneficiaries' bank accounts (bank BEN_DDBBANKC) for a period,
-- of a customer, a bank and a status (status below 0 = any).
CREATE PROCEDURE SP_AccountTransfer_Rpt(IN CCODE INT, IN CustCode INT, IN BankCode INT, IN FromDate DATETIME,
    IN Todate DATETIME, IN status SMALLINT)
BEGIN
    SELECT t.RM_REF, t.RM_DATE, t.RM_REM, r.REM_FULLNAME, t.RM_BENSLNO,
           CONCAT_WS(' ', b.BEN_FNAME, b.BEN_MNAME, b.BEN_LNAME) AS BENNAME, b.BEN_DDBBANKC, k.BBM_BNAME,
           b.BEN_DDACCNO, t.RM_CURR, t.RM_FCAMT, t.RM_RATE, t.RM_LCAMT, t.RM_STATUS
    FROM PBC147RM t JOIN PBC144BENE b ON b.BEN_SLNO = t.RM_BENSLNO
    LEFT JOIN PBC143REM r ON r.REM_CODE = t.RM_REM
    LEFT JOIN PBC126BBM k ON k.BBM_CCODE = t.RM_CCODE AND k.BBM_CODE = b.BEN_DDBBANKC
    WHERE t.RM_CCODE = CCODE AND b.BEN_DDBBANKC IS NOT NULL
      AND (IFNULL(CustCode, 0) = 0 OR t.RM_REM = CustCode) AND (IFNULL(BankCode, 0) = 0 OR b.BEN_DDBBANKC = BankCode)
      AND (status IS NULL OR status < 0 OR t.RM_STATUS = CAST(status AS CHAR))
      AND (FromDate IS NULL OR DATE(t.RM_DATE) >= DATE(FromDate)) AND (Todate IS NULL OR DATE(t.RM_DATE) <= DATE(Todate))
    ORDER BY t.RM_DATE, t.RM_REF;
END $$

-- Commission report: remittances paid out through a correspondent bank (RM_BANK, else the
-- product's PDT_CORRBNK; '' or '0' = all) with the charges earned; TYPE 2 totals per bank and currency.
CREATE PROCEDURE PBC147RM_COMMISSIONREPORT(IN CCODE INT, IN BANKCODE VARCHAR(20), IN FROMDATE VARCHAR(40),
    IN TODATE VARCHAR(40), IN `TYPE` INT)
BEGIN
    IF IFNULL(`TYPE`, 0) = 2 THEN
        SELECT COALESCE(t.RM_BANK, p.PDT_CORRBNK) AS CORRBANK, b.BM_NME, t.RM_CURR, COUNT(*) AS TXNCOUNT, SUM(t.RM_FCAMT) AS FCAMT,
               SUM(t.RM_LCAMT) AS LCAMT, SUM(t.RM_CHARGE) AS COMMISSION, SUM(t.RM_BACKCHG) AS BACKCHARGE
        FROM PBC147RM t JOIN PBC142PDT p ON p.PDT_CCODE = t.RM_CCODE AND p.PDT_CODE = t.RM_PRODUCT
        LEFT JOIN PBC123BM b ON b.BM_CCODE = t.RM_CCODE AND b.BM_CODE = COALESCE(t.RM_BANK, p.PDT_CORRBNK)
        WHERE t.RM_CCODE = CCODE AND (IFNULL(BANKCODE, '') IN ('', '0') OR CAST(COALESCE(t.RM_BANK, p.PDT_CORRBNK) AS CHAR) = BANKCODE)
          AND (Report_Dt(FROMDATE) IS NULL OR DATE(t.RM_DATE) >= DATE(Report_Dt(FROMDATE)))
          AND (Report_Dt(TODATE) IS NULL OR DATE(t.RM_DATE) <= DATE(Report_Dt(TODATE)))
        GROUP BY COALESCE(t.RM_BANK, p.PDT_CORRBNK), b.BM_NME, t.RM_CURR
        ORDER BY CORRBANK, t.RM_CURR;
    ELSE
        SELECT t.RM_REF, t.RM_DATE, t.RM_REM, COALESCE(t.RM_BANK, p.PDT_CORRBNK) AS CORRBANK, b.BM_NME, t.RM_PRODUCT, p.PDT_NAME, t.RM_CURR,
               t.RM_FCAMT, t.RM_RATE, t.RM_LCAMT, t.RM_CHARGE AS COMMISSION, t.RM_BACKCHG AS BACKCHARGE, t.RM_STATUS
        FROM PBC147RM t JOIN PBC142PDT p ON p.PDT_CCODE = t.RM_CCODE AND p.PDT_CODE = t.RM_PRODUCT
        LEFT JOIN PBC123BM b ON b.BM_CCODE = t.RM_CCODE AND b.BM_CODE = COALESCE(t.RM_BANK, p.PDT_CORRBNK)
        WHERE t.RM_CCODE = CCODE AND (IFNULL(BANKCODE, '') IN ('', '0') OR CAST(COALESCE(t.RM_BANK, p.PDT_CORRBNK) AS CHAR) = BANKCODE)
          AND (Report_Dt(FROMDATE) IS NULL OR DATE(t.RM_DATE) >= DATE(Report_Dt(FROMDATE)))
          AND (Report_Dt(TODATE) IS NULL OR DATE(t.RM_DATE) <= DATE(Report_Dt(TODATE)))
        ORDER BY t.RM_DATE, t.RM_REF;
    END IF;
END $$

-- The correspondent banks the commission report offers (PBC123BM, active).
CREATE PROCEDURE PBC123BM_GETCOMMBANK(IN CCODE INT)
BEGIN
    SELECT b.BM_CODE, b.BM_NME, b.BM_SHNME, b.BM_COU
    FROM PBC123BM b
    WHERE b.BM_CCODE = CCODE AND IFNULL(b.BM_STATUS, 1) = 1
    ORDER BY b.BM_NME;
END $$

-- Loyalty points earned on remittances (PBC485LPCUST.LPC_TXNREF) paid through a bank, for a period.
CREATE PROCEDURE PBC147RM_LOYALTYPOINTREPORT(IN CCODE INT, IN BANKCODE VARCHAR(20), IN FROMDATE VARCHAR(40), IN TODATE VARCHAR(40))
BEGIN
    SELECT h.LPC_CODE, h.LPC_DATE, h.LPC_REMCODE, r.REM_FULLNAME, h.LPC_TXNREF, t.RM_CURR, t.RM_FCAMT, t.RM_LCAMT,
           COALESCE(t.RM_BANK, p.PDT_CORRBNK) AS CORRBANK, h.LPC_COLLPTS, h.LPC_COLLAMT, h.LPC_REDEMPTS, h.LPC_REDEMAMT
    FROM PBC485LPCUST h JOIN PBC147RM t ON t.RM_REF = h.LPC_TXNREF
    LEFT JOIN PBC142PDT p ON p.PDT_CCODE = t.RM_CCODE AND p.PDT_CODE = t.RM_PRODUCT
    LEFT JOIN PBC143REM r ON r.REM_CODE = h.LPC_REMCODE
    WHERE h.LPC_CCODE = CCODE AND (IFNULL(BANKCODE, '') IN ('', '0') OR CAST(COALESCE(t.RM_BANK, p.PDT_CORRBNK) AS CHAR) = BANKCODE)
      AND (Report_Dt(FROMDATE) IS NULL OR DATE(h.LPC_DATE) >= DATE(Report_Dt(FROMDATE)))
      AND (Report_Dt(TODATE) IS NULL OR DATE(h.LPC_DATE) <= DATE(Report_Dt(TODATE)))
    ORDER BY h.LPC_DATE, h.LPC_CODE;
END $$

-- ---------------------------------------------------------------- online (points, log-in, ID) reports

-- Failed log-ins (PBC106LOGFAIL) of a kind (TYPE 0 = any) and branch for a period.
CREATE PROCEDURE SPBACKOFF_GETFAILEDLOGINRPT(IN CCODE INT, IN `TYPE` INT, IN FROMDATE VARCHAR(40), IN TODATE VARCHAR(40),
    IN BRANCHCODE VARCHAR(50))
BEGIN
    SELECT f.LF_ID, f.LF_TYPE, f.LF_USER, f.LF_BRANCH, f.LF_DATE, f.LF_IP, f.LF_REASON
    FROM PBC106LOGFAIL f
    WHERE f.LF_CCODE = CCODE AND (IFNULL(`TYPE`, 0) = 0 OR f.LF_TYPE = `TYPE`)
      AND (IFNULL(BRANCHCODE, '') IN ('', '0') OR f.LF_BRANCH = BRANCHCODE)
      AND (Report_Dt(FROMDATE) IS NULL OR DATE(f.LF_DATE) >= DATE(Report_Dt(FROMDATE)))
      AND (Report_Dt(TODATE) IS NULL OR DATE(f.LF_DATE) <= DATE(Report_Dt(TODATE)))
    ORDER BY f.LF_DATE, f.LF_ID;
END $$

-- Online loyalty points: a customer's (USERCODE; '' = all) points history for a period.
CREATE PROCEDURE SPBACKOFF_GETLOYALITYRPT(IN CCODE INT, IN FROMDATE VARCHAR(40), IN TODATE VARCHAR(40), IN USERCODE VARCHAR(50))
BEGIN
    SELECT h.LPC_CODE, h.LPC_DATE, h.LPC_REMCODE, r.REM_FULLNAME, r.REM_LMOBILE, h.LPC_SRC, h.LPC_TXNREF,
           h.LPC_COLLPTS, h.LPC_COLLAMT, h.LPC_REDEMPTS, h.LPC_REDEMAMT, h.LPC_DESC, h.LPC_STATUS
    FROM PBC485LPCUST h LEFT JOIN PBC143REM r ON r.REM_CODE = h.LPC_REMCODE
    WHERE h.LPC_CCODE = CCODE AND (IFNULL(USERCODE, '') IN ('', '0') OR CAST(h.LPC_REMCODE AS CHAR) = USERCODE)
      AND (Report_Dt(FROMDATE) IS NULL OR DATE(h.LPC_DATE) >= DATE(Report_Dt(FROMDATE)))
      AND (Report_Dt(TODATE) IS NULL OR DATE(h.LPC_DATE) <= DATE(Report_Dt(TODATE)))
    ORDER BY h.LPC_DATE, h.LPC_CODE;
END $$

-- Birthday points: the points given for customers' birthdays (LPC_SRC 'DOB' or a birthday source) in a period.
CREATE PROCEDURE SPBACKOFF_GETDOBPOINTRPT(IN CCODE INT, IN FROMDATE VARCHAR(40), IN TODATE VARCHAR(40))
BEGIN
    SELECT h.LPC_CODE, h.LPC_DATE, h.LPC_REMCODE, r.REM_FULLNAME, r.REM_DOB, h.LPC_SRC, h.LPC_COLLPTS, h.LPC_DESC
    FROM PBC485LPCUST h LEFT JOIN PBC143REM r ON r.REM_CODE = h.LPC_REMCODE
    WHERE h.LPC_CCODE = CCODE AND (h.LPC_SRC = 'DOB' OR h.LPC_SRC LIKE '%BIRTH%')
      AND (Report_Dt(FROMDATE) IS NULL OR DATE(h.LPC_DATE) >= DATE(Report_Dt(FROMDATE)))
      AND (Report_Dt(TODATE) IS NULL OR DATE(h.LPC_DATE) <= DATE(Report_Dt(TODATE)))
    ORDER BY h.LPC_DATE, h.LPC_CODE;
END $$

-- ID expiry: customers whose ID expires within EXPNO days from today (already expired ones too).
CREATE PROCEDURE SPBACKOFF_GETIDEXPIRYRPT(IN CCODE INT, IN EXPNO INT)
BEGIN
    SELECT r.REM_CODE, r.REM_FULLNAME, r.REM_LMOBILE, r.REM_EMAIL, r.REM_IDTYPE, r.REM_IDNO, r.REM_EXPDATE,
           DATEDIFF(r.REM_EXPDATE, CURDATE()) AS DAYSLEFT
    FROM PBC143REM r
    WHERE r.REM_CCODE = CCODE AND r.REM_EXPDATE IS NOT NULL
      AND DATE(r.REM_EXPDATE) <= CURDATE() + INTERVAL IFNULL(EXPNO, 0) DAY
    ORDER BY r.REM_EXPDATE, r.REM_CODE;
END $$

-- Customer print: the customer (table 0), the beneficiaries (1), the remittances (2).
CREATE PROCEDURE SPBACKOFF_GETCUSTOMERPRINTDATA(IN CCODE INT, IN CUSTID INT)
BEGIN
    SELECT r.* FROM PBC143REM r WHERE r.REM_CCODE = CCODE AND r.REM_CODE = CUSTID;
    SELECT b.* FROM PBC144BENE b WHERE b.BEN_CCODE = CCODE AND b.BEN_REM = CUSTID ORDER BY b.BEN_SLNO;
    SELECT t.* FROM PBC147RM t WHERE t.RM_CCODE = CCODE AND t.RM_REM = CUSTID ORDER BY t.RM_DATE, t.RM_REF;
END $$

-- ---------------------------------------------------------------- transaction / voucher prints

-- Inward-remittance settlement voucher: the settlement with its inward remittance.
CREATE PROCEDURE SP_PBC166IRST_Retrivereport(IN IRST_REF BIGINT, IN CCODE INT)
BEGIN
    SELECT s.IRST_REF, s.IRST_DATE, s.IRST_AMT, s.IRST_BR, s.IRST_STATUS, s.IRST_MADEBY, i.*
    FROM PBC166IRST s JOIN PBC164IR i ON i.IR_REF = s.IRST_IRREF
    WHERE s.IRST_CCODE = CCODE AND s.IRST_REF = IRST_REF;
END $$

-- Expense payment voucher.
CREATE PROCEDURE PBC270_FetchXPR(IN XPR_REF BIGINT, IN CCODE INT)
BEGIN
    SELECT x.* FROM PBC270XPR x WHERE x.XPR_CCODE = CCODE AND x.XPR_REF = XPR_REF;
END $$

-- WPS (salary) payment print: TYPE 0 the voucher, TYPE 1 the voucher with the customer's details.
CREATE PROCEDURE WPSPAYPRINT(IN XPR_REF BIGINT, IN CCODE INT, IN `TYPE` INT)
BEGIN
    IF IFNULL(`TYPE`, 0) = 1 THEN
        SELECT x.*, r.REM_FULLNAME, r.REM_IDNO, r.REM_LMOBILE, r.REM_EMPLYR
        FROM PBC270XPR x LEFT JOIN PBC143REM r ON r.REM_CODE = x.XPR_CUST
        WHERE x.XPR_CCODE = CCODE AND x.XPR_REF = XPR_REF;
    ELSE
        SELECT x.* FROM PBC270XPR x WHERE x.XPR_CCODE = CCODE AND x.XPR_REF = XPR_REF;
    END IF;
END $$

-- Top-up refund voucher: the refunds of one top-up transaction.
CREATE PROCEDURE SP_PBC274APITREFUND_Retrive(IN txnref BIGINT, IN CCODE INT)
BEGIN
    SELECT a.*, r.REM_FULLNAME
    FROM PBC274APITREFUND a LEFT JOIN PBC143REM r ON r.REM_CODE = a.APIT_CUST
    WHERE a.APIT_CCODE = CCODE AND a.APIT_TXNREF = txnref;
END $$

-- Credit-card payment refund voucher.
CREATE PROCEDURE SP_PBC322CCPAY_Retrive(IN CCPAY_REF BIGINT, IN CCODE INT)
BEGIN
    SELECT c.*, r.REM_FULLNAME
    FROM PBC322CCPAY c LEFT JOIN PBC143REM r ON r.REM_CODE = c.CCPAY_CUST
    WHERE c.CCPAY_CCODE = CCODE AND c.CCPAY_REF = CCPAY_REF;
END $$

-- Inter-branch TT settlement voucher: the settlement with its transfer (IBT_REF 0 = the settlement's own);
-- deleted ones (status 9) left out.
CREATE PROCEDURE sp_PBC169_IBTSettRpt(IN IBST_REF BIGINT, IN IBT_REF BIGINT, IN CCODE INT)
BEGIN
    SELECT s.*, t.IBT_DATE, t.IBT_RFNAME, t.IBT_RLNAME, t.IBT_BFNAME, t.IBT_BLNAME, t.IBT_CURR, t.IBT_AMT, t.IBT_NET
    FROM PBC169IBST s JOIN PBC167IBT t ON t.IBT_REF = s.IBST_IBTTREF
    WHERE s.IBST_CCODE = CCODE AND s.IBST_REF = IBST_REF AND (IFNULL(IBT_REF, 0) = 0 OR s.IBST_IBTTREF = IBT_REF)
      AND IFNULL(s.IBST_STATUS, 0) <> 9;
END $$

-- Inter-branch TT query print: transfers by remitter / beneficiary name, agent, reference,
-- currency and date ('' / 0 = any); deleted transfers (IBT_STATUS 9) left out.
CREATE PROCEDURE IBTQueryPrint(IN Remitter VARCHAR(200), IN Beneficiary VARCHAR(200), IN AgenRef VARCHAR(100),
    IN RefNo BIGINT, IN Agent VARCHAR(200), IN Currency VARCHAR(20), IN `from` DATETIME, IN `to` DATETIME, IN CCODE INT)
BEGIN
    SELECT t.IBT_REF, t.IBT_DATE, t.IBT_RFNAME, t.IBT_RMNAME, t.IBT_RLNAME, t.IBT_BFNAME, t.IBT_BMNAME, t.IBT_BLNAME,
           t.IBT_AGNAME, t.IBT_RWR, t.IBT_DEST, t.IBT_CURR, t.IBT_AMT, t.IBT_CHRG1, t.IBT_CHRG2, t.IBT_NET, t.IBT_STATUS
    FROM PBC167IBT t
    WHERE t.IBT_CCODE = CCODE AND IFNULL(t.IBT_STATUS, 0) <> 9 AND (IFNULL(RefNo, 0) = 0 OR t.IBT_REF = RefNo)
      AND (IFNULL(Remitter, '') = '' OR CONCAT_WS(' ', t.IBT_RFNAME, t.IBT_RMNAME, t.IBT_RLNAME) LIKE CONCAT('%', Remitter, '%'))
      AND (IFNULL(Beneficiary, '') = '' OR CONCAT_WS(' ', t.IBT_BFNAME, t.IBT_BMNAME, t.IBT_BLNAME) LIKE CONCAT('%', Beneficiary, '%'))
      AND (IFNULL(AgenRef, '') = '' OR t.IBT_RWR = AgenRef)
      AND (IFNULL(Agent, '') = '' OR t.IBT_AGNAME LIKE CONCAT('%', Agent, '%'))
      AND (IFNULL(Currency, '') = '' OR t.IBT_CURR = Currency)
      AND (`from` IS NULL OR DATE(t.IBT_DATE) >= DATE(`from`)) AND (`to` IS NULL OR DATE(t.IBT_DATE) <= DATE(`to`))
    ORDER BY t.IBT_DATE, t.IBT_REF;
END $$

-- TT deal ticket.
CREATE PROCEDURE sp_PBC175TTDL_RptProcedure(IN CharRefNo BIGINT, IN CCODE INT)
BEGIN
    SELECT d.*, b.BM_NME AS AGENTNAME
    FROM PBC175TTDL d LEFT JOIN PBC123BM b ON b.BM_CCODE = d.TTDL_CCODE AND b.BM_CODE = d.TTDL_DLAGENT
    WHERE d.TTDL_CCODE = CCODE AND d.TTDL_REF = CharRefNo;
END $$

-- Payment against a credit card (POS) receipt, with the card company.
CREATE PROCEDURE PBC241PACC_Print(IN PACC_REF BIGINT, IN CCODE INT)
BEGIN
    SELECT p.*, c.CCM_NAME
    FROM PBC241PACC p LEFT JOIN PBC157CCM c ON c.CCM_CCODE = p.PACC_CCODE AND c.CCM_NO = p.PACC_CARDNO
    WHERE p.PACC_CCODE = CCODE AND p.PACC_REF = PACC_REF;
END $$

-- Journal voucher print: the voucher's lines with their account names.
CREATE PROCEDURE sp_PBC181_FetchJVRpt(IN JVM_REF BIGINT, IN CCODE INT)
BEGIN
    SELECT m.JVM_REF, m.JVM_DATE, m.JVM_TYPE, m.JVM_STATUS, m.JVM_REMARKS, m.JVM_BR, m.JVM_MADEBY, m.JVM_APPBY,
           d.JVD_SNO, d.JVD_ACC, a.COA5_NAME AS ACCNAME, d.JVD_DRAMT, d.JVD_CRAMT, d.JVD_RMRK
    FROM PBC181JVM m JOIN PBC182JVD d ON d.JVD_REF = m.JVM_REF
    LEFT JOIN PBC138COA5 a ON a.COA5_ACCODE = d.JVD_ACC
    WHERE m.JVM_CCODE = CCODE AND m.JVM_REF = JVM_REF
    ORDER BY d.JVD_SNO;
END $$

-- Cash withdrawal voucher, with the accounts' names.
CREATE PROCEDURE SP_PBC184CW_Retrive(IN CW_REF BIGINT, IN CCODE INT)
BEGIN
    SELECT w.*, da.COA5_NAME AS DACCNAME, ca.COA5_NAME AS CACCNAME
    FROM PBC184CW w
    LEFT JOIN PBC138COA5 da ON da.COA5_ACCODE = w.CW_DACC
    LEFT JOIN PBC138COA5 ca ON ca.COA5_ACCODE = w.CW_CACC
    WHERE w.CW_CCODE = CCODE AND w.CW_REF = CW_REF;
END $$

DELIMITER ;
