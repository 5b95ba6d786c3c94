-- Tables of the admin site (MariaDB). Each module appends its own; every statement may run again.

-- F1 (shell): sections, letters, contact persons, monitor logs, directory accounts.
CREATE TABLE IF NOT EXISTS TB_SUBJECT (
	ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	NAME varchar(200) NOT NULL DEFAULT '',
	CODE varchar(100) NOT NULL DEFAULT '',
	PARENTID int NOT NULL DEFAULT 0,
	SEQUENCE int NOT NULL DEFAULT 0,
	SUBSEQUENCE int NOT NULL DEFAULT 0,
	SUBJECT_DESC varchar(1000) NOT NULL DEFAULT '',
	URL varchar(500) NOT NULL DEFAULT '',
	DETAILURL varchar(500) NOT NULL DEFAULT '',
	NdexUrl varchar(500) NOT NULL DEFAULT '',
	ReviewUrl varchar(500) NOT NULL DEFAULT '',
	FileNameFormat varchar(200) NOT NULL DEFAULT '',
	DISPLAY_FLAG int NOT NULL DEFAULT 1,
	ALLOW_FORUM int NOT NULL DEFAULT 0,
	IS_BOOK int NOT NULL DEFAULT 0,
	NEED_WATERMARK int NOT NULL DEFAULT 0,
	MAP_ID varchar(500) NOT NULL DEFAULT '',
	Fee decimal(12,2) NOT NULL DEFAULT 0,
	CREATE_TIME datetime NULL,
	CreateName varchar(100) NOT NULL DEFAULT '',
	IndexTemplate varchar(100) NOT NULL DEFAULT '',
	ListTemplate varchar(100) NOT NULL DEFAULT '',
	DetailTemplate varchar(100) NOT NULL DEFAULT '',
	DomainName varchar(200) NOT NULL DEFAULT '',
	DirectoryName varchar(200) NOT NULL DEFAULT '',
	IsSubWebSite int NOT NULL DEFAULT 0,
	SubjectIsCreateHtml int NOT NULL DEFAULT 1,
	IsVirtualSubject int NOT NULL DEFAULT 0,
	AssociateCategoryValue varchar(500) NOT NULL DEFAULT '',
	ListCode varchar(50) NOT NULL DEFAULT '',
	counseling_flag varchar(10) NOT NULL DEFAULT '',
	devide varchar(100) NOT NULL DEFAULT '',
	isDept varchar(10) NOT NULL DEFAULT '0',
	BindDeptID varchar(50) NOT NULL DEFAULT '',
	BindDeptName varchar(200) NOT NULL DEFAULT '',
	KEY ix_subject_parent (PARENTID),
	KEY ix_subject_code (CODE)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS TB_CONNWORK (
	CW_ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	CP_ID varchar(50) NOT NULL DEFAULT '',
	WD_ID varchar(50) NOT NULL DEFAULT '',
	US_ID varchar(50) NOT NULL DEFAULT '',
	MailSortCode varchar(50) NOT NULL DEFAULT '',
	DT_ID varchar(50) NOT NULL DEFAULT '',
	CW_SUBJECT varchar(500) NOT NULL DEFAULT '',
	CW_CONTENT text NULL,
	CW_APPLYINGNAME varchar(100) NOT NULL DEFAULT '',
	CW_APPLYINGDEPT varchar(200) NOT NULL DEFAULT '',
	CW_EMAIL varchar(200) NOT NULL DEFAULT '',
	CW_TELCODE varchar(50) NOT NULL DEFAULT '',
	CW_APPLYTIME datetime NOT NULL DEFAULT CURRENT_TIMESTAMP,
	CW_FINISHTIME datetime NULL,
	CW_STATUS int NOT NULL DEFAULT 0,
	CW_ISOVERTIME varchar(10) NOT NULL DEFAULT '0',
	CW_FEEDBACK text NULL,
	KEY ix_connwork_dt (DT_ID),
	KEY ix_connwork_sort (MailSortCode)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS TB_CONNECTOR (
	TC_ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	TC_NAME varchar(100) NOT NULL DEFAULT '',
	TC_UID varchar(100) NOT NULL DEFAULT '',
	TC_PASSWORD varchar(100) NOT NULL DEFAULT '',
	TC_TEL varchar(100) NOT NULL DEFAULT '',
	TC_MAIL varchar(200) NOT NULL DEFAULT '',
	TC_SEQUENCE int NOT NULL DEFAULT 0,
	TC_CONNEV varchar(50) NOT NULL DEFAULT '',
	TC_ENTITY varchar(200) NOT NULL DEFAULT '',
	SJ_ID int NOT NULL DEFAULT 0,
	DATECREATED datetime NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS JK_SYSLOGIN (
	ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	USERID varchar(50) NOT NULL DEFAULT '',
	LOGINNAME varchar(100) NOT NULL DEFAULT '',
	USERNAME varchar(100) NOT NULL DEFAULT '',
	DEPTNAME varchar(200) NOT NULL DEFAULT '',
	LOGINIP varchar(50) NOT NULL DEFAULT '',
	LOGINTIME datetime NOT NULL,
	KEY ix_syslogin_time (LOGINTIME)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS JK_COUNTCLICK (
	ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	TITLE varchar(500) NOT NULL DEFAULT '',
	URL varchar(500) NOT NULL DEFAULT '',
	CLICKIP varchar(50) NOT NULL DEFAULT '',
	CLICKTIME datetime NOT NULL,
	KEY ix_countclick_time (CLICKTIME)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Accounts of the directory as its own database holds them (DAOWeb_TB_CONNECTOR.GetCentralismUserInfoByAccount).
CREATE TABLE IF NOT EXISTS CENTRALISM_USER (
	UserID int NOT NULL PRIMARY KEY,
	Account varchar(100) NOT NULL,
	Password varchar(100) NOT NULL DEFAULT '',
	UserName varchar(100) NOT NULL DEFAULT '',
	DeptID varchar(50) NOT NULL DEFAULT '',
	UNIQUE KEY ux_centralism_account (Account)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
-- The root section (ID 1, code 1: RootSubjectCode / SubWebSiteCode); new sections are added under it.
INSERT IGNORE INTO TB_SUBJECT (ID, NAME, CODE, PARENTID, DISPLAY_FLAG, CREATE_TIME) VALUES (1, '网站栏目', '1', 0, 1, '2000-01-01');
