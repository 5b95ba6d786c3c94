-- Tables of the admin site (MariaDB). Each module appends its own; every statement may run again.

-- dal: articles, their placement in sections, uploaded files
CREATE TABLE IF NOT EXISTS Web_Content (
	contentID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	TITLE varchar(500) NULL,
	SubTITLE varchar(500) NULL,
	CONTENT longtext NULL,
	URL varchar(500) NULL,
	SOURCE varchar(200) NULL,
	KEYWORDS varchar(500) NULL,
	Memo varchar(2000) NULL,
	StartTIME datetime NULL,
	EndTIME datetime NULL,
	CREATETIME datetime NULL,
	INSERTTIME datetime NULL,
	UpdateTime datetime NULL,
	FOCUS_FLAG int NOT NULL DEFAULT 0,
	SEQUENCE int NOT NULL DEFAULT 0,
	SEQUENCEDate datetime NULL,
	UIWebDate datetime NULL,
	AuthorId varchar(100) NULL,
	AuthorName varchar(100) NULL,
	PublishDeptID int NULL,
	PublishDeptName varchar(200) NULL,
	PublishUserID int NULL,
	FileNo varchar(200) NULL,
	FileName varchar(200) NULL,
	FileType varchar(50) NULL,
	OpenType varchar(50) NULL,
	RecordType varchar(50) NULL,
	SerialNo varchar(100) NULL,
	IndexNo varchar(100) NULL,
	ContentMotif varchar(100) NULL,
	ITB varchar(100) NULL,
	Style varchar(100) NULL,
	NEWSKIND varchar(50) NULL,
	MainTitleColor varchar(20) NULL,
	MainTitleSize int NOT NULL DEFAULT 1,
	SubTitleColor varchar(20) NULL,
	SubTitleSize int NOT NULL DEFAULT 1,
	LinkWithMainTitle int NOT NULL DEFAULT 0,
	extField varchar(100) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS Web_ContentSubject (
	ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	ContentID int NOT NULL,
	SubjectID int NOT NULL,
	Audit_Status int NOT NULL DEFAULT 0,
	AuditContent varchar(2000) NULL,
	Check_Status int NOT NULL DEFAULT 0,
	IsCreateHtml int NOT NULL DEFAULT 0,
	htmlCreateTime datetime NULL,
	KEY ix_cs_content (ContentID),
	KEY ix_cs_subject (SubjectID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS Web_Pubattach (
	pubattachID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	TABLENAME varchar(100) NULL,
	TABLEID int NULL,
	FILENAME varchar(500) NULL,
	CONTENTTYPE varchar(200) NULL,
	CONTENTSIZE int NOT NULL DEFAULT 0,
	UPLOADTIME datetime NULL,
	`BINARY` longblob NULL,
	FILEPATH varchar(500) NULL,
	KEY ix_pubattach_owner (TABLENAME, TABLEID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
