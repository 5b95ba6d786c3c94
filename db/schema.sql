-- Tables of the admin site (MariaDB). Each module appends its own; every statement may run again.

-- Acceptance points, the proceedings accepted there and their types.
CREATE TABLE IF NOT EXISTS TB_ACCEPTSSPOT (
	AS_ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	AS_Name varchar(200) NOT NULL DEFAULT '',
	AS_Address varchar(400) NULL,
	AS_Accepdatetime varchar(400) NULL,
	AS_Tel varchar(100) NULL,
	AS_LeadershipName varchar(100) NULL,
	AS_Email varchar(200) NULL,
	AS_Note text NULL,
	AS_DeptID int NOT NULL DEFAULT 0,
	AS_DeptName varchar(200) NULL,
	AS_TypeID int NOT NULL DEFAULT 0,
	AS_TypeName varchar(100) NULL,
	AS_weihuDept varchar(200) NULL,
	AS_weihuName varchar(100) NULL,
	AS_DynamicTitleByContent varchar(400) NULL,
	AS_BrowsCount int NOT NULL DEFAULT 0,
	AS_SEQUENCE decimal(18,2) NOT NULL DEFAULT 0,
	IsPublic int NOT NULL DEFAULT 0,
	CreateUserName varchar(100) NULL,
	CreateTime datetime NULL,
	UpdateUserName varchar(100) NULL,
	UpdateTime datetime NULL,
	KEY ix_as_dept (AS_DeptID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS TB_ACCEPTPROCTYPE (
	AT_ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	AT_TypeName varchar(200) NOT NULL DEFAULT '',
	AT_AS_ID int NOT NULL DEFAULT 0,
	AT_AS_NAME varchar(200) NULL,
	AT_DT_ID int NOT NULL DEFAULT 0,
	AT_DT_NAME varchar(200) NULL,
	AT_SEQUENCE decimal(18,2) NOT NULL DEFAULT 0,
	KEY ix_at_as (AT_AS_ID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS TB_ACCEPTPROC (
	AP_ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	AS_ID int NOT NULL,
	AP_ProcName varchar(400) NOT NULL DEFAULT '',
	AP_ProcNote text NULL,
	AP_Reminded text NULL,
	AP_ProcUrl varchar(400) NULL,
	AP_Type int NOT NULL DEFAULT 0,
	AP_ConnectionProcID int NOT NULL DEFAULT -1,
	AP_ConnectionProcName varchar(400) NULL,
	AP_ConnectionUrl varchar(400) NULL,
	DT_ID varchar(50) NULL,
	IsPublic int NOT NULL DEFAULT 0,
	CreateUserName varchar(100) NULL,
	CreateTime datetime NULL,
	UpdateUserName varchar(100) NULL,
	UpdateTime datetime NULL,
	KEY ix_ap_as (AS_ID),
	KEY ix_ap_type (AP_Type)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Keywords of information items (InfoMrg/KeyAdmin, AddKeyword, EditKeyword, SelectKey).
CREATE TABLE IF NOT EXISTS TB_KEYWORD (
	id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	keyword VARCHAR(200) NOT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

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

-- Sections, letters, contact persons, monitor logs, directory accounts.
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
-- Articles, their placement in sections, uploaded files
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
	AuditDeptName varchar(200) NULL,
	AuditTime datetime NULL,
	CheckDeptName varchar(200) NULL,
	CheckTime datetime NULL,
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

-- Government information list (catalogue entries, models, texts, attachments, gazette issues)
CREATE TABLE IF NOT EXISTS TB_TITLE (
	TI_ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	TI_UPPERID int NOT NULL DEFAULT 0,
	TM_ID int NULL,
	TI_NAME varchar(500) NULL,
	TI_CODE varchar(100) NULL,
	TI_CONTENT longtext NULL,
	TI_KEY varchar(500) NULL,
	TI_KEYWORDRELATION varchar(50) NULL,
	TI_KIND varchar(50) NULL,
	TI_NEEDAUDIT varchar(10) NULL,
	TI_OWNERDTID int NULL,
	TI_PUBLISHDEPT varchar(200) NULL,
	TI_PUBLISHTIME varchar(50) NULL,
	TI_CREATETIME datetime NULL,
	TI_SEQUENCE int NOT NULL DEFAULT 0,
	TI_URL varchar(500) NULL,
	TI_DELETEFLAG varchar(10) NULL,
	TI_DESC varchar(2000) NULL,
	TI_EXTENDMEMO1 varchar(2000) NULL,
	TI_EXTENDVALUE1 varchar(200) NULL,
	TI_BROWSENUM int NOT NULL DEFAULT 0,
	KEY ix_title_upper (TI_UPPERID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS TB_TITLEMODEL (
	TM_ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	TM_UPPERID int NOT NULL DEFAULT 0,
	TM_NAME varchar(200) NULL,
	TM_CODE varchar(100) NULL,
	TM_SEQUENCE int NOT NULL DEFAULT 0,
	TM_DELETEFLAG varchar(10) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS TB_INFO (
	IN_ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	TI_ID int NULL,
	TM_ID int NULL,
	IN_TITLE varchar(500) NULL,
	IN_CONTENT longtext NULL,
	IN_KEY varchar(500) NULL,
	IN_KEYWORDRELATION varchar(50) NULL,
	IN_SHOWTIME varchar(50) NULL,
	IN_SOURCE varchar(200) NULL,
	IN_INPUTTIME datetime NULL,
	IN_PUBLISHTIME datetime NULL,
	IN_PUBLISHDTID int NULL,
	IN_SEQUENCE int NOT NULL DEFAULT 0,
	IN_BROWSENUM int NOT NULL DEFAULT 0,
	IN_DELETEFLAG varchar(10) NULL,
	KEY ix_info_title (TI_ID, TM_ID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS TB_INFOATTACH (
	IA_ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	IN_ID int NOT NULL,
	IA_NAME varchar(500) NULL,
	IA_FILENAME varchar(500) NULL,
	IA_PATH varchar(500) NULL,
	IA_CONTENT longblob NULL,
	KEY ix_infoattach_info (IN_ID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS TB_INFOCOMMUNUIQUE (
	IC_ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	IC_YEAR varchar(10) NULL,
	IC_PERIOD varchar(10) NULL,
	IC_SEQUENCE int NOT NULL DEFAULT 0,
	IC_COUNT int NOT NULL DEFAULT 0,
	IC_FILENAME varchar(500) NULL,
	IC_NAME varchar(500) NULL,
	IC_ATTACH longblob NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS TB_INFOCONNECT (
	ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	IN_ID int NOT NULL,
	IC_ID int NOT NULL,
	KEY ix_infoconnect_ic (IC_ID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Administrative proceedings and their files
CREATE TABLE IF NOT EXISTS TB_PROCEEDING (
	PR_ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	PR_NAME varchar(500) NULL,
	PR_TIME varchar(200) NULL,
	PR_TIMELIMIT decimal(10,0) NOT NULL DEFAULT 0,
	UK_ID varchar(50) NULL,
	SW_ID varchar(50) NULL,
	DT_ID decimal(18,0) NULL,
	DT_NAME varchar(200) NULL,
	DT_IDEXT decimal(18,0) NULL,
	PR_LANGUAGE varchar(50) NULL,
	PR_JQGZ varchar(10) NULL,
	PR_PROKIND varchar(100) NULL,
	PR_ISACCEPT varchar(10) NULL,
	PR_ISSCHEDULE varchar(10) NULL,
	PR_URL varchar(500) NULL,
	PR_APID varchar(50) NULL,
	PR_WORKONLINE_URL varchar(500) NULL,
	PR_STATESEARCH_URL varchar(500) NULL,
	PR_BROWSENUM decimal(18,0) NOT NULL DEFAULT 0,
	PR_ISPUBLIC decimal(1,0) NOT NULL DEFAULT 0,
	PR_SEQUENCE decimal(10,0) NOT NULL DEFAULT 0,
	DT_CONTENT longtext NULL,
	PR_SUMMARIZE longtext NULL,
	PR_NOTICE longtext NULL,
	KEY ix_proceeding_dt (DT_ID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS TB_PROCEEDINGATTACH (
	PA_ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	PR_ID int NOT NULL,
	PA_NAME varchar(500) NULL,
	PA_FILENAME varchar(500) NULL,
	PA_PATH varchar(10) NULL,
	PA_CONTENTTYPE varchar(200) NULL,
	PA_CONTENTSIZE int NOT NULL DEFAULT 0,
	PA_UPLOADTIME datetime NULL,
	PA_CONTENT longblob NULL,
	KEY ix_procattach_pr (PR_ID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Mailboxes, their categories and the letters written to them
CREATE TABLE IF NOT EXISTS Web_PubTypeDict (
	id int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	name varchar(200) NULL,
	code varchar(100) NULL,
	upperId int NOT NULL DEFAULT 0,
	sequence int NOT NULL DEFAULT 0
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS Web_Mailbox (
	id int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	MailSortId int NULL,
	MailUser varchar(100) NULL,
	MailUserId int NULL,
	Dept varchar(200) NULL,
	DeptId int NULL,
	Position varchar(200) NULL,
	Job varchar(2000) NULL,
	Memo varchar(4000) NULL,
	Sequence int NOT NULL DEFAULT 999,
	IsValid int NOT NULL DEFAULT 1,
	CreateTime datetime NULL,
	commonWork varchar(100) NULL,
	deal_time varchar(100) NULL,
	KEY ix_mailbox_sort (MailSortId)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS Web_Mail (
	id int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	mailboxId int NULL,
	name varchar(100) NULL,
	email varchar(200) NULL,
	phone varchar(100) NULL,
	address varchar(500) NULL,
	postCode varchar(20) NULL,
	title varchar(500) NULL,
	content longtext NULL,
	createTime datetime NULL,
	KEY ix_mail_box (mailboxId)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Advertisements, their positions, forms and types
CREATE TABLE IF NOT EXISTS TB_ADVFORM (
	AF_ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	AF_NAME varchar(100) NULL,
	AF_CODE varchar(50) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

INSERT IGNORE INTO TB_ADVFORM (AF_ID, AF_NAME, AF_CODE) VALUES (1, '固定', 'fixed'), (2, '弹出', 'pop'), (3, '漂浮', 'float');

CREATE TABLE IF NOT EXISTS TB_ADVTYPE (
	AT_ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	AT_NAME varchar(100) NULL,
	AT_CODE varchar(50) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS TB_ADVPOSITION (
	AP_ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	AP_NAME varchar(200) NULL,
	AP_CODE varchar(100) NULL,
	AP_HEIGHT int NULL,
	AP_WIDTH int NULL,
	AP_MEMO varchar(2000) NULL,
	AP_DISPLAY varchar(10) NULL,
	AP_FORM int NULL,
	AP_TYPE int NULL,
	AP_FILENAME varchar(500) NULL,
	AP_FILEPATH varchar(500) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS TB_ADVINFO (
	AI_ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	AI_NAME varchar(200) NULL,
	AI_TYPE int NULL,
	AI_POSITION int NULL,
	AI_START_TIME datetime NULL,
	AI_END_TIME datetime NULL,
	AI_MEMO varchar(2000) NULL,
	AI_SCRIPT longtext NULL,
	AI_ISLINK varchar(10) NULL,
	AI_URLLINK varchar(500) NULL,
	AI_PRI int NOT NULL DEFAULT 0,
	AI_ISOK tinyint(1) NOT NULL DEFAULT 0,
	AI_FILENAME varchar(500) NULL,
	AI_FILEPATH varchar(500) NULL,
	AI_DATE datetime NULL,
	KEY ix_advinfo_position (AI_POSITION)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Bus lines, registered users, kinds of applicants
CREATE TABLE IF NOT EXISTS Web_BusLine (
	ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	Company varchar(200) NULL,
	Line varchar(100) NULL,
	LineRoute varchar(4000) NULL,
	StartPos varchar(200) NULL,
	StartPosTime varchar(100) NULL,
	EndPos varchar(200) NULL,
	EndPosTime varchar(100) NULL,
	BusySpan varchar(100) NULL,
	FreeSpan varchar(100) NULL,
	LineSpan varchar(100) NULL,
	CarNum varchar(100) NULL,
	OrdPrice varchar(100) NULL,
	AirPrice varchar(100) NULL,
	AddTime datetime NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS TB_USER (
	US_ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	US_UID varchar(100) NULL,
	US_NICKNAME varchar(100) NULL,
	US_PWD varchar(200) NULL,
	US_NAME varchar(100) NULL,
	US_SEX varchar(10) NULL,
	US_EMAIL varchar(200) NULL,
	US_TEL varchar(100) NULL,
	US_ZIP varchar(20) NULL,
	US_CELLPHONENUMBER varchar(50) NULL,
	US_ADDRESS varchar(500) NULL,
	US_QUESTION varchar(500) NULL,
	US_ANSWER varchar(500) NULL,
	US_ISMOBILE varchar(10) NULL,
	US_ISOK decimal(1,0) NOT NULL DEFAULT 0,
	US_REGTIME datetime NULL,
	US_CORPORATIONNAME varchar(200) NULL,
	US_CORPORATIONIDCARD varchar(50) NULL,
	US_ENTERPRISECODE varchar(100) NULL,
	US_ADGUID varchar(100) NULL,
	UK_ID varchar(50) NULL,
	KEY ix_user_nickname (US_NICKNAME)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS TB_USERKIND (
	UK_ID varchar(50) NOT NULL PRIMARY KEY,
	UK_NAME varchar(200) NULL,
	UK_UPPERID varchar(50) NOT NULL DEFAULT '0'
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

INSERT IGNORE INTO TB_USERKIND (UK_ID, UK_NAME, UK_UPPERID) VALUES
	('o1', '个人', '0'), ('o2', '企业', '0'),
	('o101', '本区居民', 'o1'), ('o102', '外来人员', 'o1'),
	('o201', '内资企业', 'o2'), ('o202', '外资企业', 'o2');

-- Green channel applications, their files, messages, pictures of acceptance points
CREATE TABLE IF NOT EXISTS TB_WORK (
	WO_ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	PR_ID int NULL,
	US_ID varchar(50) NULL,
	WO_ID_M int NULL,
	WO_PROJECTNAME varchar(500) NULL,
	WO_APPLYPEOPLE varchar(100) NULL,
	WO_CONTACTPEOPLE varchar(100) NULL,
	WO_ADDRESS varchar(500) NULL,
	WO_POSTCODE varchar(20) NULL,
	WO_TEL varchar(100) NULL,
	WO_IDCARD varchar(50) NULL,
	WO_APPERTAIN varchar(4000) NULL,
	WO_APPLYTIME datetime NULL,
	WO_STATUS varchar(10) NOT NULL DEFAULT '0',
	WO_ISFINISH varchar(10) NOT NULL DEFAULT '0',
	WO_ISSEE varchar(10) NOT NULL DEFAULT '0',
	WO_SEETIME varchar(50) NULL,
	WO_SIGNEDTIME datetime NULL,
	WO_FINISHTIME datetime NULL,
	WO_OPINION varchar(4000) NULL,
	WO_ISOVERTIME varchar(10) NOT NULL DEFAULT '0',
	WO_SPAREHOUR int NOT NULL DEFAULT 0,
	KEY ix_work_pr (PR_ID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS TB_WORKATTACH (
	WA_ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	WO_ID int NOT NULL,
	WA_NAME varchar(500) NULL,
	WA_FILENAME varchar(500) NULL,
	WA_CONTENTTYPE varchar(200) NULL,
	WA_CONTENTSIZE int NOT NULL DEFAULT 0,
	WA_UPLOADTIME datetime NULL,
	WA_CONTENT longblob NULL,
	KEY ix_workattach_wo (WO_ID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS TB_MESSAGE (
	MA_ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	MA_TITLE varchar(500) NULL,
	MA_CONTENT longtext NULL,
	MA_SENDERID varchar(50) NULL,
	MA_SENDERNAME varchar(100) NULL,
	MA_SENDERDESC varchar(500) NULL,
	MA_SENDTIME datetime NULL,
	MA_RECEIVERID varchar(50) NULL,
	MA_RECEIVERNAME varchar(100) NULL,
	MA_RECEIVETIME datetime NULL,
	MA_TYPE varchar(10) NULL,
	MA_ISNEW varchar(10) NULL,
	MA_PRIMARYID varchar(50) NULL,
	MA_TABLE varchar(100) NULL,
	KEY ix_message_primary (MA_PRIMARYID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS TB_ACCEPTSSPOTATTCH (
	AA_ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	AA_AS_ID int NOT NULL,
	AA_FILENAME varchar(500) NULL,
	AA_ImageContentType varchar(200) NULL,
	AA_CONTENTSIZE int NOT NULL DEFAULT 0,
	AA_UPLOADTIME datetime NULL,
	AA_ImageContent longblob NULL,
	KEY ix_asattach_as (AA_AS_ID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Mailbox officials, code lists, greening office applications
CREATE TABLE IF NOT EXISTS TB_WARDEN (
	WD_ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	MailBox_CPID int NOT NULL,
	Subject_ID int NOT NULL,
	KEY ix_warden_cp (MailBox_CPID),
	KEY ix_warden_subject (Subject_ID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS tb_Code (
	id int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	name varchar(200) NULL,
	code varchar(100) NULL,
	listcode varchar(100) NULL,
	parentid int NOT NULL DEFAULT 0,
	sequence int NOT NULL DEFAULT 0,
	type varchar(20) NULL,
	KEY ix_code_parent (parentid)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

INSERT IGNORE INTO tb_Code (id, name, code, listcode, parentid, sequence, type) VALUES (1, '发文机关', 'fwjgbm', 'fwjgbm', 0, 0, '');
-- The issuing bodies that the 所属机构 picker (infoMap.aspx) lists: departments of the directory stand-in.
INSERT IGNORE INTO tb_Code (id, name, code, listcode, parentid, sequence, type) VALUES
	(11, '区府办', 'fwjgbm191', 'fwjgbm191', 1, 1, ''),
	(12, '区纪委', 'fwjgbm125', 'fwjgbm125', 1, 2, ''),
	(13, '区教育局', 'fwjgbm131', 'fwjgbm131', 1, 3, ''),
	(14, '区民政局', 'fwjgbm132', 'fwjgbm132', 1, 4, '');

CREATE TABLE IF NOT EXISTS LHJ_VirescenceEaa (
	VE_ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	NetAcceptId varchar(100) NULL,
	Title varchar(500) NULL,
	ProjName varchar(500) NULL,
	Unit varchar(200) NULL,
	LinkMan varchar(100) NULL,
	Tel varchar(100) NULL,
	Address varchar(500) NULL,
	Proceeding varchar(500) NULL,
	ProceedingAddress varchar(500) NULL,
	Excuse varchar(4000) NULL,
	FiatNumber varchar(100) NULL,
	AcceptMan varchar(100) NULL,
	AcceptTime datetime NULL,
	AcceptDate datetime NULL,
	RestoreContent varchar(4000) NULL,
	BusinessFlag varchar(100) NULL,
	KEY ix_lhj_net (NetAcceptId)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Content themes (ZT) and styles (WT) that admin/InfoMrg/ZTList.aspx offers for an information item.
INSERT IGNORE INTO tb_Code (id, name, code, listcode, parentid, sequence, type) VALUES
	(201, '综合政务', 'ZT01', 'ZT01', 0, 1, 'ZT'),
	(202, '国民经济管理', 'ZT02', 'ZT02', 0, 2, 'ZT'),
	(203, '城乡建设、环境保护', 'ZT03', 'ZT03', 0, 3, 'ZT'),
	(204, '教育', 'ZT04', 'ZT04', 0, 4, 'ZT'),
	(211, '通知', 'WT01', 'WT01', 0, 1, 'WT'),
	(212, '公告', 'WT02', 'WT02', 0, 2, 'WT'),
	(213, '报告', 'WT03', 'WT03', 0, 3, 'WT'),
	(214, '规章', 'WT04', 'WT04', 0, 4, 'WT');
-- common: every article page the static page builders wrote (Main, Egov, SubWebSite), so deleting an article removes its pages
CREATE TABLE IF NOT EXISTS Web_StaticHtmlFile (
	ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	ContentID int NOT NULL,
	SubjectID int NOT NULL,
	Kind varchar(20) NOT NULL,
	FilePath varchar(400) NOT NULL,
	CreateTime datetime NULL,
	UNIQUE KEY ux_statichtml_path (FilePath),
	KEY ix_statichtml_content (ContentID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- The catalogue entries and models the pages name by fixed id or code
-- (public service list = entry 1, planning list = entry 4, notice list = entry 5 with 68 under it, gazette chooser = entry 6; models 1 planning,
-- 2 notice, 3 public service, 4 gazette, 23 government document; sub-models found by code with GetTMID)
INSERT IGNORE INTO TB_TITLEMODEL (TM_ID, TM_UPPERID, TM_NAME, TM_CODE, TM_SEQUENCE, TM_DELETEFLAG) VALUES
	(1, 0, '规划类', 'guihualei', 1, '1'), (2, 0, '公告类', 'gonggaolei', 2, '1'), (3, 0, '公众服务类', 'gongzhongfuwu', 3, '1'),
	(4, 0, '公报类', 'gongbao', 4, '1'), (23, 0, '政府文件类', 'xuhuizhengfuwenjian', 23, '1'),
	(101, 1, '规划附件', 'guihuafujian', 1, '1'), (102, 1, '规划链接', 'guihualianjie', 2, '1'), (103, 1, '规划图片', 'guihuatupian', 3, '1'),
	(104, 1, '规划正文', 'guihuazhengwen', 4, '1'), (105, 1, '进展与完成', 'jinzhanyuwancheng', 5, '1'),
	(111, 2, '附件', 'fujian', 1, '1'), (112, 2, '链接', 'lianjie', 2, '1'), (113, 2, '图片', 'tupian', 3, '1'), (114, 2, '正文', 'zhengwen', 4, '1'),
	(121, 3, '服务附件', 'fuwufujian', 1, '1'), (122, 3, '实施情况', 'shishiqingkuang', 2, '1');

INSERT IGNORE INTO TB_TITLE (TI_ID, TI_UPPERID, TM_ID, TI_NAME, TI_CODE, TI_SEQUENCE, TI_DELETEFLAG, TI_CREATETIME) VALUES
	(1, 0, 3, '公众服务事项', 'gongzhongfuwu', 1, '1', '2000-01-01'), (4, 0, 1, '规划', 'guihualei', 4, '1', '2000-01-01'),
	(5, 0, 2, '公告', 'gonggaolei', 5, '1', '2000-01-01'), (6, 0, 4, '政府公报', 'zhengfugongbao', 6, '1', '2000-01-01'),
	(68, 5, 2, '受理预批', 'shouliyupi', 68, '1', '2000-01-01');

-- Menu modules of the platform (ModuleList, Module_Modify, ModuleTree, ModuleSelect).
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

-- Subjects shown on the front site, by sort (FrontSubject/FrontSubjectList).
CREATE TABLE IF NOT EXISTS Web_FrontInfoSubject (
	id int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	SubjectName varchar(200) NOT NULL DEFAULT '',
	SortID int NOT NULL DEFAULT 0,
	flag int NOT NULL DEFAULT 0,
	Sequence int NOT NULL DEFAULT 0,
	CreateTime datetime NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Reviewers of a section (Subject.aspx): AuditType 0 department reviewers, 1 final approvers. No auto-increment
-- column, so a section's insert and its reviewers' inserts share LAST_INSERT_ID() in one transaction.
CREATE TABLE IF NOT EXISTS TB_SUBJECTACCESS (
	SubjectID int NOT NULL,
	AuditType int NOT NULL,
	Auditer varchar(100) NOT NULL,
	AuditName varchar(200) NOT NULL DEFAULT '',
	Sequence int NOT NULL DEFAULT 0,
	PRIMARY KEY (SubjectID, AuditType, Auditer)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
-- The root of the module tree (ModuleTree/ModuleSelect show it as id 1): editing a first-level module reads its parent's name from this row.
INSERT IGNORE INTO Web_Module (ST_ID, ST_PARENTID, ST_NAME) VALUES (1, 0, '网上信息平台');
-- m10: extra fields of government documents (document number, sub-title), one row per TB_INFO row
CREATE TABLE IF NOT EXISTS TB_INFOEXTEND (
	IE_ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	IN_ID int NOT NULL,
	IE_VALUE varchar(200) NULL,
	IE_SUBTITLE varchar(500) NULL,
	KEY ix_infoextend_info (IN_ID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- m10: the catalogue entries the document pages name by id (the document chooser opens at 1242 政府文件; departments
-- file under 1245 各委办局文件) and one column under the gazette entry 6 that the gazette article chooser opens at
INSERT IGNORE INTO TB_TITLE (TI_ID, TI_UPPERID, TM_ID, TI_NAME, TI_CODE, TI_SEQUENCE, TI_DELETEFLAG, TI_CREATETIME) VALUES
	(1242, 0, 23, '政府文件', 'xuhuizhengfuwenjian', 1242, '1', '2000-01-01'), (1245, 1242, 23, '各委办局文件', 'geweibanjuwenjian', 1245, '1', '2000-01-01'),
	(601, 6, 4, '公报文章', 'gongbaowenzhang', 1, '1', '2000-01-01');
-- Link XML runs (one row per day whose XML was written; IX_RESULT '0' written, '1' failed)
CREATE TABLE IF NOT EXISTS TB_INFOXML (
	IX_ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	IX_DATE varchar(20) NOT NULL,
	IX_RESULT varchar(10) NOT NULL DEFAULT '0',
	IX_CREATETIME datetime NULL,
	UNIQUE KEY ux_infoxml_date (IX_DATE)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
-- m07: the root of the mailbox category tree (the trees and lists start at category 1; code 1 is reserved for it)
INSERT IGNORE INTO Web_PubTypeDict (id, name, code, upperId, sequence) VALUES (1, '信箱管理', '1', 0, 0);

-- Greening register of persons, on-line information requests, district mailbox letters, company directory with products
CREATE TABLE IF NOT EXISTS LHJ_RJRY (
	ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	Name varchar(100) NULL,
	BronDate datetime NULL,
	Sex varchar(10) NULL,
	Tel varchar(100) NULL,
	Email varchar(200) NULL,
	Address varchar(200) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS Web_NetSupply (
	id int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	type varchar(10) NULL,
	user_Name varchar(100) NULL,
	user_Company varchar(200) NULL,
	user_CardName varchar(100) NULL,
	user_CardID varchar(100) NULL,
	user_Tel varchar(100) NULL,
	user_PostCode varchar(20) NULL,
	user_mail varchar(200) NULL,
	user_Fax varchar(100) NULL,
	user_Address varchar(500) NULL,
	company_CompanyName varchar(200) NULL,
	company_OrgCode varchar(100) NULL,
	company_LicenseInfo varchar(200) NULL,
	company_LegalRepresentative varchar(100) NULL,
	company_Name varchar(100) NULL,
	company_Tel varchar(100) NULL,
	company_mail varchar(200) NULL,
	company_fax varchar(100) NULL,
	company_Address varchar(500) NULL,
	ApplicationTime varchar(50) NULL,
	ApplicationSigned varchar(100) NULL,
	InfoDescription varchar(4000) NULL,
	InfoName varchar(500) NULL,
	InfoUses varchar(2000) NULL,
	Obtain varchar(200) NULL,
	Fee_waiver varchar(10) NOT NULL DEFAULT '0',
	SupplyType varchar(100) NULL,
	reciveInfoType varchar(100) NULL,
	isLook varchar(10) NOT NULL DEFAULT '0',
	CreateTime datetime NOT NULL DEFAULT CURRENT_TIMESTAMP
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS TB_QZZTC (
	qt_id int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	wd_id varchar(10) NULL,
	qt_name varchar(100) NULL,
	qt_dept varchar(200) NULL,
	qt_address varchar(500) NULL,
	qt_phone varchar(100) NULL,
	qt_email varchar(200) NULL,
	qt_subject varchar(500) NULL,
	qt_content text NULL,
	qt_createtime datetime NOT NULL DEFAULT CURRENT_TIMESTAMP,
	qt_status varchar(10) NOT NULL DEFAULT '0',
	KEY ix_qzztc_wd (wd_id, qt_createtime)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS companyInfo (
	id int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	account varchar(100) NULL,
	pwd varchar(100) NULL,
	property varchar(100) NULL,
	companyName varchar(200) NULL,
	EnglishName varchar(200) NULL,
	regTime datetime NULL,
	regSheng varchar(50) NULL,
	regAddress varchar(500) NULL,
	regMoney varchar(100) NULL,
	bossName varchar(100) NULL,
	principal varchar(100) NULL,
	employeeNum int NOT NULL DEFAULT 0,
	tecNum int NOT NULL DEFAULT 0,
	address varchar(500) NULL,
	postcode varchar(20) NULL,
	tel varchar(100) NULL,
	fax varchar(100) NULL,
	companyUrl varchar(500) NULL,
	iso varchar(10) NULL,
	gaoxin varchar(10) NULL,
	other varchar(2000) NULL,
	`desc` text NULL,
	linkMan varchar(100) NULL,
	linkTel varchar(100) NULL,
	email varchar(200) NULL,
	sequence int NOT NULL DEFAULT 0,
	isOK varchar(10) NULL,
	isMarket varchar(10) NULL,
	product varchar(2000) NULL,
	project varchar(2000) NULL,
	brand varchar(500) NULL,
	client varchar(2000) NULL,
	IsOEM varchar(10) NULL,
	FRCode varchar(100) NULL,
	isAudit varchar(10) NOT NULL DEFAULT '0'
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS productInfo (
	id int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	companyID int NOT NULL,
	productName varchar(200) NULL,
	model varchar(200) NULL,
	type varchar(100) NULL,
	typecode varchar(100) NULL,
	`desc` text NULL,
	Brand varchar(200) NULL,
	Price varchar(100) NULL,
	Address varchar(500) NULL,
	isAudit varchar(10) NOT NULL DEFAULT '0',
	isCheck varchar(10) NOT NULL DEFAULT '0',
	Seq int NOT NULL DEFAULT 0,
	KEY ix_product_company (companyID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Product types offered by CompanyInfoManager/productInfo.aspx (tb_Code rows of type CP)
INSERT IGNORE INTO tb_Code (id, name, code, listcode, parentid, sequence, type) VALUES
	(1601, '电子产品', 'CP01', 'CP01', 0, 1, 'CP'),
	(1602, '机械设备', 'CP02', 'CP02', 0, 2, 'CP'),
	(1603, '纺织服装', 'CP03', 'CP03', 0, 3, 'CP'),
	(1604, '食品饮料', 'CP04', 'CP04', 0, 4, 'CP'),
	(1605, '其他', 'CP05', 'CP05', 0, 5, 'CP');
-- Sorts of proceedings, common works, links, extensions and laws of proceedings
CREATE TABLE IF NOT EXISTS TB_SORTWORK (
	SW_ID INT AUTO_INCREMENT PRIMARY KEY,
	SW_NAME VARCHAR(200) NOT NULL,
	SW_SEQUENCE DECIMAL(10,0) NOT NULL DEFAULT 0
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS TB_COMMONWORK (
	CW_ID INT AUTO_INCREMENT PRIMARY KEY,
	CW_NAME VARCHAR(200) NOT NULL,
	CW_SEQUENCE DECIMAL(10,0) NOT NULL DEFAULT 0,
	UK_ID VARCHAR(50),
	CW_FLAG INT NOT NULL DEFAULT 0
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS TB_COMMONPROCEED (
	CP_ID INT AUTO_INCREMENT PRIMARY KEY,
	PR_ID INT NOT NULL,
	CW_ID INT NOT NULL,
	KEY IX_COMMONPROCEED_PR (PR_ID),
	KEY IX_COMMONPROCEED_CW (CW_ID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS TB_PROCEEDINGEX (
	PE_ID INT AUTO_INCREMENT PRIMARY KEY,
	PR_ID INT NOT NULL,
	PE_DEPT VARCHAR(200),
	PE_TEL VARCHAR(100),
	PE_ISINVESTOR DECIMAL(1,0) NOT NULL DEFAULT 0,
	PE_ISTRAVEL DECIMAL(1,0) NOT NULL DEFAULT 0,
	PE_ISCOMMON DECIMAL(1,0) NOT NULL DEFAULT 0,
	KEY IX_PROCEEDINGEX_PR (PR_ID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS TB_PROCEEDLAW (
	PL_ID INT AUTO_INCREMENT PRIMARY KEY,
	PR_ID INT NOT NULL,
	PR_NAME VARCHAR(500),
	CONTENTID DECIMAL(18,0) NOT NULL,
	KEY IX_PROCEEDLAW_PR (PR_ID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- m13: advertisement types (the ad pages need them to add an ad; type 1 takes a .swf file), logos, front-page pictures
INSERT IGNORE INTO TB_ADVTYPE (AT_ID, AT_NAME, AT_CODE) VALUES (1, '动态flash', 'flash'), (2, '静态图片', 'pic');

CREATE TABLE IF NOT EXISTS TB_Ad (
	ad_Id int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	ad_Name varchar(200) NULL,
	ad_Path varchar(500) NULL,
	ad_Seq int NOT NULL DEFAULT 0,
	ad_Ispublic int NOT NULL DEFAULT 0
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS TB_PictureInfo (
	pic_id int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	pic_type varchar(10) NULL,
	pic_url varchar(500) NULL,
	pic_path varchar(500) NULL,
	createTime datetime NULL,
	modifyTime datetime NULL,
	sequence int NOT NULL DEFAULT 0,
	pic_ispublic varchar(10) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Applications for disclosure of government information (filed on the public site; listed and read in infoopen/)
CREATE TABLE IF NOT EXISTS PublicApply (
	id int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	IsPerson int NOT NULL DEFAULT 1,
	ci_name varchar(100) NULL,
	ci_unit varchar(200) NULL,
	ci_card varchar(50) NULL,
	ci_cardid varchar(50) NULL,
	ci_address varchar(300) NULL,
	ci_postalcode varchar(20) NULL,
	ci_phone varchar(50) NULL,
	ci_fax varchar(50) NULL,
	ci_email varchar(100) NULL,
	co_name varchar(200) NULL,
	co_code varchar(50) NULL,
	CO_ArtificialPerson varchar(100) NULL,
	CO_LinkManName varchar(100) NULL,
	CO_LinkPhone varchar(50) NULL,
	CO_LinkAddr varchar(300) NULL,
	CO_Fax varchar(50) NULL,
	CO_Email varchar(100) NULL,
	ContentDepict text NULL,
	Purpose text NULL,
	OfferMode varchar(200) NULL,
	GetInfoMode varchar(200) NULL,
	CreateTime datetime NOT NULL,
	KEY ix_publicapply_time (CreateTime)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- m19: IP ranges of departments, job positions and résumés, members, short messages, subscriptions
CREATE TABLE IF NOT EXISTS Web_IpLimit (
	ip_id int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	dept_id int NOT NULL DEFAULT 0,
	dept_name varchar(200) NULL,
	s_id varchar(50) NULL,
	e_id varchar(50) NULL,
	s_id_s bigint unsigned NOT NULL DEFAULT 0,
	e_id_e bigint unsigned NOT NULL DEFAULT 0,
	islimit int NOT NULL DEFAULT 0,
	KEY ix_iplimit_dept (dept_id)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS Web_PositionInfo (
	ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	CompanyName varchar(200) NULL,
	PositionName varchar(200) NULL,
	PersonCount int NOT NULL DEFAULT 0,
	Age varchar(50) NULL,
	Education varchar(50) NULL,
	Domicile varchar(100) NULL,
	ForeignLanguage varchar(50) NULL,
	CurrentAddress varchar(200) NULL,
	Sex varchar(10) NULL,
	JobType varchar(50) NULL,
	Marriage varchar(50) NULL,
	MonthlySalary varchar(50) NULL,
	ReleaseDate datetime NULL,
	CloseDate datetime NULL,
	Linkman varchar(100) NULL,
	LinkPhone varchar(100) NULL,
	Email varchar(200) NULL,
	WorkTime varchar(200) NULL,
	Demand text NULL,
	CompanyInfo text NULL,
	isAudit varchar(10) NOT NULL DEFAULT '0',
	KEY ix_position_audit (isAudit)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS Web_User_Resume (
	id int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	US_ID int NULL,
	RealName varchar(100) NULL,
	Nationality varchar(100) NULL,
	Age varchar(20) NULL,
	Nation varchar(50) NULL,
	Domicile varchar(100) NULL,
	Height varchar(20) NULL,
	Telephone varchar(100) NULL,
	Email varchar(200) NULL,
	Address varchar(300) NULL,
	TalentType varchar(50) NULL,
	JobType varchar(50) NULL,
	ApplyPosition varchar(200) NULL,
	WorkingLife varchar(50) NULL,
	PositionName varchar(200) NULL,
	HopeWorkAddress varchar(200) NULL,
	ArrivedDate varchar(50) NULL,
	MonthlySalary varchar(50) NULL,
	SchoolName varchar(200) NULL,
	Education varchar(50) NULL,
	GraduateDate varchar(50) NULL,
	ProfessionalCategoryID varchar(200) NULL,
	ProfessionalName varchar(200) NULL,
	ForeignLanguage varchar(50) NULL,
	LanguageLevel varchar(50) NULL,
	WorkAbility text NULL,
	DetailIntro text NULL,
	CheckStatus int NOT NULL DEFAULT 0,
	CreateTime datetime NULL,
	KEY ix_resume_status (CheckStatus)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS Web_User_WorkExperience (
	id int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	ResumeID int NOT NULL,
	WorkTime varchar(100) NULL,
	CompanyName varchar(200) NULL,
	PositionName varchar(200) NULL,
	LeaveReason varchar(500) NULL,
	KEY ix_workexp_resume (ResumeID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS Web_User_EducateExperience (
	id int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	ResumeID int NOT NULL,
	EducateTime varchar(100) NULL,
	SchoolName varchar(200) NULL,
	ProfessionName varchar(200) NULL,
	Certificate varchar(200) NULL,
	KEY ix_eduexp_resume (ResumeID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS Web_DataDictionary (
	id int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	DataType varchar(50) NULL,
	DataContent varchar(200) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS Web_UserInfo (
	id int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	name varchar(100) NOT NULL DEFAULT '',
	pwd varchar(100) NULL,
	Email varchar(200) NULL,
	RegTime datetime NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS TB_MsgSend (
	Msg_ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	Msg_Phone varchar(50) NULL,
	Msg_Content varchar(1000) NULL,
	Msg_SendTime datetime NULL,
	Msg_Flag varchar(10) NOT NULL DEFAULT '0',
	Msg_CreateTime datetime NULL,
	KEY ix_msgsend_flag (Msg_Flag)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS TB_Subscribe (
	id int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	TableName varchar(50) NOT NULL DEFAULT '',
	TableID int NULL,
	UserName varchar(100) NULL,
	Phone varchar(50) NULL,
	CreateTime datetime NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS Web_Subscibe (
	id int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	US_ID int NOT NULL,
	SubjectID int NOT NULL,
	type int NOT NULL DEFAULT 1,
	CreateTime datetime NULL,
	KEY ix_subscibe_user (US_ID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS Web_SubscibeLog (
	id int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	US_ID int NOT NULL,
	contentID int NOT NULL,
	SubjectID int NULL,
	SendTo varchar(200) NULL,
	SendTime datetime NULL,
	SendType varchar(10) NOT NULL DEFAULT '1',
	IsToSend int NOT NULL DEFAULT 0,
	KEY ix_subscibelog_user (US_ID, contentID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
-- m09: interaction records of the TELLAREX form (DAO_TELLAREX_CONNWORK)
CREATE TABLE IF NOT EXISTS TELLAREX_CONNWORK (
	lhco_ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	lhco_Name varchar(100) NOT NULL DEFAULT '',
	lhco_Tel varchar(100) NOT NULL DEFAULT '',
	lhco_Address varchar(500) NOT NULL DEFAULT '',
	lhco_Email varchar(200) NOT NULL DEFAULT '',
	lhco_Title varchar(500) NOT NULL DEFAULT '',
	lhco_Content text NULL,
	lhco_CreateTime datetime NOT NULL DEFAULT CURRENT_TIMESTAMP
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- m17: the portal's sign-in and registration logs (written by the portal, listed by monitor/), daily clicks per site (tj_web)
CREATE TABLE IF NOT EXISTS JK_USERLOGIN (
	ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	USERID varchar(50) NOT NULL DEFAULT '',
	LOGINNAME varchar(100) NOT NULL DEFAULT '',
	USERNAME varchar(100) NOT NULL DEFAULT '',
	UK_ID varchar(50) NOT NULL DEFAULT '',
	LOGINIP varchar(50) NOT NULL DEFAULT '',
	LOGINTIME datetime NOT NULL,
	KEY ix_userlogin_time (LOGINTIME)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS JK_USERREGISTER (
	ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	USERID varchar(50) NOT NULL DEFAULT '',
	LOGINNAME varchar(100) NOT NULL DEFAULT '',
	USERNAME varchar(100) NOT NULL DEFAULT '',
	UK_ID varchar(50) NOT NULL DEFAULT '',
	REGISTERIP varchar(50) NOT NULL DEFAULT '',
	TIME datetime NOT NULL,
	KEY ix_userregister_time (TIME)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS WEB_COUNTCLICK (
	ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	WEB_NAME varchar(200) NOT NULL,
	CLICKDATE date NOT NULL,
	CLICKCOUNT int NOT NULL DEFAULT 0,
	UNIQUE KEY ux_webcountclick (WEB_NAME, CLICKDATE)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
-- Air quality reports, approval processes, enterprises by industry, house exchange, service info
CREATE TABLE IF NOT EXISTS Web_AirMass (
	AirMassID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	titleDate date NULL,
	API_grain varchar(50) NULL,
	API_sulfurdioxide varchar(50) NULL,
	API_nitrogen varchar(50) NULL,
	grade_grain varchar(50) NULL,
	grade_sulfurdioxide varchar(50) NULL,
	grade_nitrogen varchar(50) NULL,
	assess varchar(100) NULL,
	infectant varchar(100) NULL,
	description varchar(2000) NULL,
	selColor varchar(50) NULL,
	ryhlColor varchar(50) NULL,
	ryhdColor varchar(50) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS Web_ApprovalProcess (
	ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	BidDate datetime NULL,
	CompanyName varchar(200) NULL,
	Addressee varchar(100) NULL,
	Attn varchar(100) NULL,
	Telephone varchar(100) NULL,
	Handling varchar(50) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS Web_EnterpriseHy (
	ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	EnterpriseType varchar(100) NULL,
	EnterpriseCompany varchar(200) NULL,
	EnterpriseProducts varchar(1000) NULL,
	EnterpriseRoad varchar(200) NULL,
	EnterprisePhone varchar(100) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- column order is read by position (EditHouseInfo: ItemArray[1..8])
CREATE TABLE IF NOT EXISTS Web_HouseExchange (
	ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	NAME varchar(200) NULL,
	bussinessType varchar(100) NULL,
	SetCount int NULL,
	Area double NULL,
	Money decimal(18,2) NULL,
	StatTime date NULL,
	AddTime datetime NULL,
	Memo varchar(2000) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS Web_ServiceInfo (
	ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	InfoType varchar(100) NULL,
	NAME varchar(200) NULL,
	Address varchar(300) NULL,
	Phone varchar(100) NULL,
	Code varchar(20) NULL,
	WorkTime varchar(200) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Questionnaires (TB_QUESTIONNAIRE), their questions (TB_VOTE), options (TB_VOTELIST) and votes cast (TB_VOTEDETAIL).
CREATE TABLE IF NOT EXISTS TB_QUESTIONNAIRE (
	QN_ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	QN_NAME varchar(200) NOT NULL,
	QN_CODE varchar(100) NULL,
	QN_PUBFLAG varchar(10) NULL,
	QN_STARTTIME datetime NULL,
	QN_ENDTIME datetime NULL,
	QN_IPPUBFLAC varchar(10) NULL,
	QN_INFO text NULL,
	QN_SEQUENCE int NOT NULL DEFAULT 0
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS TB_VOTE (
	VT_ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	VT_QNID int NOT NULL,
	VT_CONTENT varchar(500) NOT NULL,
	VT_SEQUENCE int NOT NULL DEFAULT 0,
	KEY ix_vote_qn (VT_QNID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS TB_VOTELIST (
	VT_LISTID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	VT_ID int NOT NULL,
	VT_LISTCONTENT varchar(500) NOT NULL,
	VT_LISTSEQUENCE int NOT NULL DEFAULT 0,
	KEY ix_votelist_vt (VT_ID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS TB_VOTEDETAIL (
	VD_ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	VT_ID int NOT NULL,
	VT_LISTID int NOT NULL,
	VD_IP varchar(50) NULL,
	VD_TIME datetime NULL,
	VD_EPID varchar(50) NULL,
	KEY ix_votedetail_list (VT_LISTID),
	KEY ix_votedetail_vt (VT_ID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
-- Comments posted on articles (InfoForum: Status 0 waiting, 1 approved).
CREATE TABLE IF NOT EXISTS InfoForum (
	ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	ContentID int NOT NULL,
	Memo varchar(2000) NULL,
	IP varchar(50) NULL,
	`User` varchar(100) NULL,
	Status int NOT NULL DEFAULT 0,
	AddTime datetime NULL,
	KEY ix_infoforum_content (ContentID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
-- Suggestions sent in from the portal (ProjectSuggestion; isOpen 1 = not to be published).
CREATE TABLE IF NOT EXISTS ProjectSuggestion (
	id int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	name varchar(200) NULL,
	content text NULL,
	currentStatus text NULL,
	suggestion text NULL,
	suggester varchar(100) NULL,
	address varchar(200) NULL,
	phone varchar(50) NULL,
	email varchar(100) NULL,
	isOpen int NOT NULL DEFAULT 0,
	addTime datetime NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
-- Departments the public appraises (TB_APPRAISEDEPT) and the appraisals (TB_APPRAISE: AP_RESULT 1 satisfied, 2 fair, 3 dissatisfied).
CREATE TABLE IF NOT EXISTS TB_APPRAISEDEPT (
	AD_ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	AD_NAME varchar(200) NOT NULL,
	AD_SEQUENCE int NOT NULL DEFAULT 0
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS TB_APPRAISE (
	AP_ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	AD_ID int NOT NULL,
	AP_RESULT int NOT NULL DEFAULT 1,
	AP_IDEA text NULL,
	AP_TIME datetime NULL,
	KEY ix_appraise_dept (AD_ID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
-- On-line consultations (LHJ_CONNWORK).
CREATE TABLE IF NOT EXISTS LHJ_CONNWORK (
	ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	Name varchar(100) NULL,
	Tel varchar(50) NULL,
	Address varchar(200) NULL,
	Email varchar(100) NULL,
	Title varchar(200) NULL,
	Content text NULL,
	AddTime datetime NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Site maintenance: file-statistics snapshots, generated pages and their broken links, operation log.
CREATE TABLE IF NOT EXISTS fileSata (
	id int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	impropriateDiskSpace varchar(50) NULL,
	freeDiskSpace varchar(50) NULL,
	htmlCount varchar(200) NULL,
	htmlTypeCount text NULL,
	createtime datetime NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS urlMain (
	um_id int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	HtmlPath varchar(500) NOT NULL DEFAULT '',
	title varchar(500) NULL,
	state varchar(20) NOT NULL DEFAULT '待注册',
	IsSuspend varchar(10) NOT NULL DEFAULT '0',
	createtime datetime NULL,
	KEY ix_urlmain_path (HtmlPath(191))
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS urllinks (
	ul_id int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	um_id int NOT NULL,
	url varchar(1000) NOT NULL DEFAULT '',
	errorInfo varchar(200) NULL,
	checktime datetime NULL,
	KEY ix_urllinks_um (um_id)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS logs (
	id int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	levnName varchar(50) NULL,
	description varchar(2000) NULL,
	isSucceed varchar(10) NULL,
	orgDn varchar(100) NULL,
	updatetime datetime NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
-- m11: departments that publish government information (DAOWeb_DeptInfo, the department list of GovMsg/InfoSearch);
-- seeded with the departments of the directory stand-in (stubs/org/orgs.xml), since the search page cannot start without them.
CREATE TABLE IF NOT EXISTS TB_DEPTINFO (
	DT_ID int NOT NULL PRIMARY KEY,
	DT_NAME varchar(200) NOT NULL,
	DT_SEQUENCE int NOT NULL DEFAULT 0
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
INSERT IGNORE INTO TB_DEPTINFO (DT_ID, DT_NAME, DT_SEQUENCE) VALUES
	(125, '区纪委', 1), (126, '区委办公室', 2), (127, '区委宣传部', 3), (191, '区府办', 4), (130, '区发展和改革委员会', 5),
	(131, '区教育局', 6), (132, '区民政局', 7), (140, '示例街道办事处', 8), (141, '示例镇人民政府', 9), (150, '区图书馆', 10);
-- m11: the top models of catalogue entries that the seeded entries name (1 planning, 2 notice, 3 public service, 4 gazette,
-- 23 government document); GovMsg/AddTitlModel offers only top models as parent: without one no model can be added.
INSERT IGNORE INTO TB_TITLEMODEL (TM_ID, TM_UPPERID, TM_NAME, TM_CODE, TM_SEQUENCE, TM_DELETEFLAG) VALUES
	(1, 0, '规划类', 'guihualei', 1, '1'), (2, 0, '公告类', 'gonggaolei', 2, '1'), (3, 0, '公众服务类', 'gongzhongfuwu', 3, '1'),
	(4, 0, '公报类', 'gongbao', 4, '1'), (23, 0, '政府文件类', 'xuhuizhengfuwenjian', 23, '1');

-- Visit counter (src/CounterInfo, SQL through SQLConn). Settings row read by every counter page.
CREATE TABLE IF NOT EXISTS CounterInfo (
	id int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	programname varchar(100) NULL,
	myNameEn varchar(50) NOT NULL,
	onlythesite1 varchar(200) NOT NULL DEFAULT '',
	onlythesite2 varchar(200) NOT NULL DEFAULT '',
	adjtime int NOT NULL DEFAULT 0,
	is_ipcheck tinyint(1) NOT NULL DEFAULT 1,
	is_online tinyint(1) NOT NULL DEFAULT 1,
	old_count int NOT NULL DEFAULT 0,
	CookieExpires int NOT NULL DEFAULT 365,
	FlashWidth int NOT NULL DEFAULT 88,
	FlashHeight int NOT NULL DEFAULT 31,
	whatcan int NOT NULL DEFAULT 4,
	mPrecision int NOT NULL DEFAULT 2
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
-- The counter cannot count nor report without its settings row.
INSERT IGNORE INTO CounterInfo (id, programname, myNameEn, onlythesite1, onlythesite2, adjtime, is_ipcheck, is_online, old_count, CookieExpires, FlashWidth, FlashHeight, whatcan, mPrecision)
	VALUES (1, '网站访问统计', 'mhcounter', '', '', 0, 1, 1, 0, 365, 88, 31, 4, 2);
-- One row per counted visit; stat.aspx inserts without a column list, so id is invisible and the
-- 17 visible columns are in the order of its values (vcome = the visitor's referrer, vpage = the page counted).
CREATE TABLE IF NOT EXISTS CounterView (
	id int NOT NULL AUTO_INCREMENT INVISIBLE PRIMARY KEY,
	vyear int NOT NULL,
	vmonth int NOT NULL,
	vday int NOT NULL,
	vhour int NOT NULL,
	vtime datetime NOT NULL,
	vweek int NOT NULL,
	vip varchar(50) NOT NULL DEFAULT '',
	vwhere varchar(100) NOT NULL DEFAULT '',
	vwheref varchar(100) NOT NULL DEFAULT '',
	vcome varchar(1000) NOT NULL DEFAULT '',
	vpage varchar(1000) NOT NULL DEFAULT '',
	vsoft varchar(50) NOT NULL DEFAULT '',
	vOS varchar(50) NOT NULL DEFAULT '',
	vwidth int NOT NULL DEFAULT 0,
	vflag1 int NOT NULL DEFAULT 0,
	vflag2 int NOT NULL DEFAULT 0,
	vflag3 int NOT NULL DEFAULT 0,
	KEY ix_counterview_vtime (vtime),
	KEY ix_counterview_vip (vip)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
-- The running totals (one row, written by stat.aspx on the first visit; inserted without a column list).
CREATE TABLE IF NOT EXISTS CountContent (
	id int NOT NULL AUTO_INCREMENT INVISIBLE PRIMARY KEY,
	today int NOT NULL DEFAULT 0,
	yesterday int NOT NULL DEFAULT 0,
	vdate date NOT NULL,
	vtop int NOT NULL DEFAULT 0,
	starttime datetime NOT NULL,
	vhigh int NOT NULL DEFAULT 0,
	vhightime date NOT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
-- IP ranges (as numbers a.b.c.d = a*256^3+...) and their place: addj the place shown, addf the detail.
CREATE TABLE IF NOT EXISTS ip (
	id int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	onip bigint NOT NULL,
	offip bigint NOT NULL,
	addj varchar(100) NOT NULL DEFAULT '',
	addf varchar(200) NOT NULL DEFAULT '',
	KEY ix_ip_range (onip, offip)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
