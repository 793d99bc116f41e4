-- Reference rows that the jobs read and that no call creates (the company, a country, currencies,
-- a product, a bank, rates). Loaded last by db/load.sh. None is needed yet: the geographic
-- procedures take the company code (CCODE) from their caller and read no other table.

-- Countries the mobile registration form offers as nationality and country of issue (INSERT IGNORE:
-- other jobs may seed the same countries; not IN, which GeographicTests adds itself).
INSERT IGNORE INTO PBC113COU (COU_CCODE, COU_CODE, COU_NME, COU_CURR, COU_ALPHA3COUCODE, COU_STATUS) VALUES
    (100, 'GB', 'United Kingdom', 'GBP', 'GBR', 1),
    (100, 'PH', 'Philippines', 'PHP', 'PHL', 1);

-- The lists of the mobile registration form (SPMOB_REG_GETNATIONALITYANDID_V1) and its
-- payment-gateway settings row.
INSERT INTO MOBREGLIST (LST_CCODE, LST_TYPE, LST_CODE, LST_NAME, LST_EXTRA, LST_SORT) VALUES
    (100, 'IDTYPE', '1', 'Passport', 'PP', 1),
    (100, 'IDTYPE', '2', 'National ID card', 'ID', 2),
    (100, 'IDTYPE', '3', 'Driving licence', 'DL', 3),
    (100, 'SOI', '1', 'Salary', NULL, 1),
    (100, 'SOI', '2', 'Business income', NULL, 2),
    (100, 'PROF', '1', 'Employee', NULL, 1),
    (100, 'PROF', '2', 'Self-employed', NULL, 2),
    (100, 'INCOME', '1', 'Up to 20,000', NULL, 1),
    (100, 'INCOME', '2', 'Over 20,000', NULL, 2),
    (100, 'SPONSOR', '1', 'Employer', NULL, 1),
    (100, 'SUBSPONSOR', '1', 'Family member', NULL, 1),
    (100, 'ADDRTYPE', '1', 'Home', NULL, 1),
    (100, 'ADDRTYPE', '2', 'Work', NULL, 2),
    (100, 'ADVERT', '1', 'http://127.0.0.1:8080/images/advert1.png', '24', 1),
    (100, 'BANNER', '1', 'http://127.0.0.1:8080/images/banner1.png', NULL, 1);
INSERT INTO MOBPGSET (PG_CCODE, PG_LOGINID, PG_PASSWORD, PG_MERCHANTID, PG_PRODUCTID, PG_URL) VALUES
    (100, 'pg-login', 'pg-password', 'MERCHANT100', 'PRODUCT1', 'http://127.0.0.1:8080/pay');

-- Back-office menu items the user-group privilege screen lists (AdministratorCls.GetUserMenu).
INSERT INTO PBC150 (MNU_NO, MNU_MMNO, MNU_NAME, MNU_ORDER) VALUES
    (1, 0, 'Administration', 1),
    (11, 1, 'User groups', 1),
    (12, 1, 'Users', 2),
    (2, 0, 'Remittance', 2),
    (21, 2, 'Customers', 1),
    (22, 2, 'Beneficiaries', 2);

-- Beneficiaries, payout reference data, rates and charges (Mobile_TORNENO_DAL.Beneficiaries.sql): currencies, the
-- GBP rates, product 1 (LKR bank transfer to Sri Lanka, country LK) with its charge slabs, bank 1 with
-- branch 1 in state WP / district CMB, payout agent 155 with a sub-agent, and the beneficiary form's settings.
INSERT IGNORE INTO PBC113COU (COU_CCODE, COU_CODE, COU_NME, COU_CURR, COU_ALPHA3COUCODE, COU_STATUS) VALUES
    (100, 'LK', 'Sri Lanka', 'LKR', 'LKA', 1);
INSERT IGNORE INTO PBC117CM (CM_CCODE, CM_CODE, CM_NAME, CM_STATUS) VALUES
    (100, 'GBP', 'Pound Sterling', 1),
    (100, 'LKR', 'Sri Lankan Rupee', 1),
    (100, 'USD', 'US Dollar', 1);
INSERT INTO PBC118CRMT (CRMT_CCODE, CRMT_CR, CRMT_BC, CRMT_GRP, CRMT_OPR, CRMT_NOR, CRMT_HORATE, CRMT_BRRATE, CRMT_TELLRATE,
                        CRMT_TELLMIN, CRMT_TELLMAX, CRMT_CUSTDEALMIN, CRMT_CUSTDEALMAX, CRMT_STATUS) VALUES
    (100, 'LKR', 'GBP', 'TT', '*', 380.50, 382.00, 381.00, 380.50, 379.00, 382.00, 378.00, 382.00, 1),
    (100, 'USD', 'GBP', 'TT', '*', 1.25, 1.2600, 1.2550, 1.2500, 1.2400, 1.2600, 1.2300, 1.2600, 1);
INSERT IGNORE INTO MOBREGLIST (LST_CCODE, LST_TYPE, LST_CODE, LST_NAME, LST_EXTRA, LST_SORT) VALUES
    (100, 'DELTYPE', '1', 'Bank transfer', NULL, 1),
    (100, 'DELTYPE', '2', 'Cash pick-up', NULL, 2),
    (100, 'POT', '1', 'Family support', NULL, 1),
    (100, 'POT', '2', 'Education', NULL, 2),
    (100, 'RELATION', '1', 'Brother', NULL, 1),
    (100, 'RELATION', '2', 'Parent', NULL, 2);
INSERT INTO PBC142PDT (PDT_CCODE, PDT_CODE, PDT_NAME, PDT_CURR, PDT_DESTCNTRY, PDT_DELTYPE, PDT_MINAMNT, PDT_MAXAMNT,
                       PDT_CUSTCHGTYPE, PDT_BNKCHGTYPE, PDT_BACKCHGTYPE, PDT_CUSTCHG, PDT_BNKCHG, PDT_BACKCHG,
                       PDT_ISBANKEDIT, PDT_ISBREDIT, PDT_STATUS) VALUES
    (100, 1, 'Sri Lanka bank transfer', 'LKR', 'LK', 1, 10, 5000, 1, 1, 1, 3.50, 1.00, 0.50, 1, 1, 1);
INSERT INTO PBC142PDTSLAB (SLB_CCODE, SLB_PDT, SLB_SLNO, SLB_AGENT, SLB_FROMAMT, SLB_TOAMT, SLB_CHARGE, SLB_BACKCHG) VALUES
    (100, 1, 1, NULL, 0, 500, 4.00, 0.50),
    (100, 1, 2, NULL, 500.01, 5000, 6.00, 1.00);
INSERT INTO PBC126BBM (BBM_CCODE, BBM_CODE, BBM_BCODE, BBM_BNAME, BBM_COUNTRY, BBM_SWIFT, BBM_ACCNOLEN, BBM_STATUS) VALUES
    (100, 1, 'BCEY', 'Bank of Ceylon', 'LK', 'BCEYLKLX', 10, 1);
INSERT INTO PBC114ST (ST_CCODE, ST_CODE, ST_NME, ST_COU, ST_STATUS) VALUES (100, 'WP', 'Western Province', 'LK', 1);
INSERT INTO PBC115DST (DST_CCODE, DST_CODE, DST_NME, DST_ST, DST_COU, DST_STATUS) VALUES (100, 'CMB', 'Colombo', 'WP', 'LK', 1);
INSERT INTO PBC127BBR (BBR_CCODE, BBR_CODE, BBR_BANK, BBR_BCODE, BBR_NAME, BBR_ADD1, BBR_COU, BBR_ST, BBR_DST, BBR_PHONE,
                       BBR_SWIFTCODE, BBR_ROUTTYPE, BBR_ROUTECODE, BBR_STATUS) VALUES
    (100, 1, 1, 'BCEY001', 'Colombo Fort', '1 York Street, Colombo 1', 'LK', 'WP', 'CMB', '0112445000', 'BCEYLKLX', 'SORT', '7010001', 1);
INSERT INTO PBC800AGENT (AGT_CCODE, AGT_CODE, AGT_NAME, AGT_ADDRESS, AGT_COU, AGT_STATUS) VALUES
    (100, '155', 'Lanka Payout', '12 Galle Road, Colombo 3', 'LK', 1);
INSERT INTO PBC800AGENTSUB (SAG_CCODE, SAG_AGENT, SAG_CODE, SAG_NAME, SAG_ADDRESS) VALUES
    (100, '155', '155-1', 'Lanka Payout Kandy', '5 Dalada Veediya, Kandy');
INSERT INTO PBC144BENEF (FLD_CCODE, FLD_SECTION, FLD_ID, FLD_CTRL, FLD_NME, VBEN_FLAG, MBEN_FLAG, FLD_DCOU) VALUES
    (100, 1, 'BEN_FNAME', 'TEXT', 'First name', 1, 1, NULL),
    (100, 1, 'BEN_MOB', 'TEXT', 'Mobile number', 1, 0, NULL),
    (100, 2, 'BEN_IDNO', 'TEXT', 'ID number', 1, 0, NULL),
    (100, 3, 'BEN_DDACCNO', 'TEXT', 'Account number', 1, 1, 'LK');

-- App version, terms, contact text, a branch, a loyalty partner and a school with its fee
-- structure (Mobile_TORNENO_DAL.Services.sql). School 9001, fee structure 9001 and branch 900 are numbers
-- the back-office jobs' own numbering (highest + 1) steps over.
INSERT INTO PBC143MOBVER (VER_CCODE, VER_PLATFORM, VER_BUILD, VER_URL) VALUES
    (100, 'android', '2.0', 'http://127.0.0.1:8080/app/android'),
    (100, 'ios', '2.0', 'http://127.0.0.1:8080/app/ios');
INSERT INTO PBC143MOBTC (TC_CCODE, TC_TYPE, TC_KIND, TC_LANG, TC_CONTENT, TC_SORT) VALUES
    (100, '1', 1, 'en', 'Transfers are paid out within one working day.', 1),
    (100, '1', 2, 'en', 'Your data is kept as the law requires.', 1);
INSERT IGNORE INTO PBC103CP (CP_CCODE, CP_CODE, CP_NAME, CP_ADD1, CP_CITY, CP_PHONE, CP_EMAIL, CP_CONTACT1, CP_LC, CP_STATUS) VALUES
    (100, 100, 'Taltarel Exchange', '1 High Street', 'London', '+442071234567', 'info@taltarel.example',
     '1 High Street, London - info@taltarel.example', 'GBP', 1);
INSERT IGNORE INTO PBC104EN (EN_CCODE, EN_CODE, EN_NAME, EN_ADD1, EN_ADD2, EN_PHONE, EN_BRCODE, EN_STATUS) VALUES
    (100, 900, 'London High Street', '1 High Street', 'London', '+442071234567', 'LDN1', 1);
INSERT INTO PBC485LPCMPY (LP_CCODE, LP_CODE, LP_NAME, LP_ADDR, LP_DESCP, LP_LATI, LP_LONGTI, LP_VALIDITY, LP_LOCATION, LP_STATUS) VALUES
    (100, 'LP1', 'Corner Grocer', '5 Market Road, London', '1 point per 10 GBP', '51.5072', '-0.1276', '31/12/2027', 'London', 1);
INSERT IGNORE INTO PBC958SCHOOL (SCL_CCODE, SCL_REF, SCL_NAME, SCL_ARNAME, SCL_ADD, SCL_CONPER1, SCL_STUDCHTYP, SCL_STUDCHARGE,
                                 SCL_STATE, SCL_STATUS, SCL_Monthly, SCL_Quarterly, SCL_HalfYearly, SCL_Annualy, SCL_OnlyAnnualy, SCL_Periodic) VALUES
    (100, 9001, 'Riverside Primary School', 'مدرسة ريفرسايد', '10 River Lane, London', 'Ms Head', 1, 2.0000, 2, 1, 1, 0, 0, 1, 0, 0);
INSERT IGNORE INTO PBC956SCF (SCF_CCODE, SCF_REF, SCF_SCHOOLCODE, SCF_ACADYEAR, SCF_STATUS, SCF_STATE) VALUES (100, 9001, 9001, 2026, 1, 2);
INSERT IGNORE INTO PBC956SCFD (SCFD_REF, SCFD_SLNO, SCFD_STD, SCFD_FEETYPE, SCFD_AMOUNT) VALUES
    (9001, 1, '1', 'MONTHLY', 50.0000),
    (9001, 2, '1', 'ANNUAL', 300.0000);

-- Primary and secondary business activities the customer (KYC) screen offers (AdministratorCls
-- GetPrimeAct / GetSecAct; a secondary activity's LST_EXTRA is its primary activity's code).
INSERT INTO MOBREGLIST (LST_CCODE, LST_TYPE, LST_CODE, LST_NAME, LST_EXTRA, LST_SORT) VALUES
    (100, 'PRIMEACT', '1', 'Trading', NULL, 1),
    (100, 'PRIMEACT', '2', 'Services', NULL, 2),
    (100, 'SECACT', '11', 'Retail trade', '1', 1),
    (100, 'SECACT', '12', 'Wholesale trade', '1', 2),
    (100, 'SECACT', '21', 'Consulting', '2', 1);

-- Loyalty-point sources the back office sets points for (AdministratorCls.GetLoyaltySource).
INSERT INTO PBC485LPSRC (LPS_CCODE, LP_CODE, LPS_NAME, LPS_POINTS) VALUES
    (100, 1, 'Registration', 10),
    (100, 2, 'Remittance', 5),
    (100, 3, 'Referral', 20);

-- Two bank (nostro) ledger accounts, under level-4 group 9901, that the bank master offers
-- (AdministratorCls.GETCOAACCTNO / GETCOAACCTNOALL).
INSERT INTO PBC138COA5 (COA5_CCODE, COA5_COA1, COA5_COA2, COA5_COA3, COA5_COA4, COA5_NO, COA5_NAME, COA5_TYP, COA5_STAT) VALUES
    (100, 1, 11, 110, 9901, 1, 'Nostro - Bank of Ceylon LKR', 'B', 1),
    (100, 1, 11, 110, 9901, 2, 'Nostro - Gulf Bank USD', 'B', 1);

-- Kinds of suspect (watch-list) entry the AML suspect-database screen offers (AMLCls).
INSERT INTO PBC352SUSTYP (SUSTYP_CCODE, SUSTYP_CODE, SUSTYP_NME) VALUES
    (100, 1, 'Name'),
    (100, 2, 'ID number'),
    (100, 3, 'Mobile number'),
    (100, 4, 'Account number');

-- A sending agent abroad for inward remittances (IRCls.GetIrAgent; db/procedures/IRcls.sql).
INSERT IGNORE INTO PBC266EXM (EXM_CCODE, EXM_CODE, EXM_NAME, EXM_COU, EXM_STATUS) VALUES
    (100, 'EXM1', 'Gulf Exchange', 'AE', 1);

-- The fields company 100's suspect check compares by default (AMLCls.FillChkFld lists them;
-- SP_PBC357SUSPCHKFLD_OPERATION changes them).
INSERT INTO PBC357SUSPCHKFLD (FLD_CCODE, FLD_SLNO, FLD_LIST1, FLD_REMARKS, FLD_STATUS, FLD_STATE) VALUES
    (100, 1, 'REM_FULLNAME,REM_IDNO,REM_LMOBILE,BEN_NAME,BEN_ACCNO', 'Default', 1, 2);
