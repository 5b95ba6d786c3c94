-- Tables of the admin site (MariaDB). Each module appends its own; every statement may run again.

-- M02: keywords of information items (InfoMrg/KeyAdmin, AddKeyword, EditKeyword, SelectKey).
CREATE TABLE IF NOT EXISTS TB_KEYWORD (
	id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	keyword VARCHAR(200) NOT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
