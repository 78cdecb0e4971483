-- The case tables that LegalNetLib reads and writes (SQL Server).
CREATE TABLE tblCustomer (
    CustomerID INT IDENTITY(1,1) PRIMARY KEY,
    Lname NVARCHAR(100),
    Pname NVARCHAR(100),
    IDnum NVARCHAR(20)
);

CREATE TABLE tblBankSueKind (
    SueID INT PRIMARY KEY,
    SueKindTeur NVARCHAR(100)
);

CREATE TABLE tblCase (
    CaseID INT IDENTITY(1,1) PRIMARY KEY,
    CaseNum NVARCHAR(50),
    CaseNumSort NVARCHAR(50),
    CaseSubject NVARCHAR(255),
    CaseCustName NVARCHAR(255),
    CaseNotes NVARCHAR(4000),
    CustomerID INT,
    LeasCustID INT,
    CaseParentID INT,
    SueKind INT,
    CaseStatus NVARCHAR(50),
    CaseOpenDate DATETIME,
    CaseFilePath NVARCHAR(255),
    NodeCaption NVARCHAR(255),
    InsureNum NVARCHAR(50),
    CivilCaseNum NVARCHAR(50),
    OtherLawCaseNum NVARCHAR(50)
);

CREATE TABLE tblBankActKind (
    ActKindID INT PRIMARY KEY,
    ActKindTeur NVARCHAR(100)
);

CREATE TABLE tblCaseAct (
    ActID INT IDENTITY(1,1) PRIMARY KEY,
    CaseID INT,
    ActKindID INT,
    ActTeur NVARCHAR(4000),
    DocPath NVARCHAR(1000),
    InputUser NVARCHAR(50),
    LSender NVARCHAR(100),
    LReciver NVARCHAR(100),
    ActDate DATETIME,
    ActDueDate DATETIME,
    ActDueDateEnd DATETIME,
    ActStartTime NVARCHAR(10),
    ActEndTime NVARCHAR(10)
);

CREATE TABLE tblCaseFavorites (
    CaseID INT,
    UserName NVARCHAR(50)
);

CREATE TABLE tblBankReg (
    rdbKey NVARCHAR(255) PRIMARY KEY,
    rdbValue NVARCHAR(4000)
);

CREATE TABLE tblBankOwner (
    OwenrName NVARCHAR(50) PRIMARY KEY,
    OwnerBilEdit BIT,
    AuthCaseNewDeny BIT,
    AuthCheckPopDeny BIT,
    AuthHozlapCaseListDeny BIT,
    AuthCaseListShowClosedDeny BIT,
    AuthReportsDeny BIT,
    AuthOptionsDeny BIT,
    AuthAlertRetainer BIT,
    BlockInOutEdit BIT,
    AuthDisableCourtCalendaerEdit BIT,
    AllowFaySpanManager BIT,
    AuthZnBillEntry BIT,
    AuthZinBillBI BIT,
    AuthZnInvoiceEntry BIT,
    AuthZnCaseEdit BIT,
    AuthZnCaseAgree BIT,
    AuthZnRpt BIT
);

INSERT INTO tblBankActKind (ActKindID, ActKindTeur) VALUES (1, N'מסמך');
INSERT INTO tblBankActKind (ActKindID, ActKindTeur) VALUES (2, N'מסמך מיובא');
INSERT INTO tblBankActKind (ActKindID, ActKindTeur) VALUES (57, N'מסמך סרוק');
