-- Tables of the admin site (MariaDB). Each module appends its own; every statement may run again.

-- m04: sub-sites, site templates, sub-site page templates, their sorts and back-ups
CREATE TABLE IF NOT EXISTS TB_SitTemplateExchange (
	ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	Name varchar(200) NULL,
	MainPageHtml varchar(500) NULL,
	ListPageHtml varchar(500) NULL,
	DetailPageHtml varchar(500) NULL,
	AddTime datetime NULL,
	Memo varchar(2000) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS TB_SitExchange (
	ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	Name varchar(200) NULL,
	MainPageHtml varchar(500) NULL,
	ListPageHtml varchar(500) NULL,
	DetailPageHtml varchar(500) NULL,
	Domain varchar(500) NULL,
	DirPath varchar(500) NULL,
	ColumnRootId int NOT NULL DEFAULT 0,
	AddTime datetime NULL,
	AddUserName varchar(100) NULL,
	Memo varchar(2000) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS TB_TemplateSort (
	TemplateSortId int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	Name varchar(200) NULL,
	UpperId int NOT NULL DEFAULT 0,
	Code varchar(100) NULL,
	SEQUENCE decimal(18,2) NOT NULL DEFAULT 0,
	IsPublic int NOT NULL DEFAULT 0,
	CreateTime datetime NULL,
	CreateUserName varchar(100) NULL,
	UpdateTime datetime NULL,
	UpdateUserName varchar(100) NULL,
	KEY ix_templatesort_upper (UpperId)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- the top sort the template trees start from (sort id 1 under 0)
INSERT IGNORE INTO TB_TemplateSort (TemplateSortId, Name, UpperId, Code, SEQUENCE, IsPublic) VALUES (1, '示例网站模板管理', 0, 'root', 0, 1);

CREATE TABLE IF NOT EXISTS TB_SubWebSiteTemplate (
	Templatid int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	TemplatName varchar(200) NULL,
	TemplateSortId int NOT NULL DEFAULT 1,
	TemplatContent longtext NULL,
	SEQUENCE decimal(18,2) NOT NULL DEFAULT 0,
	IsPublic int NOT NULL DEFAULT 0,
	code varchar(100) NULL,
	CreateTime datetime NULL,
	CreateUserName varchar(100) NULL,
	UpdateTime datetime NULL,
	UpdateUserName varchar(100) NULL,
	KEY ix_subwebsitetemplate_sort (TemplateSortId),
	KEY ix_subwebsitetemplate_code (code)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS TB_TemplatewebsiteBackup (
	id int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	tableid int NOT NULL,
	tablename varchar(100) NULL,
	TemplateName varchar(200) NULL,
	contentbackup longtext NULL,
	createname varchar(100) NULL,
	createtime datetime NULL,
	KEY ix_templatebackup_owner (tablename, tableid)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
