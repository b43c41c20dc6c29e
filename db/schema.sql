-- Ralrotix 数据库结构：db/start.sh 以 root 身份载入，重复载入无害
CREATE DATABASE IF NOT EXISTS ralrotix CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS 'ralrotix'@'localhost' IDENTIFIED BY 'ralrotix';
GRANT ALL PRIVILEGES ON ralrotix.* TO 'ralrotix'@'localhost';

USE ralrotix;

CREATE TABLE IF NOT EXISTS administrator_administrators (
    AdministratorID INT AUTO_INCREMENT PRIMARY KEY,
    Email VARCHAR(128),
    Password VARCHAR(128),
    PasswordQuestion VARCHAR(256),
    PasswordAnswer VARCHAR(256),
    RealName VARCHAR(256),
    isLock BIT(1),
    isVerify BIT(1),
    CreatedTime DATETIME,
    LastLoginTime DATETIME,
    LastActivityTime DATETIME
);

CREATE TABLE IF NOT EXISTS domain_domains (
    DomainID INT AUTO_INCREMENT PRIMARY KEY,
    DomainUrl VARCHAR(255),
    CreatedTime DATETIME
);
