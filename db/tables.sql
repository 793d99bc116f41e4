-- Tables of the TALTAREL database (MariaDB stand-in for the SQL Server schema).
-- One table per block, ordered by table name. Named after the prefix in the procedure names
-- (SP_PBC114ST_State_DbOperations -> PBC114ST), columns after the parameters the C# sends.
-- The loader (db/load.sh) recreates the database before this file runs, so there are no DROPs.

-- PBC102SAM: area master (GeographicCls area jobs).
CREATE TABLE PBC102SAM (
    SAM_CCODE   INT          NOT NULL,
    SAM_CODE    VARCHAR(50)  NOT NULL,
    SAM_NAME    VARCHAR(200) NULL,
    SAM_DESC    VARCHAR(500) NULL,
    SAM_STATUS  INT          NULL,
    SAM_MADEBY  INT          NULL,
    SAM_MADEDT  DATETIME     NULL,
    SAM_MODIBY  INT          NULL,
    SAM_MODIDT  DATETIME     NULL,
    PRIMARY KEY (SAM_CCODE, SAM_CODE)
);

-- PBC112RM: region master (GeographicCls and AdministratorCls region jobs).
CREATE TABLE PBC112RM (
    RM_CCODE    INT          NOT NULL,
    RM_CODE     VARCHAR(50)  NOT NULL,
    RM_NAME     VARCHAR(200) NULL,
    RM_DES      VARCHAR(500) NULL,
    RM_STATUS   INT          NULL,
    RM_MADEBY   INT          NULL,
    RM_MADEDT   DATETIME     NULL,
    RM_MODIBY   INT          NULL,
    RM_MODIDT   DATETIME     NULL,
    RM_DELBY    INT          NULL,
    PRIMARY KEY (RM_CCODE, RM_CODE)
);

-- PBC113COU: country master; COU_RG is the region code (PBC112RM.RM_CODE).
CREATE TABLE PBC113COU (
    COU_CCODE          INT          NOT NULL,
    COU_CODE           VARCHAR(50)  NOT NULL,
    COU_NME            VARCHAR(200) NULL,
    COU_NO             INT          NULL,
    COU_RG             VARCHAR(50)  NULL,
    COU_CAP            VARCHAR(200) NULL,
    COU_CURR           VARCHAR(50)  NULL,
    COU_ALPHA3COUCODE  VARCHAR(50)  NULL,
    COU_NUMCOUCODE     INT          NULL,
    COU_ACCOUNTTYPE    INT          NULL,
    COU_IRFlag         INT          NULL,
    COU_OTFlag         INT          NULL,
    COU_TotalDigIBAN   BIGINT       NULL,
    COU_TTALSTATIBAN   VARCHAR(100) NULL,
    COU_STATUS         INT          NULL,
    COU_MADEBY         INT          NULL,
    COU_MADEDT         DATETIME     NULL,
    COU_MODIBY         INT          NULL,
    COU_MODIDT         DATETIME     NULL,
    PRIMARY KEY (COU_CCODE, COU_CODE)
);

-- PBC113COUD: a country's lists from SP_Country_insert2's XML parameters; COUD_TYPE 1 = currencies
-- (@xmlString), 2 = routing types (@xmlStringRoutyp), 3 = ID types (@xmlStringIDtyp). COUD_COL1..3
-- hold the first three columns of each sent DataTable row, in the sent column order.
CREATE TABLE PBC113COUD (
    COUD_CCODE  INT          NOT NULL,
    COUD_COU    VARCHAR(50)  NOT NULL,
    COUD_TYPE   INT          NOT NULL,
    COUD_SLNO   INT          NOT NULL,
    COUD_COL1   VARCHAR(200) NULL,
    COUD_COL2   VARCHAR(200) NULL,
    COUD_COL3   VARCHAR(200) NULL,
    PRIMARY KEY (COUD_CCODE, COUD_COU, COUD_TYPE, COUD_SLNO)
);

-- PBC114ST: state master; ST_COU is the country code (PBC113COU.COU_CODE).
CREATE TABLE PBC114ST (
    ST_CCODE    INT          NOT NULL,
    ST_CODE     VARCHAR(50)  NOT NULL,
    ST_NME      VARCHAR(200) NULL,
    ST_DESC     VARCHAR(500) NULL,
    ST_COU      VARCHAR(50)  NULL,
    ST_STATUS   INT          NULL,
    ST_MADEBY   INT          NULL,
    ST_MADEDT   DATETIME     NULL,
    ST_MODIBY   INT          NULL,
    ST_MODIDT   DATETIME     NULL,
    PRIMARY KEY (ST_CCODE, ST_CODE)
);

-- PBC115DST: district master; DST_ST is the state code, DST_COU the country code.
CREATE TABLE PBC115DST (
    DST_CCODE   INT          NOT NULL,
    DST_CODE    VARCHAR(50)  NOT NULL,
    DST_NME     VARCHAR(200) NULL,
    DST_ST      VARCHAR(50)  NULL,
    DST_COU     VARCHAR(50)  NULL,
    DST_STATUS  INT          NULL,
    DST_MADEBY  INT          NULL,
    DST_MADEDT  DATETIME     NULL,
    DST_MODIBY  INT          NULL,
    DST_MODIDT  DATETIME     NULL,
    PRIMARY KEY (DST_CCODE, DST_CODE)
);

-- PBC116CT: city master; CT_DST district, CT_ST state, CT_COU country codes.
CREATE TABLE PBC116CT (
    CT_CCODE    INT          NOT NULL,
    CT_CODE     VARCHAR(50)  NOT NULL,
    CT_NME      VARCHAR(200) NULL,
    CT_ST       VARCHAR(50)  NULL,
    CT_DST      VARCHAR(50)  NULL,
    CT_COU      VARCHAR(50)  NULL,
    CT_STATUS   INT          NULL,
    CT_MADEBY   INT          NULL,
    CT_MADEDT   DATETIME     NULL,
    CT_MODIBY   INT          NULL,
    CT_MODIDT   DATETIME     NULL,
    PRIMARY KEY (CT_CCODE, CT_CODE)
);

-- MOBOTP: one-time passwords the mobile procedures make, with their expiry (OTPLIMIT minutes).
-- OTP_PURPOSE: REG (self-registration), PREREG (e-KYC), ACT (account activation), MPIN (PIN
-- reset), BENE (beneficiary), TXN (remittance), BOEMP (back-office staff login, LoginCls);
-- OTP_REF: the beneficiary, transaction, pre-registration or staff employee number it belongs to.
-- OTP_DEVICE: the device that asked for an ACT/MPIN OTP (bound when it is verified). ACT/MPIN
-- OTP_USED: 0 sent, 1 verified, 2 verified and spent by SPMOB_UPDATEPIN, 9 replaced by a resend.
CREATE TABLE MOBOTP (
    OTP_ID      INT          NOT NULL AUTO_INCREMENT,
    OTP_CCODE   INT          NOT NULL,
    OTP_REMCODE INT          NULL,
    OTP_PURPOSE VARCHAR(10)  NOT NULL,
    OTP_REF     BIGINT       NULL,
    OTP_VALUE   VARCHAR(10)  NOT NULL,
    OTP_EXPIRY  DATETIME     NOT NULL,
    OTP_USED    INT          NOT NULL DEFAULT 0,
    OTP_DEVICE  VARCHAR(200) NULL,
    PRIMARY KEY (OTP_ID)
);

-- MOBUSR: the mobile-app user of a customer: device binding, password, PIN, push token.
-- MUSR_STATUS 1 once the activation OTP is verified (MUSR_DEVICEUID is then the bound device). The
-- app's password is its PIN: SPMOB_INSERTMPIN/UPDATEPIN/RESETPIN set MUSR_PASSWORD and MUSR_MPIN alike.
CREATE TABLE MOBUSR (
    MUSR_CCODE      INT          NOT NULL,
    MUSR_REMCODE    INT          NOT NULL,
    MUSR_USERNAME   VARCHAR(100) NULL,
    MUSR_PASSWORD   VARCHAR(100) NULL,
    MUSR_MPIN       VARCHAR(100) NULL,
    MUSR_DEVICEUID  VARCHAR(200) NULL,
    MUSR_MOBILE     VARCHAR(30)  NULL,
    MUSR_FCMCODE    VARCHAR(500) NULL,
    MUSR_EXPDATE    DATETIME     NULL,
    MUSR_STATUS     INT          NOT NULL DEFAULT 0,
    MUSR_ISFIRSTLOG INT          NOT NULL DEFAULT 1,
    MUSR_LASTLOGIN  DATETIME     NULL,
    PRIMARY KEY (MUSR_CCODE, MUSR_REMCODE)
);

-- PBC143REM: customers (remitters), shared by the mobile jobs and the back office.
CREATE TABLE PBC143REM (
    REM_CCODE       INT           NOT NULL,
    REM_CODE        INT           NOT NULL AUTO_INCREMENT,
    REM_FNAME       VARCHAR(100)  NULL,
    REM_MNAME       VARCHAR(100)  NULL,
    REM_LNAME       VARCHAR(100)  NULL,
    REM_FULLNAME    VARCHAR(300)  NULL,
    REM_GENDER      VARCHAR(10)   NULL,
    REM_DOB         DATETIME      NULL,
    REM_EMAIL       VARCHAR(200)  NULL,
    REM_LMOBILE     VARCHAR(30)   NULL,
    REM_NATIONALITY VARCHAR(20)   NULL,
    REM_IDTYPE      INT           NULL,
    REM_IDNO        VARCHAR(50)   NULL,
    REM_EXPDATE     DATETIME      NULL,
    REM_LANGUAGE    INT           NULL,
    REM_PROF        VARCHAR(100)  NULL,
    REM_EMPLYR      VARCHAR(200)  NULL,
    REM_SOURCE      VARCHAR(20)   NULL,
    REM_ISVERIFY    INT           NOT NULL DEFAULT 0,
    REM_STATUS      INT           NOT NULL DEFAULT 0,
    REM_ISAGENT     INT           NOT NULL DEFAULT 0,
    REM_CASHIERID   VARCHAR(50)   NULL,
    REM_PHOTO       VARCHAR(300)  NULL,
    -- REM_TXNLIMIT: the most a single remittance may pay in (RM_LCAMT); NULL = no limit.
    REM_TXNLIMIT    DECIMAL(18,4) NULL,
    REM_ADDR1       VARCHAR(200)  NULL,
    REM_ADDR2       VARCHAR(200)  NULL,
    REM_ADDR3       VARCHAR(200)  NULL,
    REM_TOWN        VARCHAR(100)  NULL,
    REM_POSTCODE    VARCHAR(20)   NULL,
    REM_COU         VARCHAR(20)   NULL,
    -- e-KYC / self-registration details (Mobile_TORNENO_DAL.Registration.sql): ID issue date, place and
    -- country, place and country of birth, source of income, service industry, who submitted it;
    -- REM_KYCSTATUS 0 none, 1 KYC submitted awaiting back-office approval.
    REM_IDISSUEDATE DATETIME      NULL,
    REM_IDPLACEISSUE VARCHAR(100) NULL,
    REM_IDISSUECOU  VARCHAR(20)   NULL,
    REM_POB         VARCHAR(100)  NULL,
    REM_COB         VARCHAR(20)   NULL,
    REM_SOI         INT           NULL,
    REM_SERVICE     INT           NULL,
    REM_SUBBY       VARCHAR(50)   NULL,
    REM_KYCSTATUS   INT           NOT NULL DEFAULT 0,
    REM_MODIDT      DATETIME      NULL,
    REM_MADEBY      INT           NULL,
    REM_MADEDT      DATETIME      NULL,
    -- Back-office customer (KYC) screen (AdministratorCls.InsertCustomer): @REM_CNTISSUE is kept
    -- in REM_IDISSUECOU, @REM_ISSDATE in REM_IDISSUEDATE, @REM_SOMI in REM_SOI; REM_CEN the branch;
    -- REM_OSTATUS online-account status (1 active) and REM_PASSWORD its password
    -- (SPBACKOFF_ONLINEACTIVATE / SPMON_REM_VALIDATECUSTOMER); REM_CATEGORY 2 = corporate.
    REM_OLDCODE     VARCHAR(50)   NULL,
    REM_DATE        DATETIME      NULL,
    REM_REDATE      DATETIME      NULL,
    REM_CATEGORY    INT           NULL,
    REM_TYPE        INT           NULL,
    REM_CARDNO      VARCHAR(50)   NULL,
    REM_ISSUEATHY   VARCHAR(100)  NULL,
    REM_CPIDTK      INT           NULL,
    REM_PREFIX      VARCHAR(20)   NULL,
    REM_FAMNAME     VARCHAR(100)  NULL,
    REM_ARNAME      VARCHAR(300)  NULL,
    REM_OTHPROF     VARCHAR(100)  NULL,
    REM_EMPLRADD    VARCHAR(300)  NULL,
    REM_EMPPHNO     VARCHAR(50)   NULL,
    REM_INCOME      DECIMAL(18,4) NULL,
    REM_SOAI        INT           NULL,
    REM_AINCOME     DECIMAL(18,4) NULL,
    REM_POT         INT           NULL,
    REM_EXPREMNO    INT           NULL,
    REM_EXPREMAMT   DECIMAL(18,4) NULL,
    REM_LOCHNO      VARCHAR(50)   NULL,
    REM_FLAT        VARCHAR(50)   NULL,
    REM_LSTRNAME    VARCHAR(100)  NULL,
    REM_BUILDING    VARCHAR(100)  NULL,
    REM_ROAD        VARCHAR(50)   NULL,
    REM_ROADNAME    VARCHAR(100)  NULL,
    REM_LCITY       VARCHAR(100)  NULL,
    REM_BLOCKNO     VARCHAR(50)   NULL,
    REM_BLOCK       VARCHAR(100)  NULL,
    REM_LZIP        VARCHAR(20)   NULL,
    REM_HOMCNTRY    VARCHAR(20)   NULL,
    REM_LCNTRY      VARCHAR(20)   NULL,
    REM_GOV         VARCHAR(100)  NULL,
    REM_LPHNE       VARCHAR(30)   NULL,
    REM_HOMMOBILE   VARCHAR(30)   NULL,
    REM_TRANSMS     INT           NULL,
    REM_PRMSMS      INT           NULL,
    REM_LASTTXNNO   VARCHAR(50)   NULL,
    REM_LASTTXNDATE DATETIME      NULL,
    REM_SUSSTATUS   INT           NULL,
    REM_REMARK      VARCHAR(500)  NULL,
    REM_STATE       INT           NULL,
    REM_FLAG        INT           NULL,
    REM_ID          VARCHAR(300)  NULL,
    REM_SECIDTYPE   INT           NULL,
    REM_SECIDNO     VARCHAR(50)   NULL,
    REM_SECISSDATE  DATETIME      NULL,
    REM_SECEXPDATE  DATETIME      NULL,
    REM_SECPOB      VARCHAR(100)  NULL,
    REM_SECCOB      VARCHAR(20)   NULL,
    REM_RESPRMTNO   VARCHAR(50)   NULL,
    REM_PRMTEXPRYNO VARCHAR(50)   NULL,
    REM_PRMACT      INT           NULL,
    REM_SECACT      INT           NULL,
    REM_CEN         INT           NULL,
    REM_OTCHK       INT           NULL,
    REM_STAFFID     INT           NULL,
    REM_RELPARTY    INT           NULL,
    REM_RELATEDOTHER VARCHAR(200) NULL,
    REM_OSTATUS     INT           NOT NULL DEFAULT 0,
    REM_PASSWORD    VARCHAR(100)  NULL,
    REM_MODIBY      INT           NULL,
    PRIMARY KEY (REM_CODE),
    KEY (REM_CCODE)
);

-- PBC144BENE: beneficiaries of a customer (BEN_REM). BEN_STATUS 0 until its OTP is verified.
CREATE TABLE PBC144BENE (
    BEN_CCODE     INT          NOT NULL,
    BEN_SLNO      INT          NOT NULL AUTO_INCREMENT,
    BEN_REM       INT          NOT NULL,
    BEN_FNAME     VARCHAR(100) NULL,
    BEN_MNAME     VARCHAR(100) NULL,
    BEN_LNAME     VARCHAR(100) NULL,
    BEN_NICKNAME  VARCHAR(100) NULL,
    BEN_MOB       VARCHAR(30)  NULL,
    BEN_DCOU      VARCHAR(20)  NULL,
    BEN_TTCURR    VARCHAR(20)  NULL,
    BEN_TTPROD    BIGINT       NULL,
    BEN_DELTYPE   INT          NULL,
    BEN_DDACCNAME VARCHAR(200) NULL,
    BEN_DDACCNO   VARCHAR(50)  NULL,
    BEN_DDBBANKC  INT          NULL,
    BEN_DDBBRC    INT          NULL,
    BEN_STATUS    INT          NOT NULL DEFAULT 0,
    BEN_MADEDT    DATETIME     NULL,
    -- Mobile beneficiary jobs (Mobile_TORNENO_DAL.Beneficiaries.sql). BEN_STATUS there: 0 awaiting OTP (MOBOTP
    -- purpose BENE, OTP_REF = BEN_SLNO), 1 verified, 2 deleted.
    BEN_FANAME          VARCHAR(200) NULL,
    BEN_SWIFT           VARCHAR(50)  NULL,
    BEN_BANKCODE        INT          NULL,
    BEN_BRANCHCODE      BIGINT       NULL,
    BEN_BANKADDRESS     VARCHAR(300) NULL,
    BEN_CUSTRELATION    VARCHAR(50)  NULL,
    BEN_AGENTCODE       VARCHAR(50)  NULL,
    BEN_SUBAGENTCODE    VARCHAR(50)  NULL,
    BEN_AGENTADDRESS    VARCHAR(300) NULL,
    BEN_SUBAGENTADDRESS VARCHAR(300) NULL,
    BEN_PICKUP          VARCHAR(50)  NULL,
    BEN_IDTYPE          VARCHAR(50)  NULL,
    BEN_IDNO            VARCHAR(50)  NULL,
    BEN_BENADDRESS      VARCHAR(300) NULL,
    BEN_BENSTREET       VARCHAR(200) NULL,
    BEN_ZIPCODE         VARCHAR(20)  NULL,
    BEN_BENCOUNTRY      VARCHAR(50)  NULL,
    BEN_CITY            VARCHAR(100) NULL,
    BEN_MADEBY          INT          NULL,
    BEN_MODIDT          DATETIME     NULL,
    -- Back-office beneficiary screen (AdministratorCls.InsertBene): @BEN_IDTYP/@BEN_IDREF are kept in
    -- BEN_IDTYPE/BEN_IDNO, @BEN_PRADD in BEN_BENADDRESS, @BEN_STREET in BEN_BENSTREET, @BEN_DDBBAD1 in
    -- BEN_BANKADDRESS.
    BEN_PREFIX    VARCHAR(20)  NULL,
    BEN_ALTBENE   VARCHAR(200) NULL,
    BEN_DOB       DATETIME     NULL,
    BEN_PHONE     VARCHAR(30)  NULL,
    BEN_EMAIL     VARCHAR(200) NULL,
    BEN_POTRF     VARCHAR(50)  NULL,
    BEN_IDPLISS   VARCHAR(100) NULL,
    BEN_IDIDT     DATETIME     NULL,
    BEN_IDEDT     DATETIME     NULL,
    BEN_NAT       VARCHAR(20)  NULL,
    BEN_ROUTTYPE  VARCHAR(20)  NULL,
    BEN_ROUTCODE  VARCHAR(50)  NULL,
    BEN_DDBBAD2   VARCHAR(300) NULL,
    BEN_INTBANK1  VARCHAR(200) NULL,
    BEN_INTBANK2  VARCHAR(200) NULL,
    BEN_LTRDATE   DATETIME     NULL,
    BEN_LTRREF    INT          NULL,
    BEN_RMRK      VARCHAR(500) NULL,
    BEN_CSTAT     INT          NULL,
    BEN_STATE     INT          NULL,
    BEN_FLAG      INT          NULL,
    BEN_CORRBNK   BIGINT       NULL,
    BEN_ORDERNO   VARCHAR(50)  NULL,
    PRIMARY KEY (BEN_SLNO),
    KEY (BEN_REM)
);

-- PBC147RM: remittance transactions (RM_REF), shared by the mobile jobs and the back office.
CREATE TABLE PBC147RM (
    RM_CCODE    INT           NOT NULL,
    RM_REF      BIGINT        NOT NULL AUTO_INCREMENT,
    RM_REM      INT           NOT NULL,
    RM_BENSLNO  INT           NULL,
    RM_DATE     DATETIME      NULL,
    RM_PRODUCT  BIGINT        NULL,
    RM_CURR     VARCHAR(20)   NULL,
    RM_FCAMT    DECIMAL(18,4) NULL,
    RM_RATE     DECIMAL(18,8) NULL,
    RM_LCAMT    DECIMAL(18,4) NULL,
    RM_CHARGE   DECIMAL(18,4) NULL,
    RM_BACKCHG  DECIMAL(18,4) NULL,
    RM_POT      VARCHAR(20)   NULL,
    RM_SOI      VARCHAR(20)   NULL,
    RM_STATUS   VARCHAR(20)   NULL,
    RM_MADEDT   DATETIME      NULL,
    -- Mobile remittance (Mobile_TORNENO_DAL.Remittance.sql). RM_STATUS there: 0 awaiting OTP, 1 OTP verified,
    -- 2 paid, 3 cash collected by an agent; anything else is what RemittanceUpdateStatus set.
    RM_BENAMT        DECIMAL(18,4) NULL,
    RM_CHGUSD        DECIMAL(18,4) NULL,
    RM_REDEEMAMT     DECIMAL(18,4) NULL,
    RM_REMIDTYPE     INT           NULL,
    RM_ISBENEFIT     INT           NULL,
    RM_REMARKS       VARCHAR(500)  NULL,
    RM_DEPOSITREF    VARCHAR(100)  NULL,
    RM_IMGNAME       VARCHAR(300)  NULL,
    RM_IMGPATH       VARCHAR(300)  NULL,
    RM_IMGREMARK     VARCHAR(500)  NULL,
    RM_JUDOSTATUS    INT           NULL,
    RM_JUDOMSG       VARCHAR(500)  NULL,
    RM_RECEIPTID     VARCHAR(100)  NULL,
    RM_PAYMENTREF    VARCHAR(100)  NULL,
    RM_AGENTID       INT           NULL,
    RM_CASHIERID     INT           NULL,
    RM_COLLAMT       DECIMAL(18,4) NULL,
    RM_BALAMT        DECIMAL(18,4) NULL,
    RM_AGENTMSG      VARCHAR(500)  NULL,
    RM_COLLDT        DATETIME      NULL,
    -- Back-office outward TT (Transaction.cs; db/procedures/Transaction.sql): @RM_BCRATE is kept in
    -- RM_RATE, @RM_REMARK in RM_REMARKS; RM_PRODUCT, RM_CURR and RM_BANK (the product's correspondent
    -- bank) come from the beneficiary. RM_STATUS there: 0 entered, 1 approved (ApproveTT), 2 on a
    -- payment order (RM_POREF; the order's POM_STAT tells whether it was sent); stop payments (PBC161TSP)
    -- and refunds (PBC162TRF) keep their own states, RM_REFUNDSTATUS what the refund screen sets.
    -- RM_SPLSTAT: 1 deal rate awaiting special-rate approval, 2 approved. RM_SUSPSTAT 1 = oversold;
    -- RM_OSPREF/RM_OSPNO its oversold batch and number there.
    RM_VALUEDATE     DATETIME      NULL,
    RM_BANK          INT           NULL,
    RM_STAFF         INT           NULL,
    RM_DEAL          INT           NULL,
    RM_OTHERCHG      DECIMAL(18,4) NULL,
    RM_DISCOUNT      DECIMAL(18,4) NULL,
    RM_NETAMOUNT     DECIMAL(18,4) NULL,
    RM_PAYTYPE       INT           NULL,
    RM_DRACCNO       VARCHAR(50)   NULL,
    RM_CLIENT        INT           NULL,
    RM_AMTRECEIVED   DECIMAL(18,4) NULL,
    RM_BALAMOUNT     DECIMAL(18,4) NULL,
    RM_SUSPSTAT      INT           NULL,
    RM_BR            INT           NULL,
    RM_MADEBY        INT           NULL,
    RM_MODIBY        INT           NULL,
    RM_MODIDT        DATETIME      NULL,
    RM_APPBY         INT           NULL,
    RM_APPDT         DATETIME      NULL,
    RM_REFUNDSTATUS  INT           NULL,
    RM_COMMENTS      VARCHAR(500)  NULL,
    RM_SPLSTAT       INT           NULL,
    RM_POREF         BIGINT        NULL,
    RM_OSPREF        BIGINT        NULL,
    RM_OSPNO         INT           NULL,
    PRIMARY KEY (RM_REF),
    KEY (RM_REM)
);

-- PBC143REMCARD: payment cards a customer saved in the app (SPMOB_CARDOPR); only the masked number is kept.
CREATE TABLE PBC143REMCARD (
    CARD_ID         INT          NOT NULL AUTO_INCREMENT,
    CARD_CCODE      INT          NOT NULL,
    CARD_REMCODE    INT          NOT NULL,
    CARD_NO         VARCHAR(30)  NOT NULL,
    CARD_HOLDERNAME VARCHAR(200) NULL,
    CARD_EXPIRYDATE VARCHAR(10)  NULL,
    CARD_MADEDT     DATETIME     NULL,
    PRIMARY KEY (CARD_ID),
    UNIQUE KEY (CARD_CCODE, CARD_REMCODE, CARD_NO)
);

-- PBC281CRM: customer complaints (CRMcls). CMPL_TRTYP / CMPL_TRREF: the transaction complained
-- about (0 = a complaint without a transaction); CMPLM_STATUS 1 open, 2 closed.
CREATE TABLE PBC281CRM (
    CMPLM_CCODE    INT           NOT NULL,
    CMPLM_REF      BIGINT        NOT NULL AUTO_INCREMENT,
    CMPLM_DT       DATETIME      NULL,
    CMPLM_BR       INT           NULL,
    CMPL_EN        INT           NULL,
    CMPL_TRTYP     INT           NULL,
    CMPL_TRREF     BIGINT        NULL,
    CMPL_CusCode   BIGINT        NULL,
    CMPL_Header    VARCHAR(300)  NULL,
    CMPL_REMARKS   VARCHAR(2000) NULL,
    CMPLM_STATUS   INT           NOT NULL DEFAULT 1,
    CMPLM_MADEBY   INT           NULL,
    CMPLM_MADEDT   DATETIME      NULL,
    PRIMARY KEY (CMPLM_REF),
    KEY (CMPLM_CCODE)
);

-- PBC281CRMD: a complaint's detail rows from SP_CRM_Operations' XML: CMPLD_SET 1 = complaint
-- lines (@xmlString), 2 = responses (@xmlString1); CMPLD_SLNO numbers the rows of a set.
CREATE TABLE PBC281CRMD (
    CMPLD_CCODE    INT           NOT NULL,
    CMPLD_REF      BIGINT        NOT NULL,
    CMPLD_SET      INT           NOT NULL,
    CMPLD_SLNO     INT           NOT NULL,
    CMPLD_LINE     INT           NULL,
    CMPLD_TYPE     VARCHAR(100)  NULL,
    CMPLD_TEXT     VARCHAR(2000) NULL,
    CMPLD_MADEBY   INT           NULL,
    CMPLD_MADEDT   DATETIME      NULL,
    PRIMARY KEY (CMPLD_REF, CMPLD_SET, CMPLD_SLNO)
);

-- PBC962BLPRD: bill-payment products (BillProductCLS). BLPRD_State 1 entered, 2 approved, 3 rejected.
CREATE TABLE PBC962BLPRD (
    BLPRD_CCODE            INT           NOT NULL,
    BLPRD_Code             BIGINT        NOT NULL AUTO_INCREMENT,
    BLPRD_BR               INT           NULL,
    BLPRD_Type             INT           NULL,
    BLPRD_SrvType          INT           NULL,
    BLPRD_Status           INT           NULL,
    BLPRD_SrvProvider      BIGINT        NULL,
    BLPRD_PrdName          VARCHAR(200)  NULL,
    BLPRD_collFrmCustFlag  INT           NULL,
    BLPRD_State            INT           NULL,
    BLPRD_MinBillAmtRec    DECIMAL(18,4) NULL,
    BLPRD_MaxBillAmtRec    DECIMAL(18,4) NULL,
    BLPRD_CustType         INT           NULL,
    BLPRD_ProviderChrgTyp  INT           NULL,
    BLPRD_ProviderCharge   DECIMAL(18,4) NULL,
    BLPRD_CostDedType      INT           NULL,
    BLPRD_CostDedAmt       DECIMAL(18,4) NULL,
    BLPRD_CustCharge       DECIMAL(18,4) NULL,
    BLPRD_SettlCurr        VARCHAR(20)   NULL,
    BLPRD_SettlCurrACCNT   BIGINT        NULL,
    BLPRD_ChrgSettlCurr    VARCHAR(20)   NULL,
    BLPRD_ChrgSettlCurrAmt DECIMAL(18,4) NULL,
    BLPRD_ExchCommACCNT    BIGINT        NULL,
    BLPRD_Remarks          VARCHAR(500)  NULL,
    BLPRD_MadeBy           INT           NULL,
    BLPRD_MadeDt           DATETIME      NULL,
    PRIMARY KEY (BLPRD_Code),
    KEY (BLPRD_CCODE)
);

-- PBC962BLPRDD: a product's item rows from PBC962_Operations' @xmlString: the first three columns of
-- each sent row, in the sent column order.
CREATE TABLE PBC962BLPRDD (
    BLPRDD_Code  BIGINT       NOT NULL,
    BLPRDD_SLNO  INT          NOT NULL,
    BLPRDD_COL1  VARCHAR(200) NULL,
    BLPRDD_COL2  VARCHAR(200) NULL,
    BLPRDD_COL3  VARCHAR(200) NULL,
    PRIMARY KEY (BLPRDD_Code, BLPRDD_SLNO)
);

-- PBC963CBR: a customer's bill registration (one per customer, CBR_CustCode = PBC143REM.REM_CODE).
CREATE TABLE PBC963CBR (
    CBR_CCODE     INT          NOT NULL,
    CBR_Ref       BIGINT       NOT NULL AUTO_INCREMENT,
    CBR_BR        INT          NULL,
    CBR_CustCode  BIGINT       NOT NULL,
    CBR_Remarks   VARCHAR(500) NULL,
    CBR_Status    INT          NULL,
    CBR_MadeBy    INT          NULL,
    CBR_MadeDt    DATETIME     NULL,
    PRIMARY KEY (CBR_Ref),
    UNIQUE KEY (CBR_CCODE, CBR_CustCode)
);

-- PBC963CBEB: the bills a customer registered (PBC963_Operations' @xmlString rows): product, the
-- customer's short name for it and the consumer/account number at the provider.
CREATE TABLE PBC963CBEB (
    CBEB_CCODE      INT          NOT NULL,
    CBEB_Ref        BIGINT       NOT NULL,
    CBEB_SLNO       INT          NOT NULL,
    CBEB_CustCode   BIGINT       NOT NULL,
    CBEB_PrdCode    BIGINT       NULL,
    CBEB_ShortName  VARCHAR(100) NULL,
    CBEB_AccNo      VARCHAR(100) NULL,
    PRIMARY KEY (CBEB_Ref, CBEB_SLNO)
);

-- PBC964BLTAN: bill-payment transactions (paid bills). BLTAN_STATUS 1 paid, 2 cancelled.
CREATE TABLE PBC964BLTAN (
    BLTAN_CCODE    INT           NOT NULL,
    BLTAN_REF      BIGINT        NOT NULL AUTO_INCREMENT,
    BLTAN_BR       INT           NULL,
    BLTAN_DATE     DATETIME      NULL,
    BLTAN_CUSTNO   BIGINT        NULL,
    BLTAN_PRDCODE  BIGINT        NULL,
    BLTAN_ACCNO    VARCHAR(100)  NULL,
    BLTAN_BILLAMT  DECIMAL(18,4) NULL,
    BLTAN_CHARGE   DECIMAL(18,4) NULL,
    BLTAN_TOTAMT   DECIMAL(18,4) NULL,
    BLTAN_STATUS   INT           NOT NULL DEFAULT 1,
    BLTAN_MADEDT   DATETIME      NULL,
    PRIMARY KEY (BLTAN_REF),
    KEY (BLTAN_CUSTNO)
);

-- PBC965BLCAN: cancellations/refunds of bill-payment transactions (BLCAN_TranRref = BLTAN_REF).
CREATE TABLE PBC965BLCAN (
    BLCAN_CCODE          INT           NOT NULL,
    BLCAN_CancelRef      BIGINT        NOT NULL AUTO_INCREMENT,
    BLCAN_BR             INT           NULL,
    BLCAN_TranRref       BIGINT        NOT NULL,
    BLCAN_DATE           DATETIME      NULL,
    BLCAN_status         INT           NULL,
    BLCAN_CUSTNO         BIGINT        NULL,
    BLCAN_RefundCharge   DECIMAL(18,4) NULL,
    BLCAN_RefundAmount   DECIMAL(18,4) NULL,
    BLCAN_PaybackCharge  DECIMAL(18,4) NULL,
    BLCAN_Remarks        VARCHAR(500)  NULL,
    BLCAN_MadeBy         INT           NULL,
    BLCAN_MadeDt         DATETIME      NULL,
    PRIMARY KEY (BLCAN_CancelRef),
    KEY (BLCAN_TranRref)
);

-- PBC103CP: company profiles (CompanyProfileCls). CP_CODE identifies a profile; CP_CCODE is its company.
CREATE TABLE PBC103CP (
    CP_CCODE     BIGINT       NOT NULL,
    CP_CODE      INT          NOT NULL,
    CP_NAME      VARCHAR(200) NULL,
    CP_ADD1      VARCHAR(200) NULL,
    CP_ADD2      VARCHAR(200) NULL,
    CP_ADD3      VARCHAR(200) NULL,
    CP_CITY      VARCHAR(100) NULL,
    CP_CON       VARCHAR(50)  NULL,
    CP_PHONE     VARCHAR(50)  NULL,
    CP_FAX       VARCHAR(50)  NULL,
    CP_EMAIL     VARCHAR(200) NULL,
    CP_WEB       VARCHAR(200) NULL,
    CP_CONTACT1  VARCHAR(200) NULL,
    CP_CONTACT2  VARCHAR(200) NULL,
    CP_LC        VARCHAR(20)  NULL,
    CP_BCLC      DOUBLE       NULL,
    CP_STATUS    INT          NULL,
    CP_MADEBY    INT          NULL,
    CP_MADEDT    DATETIME     NULL,
    CP_MODIBY    INT          NULL,
    CP_MODIDT    DATETIME     NULL,
    CP_APPBY     INT          NULL,
    CP_APPDT     DATETIME     NULL,
    PRIMARY KEY (CP_CODE),
    KEY (CP_CCODE)
);

-- PBC104EN: entities (branches) of a company (EntityCls); EN_BRCODE is the branch code.
CREATE TABLE PBC104EN (
    EN_CCODE      INT          NOT NULL,
    EN_CODE       INT          NOT NULL,
    EN_NAME       VARCHAR(200) NULL,
    EN_GROUP      INT          NULL,
    EN_ADD1       VARCHAR(200) NULL,
    EN_ADD2       VARCHAR(200) NULL,
    EN_ADD3       VARCHAR(200) NULL,
    EN_PHONE      VARCHAR(50)  NULL,
    EN_FAX        VARCHAR(50)  NULL,
    EN_EMAIL      VARCHAR(200) NULL,
    EN_CONTACT1   VARCHAR(200) NULL,
    EN_CONTACT2   VARCHAR(200) NULL,
    EN_BRCODE     VARCHAR(50)  NULL,
    EN_BRACCCODE  VARCHAR(50)  NULL,
    EN_AREA       VARCHAR(50)  NULL,
    EN_REGION     VARCHAR(50)  NULL,
    EN_DENOFLAGLC INT          NULL,
    EN_DENOFLAGFC INT          NULL,
    EN_SINGLEWIN  INT          NULL,
    EN_STATUS     INT          NULL,
    EN_TYPE       INT          NULL,
    EN_MADEBY     INT          NULL,
    EN_MADEDT     DATETIME     NULL,
    EN_MODIBY     INT          NULL,
    EN_MODIDT     DATETIME     NULL,
    EN_DELBY      INT          NULL,
    PRIMARY KEY (EN_CCODE, EN_CODE)
);

-- PBC105EM: employees (staff); EM_NO is the employee number (PBC106UM.UM_EMP), EM_CEN the branch.
CREATE TABLE PBC105EM (
    EM_CCODE    INT          NOT NULL,
    EM_NO       INT          NOT NULL,
    EM_CODE     VARCHAR(50)  NULL,
    EM_FNME     VARCHAR(100) NULL,
    EM_MNME     VARCHAR(100) NULL,
    EM_LNME     VARCHAR(100) NULL,
    EM_EMAIL    VARCHAR(200) NULL,
    EM_MOB      VARCHAR(50)  NULL,
    EM_CEN      VARCHAR(50)  NULL,
    EM_STATUS   INT          NULL,
    -- Employee master details saved by AdministratorCls.InsertEmployee (dates as sent, text).
    EM_ORD      INT          NULL,
    EM_SEX      VARCHAR(10)  NULL,
    EM_SPNME    VARCHAR(200) NULL,
    EM_DOB      VARCHAR(30)  NULL,
    EM_NAT      VARCHAR(50)  NULL,
    EM_RELIGION VARCHAR(50)  NULL,
    EM_PDD1     VARCHAR(200) NULL,
    EM_PADD2    VARCHAR(200) NULL,
    EM_PHONE    VARCHAR(50)  NULL,
    EM_CONTACT1 VARCHAR(200) NULL,
    EM_CONTACT2 VARCHAR(200) NULL,
    EM_GRADE    INT          NULL,
    EM_DEPT     VARCHAR(100) NULL,
    EM_DESI     VARCHAR(100) NULL,
    EM_TYPE     VARCHAR(50)  NULL,
    EM_DOJ      VARCHAR(30)  NULL,
    EM_DOT      VARCHAR(30)  NULL,
    EM_DOJCEN   VARCHAR(30)  NULL,
    EM_ACCBANK  VARCHAR(100) NULL,
    EM_ACCBR    VARCHAR(100) NULL,
    EM_ACCNO    VARCHAR(50)  NULL,
    EM_MADEBY   INT          NULL,
    EM_MADEDT   DATETIME     NULL,
    EM_MODIBY   INT          NULL,
    EM_MODIDT   DATETIME     NULL,
    EM_DELBY    INT          NULL,
    PRIMARY KEY (EM_CCODE, EM_NO)
);

-- PBC106UM: back-office users (staff logins) of employees (UM_EMP = PBC105EM.EM_NO).
CREATE TABLE PBC106UM (
    UM_CCODE     INT          NOT NULL,
    UM_EMP       INT          NOT NULL,
    UM_NAME      VARCHAR(100) NOT NULL,
    UM_PWD       VARCHAR(100) NULL,
    UM_PCHFLG    INT          NULL,
    UM_CASHSTAT  VARCHAR(20)  NULL,
    UM_STATUS    INT          NULL,
    UM_STATE     INT          NULL,
    UM_ISPRESEN  INT          NULL,
    UM_OUTACC    INT          NULL,
    UM_MODIBY    INT          NULL,
    UM_MODIDT    DATETIME     NULL,
    UM_LASTLOGIN DATETIME     NULL,
    PRIMARY KEY (UM_CCODE, UM_EMP),
    UNIQUE KEY (UM_CCODE, UM_NAME)
);

-- MOBREGLIST: the lists the mobile registration form offers (SPMOB_REG_GETNATIONALITYANDID_V1).
-- LST_TYPE: IDTYPE (LST_EXTRA = IDMCODE), SOI, PROF, INCOME, SPONSOR, SUBSPONSOR, ADDRTYPE,
-- ADVERT (LST_NAME = image URL, LST_EXTRA = hours), BANNER (LST_NAME = image URL); the beneficiary
-- jobs (Mobile_TORNENO_DAL.Beneficiaries.sql) add POT (purposes of transfer), DELTYPE (delivery types) and RELATION.
CREATE TABLE MOBREGLIST (
    LST_CCODE   INT          NOT NULL,
    LST_TYPE    VARCHAR(20)  NOT NULL,
    LST_CODE    VARCHAR(50)  NOT NULL,
    LST_NAME    VARCHAR(300) NULL,
    LST_EXTRA   VARCHAR(100) NULL,
    LST_STATUS  INT          NOT NULL DEFAULT 1,
    LST_SORT    INT          NOT NULL DEFAULT 0,
    -- Back-office POT / SOI masters (InterfaceCls POTProcess / SOIProcess): the correspondent
    -- bank's own code for the item, a description, the correspondent bank (PBC123BM.BM_CODE).
    LST_BCODE   VARCHAR(50)  NULL,
    LST_DESC    VARCHAR(500) NULL,
    LST_CORBANK INT          NULL,
    LST_MADEBY  INT          NULL,
    LST_MADEDT  DATETIME     NULL,
    PRIMARY KEY (LST_CCODE, LST_TYPE, LST_CODE)
);

-- MOBPGSET: the payment-gateway settings row the registration form receives.
CREATE TABLE MOBPGSET (
    PG_CCODE      INT          NOT NULL,
    PG_LOGINID    VARCHAR(100) NULL,
    PG_PASSWORD   VARCHAR(100) NULL,
    PG_MERCHANTID VARCHAR(100) NULL,
    PG_PRODUCTID  VARCHAR(100) NULL,
    PG_URL        VARCHAR(300) NULL,
    PRIMARY KEY (PG_CCODE)
);

-- PBC143KYCPRECUST: e-KYC pre-registrations (PreRegistration); PRE_ISVERIFIED once its OTP
-- (MOBOTP purpose PREREG, OTP_REF = PRE_ID) is verified; PRE_REMCODE: the customer it became.
CREATE TABLE PBC143KYCPRECUST (
    PRE_ID         INT          NOT NULL AUTO_INCREMENT,
    PRE_CCODE      INT          NOT NULL,
    PRE_NAME       VARCHAR(300) NULL,
    PRE_MOB        VARCHAR(30)  NULL,
    PRE_CPRNO      VARCHAR(50)  NULL,
    PRE_DOB        VARCHAR(30)  NULL,
    PRE_IPADDRESS  VARCHAR(50)  NULL,
    PRE_DEVICEUID  VARCHAR(200) NULL,
    PRE_REGTYPE    INT          NULL,
    PRE_ISVERIFIED INT          NOT NULL DEFAULT 0,
    PRE_REMCODE    INT          NULL,
    PRE_MADEDT     DATETIME     NULL,
    PRIMARY KEY (PRE_ID),
    KEY (PRE_MOB)
);

-- PBC143KYCDOCU: KYC files of a customer (KDOC_REMCODE): KDOC_TYPE VIDEO, FRONT, BACK, SELFIE
-- (e-KYC uploads) or the sent document type (re-KYC, KDOC_REKYC = PBC143REKYC.RKYC_ID).
CREATE TABLE PBC143KYCDOCU (
    KDOC_ID      INT          NOT NULL AUTO_INCREMENT,
    KDOC_CCODE   INT          NOT NULL,
    KDOC_REMCODE INT          NOT NULL,
    KDOC_TYPE    VARCHAR(50)  NULL,
    KDOC_NAME    VARCHAR(300) NULL,
    KDOC_REKYC   INT          NULL,
    KDOC_MADEDT  DATETIME     NULL,
    PRIMARY KEY (KDOC_ID),
    KEY (KDOC_REMCODE)
);

-- PBC143REKYC: ID-renewal (re-KYC) requests; RKYC_STATUS 1 pending back-office review.
CREATE TABLE PBC143REKYC (
    RKYC_ID       INT          NOT NULL AUTO_INCREMENT,
    RKYC_CCODE    INT          NOT NULL,
    RKYC_REMCODE  INT          NOT NULL,
    RKYC_IDNO     VARCHAR(50)  NULL,
    RKYC_MOBNO    VARCHAR(30)  NULL,
    RKYC_IDEXPIRY DATETIME     NULL,
    RKYC_REMARK   VARCHAR(500) NULL,
    RKYC_FCM      VARCHAR(500) NULL,
    RKYC_STATUS   INT          NOT NULL DEFAULT 1,
    RKYC_MADEDT   DATETIME     NULL,
    PRIMARY KEY (RKYC_ID),
    KEY (RKYC_REMCODE)
);

-- PBC143REM_OFFLINE_KYC: offline KYC registrations (OfflineKYC); OKYC_STATUS 1 pending.
CREATE TABLE PBC143REM_OFFLINE_KYC (
    OKYC_ID          INT          NOT NULL AUTO_INCREMENT,
    OKYC_CCODE       INT          NOT NULL,
    OKYC_PREREGNCODE VARCHAR(50)  NULL,
    OKYC_CUSTNAME    VARCHAR(300) NULL,
    OKYC_CUSTMOBNO   VARCHAR(30)  NULL,
    OKYC_IDNO        VARCHAR(50)  NULL,
    OKYC_ADDRPRFTYPE INT          NULL,
    OKYC_ADDRPRFNAME VARCHAR(300) NULL,
    OKYC_DOCFRONT    VARCHAR(300) NULL,
    OKYC_DOCBACK     VARCHAR(300) NULL,
    OKYC_STATUS      INT          NOT NULL DEFAULT 1,
    OKYC_MADEDT      DATETIME     NULL,
    PRIMARY KEY (OKYC_ID),
    KEY (OKYC_IDNO)
);

-- KYCIDMISSION: the ID-verification kit's responses logged by the app (KYCIDMISSIONLOG).
CREATE TABLE KYCIDMISSION (
    KYCIDMISSION_ID       INT           NOT NULL AUTO_INCREMENT,
    KYCIDMISSION_CPRNO    VARCHAR(50)   NULL,
    KYCIDMISSION_MOBILENO VARCHAR(30)   NULL,
    KYCIDMISSION_RESPONSE VARCHAR(4000) NULL,
    KYCREG_SOURCE         INT           NULL,
    KYCIDMISSION_NAME     VARCHAR(300)  NULL,
    KYCIDMISSION_MADEDT   DATETIME      NULL,
    PRIMARY KEY (KYCIDMISSION_ID)
);

-- PBC143TXNLT_IMG: documents a customer uploads to raise the transaction limit (TxnLtImageUpload).
CREATE TABLE PBC143TXNLT_IMG (
    TLI_ID        INT          NOT NULL AUTO_INCREMENT,
    TLI_CCODE     INT          NOT NULL,
    TLI_REMCODE   INT          NOT NULL,
    TLI_PHOTOID   VARCHAR(300) NULL,
    TLI_ADDRID    VARCHAR(300) NULL,
    TLI_SOFUNDID  VARCHAR(300) NULL,
    TLI_PRMYKEY   VARCHAR(100) NULL,
    TLI_STATUS    INT          NOT NULL DEFAULT 1,
    TLI_MADEDT    DATETIME     NULL,
    PRIMARY KEY (TLI_ID),
    KEY (TLI_REMCODE)
);

-- MOBBLOCKIP: caller IP addresses barred from mobile activation and PIN sign-in (SPMOB_CHECKIPADDRESS).
CREATE TABLE MOBBLOCKIP (
    BIP_IPADDRESS VARCHAR(60) NOT NULL,
    BIP_MADEDT    DATETIME    NULL,
    PRIMARY KEY (BIP_IPADDRESS)
);

-- PBC958SCHOOL: school master of the school-fee product (SchoolCLS; the mobile school-fee jobs read
-- it too). SCL_REF is the school code. SCL_Monthly..SCL_Periodic: 1 = the school takes fees that
-- way. SCL_STATE 1 entered, 2 approved, 3 rejected; SCL_STATUS 1 active.
CREATE TABLE PBC958SCHOOL (
    SCL_CCODE       INT           NOT NULL,
    SCL_REF         BIGINT        NOT NULL,
    SCL_NAME        VARCHAR(200)  NULL,
    SCL_ARNAME      VARCHAR(200)  NULL,
    SCL_ADD         VARCHAR(500)  NULL,
    SCL_CONPER1     VARCHAR(200)  NULL,
    SCL_CONTPER2    VARCHAR(200)  NULL,
    SCL_EMAIL1      VARCHAR(200)  NULL,
    SCL_EMAIL2      VARCHAR(200)  NULL,
    SCL_WEB         VARCHAR(200)  NULL,
    SCL_PHONENO1    VARCHAR(30)   NULL,
    SCL_PHONENO2    VARCHAR(30)   NULL,
    SCL_MOBILE1     VARCHAR(30)   NULL,
    SCL_MOBILE2     VARCHAR(30)   NULL,
    SCL_FAXNO       VARCHAR(30)   NULL,
    SCL_ForanyKid   INT           NULL,
    SCL_ForallKids  INT           NULL,
    SCL_ACCNAME     VARCHAR(200)  NULL,
    SCL_ACCNO       VARCHAR(50)   NULL,
    SCL_BANKCDE     VARCHAR(50)   NULL,
    SCL_BRANCHCDE   VARCHAR(50)   NULL,
    SCL_STUDCHTYP   INT           NULL,
    SCL_STUDCHARGE  DECIMAL(18,4) NULL,
    SCL_SCHCHRTYP   INT           NULL,
    SCL_SCHCHARGE   DECIMAL(18,4) NULL,
    SCL_REMARKS     VARCHAR(500)  NULL,
    SCL_STATE       INT           NULL,
    SCL_STATUS      INT           NULL,
    SCL_BRANCHCODE  VARCHAR(50)   NULL,
    SCL_Monthly     INT           NULL,
    SCL_Quarterly   INT           NULL,
    SCL_HalfYearly  INT           NULL,
    SCL_Annualy     INT           NULL,
    SCL_OnlyAnnualy INT           NULL,
    SCL_Periodic    INT           NULL,
    SCL_MADEBY      INT           NULL,
    SCL_MADEDT      DATETIME      NULL,
    PRIMARY KEY (SCL_CCODE, SCL_REF)
);

-- PBC956SCF: a school's fee structure for an academic year (one per school and year); its fee rows
-- are in PBC956SCFD.
CREATE TABLE PBC956SCF (
    SCF_CCODE       INT          NOT NULL,
    SCF_REF         BIGINT       NOT NULL AUTO_INCREMENT,
    SCF_SCHOOLCODE  BIGINT       NOT NULL,
    SCF_ACADYEAR    INT          NOT NULL,
    SCF_BR          INT          NULL,
    SCF_STATUS      INT          NULL,
    SCF_STATE       INT          NULL,
    SCF_REMARK      VARCHAR(500) NULL,
    SCF_MADEBY      INT          NULL,
    SCF_MADEDT      DATETIME     NULL,
    PRIMARY KEY (SCF_REF),
    UNIQUE KEY (SCF_CCODE, SCF_SCHOOLCODE, SCF_ACADYEAR)
);

-- PBC956SCFD: the fee rows of a fee structure: standard (class), fee type and amount.
CREATE TABLE PBC956SCFD (
    SCFD_REF      BIGINT        NOT NULL,
    SCFD_SLNO     INT           NOT NULL,
    SCFD_STD      VARCHAR(50)   NULL,
    SCFD_FEETYPE  VARCHAR(50)   NULL,
    SCFD_AMOUNT   DECIMAL(18,4) NULL,
    PRIMARY KEY (SCFD_REF, SCFD_SLNO)
);

-- PBC959CHD: students (children of a parent customer, CHD_PARENTID = PBC143REM.REM_CODE) at a
-- school, by admission number.
CREATE TABLE PBC959CHD (
    CHD_CCODE       INT           NOT NULL,
    CHD_SLNO        BIGINT        NOT NULL AUTO_INCREMENT,
    CHD_PARENTID    BIGINT        NULL,
    CHD_SCHOOLCODE  BIGINT        NOT NULL,
    CHD_ADMNO       VARCHAR(50)   NULL,
    CHD_NAME        VARCHAR(200)  NULL,
    CHD_STD         VARCHAR(50)   NULL,
    CHD_DIV         VARCHAR(50)   NULL,
    CHD_FEE         DECIMAL(18,4) NULL,
    -- CHD_STDID: the standard's id in the app (mobile SPMOB_INSERTSTUD).
    CHD_STDID       VARCHAR(50)   NULL,
    CHD_STATUS      INT           NOT NULL DEFAULT 1,
    CHD_MADEDT      DATETIME      NULL,
    PRIMARY KEY (CHD_SLNO),
    KEY (CHD_CCODE, CHD_SCHOOLCODE, CHD_ADMNO)
);

-- PBC961STUD: school-fee payment transactions (ST_TXNREFNO). ST_STATE 1 entered, 2 approved,
-- 3 rejected; ST_SETTLREF: the settlement to the school (PBC964SETTLSCLFEE) that paid it on.
CREATE TABLE PBC961STUD (
    ST_CCODE            INT           NOT NULL,
    ST_TXNREFNO         BIGINT        NOT NULL,
    ST_DATE             DATETIME      NULL,
    ST_STATUS           INT           NULL,
    ST_STATE            INT           NULL,
    ST_SCHOOLCODE       BIGINT        NULL,
    ST_PARENTID         BIGINT        NULL,
    ST_CUSTID           BIGINT        NULL,
    ST_APPLFEESTRCT     INT           NULL,
    ST_INCANNUALFEETYPE INT           NULL,
    ST_INCANNUALFEE     INT           NULL,
    ST_FRMMONTH         INT           NULL,
    ST_TOMONTH          INT           NULL,
    ST_TOTALFEE         DECIMAL(18,4) NULL,
    ST_ADDCHARGE        DECIMAL(18,4) NULL,
    ST_REMARKS          VARCHAR(500)  NULL,
    ST_NATIONALITY      VARCHAR(20)   NULL,
    ST_IDTYPE           INT           NULL,
    ST_IDNO             VARCHAR(50)   NULL,
    ST_MOBILENO         VARCHAR(30)   NULL,
    ST_SETTLREF         BIGINT        NULL,
    ST_MADEBY           INT           NULL,
    ST_MADEDT           DATETIME      NULL,
    PRIMARY KEY (ST_CCODE, ST_TXNREFNO),
    KEY (ST_SCHOOLCODE)
);

-- PBC961STUDD: the students a fee payment pays for, with the amount.
CREATE TABLE PBC961STUDD (
    STD_CCODE     INT           NOT NULL,
    STD_TXNREFNO  BIGINT        NOT NULL,
    STD_SLNO      INT           NOT NULL,
    STD_ADMNO     VARCHAR(50)   NULL,
    STD_NAME      VARCHAR(200)  NULL,
    STD_STD       VARCHAR(50)   NULL,
    STD_DIV       VARCHAR(50)   NULL,
    STD_AMOUNT    DECIMAL(18,4) NULL,
    PRIMARY KEY (STD_CCODE, STD_TXNREFNO, STD_SLNO)
);

-- PBC964SETTLSCLFEE: settlements of collected school fees to a school (SETL_REFNO); the payments
-- it settles carry its number in PBC961STUD.ST_SETTLREF. SETL_MODE: 1 bank transfer, 2 cheque.
CREATE TABLE PBC964SETTLSCLFEE (
    SETL_CCODE       INT           NOT NULL,
    SETL_REFNO       BIGINT        NOT NULL,
    SETL_DATE        DATETIME      NULL,
    SETL_STATUS      INT           NULL,
    SETL_STATE       INT           NULL,
    SETL_SCHOOLCODE  BIGINT        NULL,
    SETL_TOTALFEE    DECIMAL(18,4) NULL,
    SETL_MODE        INT           NULL,
    SETL_BANKCODE    BIGINT        NULL,
    SETL_CHEQUE      INT           NULL,
    SETL_CHEQUEDATE  DATETIME      NULL,
    SETL_ACCNAME     VARCHAR(200)  NULL,
    SETL_ACCNO       VARCHAR(50)   NULL,
    SETL_ACCBANK     VARCHAR(50)   NULL,
    SETL_ACCBRANCH   VARCHAR(50)   NULL,
    SETL_REMARKS     VARCHAR(500)  NULL,
    SETL_MADEBY      INT           NULL,
    SETL_MADEDT      DATETIME      NULL,
    PRIMARY KEY (SETL_CCODE, SETL_REFNO)
);

-- PBC107UG: back-office user groups (AdministratorCls); UG_CODE numbered on insert.
CREATE TABLE PBC107UG (
    UG_CCODE    INT          NOT NULL,
    UG_CODE     INT          NOT NULL AUTO_INCREMENT,
    UG_NME      VARCHAR(200) NULL,
    UG_DESC     VARCHAR(500) NULL,
    UG_STATUS   INT          NULL,
    UG_MADEBY   INT          NULL,
    UG_MADEDT   DATETIME     NULL,
    UG_MODIBY   INT          NULL,
    UG_MODIDT   DATETIME     NULL,
    PRIMARY KEY (UG_CODE),
    KEY (UG_CCODE)
);

-- PBC109UGD: a user's group in an entity (UGD_USER = PBC106UM.UM_EMP, UGD_EN = PBC104EN.EN_CODE,
-- UGD_UG = PBC107UG.UG_CODE).
CREATE TABLE PBC109UGD (
    UGD_CCODE   INT          NOT NULL,
    UGD_CODE    INT          NOT NULL AUTO_INCREMENT,
    UGD_USER    INT          NULL,
    UGD_EN      INT          NULL,
    UGD_UG      INT          NULL,
    UGD_STATE   INT          NULL,
    UGD_MADEBY  INT          NULL,
    UGD_MADEDT  DATETIME     NULL,
    PRIMARY KEY (UGD_CODE),
    KEY (UGD_CCODE)
);

-- PBC150: back-office menu items (MNU_MMNO = the main menu an item sits under, 0 for a main menu).
CREATE TABLE PBC150 (
    MNU_NO      INT          NOT NULL,
    MNU_MMNO    INT          NOT NULL DEFAULT 0,
    MNU_NAME    VARCHAR(200) NULL,
    MNU_ORDER   INT          NOT NULL DEFAULT 0,
    PRIMARY KEY (MNU_NO)
);

-- PBC110UPM: a user group's privileges on a menu item (UPM_PRV1..5: 1 = granted; the five
-- check-box columns of the privilege screen).
CREATE TABLE PBC110UPM (
    UPM_CCODE   INT          NOT NULL,
    UPM_UG      INT          NOT NULL,
    UPM_MNU     INT          NOT NULL,
    UPM_PRV1    INT          NOT NULL DEFAULT 0,
    UPM_PRV2    INT          NOT NULL DEFAULT 0,
    UPM_PRV3    INT          NOT NULL DEFAULT 0,
    UPM_PRV4    INT          NOT NULL DEFAULT 0,
    UPM_PRV5    INT          NOT NULL DEFAULT 0,
    PRIMARY KEY (UPM_CCODE, UPM_UG, UPM_MNU)
);

-- PBC950IMG: images (employee photos) saved by AdministratorCls.EmployeeImage; IMG_ID = EM_NO.
CREATE TABLE PBC950IMG (
    IMG_CCODE   INT          NOT NULL,
    IMG_ID      INT          NOT NULL,
    IMG_FLAG    INT          NOT NULL DEFAULT 0,
    IMG_NAME    VARCHAR(200) NULL,
    IMG_PICTURE LONGBLOB     NULL,
    IMG_MADEBY  INT          NULL,
    IMG_MADEON  DATETIME     NULL,
    PRIMARY KEY (IMG_CCODE, IMG_ID, IMG_FLAG)
);

-- ADMXMLD: the grid rows AdministratorCls saves sent as @xmlString… XML, per owner: DET_KIND
-- EMP (employee, DET_REF = EM_NO), BM / BMCONT (bank master items and contacts, BM_CODE), BBM
-- (beneficiary bank), BBR (beneficiary branch), REMID / REMCOU / REMCOUPRD / REMKYC (customer).
-- DET_COL1..4 hold the first four columns of each sent row, in the sent column order.
CREATE TABLE ADMXMLD (
    DET_CCODE   INT          NOT NULL,
    DET_KIND    VARCHAR(20)  NOT NULL,
    DET_REF     BIGINT       NOT NULL,
    DET_SLNO    INT          NOT NULL,
    DET_COL1    VARCHAR(200) NULL,
    DET_COL2    VARCHAR(200) NULL,
    DET_COL3    VARCHAR(200) NULL,
    DET_COL4    VARCHAR(200) NULL,
    PRIMARY KEY (DET_CCODE, DET_KIND, DET_REF, DET_SLNO)
);

-- PBC143MOBVER: the latest app build per platform (SPMOB_GETBUILDVER) and where to get it.
CREATE TABLE PBC143MOBVER (
    VER_CCODE     INT          NOT NULL,
    VER_PLATFORM  VARCHAR(50)  NOT NULL,
    VER_BUILD     VARCHAR(50)  NOT NULL,
    VER_URL       VARCHAR(500) NULL,
    PRIMARY KEY (VER_CCODE, VER_PLATFORM)
);

-- PBC143MOBTC: the app's terms and conditions texts (SPMOB_GETTERMCON). TC_KIND 1 notice, 2 policy;
-- TC_TYPE: the screen it belongs to; TC_LANG the language.
CREATE TABLE PBC143MOBTC (
    TC_ID       INT           NOT NULL AUTO_INCREMENT,
    TC_CCODE    INT           NOT NULL,
    TC_TYPE     VARCHAR(20)   NULL,
    TC_KIND     INT           NOT NULL,
    TC_LANG     VARCHAR(20)   NULL,
    TC_CONTENT  TEXT          NULL,
    TC_SORT     INT           NULL,
    PRIMARY KEY (TC_ID)
);

-- MOBNOTIF: notifications sent to a customer's app (NOT_REMCODE); NOT_SRC 1 Android, 2 iOS,
-- NULL both. NOT_ISREAD 1 once the app reported it read.
CREATE TABLE MOBNOTIF (
    NOT_SLNO     INT           NOT NULL AUTO_INCREMENT,
    NOT_CCODE    INT           NOT NULL,
    NOT_REMCODE  INT           NOT NULL,
    NOT_SRC      INT           NULL,
    NOT_MSGTYPE  VARCHAR(50)   NULL,
    NOT_MSG      VARCHAR(2000) NULL,
    NOT_ISREAD   INT           NOT NULL DEFAULT 0,
    NOT_MADEDT   DATETIME      NULL,
    PRIMARY KEY (NOT_SLNO),
    KEY (NOT_CCODE, NOT_REMCODE)
);

-- PBC143CONTACTUS: "contact us" messages sent from the app (SPMOB_ADDCONTACTUS).
CREATE TABLE PBC143CONTACTUS (
    CU_ID        INT           NOT NULL AUTO_INCREMENT,
    CU_CCODE     INT           NOT NULL,
    CU_NAME      VARCHAR(200)  NULL,
    CU_MOBILE    VARCHAR(30)   NULL,
    CU_EMAIL     VARCHAR(200)  NULL,
    CU_DEVICEID  VARCHAR(200)  NULL,
    CU_RTYPE     VARCHAR(50)   NULL,
    CU_DESCP     VARCHAR(2000) NULL,
    CU_MADEDT    DATETIME      NULL,
    PRIMARY KEY (CU_ID)
);

-- PBC143LIVECHAT: live-chat messages of a customer (LIVE_REMCODE); LIVE_SPECIFY C = from the
-- customer, A = an answer from the company.
CREATE TABLE PBC143LIVECHAT (
    LIVE_REFNO    INT           NOT NULL AUTO_INCREMENT,
    LIVE_CCODE    INT           NOT NULL,
    LIVE_REMCODE  INT           NOT NULL,
    LIVE_MSG      VARCHAR(2000) NULL,
    LIVE_SPECIFY  VARCHAR(1)    NOT NULL DEFAULT 'C',
    LIVE_MADEBY   VARCHAR(50)   NULL,
    LIVE_MADEDT   DATETIME      NULL,
    PRIMARY KEY (LIVE_REFNO),
    KEY (LIVE_REMCODE)
);

-- PBC485LPCMPY: loyalty partners (companies where points are earned or redeemed); LP_STATUS 1 active.
CREATE TABLE PBC485LPCMPY (
    LP_ID        INT           NOT NULL AUTO_INCREMENT,
    LP_CCODE     INT           NOT NULL,
    LP_CODE      VARCHAR(50)   NOT NULL,
    LP_NAME      VARCHAR(200)  NULL,
    LP_ADDR      VARCHAR(500)  NULL,
    LP_DESCP     VARCHAR(1000) NULL,
    LP_IMGPATH   VARCHAR(300)  NULL,
    LP_LATI      VARCHAR(30)   NULL,
    LP_LONGTI    VARCHAR(30)   NULL,
    LP_VALIDITY  VARCHAR(100)  NULL,
    LP_LOCATION  VARCHAR(200)  NULL,
    LP_HTML      TEXT          NULL,
    LP_URLS      VARCHAR(500)  NULL,
    LP_STATUS    INT           NOT NULL DEFAULT 1,
    PRIMARY KEY (LP_ID)
);

-- PBC485LPCUST: a customer's loyalty points history: points collected (e.g. on a remittance,
-- LPC_TXNREF) or redeemed at a partner (LPC_LPID). LPC_STATUS 1 done, 0 pending.
CREATE TABLE PBC485LPCUST (
    LPC_CODE        INT           NOT NULL AUTO_INCREMENT,
    LPC_CCODE       INT           NOT NULL,
    LPC_REMCODE     INT           NOT NULL,
    LPC_SRC         VARCHAR(50)   NULL,
    LPC_TXNREF      BIGINT        NULL,
    LPC_COLLPTS     DECIMAL(18,2) NOT NULL DEFAULT 0,
    LPC_COLLAMT     DECIMAL(18,4) NOT NULL DEFAULT 0,
    LPC_REDEMPTS    DECIMAL(18,2) NOT NULL DEFAULT 0,
    LPC_REDEMAMT    DECIMAL(18,4) NOT NULL DEFAULT 0,
    LPC_LPID        INT           NULL,
    LPC_MERCHANTID  INT           NULL,
    LPC_SCANIMG     VARCHAR(300)  NULL,
    LPC_STATUS      INT           NOT NULL DEFAULT 1,
    LPC_DATE        DATETIME      NULL,
    -- LPC_DESC, LPC_MADEBY: points given or redeemed by the back office (SPONLINE_LOYALTYOPERATION).
    LPC_DESC        VARCHAR(500)  NULL,
    LPC_MADEBY      INT           NULL,
    PRIMARY KEY (LPC_CODE),
    KEY (LPC_REMCODE)
);

-- PBC485LPREFER: refer-a-friend: customer REF_CUSTID invites the owner of mobile REF_MOBILE;
-- REF_STATUS 0 invited, 1 confirmed by the friend's customer REF_REFCUSTID.
CREATE TABLE PBC485LPREFER (
    REF_ID         INT           NOT NULL AUTO_INCREMENT,
    REF_CCODE      INT           NOT NULL,
    REF_CUSTID     INT           NOT NULL,
    REF_MOBILE     VARCHAR(30)   NOT NULL,
    REF_DEVICEUID  VARCHAR(200)  NULL,
    REF_DESCR      VARCHAR(500)  NULL,
    REF_STATUS     INT           NOT NULL DEFAULT 0,
    REF_REFCUSTID  INT           NULL,
    REF_CONFDEVICE VARCHAR(200)  NULL,
    REF_MADEDT     DATETIME      NULL,
    REF_CONFDT     DATETIME      NULL,
    PRIMARY KEY (REF_ID),
    KEY (REF_CCODE, REF_MOBILE)
);

-- PBC117CM: currency master. Currency.CurrencyProcess sends CM_STATUS as @State; CM_STATE is the
-- approval state (0 made/changed, 1 approved, 2 rejected); CM_VAR1..3 the currency's rate variances.
CREATE TABLE PBC117CM (
    CM_CCODE    INT          NOT NULL,
    CM_CODE     VARCHAR(10)  NOT NULL,
    CM_NAME     VARCHAR(100) NULL,
    CM_STATUS   INT          NOT NULL DEFAULT 1,
    CM_ANAME     VARCHAR(100)  NULL,
    CM_FRNME     VARCHAR(100)  NULL,
    CM_AFRNME    VARCHAR(100)  NULL,
    CM_RG        VARCHAR(50)   NULL,
    CM_ORD       INT           NULL,
    CM_DEC       VARCHAR(50)   NULL,
    CM_VAR1      DECIMAL(18,8) NULL,
    CM_VAR2      DECIMAL(18,8) NULL,
    CM_VAR3      DECIMAL(18,8) NULL,
    CM_FCALLOWED INT           NULL,
    CM_IRALLOWED INT           NULL,
    CM_OTALLOWED INT           NULL,
    CM_EXP       INT           NULL,
    CM_OPER      VARCHAR(10)   NULL,
    CM_RTFRMT    VARCHAR(50)   NULL,
    CM_STATE     INT           NULL,
    CM_MADEBY    INT           NULL,
    CM_MADEDT    DATETIME      NULL,
    CM_MODIBY    INT           NULL,
    CM_MODIDT    DATETIME      NULL,
    CM_APPBY     INT           NULL,
    CM_APPDT     DATETIME      NULL,
    PRIMARY KEY (CM_CCODE, CM_CODE)
);

-- PBC118CRMT: exchange rates: units of CRMT_CR for one CRMT_BC (the base currency). CRMT_NOR is the
-- displayed rate; head-office, branch and teller rates with the teller's and the customer's limits.
-- Currency.CurrencyUpdate writes a rate with the status its screen sends; CurrencyApprove sets the
-- status (1 = approved, the rate in force, which PBC118CRM_Fetch lists). A rate is kept per currency
-- pair, operation, type, group, bank and product: the one in force and one awaiting approval.
CREATE TABLE PBC118CRMT (
    CRMT_ID          INT           NOT NULL AUTO_INCREMENT,
    CRMT_CCODE       INT           NOT NULL,
    CRMT_CR          VARCHAR(10)   NOT NULL,
    CRMT_BC          VARCHAR(10)   NOT NULL,
    CRMT_GRP         VARCHAR(20)   NULL,
    CRMT_OPR         VARCHAR(2)    NULL,
    CRMT_NOR         DECIMAL(18,8) NULL,
    CRMT_HORATE      DECIMAL(18,8) NULL,
    CRMT_BRRATE      DECIMAL(18,8) NULL,
    CRMT_TELLRATE    DECIMAL(18,8) NULL,
    CRMT_TELLMIN     DECIMAL(18,8) NULL,
    CRMT_TELLMAX     DECIMAL(18,8) NULL,
    CRMT_CUSTDEALMIN DECIMAL(18,8) NULL,
    CRMT_CUSTDEALMAX DECIMAL(18,8) NULL,
    CRMT_STATUS      INT           NOT NULL DEFAULT 1,
    CRMT_TYP         VARCHAR(20)   NULL,
    CRMT_BANK        INT           NULL,
    CRMT_PRODUCT     BIGINT        NULL,
    CRMT_CORRDEALMIN DECIMAL(18,8) NULL,
    CRMT_CORRDEALMAX DECIMAL(18,8) NULL,
    CRMT_MODIBY      INT           NULL,
    CRMT_MODIDT      DATETIME      NULL,
    CRMT_APPBY       INT           NULL,
    CRMT_APPDT       DATETIME      NULL,
    PRIMARY KEY (CRMT_ID),
    KEY (CRMT_CCODE, CRMT_CR, CRMT_BC)
);

-- PBC126BBM: beneficiary banks (by country); BBM_ACCNOLEN: the account-number length.
CREATE TABLE PBC126BBM (
    BBM_CCODE     INT          NOT NULL,
    BBM_CODE      INT          NOT NULL,
    BBM_BCODE     VARCHAR(50)  NULL,
    BBM_BNAME     VARCHAR(200) NULL,
    BBM_COUNTRY   VARCHAR(20)  NULL,
    BBM_SWIFT     VARCHAR(50)  NULL,
    BBM_ACCNOLEN  INT          NULL,
    BBM_STATUS    INT          NOT NULL DEFAULT 1,
    -- Beneficiary-bank master details (AdministratorCls.InsertBenBank).
    BBM_SNAME     VARCHAR(100) NULL,
    BBM_ADD1      VARCHAR(200) NULL,
    BBM_ADD2      VARCHAR(200) NULL,
    BBM_ADD3      VARCHAR(200) NULL,
    BBM_REGION    VARCHAR(50)  NULL,
    BBM_STATE     VARCHAR(50)  NULL,
    BBM_DISTRICT  VARCHAR(50)  NULL,
    BBM_CITY      VARCHAR(50)  NULL,
    BBM_PHONE     VARCHAR(50)  NULL,
    BBM_FAX       VARCHAR(50)  NULL,
    BBM_EMAIL     VARCHAR(200) NULL,
    BBM_WEB       VARCHAR(200) NULL,
    BBM_CONT1     VARCHAR(200) NULL,
    BBM_CONT2     VARCHAR(200) NULL,
    BBM_CONT3     VARCHAR(200) NULL,
    BBM_REMARK    VARCHAR(500) NULL,
    BBM_ROUTETYPE INT          NULL,
    BBM_ROUTECODE VARCHAR(50)  NULL,
    BBM_ACCTTYPE  INT          NULL,
    BBM_IMPS      INT          NULL,
    BBM_MADEBY    INT          NULL,
    BBM_MADEDT    DATETIME     NULL,
    BBM_MODIDT    DATETIME     NULL,
    PRIMARY KEY (BBM_CCODE, BBM_CODE)
);

-- PBC127BBR: branches of a beneficiary bank (BBR_BANK = BBM_CODE), in a state and district.
CREATE TABLE PBC127BBR (
    BBR_CCODE      INT          NOT NULL,
    BBR_CODE       INT          NOT NULL,
    BBR_BANK       INT          NOT NULL,
    BBR_BCODE      VARCHAR(50)  NULL,
    BBR_NAME       VARCHAR(200) NULL,
    BBR_ADD1       VARCHAR(300) NULL,
    BBR_COU        VARCHAR(20)  NULL,
    BBR_ST         VARCHAR(50)  NULL,
    BBR_DST        VARCHAR(50)  NULL,
    BBR_PHONE      VARCHAR(30)  NULL,
    BBR_SWIFTCODE  VARCHAR(50)  NULL,
    BBR_ROUTTYPE   VARCHAR(20)  NULL,
    BBR_ROUTECODE  VARCHAR(50)  NULL,
    BBR_STATUS     INT          NOT NULL DEFAULT 1,
    -- Branch master details (AdministratorCls.InsertBenBranch).
    BBR_ADD2       VARCHAR(300) NULL,
    BBR_ADD3       VARCHAR(300) NULL,
    BBR_RG         VARCHAR(50)  NULL,
    BBR_CTY        VARCHAR(50)  NULL,
    BBR_FAX        VARCHAR(50)  NULL,
    BBR_EMAIL      VARCHAR(200) NULL,
    BBR_WEB        VARCHAR(200) NULL,
    BBR_CONTACT    VARCHAR(200) NULL,
    BBR_CONTACT2   VARCHAR(200) NULL,
    BBR_CONTACT3   VARCHAR(200) NULL,
    BBR_REMARKS    VARCHAR(500) NULL,
    BBR_MADEBY     INT          NULL,
    BBR_MADEDT     DATETIME     NULL,
    BBR_MODIDT     DATETIME     NULL,
    PRIMARY KEY (BBR_CCODE, BBR_CODE)
);

-- PBC142PDT: remittance products: currency, destination country and delivery type (MOBREGLIST
-- DELTYPE), amount limits, the customer/bank/back-end charges (type 1 = flat) and whether the
-- beneficiary form may edit bank and branch.
CREATE TABLE PBC142PDT (
    PDT_CCODE        INT           NOT NULL,
    PDT_CODE         BIGINT        NOT NULL,
    PDT_NAME         VARCHAR(200)  NULL,
    PDT_CURR         VARCHAR(10)   NULL,
    PDT_DESTCNTRY    VARCHAR(20)   NULL,
    PDT_DELTYPE      INT           NULL,
    PDT_MINAMNT      DECIMAL(18,4) NULL,
    PDT_MAXAMNT      DECIMAL(18,4) NULL,
    PDT_CUSTCHGTYPE  INT           NULL,
    PDT_BNKCHGTYPE   INT           NULL,
    PDT_BACKCHGTYPE  INT           NULL,
    PDT_CUSTCHG      DECIMAL(18,4) NULL,
    PDT_BNKCHG       DECIMAL(18,4) NULL,
    PDT_BACKCHG      DECIMAL(18,4) NULL,
    PDT_ISBANKEDIT   INT           NULL,
    PDT_ISBREDIT     INT           NULL,
    PDT_STATUS       INT           NOT NULL DEFAULT 1,
    -- PDT_CORRBNK: the correspondent bank (PBC123BM.BM_CODE) that pays the product out.
    PDT_CORRBNK      INT           NULL,
    -- Product master set-up (InterfaceCls ProductProcess / ProductProcessNew; @PDT_BANK goes to
    -- PDT_CORRBNK): service, settlement, charge posting, file generation, transaction types.
    PDT_SERVICECOD    VARCHAR(50)   NULL,
    PDT_SERVICENM     VARCHAR(200)  NULL,
    PDT_SETCUR        VARCHAR(10)   NULL,
    PDT_BNKACCNT      VARCHAR(50)   NULL,
    PDT_EXCHCHARGEACC VARCHAR(50)   NULL,
    PDT_CHGPOSTTYPE   INT           NULL,
    PDT_TRANSTYPE     INT           NULL,
    PDT_FILEGENTYPE   INT           NULL,
    PDT_FILEMODE      INT           NULL,
    PDT_FILEGENPATH   VARCHAR(300)  NULL,
    PDT_FILELAYOUT    INT           NULL,
    PDT_POSTTYPE      INT           NULL,
    PDT_STATE         INT           NULL,
    PDT_BENTYPE       INT           NULL,
    PDT_BRCODE        INT           NULL,
    PDT_TRNSTYPEII    INT           NULL,
    PDT_TRNSTYPEIC    INT           NULL,
    PDT_TRNSTYPECI    INT           NULL,
    PDT_TRNSTYPECC    INT           NULL,
    PDT_BRANCHSHARE   DECIMAL(18,4) NULL,
    PDT_CHARGECURR    VARCHAR(10)   NULL,
    PDT_CHARGETYPE    INT           NULL,
    PDT_CHARGE        DECIMAL(18,4) NULL,
    PDT_SETTLCURR     VARCHAR(10)   NULL,
    PDT_POSTMETHOD    VARCHAR(50)   NULL,
    PDT_POSTACC       BIGINT        NULL,
    PDT_ISPREFERED    INT           NULL,
    PDT_TRANSMMODE    INT           NULL,
    PDT_DURATION      INT           NULL,
    PDT_MADEBY        INT           NULL,
    PDT_MADEDT        DATETIME      NULL,
    PRIMARY KEY (PDT_CCODE, PDT_CODE)
);

-- PBC142PDTSLAB: charge slabs of a product (pay-in amount from..to, in the base currency);
-- SLB_AGENT NULL = every agent.
CREATE TABLE PBC142PDTSLAB (
    SLB_CCODE    INT           NOT NULL,
    SLB_PDT      BIGINT        NOT NULL,
    SLB_SLNO     INT           NOT NULL,
    SLB_AGENT    INT           NULL,
    SLB_FROMAMT  DECIMAL(18,4) NOT NULL,
    SLB_TOAMT    DECIMAL(18,4) NOT NULL,
    SLB_CHARGE   DECIMAL(18,4) NOT NULL,
    SLB_BACKCHG  DECIMAL(18,4) NULL,
    PRIMARY KEY (SLB_CCODE, SLB_PDT, SLB_SLNO)
);

-- PBC144BENEF: the beneficiary form's fields: FLD_SECTION 1 personal, 2 ID, 3 account details;
-- VBEN_FLAG visible, MBEN_FLAG mandatory; FLD_DCOU NULL = every destination country.
CREATE TABLE PBC144BENEF (
    FLD_CCODE    INT          NOT NULL,
    FLD_SECTION  INT          NOT NULL,
    FLD_ID       VARCHAR(50)  NOT NULL,
    FLD_CTRL     VARCHAR(50)  NULL,
    FLD_NME      VARCHAR(100) NULL,
    VBEN_FLAG    INT          NOT NULL DEFAULT 1,
    MBEN_FLAG    INT          NOT NULL DEFAULT 0,
    FLD_DCOU     VARCHAR(20)  NULL,
    PRIMARY KEY (FLD_CCODE, FLD_SECTION, FLD_ID)
);

-- PBC800AGENT: payout agents (cash pick-up) in a country.
CREATE TABLE PBC800AGENT (
    AGT_CCODE    INT          NOT NULL,
    AGT_CODE     VARCHAR(50)  NOT NULL,
    AGT_NAME     VARCHAR(200) NULL,
    AGT_ADDRESS  VARCHAR(300) NULL,
    AGT_COU      VARCHAR(20)  NULL,
    AGT_STATUS   INT          NOT NULL DEFAULT 1,
    PRIMARY KEY (AGT_CCODE, AGT_CODE)
);

-- PBC800AGENTSUB: sub-agents of a payout agent (SAG_AGENT = AGT_CODE).
CREATE TABLE PBC800AGENTSUB (
    SAG_CCODE    INT          NOT NULL,
    SAG_AGENT    VARCHAR(50)  NOT NULL,
    SAG_CODE     VARCHAR(50)  NOT NULL,
    SAG_NAME     VARCHAR(200) NULL,
    SAG_ADDRESS  VARCHAR(300) NULL,
    PRIMARY KEY (SAG_CCODE, SAG_AGENT, SAG_CODE)
);

-- PBC117CMD: a currency's grid rows from SPBACKOFF_PBC117INSERTCM's @xmlString (first four columns).
CREATE TABLE PBC117CMD (
    CMD_CCODE  INT          NOT NULL,
    CMD_CM     VARCHAR(20)  NOT NULL,
    CMD_SLNO   INT          NOT NULL,
    CMD_COL1   VARCHAR(200) NULL,
    CMD_COL2   VARCHAR(200) NULL,
    CMD_COL3   VARCHAR(200) NULL,
    CMD_COL4   VARCHAR(200) NULL,
    PRIMARY KEY (CMD_CCODE, CMD_CM, CMD_SLNO)
);

-- RTVAR: rate variances per currency, customer group and transaction type (Currency; the
-- procedures carry no PBC prefix). RTVAR_STATE: 0 made/changed, 1 approved, 2 rejected.
CREATE TABLE RTVAR (
    RTVAR_SLNO      INT           NOT NULL AUTO_INCREMENT,
    RTVAR_CCODE     INT           NOT NULL,
    RTVAR_CURR      VARCHAR(20)   NULL,
    RTVAR_GROUP     VARCHAR(20)   NULL,
    RTVAR_STATUS    INT           NULL,
    RTVAR_STATE     INT           NULL,
    RTVAR_TRANTYPE  VARCHAR(20)   NULL,
    RTVAR_MGRINTYPE INT           NULL,
    RTVAR_BHO       DECIMAL(18,8) NULL,
    RTVAR_HOB       DECIMAL(18,8) NULL,
    RTVAR_BC        DECIMAL(18,8) NULL,
    RTVAR_VTYPE     INT           NULL,
    RTVAR_TMIN      DECIMAL(18,8) NULL,
    RTVAR_TMAX      DECIMAL(18,8) NULL,
    RTVAR_DDRMIN    DECIMAL(18,8) NULL,
    RTVAR_DDRMAX    DECIMAL(18,8) NULL,
    RTVAR_DCRMIN    DECIMAL(18,8) NULL,
    RTVAR_DCRMAX    DECIMAL(18,8) NULL,
    RTVAR_MADEBY    INT           NULL,
    RTVAR_MADEDT    DATETIME      NULL,
    RTVAR_MODIBY    INT           NULL,
    RTVAR_MODIDT    DATETIME      NULL,
    PRIMARY KEY (RTVAR_SLNO),
    KEY (RTVAR_CCODE, RTVAR_CURR)
);

-- RTDIS: rate discounts per currency, group, transaction type and customer category (Currency).
CREATE TABLE RTDIS (
    RTDIS_SLNO      INT           NOT NULL AUTO_INCREMENT,
    RTDIS_CCODE     INT           NOT NULL,
    RTDIS_CURR      VARCHAR(20)   NULL,
    RTDIS_GROUP     VARCHAR(20)   NULL,
    RTDIS_STATUS    INT           NULL,
    RTDIS_STATE     INT           NULL,
    RTDIS_TRANTYPE  VARCHAR(20)   NULL,
    RTDIS_CAT       INT           NULL,
    RTDIS_SUBCAT    INT           NULL,
    RTDIS_CATVAL    VARCHAR(100)  NULL,
    RTDIS_CALTYPE   INT           NULL,
    RTDIS_MADEBY    INT           NULL,
    RTDIS_MADEDT    DATETIME      NULL,
    RTDIS_MODIBY    INT           NULL,
    RTDIS_MODIDT    DATETIME      NULL,
    PRIMARY KEY (RTDIS_SLNO),
    KEY (RTDIS_CCODE, RTDIS_CURR)
);

-- RTDISD: a rate discount's slabs from SPRTDISCNT_INS's @xmlString (first four columns).
CREATE TABLE RTDISD (
    RTDISD_SLNO  INT          NOT NULL,
    RTDISD_LINE  INT          NOT NULL,
    RTDISD_COL1  VARCHAR(200) NULL,
    RTDISD_COL2  VARCHAR(200) NULL,
    RTDISD_COL3  VARCHAR(200) NULL,
    RTDISD_COL4  VARCHAR(200) NULL,
    PRIMARY KEY (RTDISD_SLNO, RTDISD_LINE)
);

-- PBC967CHVAR: charge variances per currency, group, transaction type, charge type and category.
CREATE TABLE PBC967CHVAR (
    CHVAR_SLNO      BIGINT        NOT NULL AUTO_INCREMENT,
    CHVAR_CCODE     INT           NOT NULL,
    CHVAR_CURR      VARCHAR(20)   NULL,
    CHVAR_GROUP     VARCHAR(20)   NULL,
    CHVAR_STATUS    INT           NULL,
    CHVAR_STATE     INT           NULL,
    CHVAR_TRANTYPE  VARCHAR(20)   NULL,
    CHVAR_CHRGTYPE  VARCHAR(20)   NULL,
    CHVAR_CAT       INT           NULL,
    CHVAR_SUBCAT    INT           NULL,
    CHVAR_CATVAL    VARCHAR(100)  NULL,
    CHVAR_CALTYPE   INT           NULL,
    CHVAR_DISCOUNT  DECIMAL(18,8) NULL,
    CHVAR_MADEBY    INT           NULL,
    CHVAR_MADEDT    DATETIME      NULL,
    CHVAR_MODIBY    INT           NULL,
    CHVAR_MODIDT    DATETIME      NULL,
    PRIMARY KEY (CHVAR_SLNO),
    KEY (CHVAR_CCODE, CHVAR_CURR)
);

-- PBC967CHVARD: a charge variance's slabs from PBC967CHVAR_Operations's @xmlString (first four columns).
CREATE TABLE PBC967CHVARD (
    CHVARD_SLNO  BIGINT       NOT NULL,
    CHVARD_LINE  INT          NOT NULL,
    CHVARD_COL1  VARCHAR(200) NULL,
    CHVARD_COL2  VARCHAR(200) NULL,
    CHVARD_COL3  VARCHAR(200) NULL,
    CHVARD_COL4  VARCHAR(200) NULL,
    PRIMARY KEY (CHVARD_SLNO, CHVARD_LINE)
);

-- PBC216FAG: fixed-asset groups (FixedAssetCls).
CREATE TABLE PBC216FAG (
    FAG_CCODE   INT          NOT NULL,
    FAG_CODE    VARCHAR(50)  NOT NULL,
    FAG_NAME    VARCHAR(200) NULL,
    FAG_DES     VARCHAR(500) NULL,
    FAG_MADEBY  INT          NULL,
    FAG_MADEDT  DATETIME     NULL,
    PRIMARY KEY (FAG_CCODE, FAG_CODE)
);

-- PBC217FAM: fixed-asset master (FAM_FANO). FAM_DEPTYPE 1 straight line (on FAM_PURVAL), 2 reducing
-- balance (on FAM_BOOKVAL), at FAM_DEPPER % a year; FAM_DEPTILLAMT / FAM_DEPTILLDT: depreciation
-- booked so far and up to when. FAM_ASTATUS 1 in use, 2 written off, 3 sold; FAM_STATUS 1 entered,
-- 2 approved.
CREATE TABLE PBC217FAM (
    FAM_CCODE       INT           NOT NULL,
    FAM_FANO        BIGINT        NOT NULL AUTO_INCREMENT,
    FAM_ENT         INT           NULL,
    FAM_GRP         VARCHAR(50)   NULL,
    FAM_NAME        VARCHAR(200)  NULL,
    FAM_LOC         VARCHAR(200)  NULL,
    FAM_PURDATE     DATETIME      NULL,
    FAM_PURVAL      DECIMAL(18,4) NULL,
    FAM_DEPSTDT     DATETIME      NULL,
    FAM_DEPTYPE     INT           NULL,
    FAM_DEPPER      DECIMAL(18,4) NULL,
    FAM_DEPTILLAMT  DECIMAL(18,4) NULL,
    FAM_DEPTILLDT   DATETIME      NULL,
    FAM_BOOKVAL     DECIMAL(18,4) NULL,
    FAM_DRACC       BIGINT        NULL,
    FAM_CRACC       BIGINT        NULL,
    FAM_ASTATUS     INT           NULL,
    FAM_REMARKS     VARCHAR(500)  NULL,
    FAM_STATUS      INT           NULL,
    FAM_SALEREF     BIGINT        NULL,
    FAM_SALEAMT     DECIMAL(18,4) NULL,
    FAM_MADEBY      INT           NULL,
    FAM_MADEDT      DATETIME      NULL,
    PRIMARY KEY (FAM_FANO),
    KEY (FAM_CCODE, FAM_ENT)
);

-- PBC218DEPJVM: depreciation journal vouchers (DEPJVM_REF); their rows are in PBC218DEPJVD.
CREATE TABLE PBC218DEPJVM (
    DEPJVM_CCODE   INT       NOT NULL,
    DEPJVM_REF     BIGINT    NOT NULL AUTO_INCREMENT,
    DEPJVM_BR      INT       NULL,
    DEPJVM_SOURC   INT       NULL,
    DEPJVM_DATE    DATETIME  NULL,
    DEPJVM_STATUS  INT       NULL,
    DEPJVM_MADEBY  INT       NULL,
    DEPJVM_MADEDT  DATETIME  NULL,
    PRIMARY KEY (DEPJVM_REF),
    KEY (DEPJVM_CCODE, DEPJVM_BR)
);

-- PBC218DEPJVD: one asset's depreciation in a voucher; DEPJVD_PREVDT = the asset's FAM_DEPTILLDT
-- before it (restored when the voucher is deleted).
CREATE TABLE PBC218DEPJVD (
    DEPJVD_MREF    BIGINT        NOT NULL,
    DEPJVD_SLNO    INT           NOT NULL,
    DEPJVD_FANO    BIGINT        NOT NULL,
    DEPJVD_AMT     DECIMAL(18,4) NULL,
    DEPJVD_PREVDT  DATETIME      NULL,
    PRIMARY KEY (DEPJVD_MREF, DEPJVD_SLNO)
);

-- PBC219FAWOF: asset write-offs (FAWOF_NO = the asset, PBC217FAM.FAM_FANO).
CREATE TABLE PBC219FAWOF (
    FAWOF_CCODE   INT           NOT NULL,
    FAWOF_REF     BIGINT        NOT NULL AUTO_INCREMENT,
    FAWOF_BR      INT           NULL,
    FAWOF_DATE    DATETIME      NULL,
    FAWOF_NO      BIGINT        NOT NULL,
    FAWOF_CRACC   BIGINT        NULL,
    FAWOF_AMT     DECIMAL(18,4) NULL,
    FAWOF_DRACC   BIGINT        NULL,
    FAWOF_RMRK    VARCHAR(500)  NULL,
    FAWOF_STATUS  INT           NULL,
    FAWOF_MADEBY  INT           NULL,
    FAWOF_MADEDT  DATETIME      NULL,
    PRIMARY KEY (FAWOF_REF)
);

-- PBC219FASAL: asset sales (FASAL_NO = the asset, PBC217FAM.FAM_FANO; FASAL_PTYP payment type).
CREATE TABLE PBC219FASAL (
    FASAL_CCODE   INT           NOT NULL,
    FASAL_REF     BIGINT        NOT NULL AUTO_INCREMENT,
    FASAL_BR      INT           NULL,
    FASAL_DATE    DATETIME      NULL,
    FASAL_NO      BIGINT        NOT NULL,
    FASAL_CRACC   BIGINT        NULL,
    FASAL_AMT     DECIMAL(18,4) NULL,
    FASAL_PTYP    INT           NULL,
    FASAL_DRACC   BIGINT        NULL,
    FASAL_RMRK    VARCHAR(500)  NULL,
    FASAL_STATUS  INT           NULL,
    FASAL_MADEBY  INT           NULL,
    FASAL_MADEDT  DATETIME      NULL,
    PRIMARY KEY (FASAL_REF)
);

-- PBC123BM: correspondent banks (bank master, AdministratorCls.InsertBank); BM_CODE numbered on
-- insert; BM_CORBNK: the bank it clears through; BM_BNKSTATE: approval state as sent.
CREATE TABLE PBC123BM (
    BM_CCODE     INT          NOT NULL,
    BM_CODE      INT          NOT NULL,
    BM_NME       VARCHAR(200) NULL,
    BM_BCODE     VARCHAR(50)  NULL,
    BM_SHNME     VARCHAR(100) NULL,
    BM_ADD1      VARCHAR(200) NULL,
    BM_ADD2      VARCHAR(200) NULL,
    BM_ADD3      VARCHAR(200) NULL,
    BM_RG        VARCHAR(50)  NULL,
    BM_COU       VARCHAR(50)  NULL,
    BM_ST        VARCHAR(50)  NULL,
    BM_DST       VARCHAR(50)  NULL,
    BM_CT        VARCHAR(50)  NULL,
    BM_PHONE     VARCHAR(50)  NULL,
    BM_FAX       VARCHAR(50)  NULL,
    BM_MAIL      VARCHAR(200) NULL,
    BM_WEB       VARCHAR(200) NULL,
    BM_CNT1      VARCHAR(200) NULL,
    BM_CNT2      VARCHAR(200) NULL,
    BM_CNT3      VARCHAR(200) NULL,
    BM_ACCTYP    INT          NULL,
    BM_REMARKS   VARCHAR(500) NULL,
    BM_STATUS    INT          NULL,
    BM_SWIFTCODE VARCHAR(50)  NULL,
    BM_ROUTETYPE INT          NULL,
    BM_ROUTECODE VARCHAR(50)  NULL,
    BM_CORBNK    INT          NULL,
    BM_BNKSTATE  INT          NULL,
    BM_MADEBY    INT          NULL,
    BM_MADEDT    DATETIME     NULL,
    BM_MODIDT    DATETIME     NULL,
    PRIMARY KEY (BM_CCODE, BM_CODE)
);

-- PBC127BG: branch groups (AdministratorCls.BranchGroupProcess); BG_CODE numbered on insert.
CREATE TABLE PBC127BG (
    BG_CCODE    INT          NOT NULL,
    BG_CODE     INT          NOT NULL AUTO_INCREMENT,
    BG_NAME     VARCHAR(200) NULL,
    BG_DESC     VARCHAR(500) NULL,
    BG_STATUS   INT          NULL,
    BG_MADEBY   INT          NULL,
    BG_MADEDT   DATETIME     NULL,
    PRIMARY KEY (BG_CODE),
    KEY (BG_CCODE)
);

-- PBC159POM: payment orders to correspondent banks (POM_REF; Transaction's PO jobs; TestKeyCls reads
-- them to generate a test key). POM_TSTKY: the test key stored on the order.
CREATE TABLE PBC159POM (
    POM_CCODE     INT           NOT NULL,
    POM_REF       BIGINT        NOT NULL AUTO_INCREMENT,
    POM_BR        INT           NULL,
    POM_DATE      DATETIME      NULL,
    POM_BANK      INT           NULL,
    POM_PDT       BIGINT        NULL,
    POM_CURR      VARCHAR(20)   NULL,
    POM_AMT       DECIMAL(18,4) NULL,
    POM_RMRK      VARCHAR(500)  NULL,
    POM_STAT      INT           NULL,
    POM_TSTKY     VARCHAR(50)   NULL,
    POM_TSTAPPBY  INT           NULL,
    POM_SENDBY    INT           NULL,
    POM_MADEBY    INT           NULL,
    POM_MADEDT    DATETIME      NULL,
    POM_MODIBY    INT           NULL,
    PRIMARY KEY (POM_REF),
    KEY (POM_CCODE)
);

-- Test-key tables per correspondent bank (TestKeyCls; bank = PBC123BM.BM_CODE). Each gives the value
-- a component adds to a test key.
-- PBC321YKF: fixed numbers by type (YKF_TYPE): number YKF_FNO, value YKF_TK.
CREATE TABLE PBC321YKF (
    YKF_CCODE   INT          NOT NULL,
    YKF_BANK    INT          NOT NULL,
    YKF_TYPE    VARCHAR(20)  NOT NULL,
    YKF_FNO     INT          NOT NULL,
    YKF_TK      INT          NULL,
    YKF_MADEBY  INT          NULL,
    PRIMARY KEY (YKF_CCODE, YKF_BANK, YKF_TYPE, YKF_FNO)
);

-- PBC322YKM: value per month (YKM_TM 1-12).
CREATE TABLE PBC322YKM (
    YKM_CCODE   INT  NOT NULL,
    YKM_BANK    INT  NOT NULL,
    YKM_TM      INT  NOT NULL,
    YKM_TK      INT  NULL,
    YKM_MADEBY  INT  NULL,
    PRIMARY KEY (YKM_CCODE, YKM_BANK, YKM_TM)
);

-- PBC324YKD: value per day of the month (YKD_DT 1-31).
CREATE TABLE PBC324YKD (
    YKD_CCODE   INT  NOT NULL,
    YKD_BANK    INT  NOT NULL,
    YKD_DT      INT  NOT NULL,
    YKD_VAL     INT  NULL,
    YKD_MADEBY  INT  NULL,
    PRIMARY KEY (YKD_CCODE, YKD_BANK, YKD_DT)
);

-- PBC326YKDY: value per day of the week (YKDY_DYNO 1 Sunday .. 7 Saturday).
CREATE TABLE PBC326YKDY (
    YKDY_CCODE   INT  NOT NULL,
    YKDY_BANK    INT  NOT NULL,
    YKDY_DYNO    INT  NOT NULL,
    YKDY_VAL     INT  NULL,
    YKDY_MADEBY  INT  NULL,
    PRIMARY KEY (YKDY_CCODE, YKDY_BANK, YKDY_DYNO)
);

-- PBC327YKCUR: value per currency.
CREATE TABLE PBC327YKCUR (
    YKCUR_CCODE   INT          NOT NULL,
    YKCUR_BANK    INT          NOT NULL,
    YKCUR_CUR     VARCHAR(20)  NOT NULL,
    YKCUR_VAL     INT          NULL,
    YKCUR_MADEBY  INT          NULL,
    PRIMARY KEY (YKCUR_CCODE, YKCUR_BANK, YKCUR_CUR)
);

-- PBC328YKPREFX: the bank's prefix numbers.
CREATE TABLE PBC328YKPREFX (
    YKPRFX_CCODE   INT  NOT NULL,
    YKPRFX_BANK    INT  NOT NULL,
    YKPRFX_PREFIX  INT  NOT NULL,
    YKPRFX_MADEBY  INT  NULL,
    PRIMARY KEY (YKPRFX_CCODE, YKPRFX_BANK, YKPRFX_PREFIX)
);

-- PBC329YKSEL: which components make a bank's test key (1 = used): fixed number, month, date, day,
-- currency, prefix; YKSEL_MAXPREFIX: the highest prefix value allowed.
CREATE TABLE PBC329YKSEL (
    YKSEL_CCODE      INT       NOT NULL,
    YKSEL_BANK       INT       NOT NULL,
    YKSEL_FIXNO      INT       NULL,
    YKSEL_MONTH      INT       NULL,
    YKSEL_DATE       INT       NULL,
    YKSEL_DAY        INT       NULL,
    YKSEL_CURR       INT       NULL,
    YKSEL_PREFIX     INT       NULL,
    YKSEL_MAXPREFIX  INT       NULL,
    YKSEL_MADEBY     INT       NULL,
    YKSEL_MADEDT     DATETIME  NULL,
    PRIMARY KEY (YKSEL_CCODE, YKSEL_BANK)
);

-- PBC330YKG: generated test keys (YKG_REF) for payment orders (YKG_POREF); YKG_KEY the key.
CREATE TABLE PBC330YKG (
    YKG_CCODE      INT           NOT NULL,
    YKG_REF        BIGINT        NOT NULL AUTO_INCREMENT,
    YKG_PTYP       VARCHAR(20)   NULL,
    YKG_POREF      BIGINT        NULL,
    YKG_BANK       INT           NULL,
    YKG_CURR       VARCHAR(20)   NULL,
    YKG_TKDATE     DATETIME      NULL,
    YKG_AMT        DECIMAL(18,4) NULL,
    YKG_TYPE       VARCHAR(20)   NULL,
    YKG_PREFIX1    INT           NULL,
    YKG_PREFIXV1   INT           NULL,
    YKG_KEY        BIGINT        NULL,
    YKG_BR         INT           NULL,
    YKG_MADEBY     INT           NULL,
    YKG_MADEDT     DATETIME      NULL,
    PRIMARY KEY (YKG_REF),
    KEY (YKG_POREF)
);

-- PBC331YKA: value per amount band: the band of an amount is the row with the smallest YKA_AMTNO
-- (upper limit) not below it.
CREATE TABLE PBC331YKA (
    YKA_CCODE   INT     NOT NULL,
    YKA_BANK    INT     NOT NULL,
    YKA_AMTNO   BIGINT  NOT NULL,
    YKA_TK      INT     NULL,
    YKA_MADEBY  INT     NULL,
    PRIMARY KEY (YKA_CCODE, YKA_BANK, YKA_AMTNO)
);

-- PBC333YKFC: a bank's prefix per type (YKFC_TYPE).
CREATE TABLE PBC333YKFC (
    YKFC_CCODE   INT          NOT NULL,
    YKFC_BANK    INT          NOT NULL,
    YKFC_TYPE    VARCHAR(20)  NOT NULL,
    YKFC_PREFIX  INT          NULL,
    YKFC_MADEBY  INT          NULL,
    PRIMARY KEY (YKFC_CCODE, YKFC_BANK, YKFC_TYPE)
);

-- PBC144BENEP: beneficiary-form parameter sets (AdministratorCls beneficiary parameters): one per
-- destination country, currency, delivery type, product, correspondent bank and customer
-- category (0 / empty = any). Their field flags are in PBC144BENEPD; fields without a row there
-- keep PBC144BENEF's defaults.
CREATE TABLE PBC144BENEP (
    BP_CCODE     INT          NOT NULL,
    BP_CODE      INT          NOT NULL AUTO_INCREMENT,
    BP_DCOU      VARCHAR(20)  NOT NULL DEFAULT '',
    BP_CURR      VARCHAR(10)  NOT NULL DEFAULT '',
    BP_DELVTYPE  INT          NOT NULL DEFAULT 0,
    BP_PRODID    BIGINT       NOT NULL DEFAULT 0,
    BP_CORRBANK  INT          NOT NULL DEFAULT 0,
    BP_CATEGORY  INT          NOT NULL DEFAULT 0,
    BP_MADEBY    INT          NULL,
    BP_MADEDT    DATETIME     NULL,
    BP_MODIBY    INT          NULL,
    BP_MODIDT    DATETIME     NULL,
    PRIMARY KEY (BP_CODE),
    UNIQUE KEY (BP_CCODE, BP_DCOU, BP_CURR, BP_DELVTYPE, BP_PRODID, BP_CORRBANK, BP_CATEGORY)
);

-- PBC144BENEPD: a parameter set's field flags (BPD_FLD = PBC144BENEF.FLD_ID).
CREATE TABLE PBC144BENEPD (
    BPD_CCODE   INT          NOT NULL,
    BPD_CODE    INT          NOT NULL,
    BPD_FLD     VARCHAR(50)  NOT NULL,
    VBEN_FLAG   INT          NOT NULL DEFAULT 1,
    MBEN_FLAG   INT          NOT NULL DEFAULT 0,
    PRIMARY KEY (BPD_CCODE, BPD_CODE, BPD_FLD)
);

-- PBC485LPSRC: loyalty-point sources (what earns points, and how many) kept by the back office
-- (AdministratorCls GetLoyaltySource / PromoOperationsSource).
CREATE TABLE PBC485LPSRC (
    LPS_CCODE   INT          NOT NULL,
    LP_CODE     INT          NOT NULL,
    LPS_NAME    VARCHAR(200) NULL,
    LPS_POINTS  INT          NOT NULL DEFAULT 0,
    LPS_MODIBY  INT          NULL,
    LPS_MODIDT  DATETIME     NULL,
    PRIMARY KEY (LPS_CCODE, LP_CODE)
);

-- PBC352SUSSRC: sources of suspect (watch-list) entries, e.g. a sanctions list (AMLCls).
-- State (all AML maker/checker tables): 1 entered/changed, 2 approved, 3 rejected; STATUS 1 active.
CREATE TABLE PBC352SUSSRC (
    SUSSRC_CCODE   INT          NOT NULL,
    SUSSRC_SRNO    INT          NOT NULL,
    SUSSRC_NME     VARCHAR(200) NULL,
    SUSSRC_STATE   INT          NULL,
    SUSSRC_STATUS  INT          NULL,
    SUSSRC_MADEBY  INT          NULL,
    SUSSRC_MADEDT  DATETIME     NULL,
    PRIMARY KEY (SUSSRC_CCODE, SUSSRC_SRNO)
);

-- PBC352SUSTYP: kinds of suspect entry (name, ID number, ...) offered by PBC352SUSDB_TYPEDDL (seeded).
CREATE TABLE PBC352SUSTYP (
    SUSTYP_CCODE  INT          NOT NULL,
    SUSTYP_CODE   INT          NOT NULL,
    SUSTYP_NME    VARCHAR(100) NULL,
    PRIMARY KEY (SUSTYP_CCODE, SUSTYP_CODE)
);

-- PBC352SUS: suspect entries (watch list): a value (name, ID number ...) of type SUS_BLSTTYP from source SUS_SRCNO.
CREATE TABLE PBC352SUS (
    SUS_CCODE    INT          NOT NULL,
    SUS_SLNO     INT          NOT NULL,
    SUS_SRCNO    INT          NULL,
    SUS_BLSTTYP  INT          NULL,
    SUS_VALUE    VARCHAR(300) NULL,
    SUS_STATE    INT          NULL,
    SUS_STATUS   INT          NULL,
    SUS_MADEBY   INT          NULL,
    SUS_MADEDT   DATETIME     NULL,
    PRIMARY KEY (SUS_CCODE, SUS_SLNO)
);

-- PBC352SUSCTL: suspect controls: what a hit of a source and type does (SUSCTL_STAT check status,
-- SUSCTL_ALDOTXN / SUSCTL_ALGOTXN 1 = a transaction may go on / be sent). One per source and type.
CREATE TABLE PBC352SUSCTL (
    SUSCTL_CCODE    INT          NOT NULL,
    SUSCTL_SLNO     INT          NOT NULL,
    SUSCTL_SRC      INT          NULL,
    SUSCTL_TYPE     INT          NULL,
    SUSCTL_STAT     INT          NULL,
    SUSCTL_ALDOTXN  INT          NULL,
    SUSCTL_ALGOTXN  INT          NULL,
    SUSCTL_DESC     VARCHAR(500) NULL,
    SUSCTL_STATE    INT          NULL,
    SUSCTL_STATUS   INT          NULL,
    SUSCTL_MADEBY   INT          NULL,
    SUSCTL_MADEDT   DATETIME     NULL,
    PRIMARY KEY (SUSCTL_CCODE, SUSCTL_SLNO)
);

-- PBC351AMLRD: AML rules (a customer's transactions per period above a count or an amount, ...).
CREATE TABLE PBC351AMLRD (
    AMLRD_CCODE        INT           NOT NULL,
    AMLRD_NO           INT           NOT NULL,
    AMLRD_NAME         VARCHAR(200)  NULL,
    AMLRD_DESC         VARCHAR(500)  NULL,
    AMLRD_STATE        INT           NULL,
    AMLRD_STATUS       INT           NULL,
    AMLRD_TYPE         INT           NULL,
    AMLRD_NUMBER       INT           NULL,
    AMLRD_CUSDEP       INT           NULL,
    AMLRD_CUSBENREL    INT           NULL,
    AMLRD_MAXTRANCOUNT INT           NULL,
    AMLRD_MAXTRANAMT   DECIMAL(18,4) NULL,
    AMLRD_VIOLMSG      VARCHAR(500)  NULL,
    AMLRD_ACTMSG       VARCHAR(500)  NULL,
    AMLRD_BRCODE       INT           NULL,
    AMLRD_MADEBY       INT           NULL,
    AMLRD_MADEDT       DATETIME      NULL,
    PRIMARY KEY (AMLRD_CCODE, AMLRD_NO)
);

-- PBC351AMLRLD: a rule's detail rows from SP_PBC351AMLRD_PROCESS's two table parameters
-- (AMLRLD_SET 1 = @xmlString, 2 = @xmlString1); COL1..4 the first four values of each row.
CREATE TABLE PBC351AMLRLD (
    AMLRLD_CCODE  INT          NOT NULL,
    AMLRLD_RLNO   INT          NOT NULL,
    AMLRLD_SET    INT          NOT NULL,
    AMLRLD_SLNO   INT          NOT NULL,
    AMLRLD_COL1   VARCHAR(200) NULL,
    AMLRLD_COL2   VARCHAR(200) NULL,
    AMLRLD_COL3   VARCHAR(200) NULL,
    AMLRLD_COL4   VARCHAR(200) NULL,
    PRIMARY KEY (AMLRLD_CCODE, AMLRLD_RLNO, AMLRLD_SET, AMLRLD_SLNO)
);

-- PBC354SUSRD: suspect-check results written by the screening of a customer, beneficiary or
-- transaction (SP_AMLSCREEN; SUSRD_SOURCE 1 customer, 2 beneficiary, 3 transaction; SUSRD_CHKLOC where
-- it was checked, 1 back office, 2 mobile app; SUSRD_REF the checked record). SUSRD_STATUS 0 pending,
-- 1 cleared, 2 held.
CREATE TABLE PBC354SUSRD (
    SUSRD_CCODE    INT          NOT NULL,
    SUSRD_SLNO     BIGINT       NOT NULL AUTO_INCREMENT,
    SUSRD_SOURCE   INT          NULL,
    SUSRD_CHKLOC   INT          NULL,
    SUSRD_REF      BIGINT       NULL,
    SUSRD_NAME     VARCHAR(300) NULL,
    SUSRD_DATE     DATETIME     NULL,
    SUSRD_STATUS   INT          NOT NULL DEFAULT 0,
    SUSRD_REMARKS  VARCHAR(500) NULL,
    SUSRD_CLRBY    INT          NULL,
    SUSRD_CLRDT    DATETIME     NULL,
    PRIMARY KEY (SUSRD_SLNO)
);

-- PBC354SUSRDW: the words/values a suspect-check result matched (SUSRDW_TYPE 1 suspect entry,
-- 2 blocked word, 3 blacklisted country; SUSRDW_MATCH the matched entry's number or code).
CREATE TABLE PBC354SUSRDW (
    SUSRDW_SLNO   BIGINT       NOT NULL,
    SUSRDW_NO     INT          NOT NULL,
    SUSRDW_TYPE   INT          NULL,
    SUSRDW_WORD   VARCHAR(300) NULL,
    SUSRDW_MATCH  VARCHAR(50)  NULL,
    PRIMARY KEY (SUSRDW_SLNO, SUSRDW_NO)
);

-- PBC353AMLRM: AML-rule violations found by the screening (AMLRM_RLNO the rule, AMLRM_REF the
-- transaction PBC147RM.RM_REF, AMLRM_REM the customer). AMLRM_STATUS 0 pending, 1 cleared, 2 held.
CREATE TABLE PBC353AMLRM (
    AMLRM_CCODE    INT           NOT NULL,
    AMLRM_SLNO     BIGINT        NOT NULL AUTO_INCREMENT,
    AMLRM_SOURCE   INT           NULL,
    AMLRM_CHKLOC   INT           NULL,
    AMLRM_RLNO     INT           NULL,
    AMLRM_REF      BIGINT        NULL,
    AMLRM_REM      INT           NULL,
    AMLRM_AMT      DECIMAL(18,4) NULL,
    AMLRM_VIOLMSG  VARCHAR(500)  NULL,
    AMLRM_DATE     DATETIME      NULL,
    AMLRM_STATUS   INT           NOT NULL DEFAULT 0,
    AMLRM_REMARKS  VARCHAR(500)  NULL,
    AMLRM_CLRBY    INT           NULL,
    AMLRM_CLRDT    DATETIME      NULL,
    PRIMARY KEY (AMLRM_SLNO)
);

-- PBC357SUSCHKCLR: clearances of suspect/AML results (CLR_TYP 1 = PBC354SUSRD, 2 = PBC353AMLRM;
-- CLR_SLNO the result; CLR_BATCH the SPBACKOFF_PBC357SUSCHKCLR_OPR call that made it).
CREATE TABLE PBC357SUSCHKCLR (
    CLR_CCODE    INT          NOT NULL,
    CLR_NO       BIGINT       NOT NULL AUTO_INCREMENT,
    CLR_BATCH    BIGINT       NULL,
    CLR_TYP      INT          NULL,
    CLR_SLNO     BIGINT       NULL,
    CLR_OPR      VARCHAR(20)  NULL,
    CLR_STATUS   INT          NULL,
    CLR_REMARKS  VARCHAR(500) NULL,
    CLR_BY       INT          NULL,
    CLR_DATE     DATETIME     NULL,
    PRIMARY KEY (CLR_NO)
);

-- PBC357BLCOU: blacklisted countries (BLCOU_CODE = PBC113COU.COU_CODE) and whether the block applies
-- to customers, beneficiaries, transactions; maker/checker per company (BLCOU_STATE as above).
CREATE TABLE PBC357BLCOU (
    BLCOU_CCODE    INT          NOT NULL,
    BLCOU_SLNO     INT          NOT NULL,
    BLCOU_CODE     VARCHAR(50)  NOT NULL,
    BLCOU_RISK     INT          NULL,
    BLCOU_CUST     INT          NULL,
    BLCOU_BEN      INT          NULL,
    BLCOU_TRAN     INT          NULL,
    BLCOU_REMARKS  VARCHAR(500) NULL,
    BLCOU_STATUS   INT          NULL,
    BLCOU_STATE    INT          NULL,
    BLCOU_MADEBY   INT          NULL,
    BLCOU_MADEDT   DATETIME     NULL,
    BLCOU_APPBY    INT          NULL,
    BLCOU_APPDT    DATETIME     NULL,
    PRIMARY KEY (BLCOU_CCODE, BLCOU_SLNO),
    UNIQUE KEY (BLCOU_CCODE, BLCOU_CODE)
);

-- PBC357BLK: blocked words/names; maker/checker per company as PBC357BLCOU.
CREATE TABLE PBC357BLK (
    BLK_CCODE    INT          NOT NULL,
    BLK_SLNO     INT          NOT NULL,
    BLK_NAME     VARCHAR(300) NULL,
    BLK_CUST     INT          NULL,
    BLK_BEN      INT          NULL,
    BLK_TRAN     INT          NULL,
    BLK_REMARKS  VARCHAR(500) NULL,
    BLK_STATUS   INT          NULL,
    BLK_STATE    INT          NULL,
    BLK_MADEBY   INT          NULL,
    BLK_MADEDT   DATETIME     NULL,
    BLK_APPBY    INT          NULL,
    BLK_APPDT    DATETIME     NULL,
    PRIMARY KEY (BLK_CCODE, BLK_SLNO)
);

-- PBC357SUSPCHKLST: suspect check lists: which customer/beneficiary nationalities, bank, country,
-- currency and service a check applies to (LIST1/LIST2 the checked lists), with the reference
-- series it was given (CHK_REF, CHK_NME, CHK_YR, CHK_EN, CHK_NO as sent).
CREATE TABLE PBC357SUSPCHKLST (
    CHK_CCODE    INT          NOT NULL,
    CHK_REFNO    BIGINT       NOT NULL,
    CHK_TYP      INT          NULL,
    CHK_STATE    INT          NULL,
    CHK_STATUS   INT          NULL,
    CHK_CUSTNAT  VARCHAR(50)  NULL,
    CHK_BENNAT   VARCHAR(50)  NULL,
    CHK_BANK     INT          NULL,
    CHK_COU      VARCHAR(50)  NULL,
    CHK_CURR     VARCHAR(20)  NULL,
    CHK_SRV      INT          NULL,
    CHK_LIST1    VARCHAR(1000) NULL,
    CHK_LIST2    VARCHAR(1000) NULL,
    CHK_REMARKS  VARCHAR(500) NULL,
    CHK_REF      INT          NULL,
    CHK_NME      VARCHAR(100) NULL,
    CHK_YR       VARCHAR(10)  NULL,
    CHK_EN       VARCHAR(50)  NULL,
    CHK_NO       INT          NULL,
    CHK_MADEBY   INT          NULL,
    CHK_MADEDT   DATETIME     NULL,
    CHK_APPBY    INT          NULL,
    CHK_APPDT    DATETIME     NULL,
    PRIMARY KEY (CHK_CCODE, CHK_REFNO)
);

-- PBC357SCR: the company's screening risk configuration (one per company): word/list check flags,
-- low/high risk bounds and the L/M/H weights for customer, beneficiary and transaction.
CREATE TABLE PBC357SCR (
    SCR_CCODE    INT          NOT NULL,
    SCR_SLNO     INT          NOT NULL,
    SCR_CHKW     INT          NULL,
    SCR_CHKL     INT          NULL,
    SCR_WORD     VARCHAR(300) NULL,
    SCR_SND      INT          NULL,
    SCR_LRISK    VARCHAR(50)  NULL,
    SCR_HRISK    VARCHAR(50)  NULL,
    SCR_REML     INT          NULL,
    SCR_REMM     INT          NULL,
    SCR_REMH     INT          NULL,
    SCR_BENL     INT          NULL,
    SCR_BENM     INT          NULL,
    SCR_BENH     INT          NULL,
    SCR_TRANL    INT          NULL,
    SCR_TRANM    INT          NULL,
    SCR_TRANH    INT          NULL,
    SCR_REM      VARCHAR(50)  NULL,
    SCR_BEN      VARCHAR(50)  NULL,
    SCR_TRAN     VARCHAR(50)  NULL,
    SCR_REMARKS  VARCHAR(500) NULL,
    SCR_STATUS   INT          NULL,
    SCR_STATE    INT          NULL,
    SCR_MADEBY   INT          NULL,
    SCR_MADEDT   DATETIME     NULL,
    SCR_APPBY    INT          NULL,
    SCR_APPDT    DATETIME     NULL,
    PRIMARY KEY (SCR_CCODE)
);

-- PBC357SUSPCHKFLD: the fields the suspect check compares (one setting per company; FLD_LIST1 the
-- chosen field codes, comma separated, among those SP_AMLSCREEN reads; SP_FILLSUSCHKFLD lists them).
CREATE TABLE PBC357SUSPCHKFLD (
    FLD_CCODE    INT           NOT NULL,
    FLD_SLNO     INT           NOT NULL,
    FLD_LIST1    VARCHAR(1000) NULL,
    FLD_REMARKS  VARCHAR(500)  NULL,
    FLD_STATUS   INT           NULL,
    FLD_STATE    INT           NULL,
    FLD_MADEBY   INT           NULL,
    FLD_MADEDT   DATETIME      NULL,
    FLD_APPBY    INT           NULL,
    FLD_APPDT    DATETIME      NULL,
    PRIMARY KEY (FLD_CCODE)
);

-- PBC141INF: TT interfaces (InterfaceCls.InterFaceProcess): number, name, the folder its files go to.
CREATE TABLE PBC141INF (
    INF_CCODE    INT          NOT NULL,
    INF_NO       INT          NOT NULL,
    INF_NAME     VARCHAR(200) NULL,
    INF_FOLDERNM VARCHAR(300) NULL,
    INF_DESC     VARCHAR(500) NULL,
    INF_STATUS   INT          NOT NULL DEFAULT 1,
    INF_MADEBY   INT          NULL,
    INF_MADEON   DATETIME     NULL,
    PRIMARY KEY (INF_CCODE, INF_NO)
);

-- PBC145MSG: standard messages (InterfaceCls.MessageProcess).
CREATE TABLE PBC145MSG (
    MSG_CCODE   INT          NOT NULL,
    MSG_CODE    INT          NOT NULL,
    MSG_NAME    VARCHAR(500) NULL,
    MSG_DESC    VARCHAR(1000) NULL,
    MSG_STATUS  INT          NOT NULL DEFAULT 1,
    MSG_MADEBY  INT          NULL,
    MSG_MADEDT  DATETIME     NULL,
    PRIMARY KEY (MSG_CCODE, MSG_CODE)
);

-- PBC320EX: deal clients (InterfaceCls.ClientProcess): name, address, contact, nationality, ID.
CREATE TABLE PBC320EX (
    EX_CCODE    INT          NOT NULL,
    EX_CODE     INT          NOT NULL,
    EX_NME      VARCHAR(200) NULL,
    EX_ADDR     VARCHAR(500) NULL,
    EX_CONTACT  VARCHAR(200) NULL,
    EX_NAT      VARCHAR(20)  NULL,
    EX_IDTYP    INT          NULL,
    EX_IDREF    VARCHAR(50)  NULL,
    EX_MOB      VARCHAR(30)  NULL,
    EX_STATUS   INT          NOT NULL DEFAULT 1,
    EX_MADEBY   INT          NULL,
    EX_MADEDT   DATETIME     NULL,
    PRIMARY KEY (EX_CCODE, EX_CODE)
);

-- PBC142PDTD: a product's grid rows from the product save's @xmlString (first four columns).
CREATE TABLE PBC142PDTD (
    PDTD_CCODE  INT          NOT NULL,
    PDTD_PDT    BIGINT       NOT NULL,
    PDTD_SLNO   INT          NOT NULL,
    PDTD_COL1   VARCHAR(200) NULL,
    PDTD_COL2   VARCHAR(200) NULL,
    PDTD_COL3   VARCHAR(200) NULL,
    PDTD_COL4   VARCHAR(200) NULL,
    PRIMARY KEY (PDTD_CCODE, PDTD_PDT, PDTD_SLNO)
);

-- PBC157CCM: credit-card companies (InterfaceCls CCMaster*): the card bank and the bank's, our
-- and the total commission.
CREATE TABLE PBC157CCM (
    CCM_CCODE   INT           NOT NULL,
    CCM_NO      INT           NOT NULL,
    CCM_BRCODE  INT           NULL,
    CCM_NAME    VARCHAR(200)  NULL,
    CCM_BANK    INT           NULL,
    CCM_BCOM    DECIMAL(18,4) NULL,
    CCM_OCOM    DECIMAL(18,4) NULL,
    CCM_TCOM    DECIMAL(18,4) NULL,
    CCM_STATUS  INT           NOT NULL DEFAULT 1,
    CCM_MADEBY  INT           NULL,
    CCM_MADEDT  DATETIME      NULL,
    PRIMARY KEY (CCM_CCODE, CCM_NO)
);

-- PBC175TTDL: TT / bank-note deals with an agent (InterfaceCls.TTDealProcess); TTDL_Status 0 open,
-- 1 approved, 9 deleted.
CREATE TABLE PBC175TTDL (
    TTDL_CCODE      INT           NOT NULL,
    TTDL_REF        BIGINT        NOT NULL,
    TTDL_DATE       DATETIME      NULL,
    TTDL_TYP        VARCHAR(20)   NULL,
    TTDL_DLAGENT    INT           NULL,
    TTDL_DLCUR      VARCHAR(10)   NULL,
    TTDL_DLAMT      DECIMAL(18,4) NULL,
    TTDL_SETCURR    VARCHAR(10)   NULL,
    TTDL_DLRATE     DECIMAL(18,8) NULL,
    TTDL_OPR        VARCHAR(2)    NULL,
    TTDL_SETAMT     DECIMAL(18,4) NULL,
    TTDL_BC         VARCHAR(10)   NULL,
    TTDL_SETBCRT    DECIMAL(18,8) NULL,
    TTDL_BCAMT      DECIMAL(18,4) NULL,
    TTDL_SETAGNT    BIGINT        NULL,
    TTDL_MATDT      DATETIME      NULL,
    TTDL_REMARK     VARCHAR(500)  NULL,
    TTDL_Status     INT           NOT NULL DEFAULT 0,
    TTDL_DELRMRK    VARCHAR(500)  NULL,
    TTDL_SETRMRK    VARCHAR(500)  NULL,
    TTDL_DEALTCKTNO INT           NULL,
    TTDL_MADEBY     INT           NULL,
    TTDL_MADEDT     DATETIME      NULL,
    PRIMARY KEY (TTDL_CCODE, TTDL_REF)
);

-- PBC175TTDLBR: a branch's deal request (InterfaceCls.BranchDealProcess) that head office approves
-- against an agent deal (TTDLB_DLREF = PBC175TTDL.TTDL_REF; BranchHOApprove). TTDLB_STATUS 0 open,
-- 1 approved, 2 rejected.
CREATE TABLE PBC175TTDLBR (
    TTDLB_CCODE     INT           NOT NULL,
    TTDLB_REF       BIGINT        NOT NULL,
    TTDLB_DATE      DATETIME      NULL,
    TTDLB_VALDT     DATETIME      NULL,
    TTDLB_STAFF     INT           NULL,
    TTDLB_DLCUR     VARCHAR(10)   NULL,
    TTDLB_DLAMT     DECIMAL(18,4) NULL,
    TTDLB_INTBRATE  DECIMAL(18,8) NULL,
    TTDLB_OPR       VARCHAR(2)    NULL,
    TTDLB_MINSRATE  DECIMAL(18,8) NULL,
    TTDLB_NORSRATE  DECIMAL(18,8) NULL,
    TTDLB_DLRATE    DECIMAL(18,8) NULL,
    TTDLB_AVLAMT    DECIMAL(18,4) NULL,
    TTDLB_DLREF     BIGINT        NULL,
    TTDLB_AGDLRATE  DECIMAL(18,8) NULL,
    TTDLB_HORMRK    VARCHAR(500)  NULL,
    TTDLB_REMARK    VARCHAR(500)  NULL,
    TTDLB_STATUS    INT           NOT NULL DEFAULT 0,
    TTDLB_AGENT     INT           NULL,
    TTDLB_TYPE      INT           NULL,
    TTDLB_MADEBY    INT           NULL,
    TTDLB_MADEDT    DATETIME      NULL,
    TTDLB_APPBY     INT           NULL,
    TTDLB_APPDT     DATETIME      NULL,
    PRIMARY KEY (TTDLB_CCODE, TTDLB_REF)
);

-- PBC921CB5BORROW: central-bank return CB5, borrowals (InterfaceCls.BorrowalProcess).
CREATE TABLE PBC921CB5BORROW (
    CCODE     INT           NOT NULL,
    SLNO      INT           NOT NULL,
    NAMELOC   VARCHAR(300)  NULL,
    OUTSTAND  DECIMAL(18,4) NULL,
    TYPLIMIT  VARCHAR(200)  NULL,
    DOFORG    DATETIME      NULL,
    PURPOSE   VARCHAR(500)  NULL,
    DOFEXP    DATETIME      NULL,
    SECURITY  DECIMAL(18,4) NULL,
    STATUS    INT           NOT NULL DEFAULT 1,
    MADEBY    INT           NULL,
    MADEDT    DATETIME      NULL,
    PRIMARY KEY (CCODE, SLNO)
);

-- PBC922CB8GUARANTEE: central-bank return CB8, guarantees issued (InterfaceCls.GuaranteeProcess).
CREATE TABLE PBC922CB8GUARANTEE (
    CCODE     INT           NOT NULL,
    SLNO      INT           NOT NULL,
    LOG       VARCHAR(300)  NULL,
    DOFEXP    DATETIME      NULL,
    ISSBANK   INT           NULL,
    BENE      VARCHAR(300)  NULL,
    AMT       DECIMAL(18,4) NULL,
    PURPOSE   VARCHAR(500)  NULL,
    SECURITY  DECIMAL(18,4) NULL,
    STATUS    INT           NOT NULL DEFAULT 1,
    MADEBY    INT           NULL,
    MADEDT    DATETIME      NULL,
    PRIMARY KEY (CCODE, SLNO)
);

-- PBC923CB16BRABOAD: central-bank return CB16, branches abroad (InterfaceCls.BIAProcess).
CREATE TABLE PBC923CB16BRABOAD (
    CCODE     INT           NOT NULL,
    SLNO      INT           NOT NULL,
    NAME      VARCHAR(300)  NULL,
    `ADD`     VARCHAR(500)  NULL,
    TYPOFUNT  VARCHAR(200)  NULL,
    DOFOP     DATETIME      NULL,
    OWNDET    VARCHAR(500)  NULL,
    FUN       VARCHAR(500)  NULL,
    LICAPPBY  VARCHAR(300)  NULL,
    STATUS    INT           NOT NULL DEFAULT 1,
    MADEBY    INT           NULL,
    MADEDT    DATETIME      NULL,
    PRIMARY KEY (CCODE, SLNO)
);

-- PBC241PACC: payments received against a customer's credit card (InterfaceCls
-- PaymentAganistCreditcardProcess); PACC_CARDNO = the card company (PBC157CCM.CCM_NO).
CREATE TABLE PBC241PACC (
    PACC_CCODE    INT           NOT NULL,
    PACC_REF      BIGINT        NOT NULL,
    PACC_BRCODE   INT           NULL,
    PACC_DATE     DATETIME      NULL,
    PACC_CARDNO   INT           NULL,
    PACC_BANK     VARCHAR(100)  NULL,
    PACC_CCNO     VARCHAR(50)   NULL,
    PACC_VALIDM   INT           NULL,
    PACC_VALIDYR  INT           NULL,
    PACC_HNAME    VARCHAR(200)  NULL,
    PACC_NATION   VARCHAR(20)   NULL,
    PACC_IDDET    VARCHAR(200)  NULL,
    PACC_AMT      DECIMAL(18,4) NULL,
    PACC_BCOMM    DECIMAL(18,4) NULL,
    PACC_OCOMM    DECIMAL(18,4) NULL,
    PACC_TTL      DECIMAL(18,4) NULL,
    PACC_REMARKS  VARCHAR(500)  NULL,
    PACC_IDNO     VARCHAR(50)   NULL,
    PACC_STATUS   INT           NOT NULL DEFAULT 0,
    PACC_MADEBY   INT           NULL,
    PACC_MADEDT   DATETIME      NULL,
    PRIMARY KEY (PACC_CCODE, PACC_REF)
);

-- PBC170FCM: foreign-currency (bank-note) buy/sell transactions (FCCls.InterBranchFCProcess);
-- FCM_TYP 1 buy (currency in), 2 sell (out); FCM_STATUS 0 made, 1 approved; FCM_DEL 1 deleted.
CREATE TABLE PBC170FCM (
    FCM_CCODE    INT           NOT NULL,
    FCM_REF      BIGINT        NOT NULL,
    FCM_BRCODE   INT           NULL,
    FCM_DATE     DATETIME      NULL,
    FCM_TYP      INT           NULL,
    FCM_BC       VARCHAR(10)   NULL,
    FCM_DACC     BIGINT        NULL,
    FCM_NTRCV    DECIMAL(18,4) NULL,
    FCM_TOTAMT   DECIMAL(18,4) NULL,
    FCM_CHRG     DECIMAL(18,4) NULL,
    FCM_CRVD     DECIMAL(18,4) NULL,
    FCM_CHRVD    DECIMAL(18,4) NULL,
    FCM_TTLRVD   DECIMAL(18,4) NULL,
    FCM_BTOPY    DECIMAL(18,4) NULL,
    FCM_CARDNO   INT           NULL,
    FCM_NAME     VARCHAR(200)  NULL,
    FCM_ADDR     VARCHAR(500)  NULL,
    FCM_PH       VARCHAR(30)   NULL,
    FCM_MOB      VARCHAR(30)   NULL,
    FCM_EMAIL    VARCHAR(200)  NULL,
    FCM_NAT      VARCHAR(20)   NULL,
    FCM_IDTYP    INT           NULL,
    FCM_IDREF    VARCHAR(50)   NULL,
    FCM_IDEXPDT  DATETIME      NULL,
    FCM_PLISS    VARCHAR(100)  NULL,
    FCM_POT      VARCHAR(100)  NULL,
    FCM_SOI      VARCHAR(100)  NULL,
    FCM_RMRK     VARCHAR(500)  NULL,
    FCM_STATUS   INT           NOT NULL DEFAULT 0,
    FCM_DEL      INT           NOT NULL DEFAULT 0,
    FCM_REMTYP   INT           NULL,
    FCM_WCUS     INT           NULL,
    FCM_IBPREF   BIGINT        NULL,
    FCM_IBPFLAG  INT           NULL,
    FCM_MADEBY   INT           NULL,
    FCM_MADEDT   DATETIME      NULL,
    FCM_APPBY    INT           NULL,
    FCM_APPDT    DATETIME      NULL,
    PRIMARY KEY (FCM_CCODE, FCM_REF)
);

-- PBC170FCMD: the currency lines of an FC transaction, from its @xmlString grid (columns in sent
-- order: currency, FC amount, rate, local amount).
CREATE TABLE PBC170FCMD (
    FCMD_CCODE  INT           NOT NULL,
    FCMD_REF    BIGINT        NOT NULL,
    FCMD_SLNO   INT           NOT NULL,
    FCMD_CURR   VARCHAR(10)   NULL,
    FCMD_FCAMT  DECIMAL(18,4) NULL,
    FCMD_RATE   DECIMAL(18,8) NULL,
    FCMD_LCAMT  DECIMAL(18,4) NULL,
    PRIMARY KEY (FCMD_CCODE, FCMD_REF, FCMD_SLNO)
);

-- PBC177FCDL: FC deals with a customer (FCCls.FCDealProcess): FCDL_TYPE the customer type,
-- FCDL_TYPEID the customer; FCDL_STATUS 0 open, 1 approved, 2 rejected, 3 cancelled.
CREATE TABLE PBC177FCDL (
    FCDL_CCODE    INT           NOT NULL,
    FCDL_REF      BIGINT        NOT NULL,
    FCDL_BRCODE   INT           NULL,
    FCDL_DATE     DATETIME      NULL,
    FCDL_TYPE     INT           NULL,
    FCDL_TYPEID   INT           NULL,
    FCDL_CURR     VARCHAR(10)   NULL,
    FCDL_DLTYPE   VARCHAR(10)   NULL,
    FCDL_FCAMT    DECIMAL(18,4) NULL,
    FCDL_RATE     DECIMAL(18,8) NULL,
    FCDL_VALDATE  DATETIME      NULL,
    FCDL_MARGADV  DECIMAL(18,4) NULL,
    FCDL_MARGTYPE INT           NULL,
    FCDL_STATUS   INT           NOT NULL DEFAULT 0,
    FCDL_REMARK   VARCHAR(500)  NULL,
    FCDL_MADEBY   INT           NULL,
    FCDL_MADEDT   DATETIME      NULL,
    FCDL_MODIBY   INT           NULL,
    FCDL_MODIDT   DATETIME      NULL,
    PRIMARY KEY (FCDL_CCODE, FCDL_REF)
);

-- PBC189SGL: general-ledger postings (one row a debit or credit line; SGL_LCAMT / SGL_FCAMT signed:
-- + debit, - credit). SGL_ACC the account (chart of accounts, level 5), SGL_ACCTYP its class:
-- A asset, L liability, C capital, I income, E expense. SGL_GLTYPE: 1 general, 2 customer
-- (SGL_CUST), 3 bank (SGL_BANK = PBC123BM.BM_CODE), 4 cash. SGL_SRC the voucher kind that posted
-- it (1 JV, 2 cash deposit, 3 cash withdrawal, 4 PV, 5 RV, 6 TT, 7 FC, 8 revaluation, 9 FD interest,
-- 10 depreciation, 11 customer payment, 12 cashier receipt), SGL_SRCREF its reference; SGL_USER
-- the cashier/user. Read by the ledger reports (Report) and the cash balances (Cashier, FCCls).
CREATE TABLE PBC189SGL (
    SGL_CCODE   INT           NOT NULL,
    SGL_SLNO    BIGINT        NOT NULL AUTO_INCREMENT,
    SGL_EN      INT           NULL,
    SGL_DATE    DATETIME      NULL,
    SGL_ACC     BIGINT        NULL,
    SGL_ACCTYP  VARCHAR(2)    NULL,
    SGL_GLTYPE  INT           NULL,
    SGL_CUST    INT           NULL,
    SGL_BANK    INT           NULL,
    SGL_CURR    VARCHAR(10)   NULL,
    SGL_FCAMT   DECIMAL(18,4) NULL,
    SGL_RATE    DECIMAL(18,8) NULL,
    SGL_LCAMT   DECIMAL(18,4) NULL,
    SGL_SRC     INT           NULL,
    SGL_SRCREF  BIGINT        NULL,
    SGL_NARR    VARCHAR(500)  NULL,
    SGL_USER    INT           NULL,
    SGL_MADEDT  DATETIME      NULL,
    PRIMARY KEY (SGL_SLNO),
    KEY (SGL_CCODE, SGL_ACC)
);

-- PBC106LOGFAIL: failed log-in attempts (LF_TYPE 1 back-office user, 2 online/mobile customer;
-- LF_USER the user name or customer code tried; LF_BRANCH the branch). Read by the Report class's
-- failed-login report.
CREATE TABLE PBC106LOGFAIL (
    LF_CCODE   INT          NOT NULL,
    LF_ID      BIGINT       NOT NULL AUTO_INCREMENT,
    LF_TYPE    INT          NULL,
    LF_USER    VARCHAR(100) NULL,
    LF_BRANCH  VARCHAR(50)  NULL,
    LF_DATE    DATETIME     NULL,
    LF_IP      VARCHAR(50)  NULL,
    LF_REASON  VARCHAR(300) NULL,
    PRIMARY KEY (LF_ID)
);

-- ---- Accounts (src/Commonclasses/Accounts.cs; procedures in db/procedures/Accounts.sql) ----

-- PBC134COA1..PBC138COA5: the chart of accounts, five levels; a level-5 row is a ledger account
-- (COA5_ACCODE, numbered on save). COA5_TYP: C cash, B bank, I income, E expense, A asset, L liability.
CREATE TABLE PBC134COA1 (
    COA1_CCODE   INT          NOT NULL,
    COA1_CODE    INT          NOT NULL,
    COA1_NAME    VARCHAR(200) NULL,
    COA1_DESC    VARCHAR(500) NULL,
    COA1_MADEBY  INT          NULL,
    COA1_MADEDT  DATETIME     NULL,
    PRIMARY KEY (COA1_CCODE, COA1_CODE)
);

CREATE TABLE PBC135COA2 (
    COA2_CCODE   INT          NOT NULL,
    COA2_COA1    INT          NOT NULL,
    COA2_NO      INT          NOT NULL,
    COA2_NAME    VARCHAR(200) NULL,
    COA2_DESC    VARCHAR(500) NULL,
    COA2_MADEBY  INT          NULL,
    COA2_MADEDT  DATETIME     NULL,
    PRIMARY KEY (COA2_CCODE, COA2_COA1, COA2_NO)
);

CREATE TABLE PBC136COA3 (
    COA3_CCODE   INT          NOT NULL,
    COA3_COA1    INT          NOT NULL,
    COA3_COA2    INT          NOT NULL,
    COA3_NO      INT          NOT NULL,
    COA3_NAME    VARCHAR(200) NULL,
    COA3_4STAT   INT          NULL,
    COA3_REMARK  VARCHAR(500) NULL,
    COA3_MADEBY  INT          NULL,
    COA3_MADEDT  DATETIME     NULL,
    PRIMARY KEY (COA3_CCODE, COA3_COA1, COA3_COA2, COA3_NO)
);

CREATE TABLE PBC137COA4 (
    COA4_CCODE   INT          NOT NULL,
    COA4_COA1    INT          NOT NULL,
    COA4_COA2    INT          NOT NULL,
    COA4_COA3    INT          NOT NULL,
    COA4_NO      INT          NOT NULL,
    COA4_NAME    VARCHAR(200) NULL,
    COA4_REMARK  VARCHAR(500) NULL,
    COA4_MADEBY  INT          NULL,
    COA4_MADEDT  DATETIME     NULL,
    PRIMARY KEY (COA4_CCODE, COA4_COA1, COA4_COA2, COA4_COA3, COA4_NO)
);

CREATE TABLE PBC138COA5 (
    COA5_ACCODE  BIGINT       NOT NULL AUTO_INCREMENT,
    COA5_CCODE   INT          NOT NULL,
    COA5_COA1    INT          NOT NULL,
    COA5_COA2    INT          NOT NULL,
    COA5_COA3    INT          NOT NULL,
    COA5_COA4    INT          NOT NULL,
    COA5_NO      INT          NOT NULL,
    COA5_NAME    VARCHAR(200) NULL,
    COA5_TYP     VARCHAR(10)  NULL,
    COA5_STAT    INT          NULL,
    COA5_REMARK  VARCHAR(500) NULL,
    COA5_MADEBY  INT          NULL,
    COA5_MADEDT  DATETIME     NULL,
    PRIMARY KEY (COA5_ACCODE),
    UNIQUE KEY (COA5_CCODE, COA5_COA1, COA5_COA2, COA5_COA3, COA5_COA4, COA5_NO)
) AUTO_INCREMENT = 100001;

-- PBC139CHQ: cheque leaves of the company's own banks (CHQ_BANK = PBC230RBANK.RBANK_CODE);
-- CHQ_STAT 1 unused, 2 used.
CREATE TABLE PBC139CHQ (
    CHQ_CCODE    INT          NOT NULL,
    CHQ_BANK     INT          NOT NULL,
    CHQ_CUR      VARCHAR(10)  NOT NULL,
    CHQ_CHQNO    INT          NOT NULL,
    CHQ_STAT     INT          NULL,
    CHQ_MADEBY   INT          NULL,
    CHQ_MADEDT   DATETIME     NULL,
    PRIMARY KEY (CHQ_CCODE, CHQ_BANK, CHQ_CUR, CHQ_CHQNO)
);

-- PBC181JVM: journal vouchers (JVM_STATUS 1 pending, 2 approved, 3 rejected); lines in PBC182JVD.
CREATE TABLE PBC181JVM (
    JVM_CCODE    INT          NOT NULL,
    JVM_REF      BIGINT       NOT NULL AUTO_INCREMENT,
    JVM_JVMREF   BIGINT       NULL,
    JVM_DATE     DATETIME     NULL,
    JVM_TYPE     INT          NULL,
    JVM_JVMTYPE  INT          NULL,
    JVM_STATUS   INT          NULL,
    JVM_REMARKS  VARCHAR(500) NULL,
    JVM_BR       VARCHAR(50)  NULL,
    JVM_MADEBY   INT          NULL,
    JVM_MADEDT   DATETIME     NULL,
    JVM_APPBY    INT          NULL,
    JVM_APPDT    DATETIME     NULL,
    PRIMARY KEY (JVM_REF),
    KEY (JVM_CCODE)
);

CREATE TABLE PBC182JVD (
    JVD_CCODE    INT           NOT NULL,
    JVD_REF      BIGINT        NOT NULL,
    JVD_SNO      INT           NOT NULL,
    JVD_ACC      BIGINT        NULL,
    JVD_DRAMT    DECIMAL(18,3) NOT NULL DEFAULT 0,
    JVD_CRAMT    DECIMAL(18,3) NOT NULL DEFAULT 0,
    JVD_RMRK     VARCHAR(500)  NULL,
    PRIMARY KEY (JVD_REF, JVD_SNO)
);

-- PBC183CD: cash deposits (cash account CD_CACC to bank account CD_DACC); CD_STATUS 1 pending, 2 approved.
CREATE TABLE PBC183CD (
    CD_CCODE     INT           NOT NULL,
    CD_REF       BIGINT        NOT NULL AUTO_INCREMENT,
    CD_BR        INT           NULL,
    CD_DATE      DATETIME      NULL,
    CD_CURR      VARCHAR(10)   NULL,
    CD_AMT       DECIMAL(18,3) NULL,
    CD_DACC      BIGINT        NULL,
    CD_CACC      BIGINT        NULL,
    CD_RMRK      VARCHAR(500)  NULL,
    CD_STATUS    INT           NULL,
    CD_INSERT    INT           NULL,
    CD_MADEBY    INT           NULL,
    CD_MADEDT    DATETIME      NULL,
    PRIMARY KEY (CD_REF),
    KEY (CD_CCODE)
);

-- PBC184CW: cash withdrawals from a bank account by cheque (CW_CHQNO a PBC139CHQ leaf).
CREATE TABLE PBC184CW (
    CW_CCODE     INT           NOT NULL,
    CW_REF       BIGINT        NOT NULL AUTO_INCREMENT,
    CW_BR        INT           NULL,
    CW_DATE      DATETIME      NULL,
    CW_CURR      VARCHAR(10)   NULL,
    CW_AMT       DECIMAL(18,3) NULL,
    CW_DACC      BIGINT        NULL,
    CW_CACC      BIGINT        NULL,
    CW_CHQNO     INT           NULL,
    CW_CHQDT     DATETIME      NULL,
    CW_RMRK      VARCHAR(500)  NULL,
    CW_STATUS    INT           NULL,
    CW_INSERT    INT           NULL,
    CW_MADEBY    INT           NULL,
    CW_MADEDT    DATETIME      NULL,
    PRIMARY KEY (CW_REF),
    KEY (CW_CCODE)
);

-- PBC185PVM: payment vouchers (PVM_TYP C cash / Q cheque); PVM_STAT 1 pending, 2 approved.
CREATE TABLE PBC185PVM (
    PVM_CCODE    INT           NOT NULL,
    PVM_REF      BIGINT        NOT NULL AUTO_INCREMENT,
    PVM_BR       INT           NULL,
    PVM_DATE     DATETIME      NULL,
    PVM_TYP      VARCHAR(10)   NULL,
    PVM_CURR     VARCHAR(10)   NULL,
    PVM_AMT      DECIMAL(18,3) NULL,
    PVM_CACC     BIGINT        NULL,
    PVM_DACC     BIGINT        NULL,
    PVM_PAYTO    VARCHAR(200)  NULL,
    PVM_CHQNO    INT           NULL,
    PVM_CHQDT    DATETIME      NULL,
    PVM_RMRK     VARCHAR(500)  NULL,
    PVM_STAT     INT           NULL,
    PVM_INSERT   INT           NULL,
    PVM_DELETE   INT           NULL,
    PVM_CUS      INT           NULL,
    PVM_ENT      INT           NULL,
    PVM_MADEBY   INT           NULL,
    PVM_MADEDT   DATETIME      NULL,
    PRIMARY KEY (PVM_REF),
    KEY (PVM_CCODE)
);

-- PBC187RVM: receipt vouchers (cash, or a cheque that also enters PBC155RCH).
CREATE TABLE PBC187RVM (
    RVM_CCODE    INT           NOT NULL,
    RVM_REF      BIGINT        NOT NULL AUTO_INCREMENT,
    RVM_DATE     DATETIME      NULL,
    RVM_TYP      VARCHAR(10)   NULL,
    RVM_CURR     VARCHAR(10)   NULL,
    RVM_AMT      DECIMAL(18,3) NULL,
    RVM_RVMAMT   DECIMAL(18,3) NULL,
    RVM_CHRG     DECIMAL(18,3) NULL,
    RVM_CACC     BIGINT        NULL,
    RVM_RVDFRM   VARCHAR(200)  NULL,
    RVM_DACC     BIGINT        NULL,
    RVM_CHQNO    VARCHAR(50)   NULL,
    RVM_BANK     VARCHAR(200)  NULL,
    RVM_BR       VARCHAR(200)  NULL,
    RVM_CHQDT    DATETIME      NULL,
    RVM_RMRK     VARCHAR(500)  NULL,
    RVM_STAT     INT           NULL,
    RVM_INSERT   INT           NULL,
    RVM_CUS      INT           NULL,
    RVM_ENT      INT           NULL,
    RVM_PVREF    BIGINT        NULL,
    RVM_MADEBY   INT           NULL,
    RVM_MADEDT   DATETIME      NULL,
    PRIMARY KEY (RVM_REF),
    KEY (RVM_CCODE)
);

-- PBC155RCH: received cheques (RCH_STATUS 1 in hand, 2 sent to bank, 3 returned); RCH_DEPREF the
-- cheque deposit (PBC155CHQDM) that took it.
CREATE TABLE PBC155RCH (
    RCH_CCODE    INT           NOT NULL,
    RCH_REF      BIGINT        NOT NULL,
    RCH_EN       INT           NULL,
    RCH_DATE     DATETIME      NULL,
    RCH_CHQNO    VARCHAR(50)   NULL,
    RCH_BANK     VARCHAR(200)  NULL,
    RCH_DRAWER   VARCHAR(200)  NULL,
    RCH_CURR     VARCHAR(10)   NULL,
    RCH_AMT      DECIMAL(18,3) NULL,
    RCH_MATDT    DATETIME      NULL,
    RCH_STATUS   INT           NULL,
    RCH_DEPREF   BIGINT        NULL,
    PRIMARY KEY (RCH_CCODE, RCH_REF)
);

-- PBC155CHQDM: cheque deposits to a bank (the cheques are PBC155RCH rows with RCH_DEPREF = CHQDM_REF).
CREATE TABLE PBC155CHQDM (
    CHQDM_CCODE  INT          NOT NULL,
    CHQDM_REF    BIGINT       NOT NULL AUTO_INCREMENT,
    CHQDM_BR     INT          NULL,
    CHQDM_DATE   DATETIME     NULL,
    CHQDM_TYPE   INT          NULL,
    CHQDM_BANK   INT          NULL,
    CHQDM_SUBDT  DATETIME     NULL,
    CHQDM_REMARK VARCHAR(500) NULL,
    CHQDM_STATUS INT          NULL,
    CHQDM_INSERT INT          NULL,
    CHQDM_MADEBY INT          NULL,
    CHQDM_MADEDT DATETIME     NULL,
    PRIMARY KEY (CHQDM_REF),
    KEY (CHQDM_CCODE)
);

-- PBC225CHREF: returned received cheques (CHREF_SRCREF = PBC155RCH.RCH_REF).
CREATE TABLE PBC225CHREF (
    CHREF_CCODE  INT           NOT NULL,
    CHREF_REFNO  BIGINT        NOT NULL AUTO_INCREMENT,
    CHREF_BR     INT           NULL,
    CHREF_DATE   DATETIME      NULL,
    CHREF_SRC    INT           NULL,
    CHREF_SRCREF BIGINT        NULL,
    CHREF_SRCAMT DECIMAL(18,3) NULL,
    CHREF_NETAMT DECIMAL(18,3) NULL,
    CHREF_CHQAMT DECIMAL(18,3) NULL,
    CHREF_STATUS INT           NULL,
    CHREF_MADEBY INT           NULL,
    PRIMARY KEY (CHREF_REFNO),
    KEY (CHREF_CCODE)
);

-- PBC261FDM: fixed deposits placed with a bank (FDM_BANK = PBC230RBANK.RBANK_CODE).
CREATE TABLE PBC261FDM (
    FDM_CCODE    INT           NOT NULL,
    FDM_REF      BIGINT        NOT NULL AUTO_INCREMENT,
    FDM_BR       INT           NULL,
    FDM_DATE     DATETIME      NULL,
    FDM_NAME     VARCHAR(200)  NULL,
    FDM_BANK     BIGINT        NULL,
    FDM_CURR     VARCHAR(10)   NULL,
    FDM_RATE     DOUBLE        NULL,
    FDM_OPR      VARCHAR(5)    NULL,
    FDM_DEPAMT   DOUBLE        NULL,
    FDM_DEPVAL   DOUBLE        NULL,
    FDM_DOD      DATETIME      NULL,
    FDM_DOM      DATETIME      NULL,
    FDM_ROI      DOUBLE        NULL,
    FDM_INTACC   BIGINT        NULL,
    FDM_OPITILL  DATETIME      NULL,
    FDM_OPIFC    DOUBLE        NULL,
    FDM_OPILC    DOUBLE        NULL,
    FDM_CALCTILL DATETIME      NULL,
    FDM_CALCFC   DOUBLE        NULL,
    FDM_CALCLC   DOUBLE        NULL,
    FDM_RMRK     VARCHAR(500)  NULL,
    FDM_STATUS   INT           NULL,
    FDM_DEPTYP   INT           NULL,
    FDM_INDT     DATETIME      NULL,
    FDM_MADEBY   INT           NULL,
    FDM_MADEDT   DATETIME      NULL,
    PRIMARY KEY (FDM_REF),
    KEY (FDM_CCODE)
);

-- PBC262FDJV: fixed-deposit interest vouchers (FDJV_STATUS 1 pending, 2 approved, 3 rejected).
CREATE TABLE PBC262FDJV (
    FDJV_CCODE   INT          NOT NULL,
    FDJV_REF     BIGINT       NOT NULL AUTO_INCREMENT,
    FDJV_BR      INT          NULL,
    FDJV_DATE    DATETIME     NULL,
    FDJV_RMRK    VARCHAR(500) NULL,
    FDJV_STATUS  INT          NULL,
    FDJV_MADEBY  INT          NULL,
    FDJV_MADEDT  DATETIME     NULL,
    FDJV_APPBY   INT          NULL,
    FDJV_APPDT   DATETIME     NULL,
    PRIMARY KEY (FDJV_REF),
    KEY (FDJV_CCODE)
);

-- PBC262FDJVD: one deposit's interest in an FD interest voucher.
CREATE TABLE PBC262FDJVD (
    FDJVD_REF    BIGINT        NOT NULL,
    FDJVD_SNO    INT           NOT NULL,
    FDJVD_FDM    BIGINT        NULL,
    FDJVD_FROMDT DATETIME      NULL,
    FDJVD_FC     DECIMAL(18,3) NULL,
    FDJVD_LC     DECIMAL(18,3) NULL,
    PRIMARY KEY (FDJVD_REF, FDJVD_SNO)
);

-- PBC263IEBUD: income (I) / expense (E) budget of an account for an entity and year, by month.
CREATE TABLE PBC263IEBUD (
    IEBUD_CCODE  INT           NOT NULL,
    IEBUD_EN     INT           NOT NULL,
    IEBUD_ACC    BIGINT        NOT NULL,
    IEBUD_YR     INT           NOT NULL,
    IEBUD_TYP    VARCHAR(5)    NOT NULL,
    IEBUD_JAN    DECIMAL(18,3) NULL,
    IEBUD_FEB    DECIMAL(18,3) NULL,
    IEBUD_MAR    DECIMAL(18,3) NULL,
    IEBUD_APR    DECIMAL(18,3) NULL,
    IEBUD_MAY    DECIMAL(18,3) NULL,
    IEBUD_JUN    DECIMAL(18,3) NULL,
    IEBUD_JUL    DECIMAL(18,3) NULL,
    IEBUD_AUG    DECIMAL(18,3) NULL,
    IEBUD_SEP    DECIMAL(18,3) NULL,
    IEBUD_OCT    DECIMAL(18,3) NULL,
    IEBUD_NOV    DECIMAL(18,3) NULL,
    IEBUD_DEC    DECIMAL(18,3) NULL,
    IEBUD_MADEBY INT           NULL,
    IEBUD_MADEDT DATETIME      NULL,
    PRIMARY KEY (IEBUD_CCODE, IEBUD_EN, IEBUD_ACC, IEBUD_YR, IEBUD_TYP)
);

-- PBC264RMBUD: remittance budget (DD / TT count and amount) of an entity, currency, year and month.
CREATE TABLE PBC264RMBUD (
    RMBUD_CCODE  INT          NOT NULL,
    RMBUD_EN     INT          NOT NULL,
    RMBUD_CURR   VARCHAR(10)  NOT NULL,
    RMBUD_YR     INT          NOT NULL,
    RMBUD_MN     INT          NOT NULL,
    RMBUD_DDQTY  BIGINT       NULL,
    RMBUD_DDAMT  DOUBLE       NULL,
    RMBUD_TTQTY  BIGINT       NULL,
    RMBUD_TTAMT  DOUBLE       NULL,
    RMBUD_MADEBY INT          NULL,
    RMBUD_MADEDT DATETIME     NULL,
    PRIMARY KEY (RMBUD_CCODE, RMBUD_EN, RMBUD_CURR, RMBUD_YR, RMBUD_MN)
);

-- PBC230RBANK: the company's own bank accounts (a bank code per currency, RBANK_ACC its ledger
-- account PBC138COA5.COA5_ACCODE), set up for reconciliation, cheque books and fixed deposits.
CREATE TABLE PBC230RBANK (
    RBANK_CCODE  INT          NOT NULL,
    RBANK_CODE   BIGINT       NOT NULL,
    RBANK_CURR   VARCHAR(10)  NOT NULL,
    RBANK_NAME   VARCHAR(200) NULL,
    RBANK_ACC    BIGINT       NULL,
    RBANK_STATUS INT          NULL,
    RBANK_MADEBY INT          NULL,
    RBANK_MADEDT DATETIME     NULL,
    PRIMARY KEY (RBANK_CCODE, RBANK_CODE, RBANK_CURR)
);

-- PBC231ROGLA: our book for reconciliation: the bank account's ledger postings copied up to a date
-- (OGL_SRC: JV, CD, CW, PV, RV + OGL_SRCREF); OGL_MRNO the match (PBC237RECOM) once matched.
CREATE TABLE PBC231ROGLA (
    OGL_ID       BIGINT        NOT NULL AUTO_INCREMENT,
    OGL_CCODE    INT           NOT NULL,
    OGL_ACC      BIGINT        NULL,
    OGL_CURR     VARCHAR(10)   NULL,
    OGL_DT       DATETIME      NULL,
    OGL_SRC      VARCHAR(5)    NULL,
    OGL_SRCREF   BIGINT        NULL,
    OGL_SRCSNO   INT           NOT NULL DEFAULT 0,
    OGL_DR       DECIMAL(18,3) NOT NULL DEFAULT 0,
    OGL_CR       DECIMAL(18,3) NOT NULL DEFAULT 0,
    OGL_NARR     VARCHAR(500)  NULL,
    OGL_MRNO     INT           NULL,
    PRIMARY KEY (OGL_ID),
    UNIQUE KEY (OGL_CCODE, OGL_ACC, OGL_SRC, OGL_SRCREF, OGL_SRCSNO)
);

-- PBC235RBSTM: bank statements entered or imported (BSTM_STATUS 1 entered, 2 approved,
-- 3 reconciled); their lines (the bank's book) in PBC236RBSTD.
CREATE TABLE PBC235RBSTM (
    BSTM_CCODE   INT           NOT NULL,
    BSTM_STNO    INT           NOT NULL,
    BSTM_BANK    INT           NULL,
    BSTM_ACC     BIGINT        NULL,
    BSTM_CURR    VARCHAR(10)   NULL,
    BSTM_FRM     DATETIME      NULL,
    BSTM_TO      DATETIME      NULL,
    BSTM_OPBAL   DECIMAL(18,3) NULL,
    BSTM_CLBAL   DECIMAL(18,3) NULL,
    BSTM_STATUS  INT           NULL,
    BSTM_RMRK    VARCHAR(500)  NULL,
    BSTM_MADEBY  INT           NULL,
    BSTM_MADEDT  DATETIME      NULL,
    BSTM_APPBY   INT           NULL,
    BSTM_APPDT   DATETIME      NULL,
    PRIMARY KEY (BSTM_CCODE, BSTM_STNO)
);

CREATE TABLE PBC236RBSTD (
    BSTD_CCODE   INT           NOT NULL,
    BSTD_STNO    INT           NOT NULL,
    BSTD_SNO     INT           NOT NULL,
    BSTD_DATE    DATETIME      NULL,
    BSTD_DESC    VARCHAR(500)  NULL,
    BSTD_DR      DECIMAL(18,3) NOT NULL DEFAULT 0,
    BSTD_CR      DECIMAL(18,3) NOT NULL DEFAULT 0,
    BSTD_MRNO    INT           NULL,
    PRIMARY KEY (BSTD_CCODE, BSTD_STNO, BSTD_SNO)
);

-- PBC237RECOM: reconciliation matches: a statement line (RECOM_ST, RECOM_SNO) matched with an
-- our-book entry (RECOM_OGL = PBC231ROGLA.OGL_ID) under match number RECOM_MRNO.
CREATE TABLE PBC237RECOM (
    RECOM_CCODE  INT           NOT NULL,
    RECOM_MRNO   INT           NOT NULL,
    RECOM_ST     INT           NOT NULL,
    RECOM_SNO    INT           NOT NULL,
    RECOM_OGL    BIGINT        NOT NULL,
    RECOM_BANK   INT           NULL,
    RECOM_CURR   VARCHAR(10)   NULL,
    RECOM_AMT    DECIMAL(18,3) NULL,
    RECOM_DT     DATETIME      NULL,
    RECOM_APPBY  INT           NULL,
    PRIMARY KEY (RECOM_CCODE, RECOM_MRNO)
);

-- PBC161TSP: stop-payment requests on an outward TT (TSP_TTREF = PBC147RM.RM_REF; Transaction.SPProcess).
-- TSP_STATUS: as the screen sends it (0 requested, 1 approved), 2 confirmed by the bank (SPConfirm),
-- 9 deleted. TSP_PCOUNT: how often its letter was printed.
CREATE TABLE PBC161TSP (
    TSP_CCODE     INT           NOT NULL,
    TSP_REF       BIGINT        NOT NULL AUTO_INCREMENT,
    TSP_TTREF     BIGINT        NOT NULL,
    TSP_SPDATE    DATETIME      NULL,
    TSP_SPCHARGS  DECIMAL(18,4) NULL,
    TSP_SPPTYP    INT           NULL,
    TSP_SPCHDACC  BIGINT        NULL,
    TSP_RMRK      VARCHAR(500)  NULL,
    TSP_APPRMRK   VARCHAR(500)  NULL,
    TSP_STATUS    INT           NULL,
    TSP_ACCNAME   VARCHAR(200)  NULL,
    TSP_BR        INT           NULL,
    TSP_MADEBY    INT           NULL,
    TSP_MADEDT    DATETIME      NULL,
    TSP_CONFBY    INT           NULL,
    TSP_CONFDT    DATETIME      NULL,
    TSP_CONFRMRK  VARCHAR(500)  NULL,
    TSP_CONFREF   VARCHAR(100)  NULL,
    TSP_PCOUNT    INT           NOT NULL DEFAULT 0,
    PRIMARY KEY (TSP_REF),
    KEY (TSP_TTREF)
);

-- PBC162TRF: refunds of an outward TT (TRF_TTREF = PBC147RM.RM_REF; Transaction.RefundProcess).
-- TRF_STATUS: as sent (0 entered), 1 approved (the TT becomes refunded), 2 rejected, 9 deleted.
CREATE TABLE PBC162TRF (
    TRF_CCODE      INT           NOT NULL,
    TRF_REF        BIGINT        NOT NULL AUTO_INCREMENT,
    TRF_DATE       DATETIME      NULL,
    TRF_TTREF      BIGINT        NOT NULL,
    TRF_RFCHARGS   DECIMAL(18,4) NULL,
    TRF_RFCHPB     DECIMAL(18,4) NULL,
    TRF_RFNET      DECIMAL(18,4) NULL,
    TRF_RFPTYP     INT           NULL,
    TRF_RFCACC     BIGINT        NULL,
    TRF_RFACCNAME  VARCHAR(200)  NULL,
    TRF_DRBANK     INT           NULL,
    TRF_CHQNO      INT           NULL,
    TRF_CHQDT      DATETIME      NULL,
    TRF_AGRMRK     VARCHAR(500)  NULL,
    TRF_RMRK       VARCHAR(500)  NULL,
    TRF_STATUS     INT           NULL,
    TRF_BR         INT           NULL,
    TRF_MADEBY     INT           NULL,
    TRF_MADEDT     DATETIME      NULL,
    TRF_APPBY      INT           NULL,
    TRF_APPDT      DATETIME      NULL,
    PRIMARY KEY (TRF_REF),
    KEY (TRF_TTREF)
);

-- PBC147CUSTTDEAL: customer TT deals (a rate booked for a customer and beneficiary; CTD_REF, which an
-- outward TT names as RM_DEAL; Transaction.CUSTTTDEALProcess). CTD_STATUS as sent (1 = open), 9 deleted.
CREATE TABLE PBC147CUSTTDEAL (
    CTD_CCODE        INT           NOT NULL,
    CTD_REF          BIGINT        NOT NULL AUTO_INCREMENT,
    CTD_CUSTID       BIGINT        NULL,
    CTD_BENEID       BIGINT        NULL,
    CTD_CURR         VARCHAR(20)   NULL,
    CTD_FCAMT        DECIMAL(18,4) NULL,
    CTD_RATE         DECIMAL(18,8) NULL,
    CTD_LCAMT        DECIMAL(18,4) NULL,
    CTD_VALUEDATE    DATETIME      NULL,
    CTD_CUTFTIME     INT           NULL,
    CTD_DEALMARGIN   INT           NULL,
    CTD_DEALMARGAMT  DECIMAL(18,4) NULL,
    CTD_REMARK       VARCHAR(500)  NULL,
    CTD_STATUS       INT           NULL,
    CTD_DATE         DATETIME      NULL,
    CTD_TXNTYPE      INT           NULL,
    CTD_BR           INT           NULL,
    CTD_MADEBY       INT           NULL,
    CTD_MADEDT       DATETIME      NULL,
    PRIMARY KEY (CTD_REF),
    KEY (CTD_CUSTID)
);

-- PBC147OSPBATCH: oversold-TT batches (Transaction.Insert_OVERSOLD): series name, year, entity and
-- first number; the TTs carry RM_OSPREF/RM_OSPNO. OSP_STATUS 0 new, then what UPDATE_OVERSOLD sets.
CREATE TABLE PBC147OSPBATCH (
    OSP_CCODE    INT          NOT NULL,
    OSP_REF      BIGINT       NOT NULL AUTO_INCREMENT,
    OSP_NME      VARCHAR(50)  NULL,
    OSP_YR       VARCHAR(10)  NULL,
    OSP_EN       VARCHAR(20)  NULL,
    OSP_NO       INT          NULL,
    OSP_STATUS   INT          NOT NULL DEFAULT 0,
    OSP_MADEBY   INT          NULL,
    OSP_MADEDT   DATETIME     NULL,
    PRIMARY KEY (OSP_REF)
);

-- PBC167IBT: inter-branch TTs (Transaction.IBTTProcess): remitter (R), agent (AG) and beneficiary (B)
-- details. IBT_STATUS as sent (0 awaiting head-office approval), then what IBTApproveHO sets
-- (1 approved); 9 deleted. IBT_RREF: the earlier reference it replaces.
CREATE TABLE PBC167IBT (
    IBT_CCODE     INT           NOT NULL,
    IBT_REF       BIGINT        NOT NULL AUTO_INCREMENT,
    IBT_DATE      DATETIME      NULL,
    IBT_RREF      BIGINT        NULL,
    IBT_CARDNO    INT           NULL,
    IBT_RFNAME    VARCHAR(100)  NULL,
    IBT_RMNAME    VARCHAR(100)  NULL,
    IBT_RLNAME    VARCHAR(100)  NULL,
    IBT_RADD1     VARCHAR(200)  NULL,
    IBT_RADD2     VARCHAR(200)  NULL,
    IBT_RADD3     VARCHAR(200)  NULL,
    IBT_RPHONE    VARCHAR(50)   NULL,
    IBT_RFAX      VARCHAR(50)   NULL,
    IBT_RMOBILE   VARCHAR(50)   NULL,
    IBT_REMAIL    VARCHAR(200)  NULL,
    IBT_RNAT      VARCHAR(20)   NULL,
    IBT_RIDTYPE   INT           NULL,
    IBT_RIDREF    VARCHAR(50)   NULL,
    IBT_RIDIDT    DATETIME      NULL,
    IBT_RIDEDT    DATETIME      NULL,
    IBT_RIDPLISS  VARCHAR(100)  NULL,
    IBT_RPOT      VARCHAR(50)   NULL,
    IBT_RSOI      VARCHAR(50)   NULL,
    IBT_RREMARK   VARCHAR(500)  NULL,
    IBT_AGCARD    INT           NULL,
    IBT_AGNAME    VARCHAR(200)  NULL,
    IBT_AGADD     VARCHAR(300)  NULL,
    IBT_AGPHONE   VARCHAR(50)   NULL,
    IBT_AGNAT     VARCHAR(20)   NULL,
    IBT_AGIDTYPE  INT           NULL,
    IBT_AGIDREF   VARCHAR(50)   NULL,
    IBT_AGIDIDT   DATETIME      NULL,
    IBT_AGIDEDT   DATETIME      NULL,
    IBT_AGIDPLISS VARCHAR(100)  NULL,
    IBT_RWR       VARCHAR(100)  NULL,
    IBT_BCARDSL   INT           NULL,
    IBT_BFNAME    VARCHAR(100)  NULL,
    IBT_BMNAME    VARCHAR(100)  NULL,
    IBT_BLNAME    VARCHAR(100)  NULL,
    IBT_BALTBEN   VARCHAR(200)  NULL,
    IBT_BENSNAME  VARCHAR(200)  NULL,
    IBT_BADD1     VARCHAR(200)  NULL,
    IBT_BADD2     VARCHAR(200)  NULL,
    IBT_BADD3     VARCHAR(200)  NULL,
    IBT_BPHONE    VARCHAR(50)   NULL,
    IBT_BFAX      VARCHAR(50)   NULL,
    IBT_BMOBILE   VARCHAR(50)   NULL,
    IBT_BEMAIL    VARCHAR(200)  NULL,
    IBT_BNAT      VARCHAR(20)   NULL,
    IBT_BIDTYE    INT           NULL,
    IBT_BIDREF    VARCHAR(50)   NULL,
    IBT_DEST      VARCHAR(50)   NULL,
    IBT_CURR      VARCHAR(20)   NULL,
    IBT_DEN       INT           NULL,
    IBT_AMT       DECIMAL(18,4) NULL,
    IBT_CHRG1     DECIMAL(18,4) NULL,
    IBT_CHRG2     DECIMAL(18,4) NULL,
    IBT_NET       DECIMAL(18,4) NULL,
    IBT_PTYPE     VARCHAR(20)   NULL,
    IBT_DACC      BIGINT        NULL,
    IBT_PRMARK    VARCHAR(500)  NULL,
    IBT_RMRK      VARCHAR(500)  NULL,
    IBT_STATUS    INT           NULL,
    IBT_BR        INT           NULL,
    IBT_MADEBY    INT           NULL,
    IBT_MADEDT    DATETIME      NULL,
    IBT_APPBY     INT           NULL,
    IBT_APPDT     DATETIME      NULL,
    PRIMARY KEY (IBT_REF)
);

-- PBC169IBST: settlements (pay-outs) of inter-branch TTs (IBST_IBTTREF = PBC167IBT.IBT_REF;
-- Transaction.IBSettelment). IBST_STATUS as sent; 9 deleted.
CREATE TABLE PBC169IBST (
    IBST_CCODE       INT           NOT NULL,
    IBST_REF         BIGINT        NOT NULL AUTO_INCREMENT,
    IBST_DATE        DATETIME      NULL,
    IBST_IBTTREF     BIGINT        NOT NULL,
    IBST_AMT         DECIMAL(18,4) NULL,
    IBST_BFLAG       VARCHAR(20)   NULL,
    IBST_CHGDEST     DECIMAL(18,4) NULL,
    IBST_NETAMT      DECIMAL(18,4) NULL,
    IBST_CHQISSUETO  VARCHAR(200)  NULL,
    IBST_REMARK1     VARCHAR(500)  NULL,
    IBST_REMARK2     VARCHAR(500)  NULL,
    IBST_AGCARD      INT           NULL,
    IBST_AGNAME      VARCHAR(200)  NULL,
    IBST_AGADD       VARCHAR(300)  NULL,
    IBST_AGPHONE     VARCHAR(50)   NULL,
    IBST_AGNAT       VARCHAR(20)   NULL,
    IBST_AGIDTYP     INT           NULL,
    IBST_AGIDREF     VARCHAR(50)   NULL,
    IBST_AGIDIDT     DATETIME      NULL,
    IBST_AGIDEDT     DATETIME      NULL,
    IBST_AGIDPLISS   VARCHAR(100)  NULL,
    IBST_RWR         VARCHAR(100)  NULL,
    IBST_PTYP        VARCHAR(20)   NULL,
    IBST_BANK        INT           NULL,
    IBST_CHQ         INT           NULL,
    IBST_CHDT        DATETIME      NULL,
    IBST_CACC        BIGINT        NULL,
    IBST_RMRK        VARCHAR(500)  NULL,
    IBST_STATUS      INT           NULL,
    IBST_BR          INT           NULL,
    IBST_MADEBY      INT           NULL,
    IBST_MADEDT      DATETIME      NULL,
    PRIMARY KEY (IBST_REF),
    KEY (IBST_IBTTREF)
);

-- PBC164IR: inward remittances (IRCls.IRProcess): remitter (R) abroad, local beneficiary (B, a customer
-- whose code is IR_BCARD), the sending agent (IR_AGENT = PBC266EXM.EXM_CODE, from the first agent row).
-- IR_STATUS as sent; 9 deleted. The agent rows are PBC164IRAG.
CREATE TABLE PBC164IR (
    IR_CCODE     INT           NOT NULL,
    IR_REF       BIGINT        NOT NULL AUTO_INCREMENT,
    IR_BR        INT           NULL,
    IR_DATE      DATETIME      NULL,
    IR_AGENT     VARCHAR(50)   NULL,
    IR_COMM      DECIMAL(18,4) NULL,
    IR_NET       DECIMAL(18,4) NULL,
    IR_RFNAME    VARCHAR(100)  NULL,
    IR_RMNAME    VARCHAR(100)  NULL,
    IR_RLNAME    VARCHAR(100)  NULL,
    IR_RCOU      VARCHAR(20)   NULL,
    IR_RPHONE    VARCHAR(50)   NULL,
    IR_RMOB      VARCHAR(50)   NULL,
    IR_RRMRK     VARCHAR(500)  NULL,
    IR_POT       VARCHAR(50)   NULL,
    IR_BCARD     INT           NULL,
    IR_BFNAME    VARCHAR(100)  NULL,
    IR_BMNAME    VARCHAR(100)  NULL,
    IR_BLNAME    VARCHAR(100)  NULL,
    IR_BNAT      VARCHAR(20)   NULL,
    IR_BIDTYP    INT           NULL,
    IR_BIDREF    VARCHAR(50)   NULL,
    IR_BIDATE    VARCHAR(30)   NULL,
    IR_BEXPDATE  VARCHAR(30)   NULL,
    IR_BPH       VARCHAR(50)   NULL,
    IR_BMOB      VARCHAR(50)   NULL,
    IR_BRMRK     VARCHAR(500)  NULL,
    IR_SETTAMT   DECIMAL(18,4) NULL,
    IR_CEN       INT           NULL,
    IR_STATUS    INT           NULL,
    IR_MADEBY    INT           NULL,
    IR_MADEDT    DATETIME      NULL,
    IR_MODIDT    DATETIME      NULL,
    PRIMARY KEY (IR_REF)
);

-- PBC164IRAG: the agent rows of an inward remittance (the screen's DtAgent grid: agent code, the
-- agent's reference, currency, foreign amount, rate, local amount).
CREATE TABLE PBC164IRAG (
    IRA_REF     BIGINT        NOT NULL,
    IRA_SLNO    INT           NOT NULL,
    IRA_AGENT   VARCHAR(50)   NULL,
    IRA_AGREF   VARCHAR(100)  NULL,
    IRA_CURR    VARCHAR(20)   NULL,
    IRA_FCAMT   DECIMAL(18,4) NULL,
    IRA_RATE    DECIMAL(18,8) NULL,
    IRA_LCAMT   DECIMAL(18,4) NULL,
    PRIMARY KEY (IRA_REF, IRA_SLNO)
);

-- PBC166IRST: settlements (pay-outs) of inward remittances (IRST_IRREF = PBC164IR.IR_REF); an
-- inward remittance saved with a settlement amount (IR_SETTAMT > 0) is settled at once.
CREATE TABLE PBC166IRST (
    IRST_CCODE   INT           NOT NULL,
    IRST_REF     BIGINT        NOT NULL AUTO_INCREMENT,
    IRST_IRREF   BIGINT        NOT NULL,
    IRST_DATE    DATETIME      NULL,
    IRST_AMT     DECIMAL(18,4) NULL,
    IRST_BR      INT           NULL,
    IRST_STATUS  INT           NULL,
    IRST_MADEBY  INT           NULL,
    PRIMARY KEY (IRST_REF),
    KEY (IRST_IRREF)
);

-- PBC266EXM: exchange houses abroad that send inward remittances (IRCls.GetIrAgent).
CREATE TABLE PBC266EXM (
    EXM_CCODE   INT          NOT NULL,
    EXM_CODE    VARCHAR(50)  NOT NULL,
    EXM_NAME    VARCHAR(200) NULL,
    EXM_COU     VARCHAR(20)  NULL,
    EXM_STATUS  INT          NOT NULL DEFAULT 1,
    PRIMARY KEY (EXM_CCODE, EXM_CODE)
);

-- PBC270XPR: expense / WPS (salary) payments (XPR_TYPE 0 expense, 1 WPS); XPR_CUST the customer
-- (PBC143REM.REM_CODE) paid, XPR_DACC/XPR_CACC the debit/credit accounts. Read by the Report
-- class's voucher prints (PBC270_FetchXPR, WPSPAYPRINT).
CREATE TABLE PBC270XPR (
    XPR_CCODE   INT           NOT NULL,
    XPR_REF     BIGINT        NOT NULL AUTO_INCREMENT,
    XPR_BR      INT           NULL,
    XPR_DATE    DATETIME      NULL,
    XPR_TYPE    INT           NULL,
    XPR_CUST    INT           NULL,
    XPR_PAYTO   VARCHAR(200)  NULL,
    XPR_CURR    VARCHAR(10)   NULL,
    XPR_AMT     DECIMAL(18,4) NULL,
    XPR_CHRG    DECIMAL(18,4) NULL,
    XPR_DACC    BIGINT        NULL,
    XPR_CACC    BIGINT        NULL,
    XPR_RMRK    VARCHAR(500)  NULL,
    XPR_STATUS  INT           NULL,
    XPR_MADEBY  INT           NULL,
    XPR_MADEDT  DATETIME      NULL,
    PRIMARY KEY (XPR_REF),
    KEY (XPR_CCODE)
);

-- PBC274APITREFUND: refunds of failed top-up (API) transactions (APIT_TXNREF the top-up
-- transaction, APIT_CUST the customer). Read by SP_PBC274APITREFUND_Retrive.
CREATE TABLE PBC274APITREFUND (
    APIT_CCODE   INT           NOT NULL,
    APIT_REF     BIGINT        NOT NULL AUTO_INCREMENT,
    APIT_TXNREF  BIGINT        NOT NULL,
    APIT_DATE    DATETIME      NULL,
    APIT_CUST    INT           NULL,
    APIT_CURR    VARCHAR(10)   NULL,
    APIT_AMT     DECIMAL(18,4) NULL,
    APIT_CHRG    DECIMAL(18,4) NULL,
    APIT_NET     DECIMAL(18,4) NULL,
    APIT_RMRK    VARCHAR(500)  NULL,
    APIT_STATUS  INT           NULL,
    APIT_MADEBY  INT           NULL,
    PRIMARY KEY (APIT_REF),
    KEY (APIT_TXNREF)
);

-- PBC322CCPAY: credit-card bill payments (and their refunds) made for a customer (CCPAY_CUST).
-- Read by SP_PBC322CCPAY_Retrive.
CREATE TABLE PBC322CCPAY (
    CCPAY_CCODE   INT           NOT NULL,
    CCPAY_REF     BIGINT        NOT NULL AUTO_INCREMENT,
    CCPAY_DATE    DATETIME      NULL,
    CCPAY_CUST    INT           NULL,
    CCPAY_BANK    VARCHAR(100)  NULL,
    CCPAY_CARDNO  VARCHAR(50)   NULL,
    CCPAY_CURR    VARCHAR(10)   NULL,
    CCPAY_AMT     DECIMAL(18,4) NULL,
    CCPAY_CHRG    DECIMAL(18,4) NULL,
    CCPAY_RMRK    VARCHAR(500)  NULL,
    CCPAY_STATUS  INT           NULL,
    CCPAY_MADEBY  INT           NULL,
    PRIMARY KEY (CCPAY_REF)
);

-- ---- Cashier (src/Cashier.cs; procedures in db/procedures/Cashier.sql) ----

-- PBC311FCLC: a cashier's (teller's) cash balance per currency (FCLC_EMP = PBC106UM.UM_EMP,
-- FCLC_EN the branch, FCLC_TYP the currency type of the balance entry). Set by the balance entry
-- (PBC311FCLC_DbOperations, from its denomination rows in PBC311FCLCD) and moved by approved
-- bulk (PBC196BLTRM) and till (PBC192TLTRM) transfers. Read by TLRPOSITION and GetBalQty_Bulk.
CREATE TABLE PBC311FCLC (
    FCLC_CCODE  INT           NOT NULL,
    FCLC_EMP    INT           NOT NULL,
    FCLC_CURR   VARCHAR(10)   NOT NULL,
    FCLC_EN     INT           NULL,
    FCLC_TYP    INT           NULL,
    FCLC_AMT    DECIMAL(18,4) NOT NULL DEFAULT 0,
    FCLC_MODIBY INT           NULL,
    FCLC_MODIDT DATETIME      NULL,
    PRIMARY KEY (FCLC_CCODE, FCLC_EMP, FCLC_CURR)
);

-- PBC311FCLCD: the denomination rows of a cashier's last balance entry (FCLCD_AMT = DENO x QTY).
CREATE TABLE PBC311FCLCD (
    FCLCD_CCODE  INT           NOT NULL,
    FCLCD_EMP    INT           NOT NULL,
    FCLCD_CURR   VARCHAR(10)   NOT NULL,
    FCLCD_SLNO   INT           NOT NULL,
    FCLCD_DENO   DECIMAL(18,4) NULL,
    FCLCD_QTY    DECIMAL(18,4) NULL,
    FCLCD_AMT    DECIMAL(18,4) NULL,
    PRIMARY KEY (FCLCD_CCODE, FCLCD_EMP, FCLCD_CURR, FCLCD_SLNO)
);

-- PBC196BLTRM: bulk cash transfers from cashier BLTRM_FRM to cashier BLTRM_TO. BLTRM_STAT: 1 entered,
-- 2 approved (sent: the amounts leave BLTRM_FRM), 3 rejected, 4 received (they reach BLTRM_TO),
-- 5 refused by the receiver (they go back to BLTRM_FRM). Its currency rows are in PBC196BLTRD.
CREATE TABLE PBC196BLTRM (
    BLTRM_CCODE    INT          NOT NULL,
    BLTRM_REF      BIGINT       NOT NULL,
    BLTRM_EN       INT          NULL,
    BLTRM_FRM      INT          NULL,
    BLTRM_TO       INT          NULL,
    BLTRM_TRNMARK  VARCHAR(500) NULL,
    BLTRM_RRMRK    VARCHAR(500) NULL,
    BLTRM_STAT     INT          NULL,
    BLTRM_MADEBY   INT          NULL,
    BLTRM_MADEDT   DATETIME     NULL,
    BLTRM_APPBY    INT          NULL,
    BLTRM_APPDT    DATETIME     NULL,
    BLTRM_RAPPBY   INT          NULL,
    BLTRM_RAPPDT   DATETIME     NULL,
    PRIMARY KEY (BLTRM_CCODE, BLTRM_REF)
);

-- PBC196BLTRD: the currencies and amounts of a bulk transfer (from its @xmlString rows).
CREATE TABLE PBC196BLTRD (
    BLTRD_CCODE  INT           NOT NULL,
    BLTRD_REF    BIGINT        NOT NULL,
    BLTRD_SLNO   INT           NOT NULL,
    BLTRD_CURR   VARCHAR(10)   NULL,
    BLTRD_QTY    DECIMAL(18,4) NULL,
    PRIMARY KEY (BLTRD_CCODE, BLTRD_REF, BLTRD_SLNO)
);

-- PBC192TLTRM: till transfers between cashiers (states as PBC196BLTRM; the receiver may record a
-- received quantity per row, TLTRD_RQTY, which is what reaches TLTRM_TO).
CREATE TABLE PBC192TLTRM (
    TLTRM_CCODE    INT          NOT NULL,
    TLTRM_REF      BIGINT       NOT NULL,
    TLTRM_EN       INT          NULL,
    TLTRM_FRM      INT          NULL,
    TLTRM_TO       INT          NULL,
    TLTRM_TRNMARK  VARCHAR(500) NULL,
    TLTRM_RRMRK    VARCHAR(500) NULL,
    TLTRM_STAT     INT          NULL,
    TLTRM_MADEBY   INT          NULL,
    TLTRM_MADEDT   DATETIME     NULL,
    TLTRM_APPBY    INT          NULL,
    TLTRM_APPDT    DATETIME     NULL,
    TLTRM_RAPPBY   INT          NULL,
    TLTRM_RAPPDT   DATETIME     NULL,
    PRIMARY KEY (TLTRM_CCODE, TLTRM_REF)
);

-- PBC192TLTRD: the currencies and amounts of a till transfer (TLTRD_QTY sent, TLTRD_RQTY received).
CREATE TABLE PBC192TLTRD (
    TLTRD_CCODE  INT           NOT NULL,
    TLTRD_REF    BIGINT        NOT NULL,
    TLTRD_SLNO   INT           NOT NULL,
    TLTRD_CURR   VARCHAR(10)   NULL,
    TLTRD_QTY    DECIMAL(18,4) NULL,
    TLTRD_RQTY   DECIMAL(18,4) NULL,
    PRIMARY KEY (TLTRD_CCODE, TLTRD_REF, TLTRD_SLNO)
);

-- PBC172CPMNT: cash paid out to a customer against a reference (CPMNT_REF, e.g. a remittance
-- PBC147RM.RM_REF to refund; CPMNT_SOURCE its kind). CPMNT_STATUS 1 paid, 2 approved.
CREATE TABLE PBC172CPMNT (
    CPMNT_CCODE    INT           NOT NULL,
    CPMNT_SLNO     BIGINT        NOT NULL AUTO_INCREMENT,
    CPMNT_EN       INT           NULL,
    CPMNT_SOURCE   INT           NULL,
    CPMNT_REF      BIGINT        NULL,
    CPMNT_CUS      VARCHAR(300)  NULL,
    CPMNT_AMT      DECIMAL(18,4) NULL,
    CPMNT_AMTPAID  DECIMAL(18,4) NULL,
    CPMNT_BALANCE  DECIMAL(18,4) NULL,
    CPMNT_RMRK     VARCHAR(500)  NULL,
    CPMNT_STATUS   INT           NULL,
    CPMNT_MADEBY   INT           NULL,
    CPMNT_MADEDT   DATETIME      NULL,
    PRIMARY KEY (CPMNT_SLNO),
    KEY (CPMNT_CCODE, CPMNT_REF)
);

-- CREG: cash-register receipts: money received from a customer for one reference (single receipt:
-- RCPT_REF / RCPT_SRC, e.g. a remittance PBC147RM.RM_REF) or for several transactions (bulk receipt:
-- its transactions and cheques in CREGD). CREG_STATUS 1 received, 2 approved.
CREATE TABLE CREG (
    CREG_CCODE    INT           NOT NULL,
    CREG_NO       BIGINT        NOT NULL,
    CREG_EN       INT           NULL,
    RCPT_REF      BIGINT        NULL,
    RCPT_SRC      INT           NULL,
    CREG_CUSNAME  VARCHAR(300)  NULL,
    CREG_PAYTYPE  VARCHAR(20)   NULL,
    CREG_CAMT     DECIMAL(18,4) NULL,
    CREG_CHQAMT   DECIMAL(18,4) NULL,
    CREG_CCAMT    DECIMAL(18,4) NULL,
    CREG_BAL      DECIMAL(18,4) NULL,
    CREG_RCVD     DECIMAL(18,4) NULL,
    CREG_RMRK     VARCHAR(500)  NULL,
    CREG_STATUS   INT           NULL,
    CREG_MADEBY   INT           NULL,
    CREG_MADEDT   DATETIME      NULL,
    PRIMARY KEY (CREG_CCODE, CREG_NO)
);

-- CREGD: a receipt's rows: CREGD_KIND 'T' a transaction it pays (CREGD_REF = PBC147RM.RM_REF, CREGD_AMT),
-- 'C' a cheque, 'I' an item of a single receipt; COL1..3 the first three values of the sent row.
CREATE TABLE CREGD (
    CREGD_CCODE  INT           NOT NULL,
    CREGD_NO     BIGINT        NOT NULL,
    CREGD_KIND   CHAR(1)       NOT NULL,
    CREGD_SLNO   INT           NOT NULL,
    CREGD_REF    BIGINT        NULL,
    CREGD_AMT    DECIMAL(18,4) NULL,
    CREGD_COL1   VARCHAR(200)  NULL,
    CREGD_COL2   VARCHAR(200)  NULL,
    CREGD_COL3   VARCHAR(200)  NULL,
    PRIMARY KEY (CREGD_CCODE, CREGD_NO, CREGD_KIND, CREGD_SLNO),
    KEY (CREGD_REF)
);
