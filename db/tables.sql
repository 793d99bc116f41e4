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
    -- e-KYC / self-registration details (Mobile_TORNENO_DAL.5.sql): ID issue date, place and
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
    -- Mobile beneficiary jobs (Mobile_TORNENO_DAL.7.sql). BEN_STATUS there: 0 awaiting OTP (MOBOTP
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
    -- Mobile remittance (Mobile_TORNENO_DAL.8.sql). RM_STATUS there: 0 awaiting OTP, 1 OTP verified,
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
-- jobs (Mobile_TORNENO_DAL.7.sql) add POT (purposes of transfer), DELTYPE (delivery types) and RELATION.
CREATE TABLE MOBREGLIST (
    LST_CCODE   INT          NOT NULL,
    LST_TYPE    VARCHAR(20)  NOT NULL,
    LST_CODE    VARCHAR(50)  NOT NULL,
    LST_NAME    VARCHAR(300) NULL,
    LST_EXTRA   VARCHAR(100) NULL,
    LST_STATUS  INT          NOT NULL DEFAULT 1,
    LST_SORT    INT          NOT NULL DEFAULT 0,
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
-- status (1 = approved, the rate in force, which PBC118CRM_Fetch lists).
CREATE TABLE PBC118CRMT (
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
    PRIMARY KEY (CRMT_CCODE, CRMT_CR, CRMT_BC)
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
