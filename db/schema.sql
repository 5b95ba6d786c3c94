-- Tables of the admin site (MariaDB). Each module appends its own; every statement may run again.

-- M01: menu modules of the platform (ModuleList, Module_Modify, ModuleTree, ModuleSelect).
CREATE TABLE IF NOT EXISTS Web_Module (
	ST_ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	ST_PARENTID int NOT NULL DEFAULT 0,
	ST_NAME varchar(100) NOT NULL DEFAULT '',
	ST_SEQUENCE int NOT NULL DEFAULT 0,
	ST_IMAGE varchar(200) NOT NULL DEFAULT '',
	ST_URL varchar(500) NOT NULL DEFAULT '',
	ST_FASTHELP varchar(2000) NOT NULL DEFAULT '',
	ST_CODE varchar(50) NOT NULL DEFAULT '',
	ST_DESC varchar(500) NOT NULL DEFAULT '',
	KEY IX_Web_Module_Parent (ST_PARENTID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- M01: subjects shown on the front site, by sort (FrontSubject/FrontSubjectList).
CREATE TABLE IF NOT EXISTS Web_FrontInfoSubject (
	id int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	SubjectName varchar(200) NOT NULL DEFAULT '',
	SortID int NOT NULL DEFAULT 0,
	flag int NOT NULL DEFAULT 0,
	Sequence int NOT NULL DEFAULT 0,
	CreateTime datetime NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- M01: reviewers of a section (Subject.aspx): AuditType 0 department reviewers, 1 final approvers. No auto-increment
-- column, so a section's insert and its reviewers' inserts share LAST_INSERT_ID() in one transaction.
CREATE TABLE IF NOT EXISTS TB_SUBJECTACCESS (
	SubjectID int NOT NULL,
	AuditType int NOT NULL,
	Auditer varchar(100) NOT NULL,
	AuditName varchar(200) NOT NULL DEFAULT '',
	Sequence int NOT NULL DEFAULT 0,
	PRIMARY KEY (SubjectID, AuditType, Auditer)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
