-- The CFC database of a LandaVan installation: the tables and columns FendaLix.AccessDB names,
-- with Jet-like types and defaults (counters 0, AutoNumber IDs, create and update times now).
CREATE TABLE tblApplicationInstance (
	ApplicationInstance_ID INTEGER PRIMARY KEY AUTOINCREMENT,
	ValidApplication_ID TEXT,
	Process_ID INT,
	Thread_ID INT,
	ThreadName TEXT,
	CreateDateTime DATETIME DEFAULT (datetime('now','localtime'))
);

CREATE TABLE tblLandaVan (
	LandaVan_ID TEXT PRIMARY KEY,
	Customer_ID TEXT,
	CourierServer TEXT,
	TicketHolderScript TEXT,
	BrowserPanelScript TEXT DEFAULT '',
	EmailSubject TEXT DEFAULT '',
	EmailBody TEXT DEFAULT '',
	EmailAttachment TEXT DEFAULT '',
	ChangeClientDateTime DATETIME DEFAULT (datetime('now','localtime')),
	ChangeClientEnabled BIT DEFAULT 0,
	CreateDateTime DATETIME DEFAULT (datetime('now','localtime')),
	CreateInstance_ID INT DEFAULT 0,
	UpdateDateTime DATETIME DEFAULT (datetime('now','localtime')),
	UpdateInstance_ID INT DEFAULT 0
);

CREATE TABLE tblUserPref (
	LandaVan_ID TEXT PRIMARY KEY,
	FileStorageDir TEXT DEFAULT '',
	FirstName TEXT,
	LastName TEXT,
	Email TEXT,
	AccountPwd TEXT,
	MaxSimDownloads INT DEFAULT 8,
	W_DefaultOptions BIT DEFAULT 1,
	W_FirstName TEXT,
	W_LastName TEXT,
	W_LastPath TEXT,
	W_MaskPassword BIT DEFAULT 0,
	MenuText TEXT,
	MenuURL TEXT,
	CreateDateTime DATETIME DEFAULT (datetime('now','localtime')),
	CreateInstance_ID INT DEFAULT 0,
	UpdateDateTime DATETIME DEFAULT (datetime('now','localtime')),
	UpdateInstance_ID INT DEFAULT 0
);

CREATE TABLE tblCustomer (
	Customer_ID TEXT PRIMARY KEY,
	AccountBalance CURRENCY DEFAULT 0,
	CreateDateTime DATETIME DEFAULT (datetime('now','localtime')),
	CreateInstance_ID INT DEFAULT 0,
	UpdateDateTime DATETIME DEFAULT (datetime('now','localtime')),
	UpdateInstance_ID INT DEFAULT 0
);

CREATE TABLE tblFile (
	File_ID INT PRIMARY KEY,
	NameExt TEXT,
	SavedName TEXT,
	OriginalName TEXT,
	FileType TEXT,
	DateLastModified DATETIME,
	FileSize DOUBLE DEFAULT 0,
	CheckSum SMALLINT DEFAULT 0,
	CreateDateTime DATETIME DEFAULT (datetime('now','localtime')),
	CreateInstance_ID INT DEFAULT 0,
	UpdateDateTime DATETIME DEFAULT (datetime('now','localtime')),
	UpdateInstance_ID INT DEFAULT 0
);

CREATE TABLE tblValidBririRoState (
	BririRoState_ID TEXT PRIMARY KEY,
	Description TEXT
);

INSERT INTO tblValidBririRoState VALUES ('READY', 'Ready');
INSERT INTO tblValidBririRoState VALUES ('EXPIRED', 'Expired');
INSERT INTO tblValidBririRoState VALUES ('MAXSENT', 'Maximum downloads sent');
INSERT INTO tblValidBririRoState VALUES ('PWLOCKED', 'Password locked');

CREATE TABLE tblBririRo (
	BririRo_ID INT PRIMARY KEY,
	Description TEXT,
	File_ID INT,
	DownloadsStarted INT DEFAULT 0,
	DownloadsCompleted INT DEFAULT 0,
	MaxDownloads INT DEFAULT 0,
	DownloadPassword TEXT,
	PasswordMask BIT DEFAULT 0,
	InvalidPwdCount INT DEFAULT 0,
	InvalidPwdDateTime DATETIME,
	ExpiryDateTime DATETIME,
	FirstName TEXT,
	LastName TEXT,
	FTHolderSign BIT DEFAULT 0,
	FTHolderPay BIT DEFAULT 0,
	DownloadArg TEXT,
	DownloadLink TEXT,
	BririRoState_ID TEXT DEFAULT 'READY',
	CreateDateTime DATETIME DEFAULT (datetime('now','localtime')),
	CreateInstance_ID INT DEFAULT 0,
	UpdateDateTime DATETIME DEFAULT (datetime('now','localtime')),
	UpdateInstance_ID INT DEFAULT 0
);

CREATE TABLE tblDownload (
	Download_ID INTEGER PRIMARY KEY AUTOINCREMENT,
	DownloadState_ID TEXT,
	BririRo_ID INT,
	TicketHolder_ID INT,
	InvalidPasswords INT DEFAULT 0,
	BlocksSent INT DEFAULT 0,
	BytesSent DECIMAL DEFAULT 0,
	CreateDateTime DATETIME DEFAULT (datetime('now','localtime')),
	CreateInstance_ID INT DEFAULT 0,
	UpdateDateTime DATETIME DEFAULT (datetime('now','localtime')),
	UpdateInstance_ID INT DEFAULT 0
);
