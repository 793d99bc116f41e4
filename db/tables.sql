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
-- reset), BENE (beneficiary), TXN (remittance); OTP_REF: the beneficiary, transaction or
-- pre-registration it belongs to.
CREATE TABLE MOBOTP (
    OTP_ID      INT          NOT NULL AUTO_INCREMENT,
    OTP_CCODE   INT          NOT NULL,
    OTP_REMCODE INT          NULL,
    OTP_PURPOSE VARCHAR(10)  NOT NULL,
    OTP_REF     BIGINT       NULL,
    OTP_VALUE   VARCHAR(10)  NOT NULL,
    OTP_EXPIRY  DATETIME     NOT NULL,
    OTP_USED    INT          NOT NULL DEFAULT 0,
    PRIMARY KEY (OTP_ID)
);

-- MOBUSR: the mobile-app user of a customer: device binding, password, PIN, push token.
CREATE TABLE MOBUSR (
    MUSR_CCODE      INT          NOT NULL,
    MUSR_REMCODE    INT          NOT NULL,
    MUSR_USERNAME   VARCHAR(100) NULL,
    MUSR_PASSWORD   VARCHAR(100) NULL,
    MUSR_MPIN       VARCHAR(20)  NULL,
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
    REM_MADEBY      INT           NULL,
    REM_MADEDT      DATETIME      NULL,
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
    PRIMARY KEY (RM_REF),
    KEY (RM_REM)
);
