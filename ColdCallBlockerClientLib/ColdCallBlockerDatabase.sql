-- The call database: one table for each class of ColdCallBlockerCommonLib, one column for each
-- Property attribute (named by DatabaseFieldName where one is given).
-- Guid keys are held as text, dates as DATETIME and flags as BIT.

CREATE TABLE contact (
    ContactID TEXT PRIMARY KEY,
    Name TEXT,
    TelephoneNumber TEXT,
    CallerID TEXT
);

CREATE TABLE country (
    CountryID INTEGER PRIMARY KEY AUTOINCREMENT,
    Name TEXT,
    CountryCode INTEGER
);

CREATE TABLE usercoldcallblocker (
    UserColdCallBlockerID TEXT PRIMARY KEY,
    SubscriptionExpiryDate DATETIME,
    SubscriptionClientQuantity INTEGER,
    LastLicenseResetDate DATETIME,
    BetaTester BIT
);

CREATE TABLE telephonecall (
    TelephoneCallID TEXT PRIMARY KEY,
    UserColdCallBlockerID TEXT REFERENCES usercoldcallblocker (UserColdCallBlockerID),
    CountryID INTEGER REFERENCES country (CountryID),
    CallDateTime DATETIME,
    CallerID TEXT,
    CallerName TEXT,
    ProductName TEXT,
    ContactID TEXT REFERENCES contact (ContactID),
    ColdCall BIT,
    Duration INTEGER
);

CREATE TABLE parameter (
    ParameterID TEXT PRIMARY KEY,
    ParameterValue TEXT
);
