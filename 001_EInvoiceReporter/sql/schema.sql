-- Tables used by E_Invoice_Reporter's LINQ to SQL mapping (NAVInvoiceDataClassDataContext.cs,
-- SetupDataClasses.cs, cegek.cs, nav_inf.cs, nav_inf_tet.cs). Column names and types follow the
-- mapping attributes; nav_afa_msg.message and pointer hold the 4096 characters the code writes.
DROP TABLE IF EXISTS dbo.nav_afa;
DROP TABLE IF EXISTS dbo.nav_afa_tet;
DROP TABLE IF EXISTS dbo.nav_afa_afa;
DROP TABLE IF EXISTS dbo.nav_afa_msg;
DROP TABLE IF EXISTS dbo.parameterek;
DROP TABLE IF EXISTS dbo.adoszamok;
DROP TABLE IF EXISTS dbo.cegek;
DROP TABLE IF EXISTS dbo.nav_inf;
DROP TABLE IF EXISTS dbo.nav_inf_tet;
DROP TABLE IF EXISTS dbo.szotar;
GO

CREATE TABLE dbo.nav_afa (
    req_id int NOT NULL IDENTITY(1,1) PRIMARY KEY,
    storno char(1) NULL,
    statusz char(1) NULL,
    szamlaszam varchar(20) NULL,
    stszamla varchar(20) NULL,
    trans_id varchar(255) NULL,
    adoszam varchar(20) NULL,
    valuta char(3) NULL,
    arfolyam decimal(18,5) NULL,
    netto decimal(18,2) NULL,
    brutto decimal(18,2) NULL,
    afa_val decimal(18,2) NULL,
    afa_huf decimal(18,2) NULL,
    nev varchar(50) NULL,
    varos varchar(30) NULL,
    utca varchar(50) NULL,
    irszam varchar(8) NULL,
    ukod int NULL,
    datum datetime NULL,
    tdatum datetime NULL,
    csadoszam varchar(20) NULL,
    kadoszam varchar(20) NULL,
    magan char(1) NULL,
    forras char(1) NULL,
    fizmod char(1) NULL,
    fdatum datetime NULL
);
GO

CREATE TABLE dbo.nav_afa_tet (
    id int NOT NULL IDENTITY(1,1) PRIMARY KEY,
    req_id int NOT NULL,
    sor int NULL,
    cikkszam varchar(20) NULL,
    vtsz varchar(20) NULL,
    szj varchar(20) NULL,
    nev varchar(255) NULL,
    mennyiseg decimal(18,5) NULL,
    me varchar(10) NULL,
    nar decimal(18,5) NULL,
    fafas char(1) NULL,
    kivuli varchar(50) NULL,
    afa_ment_szov varchar(255) NULL,
    afa_szazalek decimal(18,2) NULL,
    mentes varchar(50) NULL
);
GO

CREATE TABLE dbo.nav_afa_afa (
    id int NOT NULL IDENTITY(1,1) PRIMARY KEY,
    req_id int NOT NULL,
    sor int NULL,
    netto_val decimal(18,2) NULL,
    afa_val decimal(18,2) NULL,
    afa_huf decimal(18,2) NULL,
    afa_szazalek decimal(18,2) NULL,
    afa_ment_szov varchar(255) NULL,
    fafas char(1) NULL,
    kivuli varchar(50) NULL,
    mentes varchar(50) NULL
);
GO

CREATE TABLE dbo.nav_afa_msg (
    id int NOT NULL IDENTITY(1,1) PRIMARY KEY,
    req_id int NOT NULL,
    type char(1) NOT NULL,
    result varchar(50) NULL,
    error varchar(50) NULL,
    message varchar(4096) NULL,
    pointer varchar(4096) NULL
);
GO

CREATE TABLE dbo.parameterek (
    uk_login varchar(50) NOT NULL,
    uk_pass varchar(50) NOT NULL,
    kulcs1 varchar(255) NOT NULL,
    kulcs2 varchar(255) NOT NULL,
    softwareid varchar(18) NOT NULL,
    nev varchar(50) NULL,
    irszam varchar(8) NULL,
    utca varchar(50) NULL,
    adoszam varchar(20) NULL,
    varos varchar(20) NULL,
    tagadoszam varchar(16) NULL
);
GO

CREATE TABLE dbo.adoszamok (
    id int NOT NULL IDENTITY(1,1) PRIMARY KEY,
    adoszam varchar(20) NOT NULL,
    alap int NULL,
    status char(1) NULL,
    valid datetime NULL,
    nev varchar(100) NULL,
    varos varchar(50) NULL,
    kerulet varchar(50) NULL,
    kozterulet varchar(50) NULL,
    ajto varchar(50) NULL,
    szint varchar(50) NULL,
    epulet varchar(50) NULL,
    lepcsohaz varchar(50) NULL,
    hazszam varchar(50) NULL,
    iranyitoszam varchar(50) NULL,
    utca varchar(50) NULL,
    csadoszam varchar(20) NULL
);
GO

CREATE TABLE dbo.cegek (
    ceg int NOT NULL IDENTITY(1,1) PRIMARY KEY,
    nev varchar(50) NOT NULL,
    nev2 varchar(50) NULL,
    iranyitoszam varchar(10) NULL,
    varos varchar(30) NULL,
    utca varchar(50) NULL,
    telefon varchar(30) NULL,
    fax varchar(30) NULL,
    mobil varchar(30) NULL,
    bankszamla varchar(40) NULL,
    bank varchar(50) NULL,
    swift varchar(20) NULL,
    adoszam varchar(30) NULL,
    tiltott char(1) NOT NULL,
    indulo int NULL,
    hatar int NULL,
    kerulet varchar(10) NULL,
    kozterulet varchar(20) NULL,
    hazszam varchar(10) NULL,
    epulet varchar(10) NULL,
    lepcsohaz varchar(10) NULL,
    szint varchar(10) NULL,
    ajto varchar(10) NULL,
    uk_login varchar(50) NULL,
    uk_pass varchar(50) NULL,
    kulcs1 varchar(255) NULL,
    kulcs2 varchar(255) NULL
);
GO

CREATE TABLE dbo.nav_inf (
    nav_inf int NOT NULL IDENTITY(1,1) PRIMARY KEY,
    ev int NOT NULL,
    honap int NOT NULL,
    uk_login varchar(50) NULL,
    uk_pass varchar(50) NULL,
    tax_nr varchar(20) NULL,
    kulcs1 varchar(255) NULL,
    kulcs2 varchar(255) NULL,
    statusz char(1) NULL
);
GO

CREATE TABLE dbo.nav_inf_tet (
    id int NOT NULL IDENTITY(1,1) PRIMARY KEY,
    nav_inf int NOT NULL,
    szamlaszam varchar(50) NULL,
    datum datetime NULL,
    netto decimal(18,2) NULL,
    afa decimal(18,2) NULL,
    valuta char(3) NULL,
    statusz char(1) NULL,
    trans_id varchar(50) NULL
);
GO

CREATE TABLE dbo.szotar (
    szot varchar(10) NOT NULL,
    kod varchar(25) NOT NULL,
    nev varchar(50) NOT NULL,
    kar varchar(25) NULL,
    kar2 varchar(25) NULL,
    kar3 varchar(25) NULL,
    ev int NULL
);
GO
