-- Tables of the admin site (MariaDB). Each module appends its own; every statement may run again.

-- M06: acceptance points, the proceedings accepted there and their types.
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
