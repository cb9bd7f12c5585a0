-- The MF database: its schema and sample rows, with dates relative to the day it is made.
CREATE TABLE MFExchangeMaster (
    nExchangeCode INTEGER PRIMARY KEY,
    sExchangeName TEXT NOT NULL
);

-- Each AMC belongs to one group of users.
CREATE TABLE MFAMCMaster (
    sAMCCode TEXT PRIMARY KEY,
    sAMCName TEXT NOT NULL,
    nXPlazaGroupId INTEGER NOT NULL
);

-- nSchemeType 3 is a new fund offer.
CREATE TABLE MFSchemeMaster (
    nSchemeCode INTEGER NOT NULL,
    nExchangeCode INTEGER NOT NULL REFERENCES MFExchangeMaster (nExchangeCode),
    sSchemeName TEXT NOT NULL,
    sAMCCode TEXT NOT NULL REFERENCES MFAMCMaster (sAMCCode),
    sAMCSchemeCode TEXT,
    sPlan TEXT,
    sOptionName TEXT,
    dtLaunchDate DATETIME,
    dtEndDate DATETIME,
    sISIN TEXT,
    nSchemeType INTEGER NOT NULL,
    nMinPurAmt NUMERIC,
    nPurMultiple NUMERIC,
    PRIMARY KEY (nSchemeCode, nExchangeCode)
);

INSERT INTO MFExchangeMaster VALUES (1, 'NSEMF'), (2, 'BSEMF'), (3, 'MCXMF');

INSERT INTO MFAMCMaster VALUES
    ('A01', 'Alpha Mutual Fund', 1),
    ('B01', 'Beta Mutual Fund', 1),
    ('C01', 'Gamma Mutual Fund', 2),
    ('D01', 'Delta Mutual Fund', 1);

INSERT INTO MFSchemeMaster VALUES
    (101, 1, 'Alpha Bluechip Fund', 'A01', 'ABF-G', 'Regular', 'Growth', date('now', 'localtime', '-5 days'), date('now', 'localtime', '+9 days'), 'INF000A01011', 3, 5000, 1),
    (102, 1, 'Alpha Bluechip Fund', 'A01', 'ABF-D', 'Regular', 'Dividend', date('now', 'localtime', '-5 days'), date('now', 'localtime', '+9 days'), 'INF000A01029', 3, 5000, 1),
    (103, 1, 'Alpha Debt Fund', 'A01', 'ADF-G', 'Direct', 'Growth', date('now', 'localtime'), date('now', 'localtime', '+14 days'), 'INF000A01037', 3, 1000, 100),
    (104, 1, 'Beta Value Fund', 'B01', 'BVF-G', 'Regular', 'Growth', date('now', 'localtime', '-10 days'), date('now', 'localtime'), 'INF000B01014', 3, 500, 1),
    (201, 2, 'Beta Midcap Fund', 'B01', 'BMF-G', 'Regular', 'Growth', date('now', 'localtime', '-2 days'), date('now', 'localtime', '+12 days'), 'INF000B01022', 3, 5000, 1),
    (202, 2, 'Beta Midcap Fund', 'B01', 'BMF-D', 'Direct', 'Dividend', date('now', 'localtime', '-2 days'), date('now', 'localtime', '+12 days'), 'INF000B01030', 3, 5000, 1),
    (203, 2, 'Beta Tax Saver Fund', 'B01', 'BTS-G', 'Regular', 'Growth', date('now', 'localtime', '-1 days'), date('now', 'localtime', '+20 days'), 'INF000B01055', 3, 500, 500),
    (105, 1, 'Alpha Closed Fund', 'A01', 'ACF-G', 'Regular', 'Growth', date('now', 'localtime', '-20 days'), date('now', 'localtime', '-1 days'), 'INF000A01052', 3, 5000, 1),
    (106, 1, 'Alpha Liquid Fund', 'A01', 'ALF-G', 'Regular', 'Growth', date('now', 'localtime', '-30 days'), date('now', 'localtime', '+30 days'), 'INF000A01060', 1, 1000, 1),
    (107, 1, 'Alpha Gold Fund', 'A01', 'AGF-G', 'Regular', 'Growth', date('now', 'localtime', '+1 days'), date('now', 'localtime', '+15 days'), 'INF000A01078', 3, 5000, 1),
    (109, 1, 'Delta Small Cap Fund', 'D01', 'DSC-G', 'Regular', 'Growth', date('now', 'localtime', '+4 days'), date('now', 'localtime', '+18 days'), 'INF000D01019', 3, 1000, 1),
    (204, 2, 'Beta Infra Fund', 'B01', 'BIF-G', 'Direct', 'Growth', date('now', 'localtime', '+7 days'), date('now', 'localtime', '+21 days'), 'INF000B01048', 3, 1000, 1),
    (205, 2, 'Beta Pharma Fund', 'B01', 'BPF-G', 'Regular', 'Growth', date('now', 'localtime', '+10 days'), date('now', 'localtime', '+24 days'), 'INF000B01063', 3, 5000, 1),
    (301, 3, 'Gamma Equity Fund', 'C01', 'GEF-G', 'Regular', 'Growth', date('now', 'localtime', '-3 days'), date('now', 'localtime', '+11 days'), 'INF000C01017', 3, 5000, 1);
