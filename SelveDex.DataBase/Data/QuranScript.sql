-- Schema of the local database file QuranScript.sdf, in SQL Server Compact's type names: every
-- table and column that the data layer's inline SQL reads and writes.
CREATE TABLE Sura (SuraID int NOT NULL PRIMARY KEY, SuraNameEng nvarchar(100) NOT NULL, [Description] ntext, RevealedAt nvarchar(50), TotalRuku int);
CREATE TABLE [Language] (LanguageID int NOT NULL PRIMARY KEY, LanguageName nvarchar(100) NOT NULL, LanguageNative nvarchar(100), LangAlign nvarchar(10), FontName nvarchar(100));
CREATE TABLE SuraDetail (SuraID int NOT NULL, LangID smallint NOT NULL, SuraName nvarchar(100) NOT NULL, PRIMARY KEY (SuraID, LangID));
CREATE TABLE Verse (VerseID smallint NOT NULL PRIMARY KEY, SuraID smallint NOT NULL, VerseNum smallint NOT NULL, RukuNum smallint, JuzID smallint, QtrHizb smallint);
CREATE TABLE [Resource] (ResourceID int NOT NULL PRIMARY KEY, LanguageID int, ResourceTypeID int NOT NULL, ResourceName nvarchar(100) NOT NULL, Audio bit NOT NULL DEFAULT 0, OrderID int, [Enabled] bit NOT NULL DEFAULT 1, ApplyInProduction bit NOT NULL DEFAULT 1, All_Language_Related bit NOT NULL DEFAULT 0, SubCategory bit NOT NULL DEFAULT 0);
CREATE TABLE VerseResources (ID int NOT NULL PRIMARY KEY, VerseID int NOT NULL, ResourceID int NOT NULL, [Value] ntext);
CREATE TABLE Juz (JuzID smallint NOT NULL PRIMARY KEY, JuzName nvarchar(100) NOT NULL, VerseID smallint);
CREATE TABLE BugType (ID smallint NOT NULL PRIMARY KEY, Title nvarchar(100) NOT NULL, SOrder smallint);
CREATE TABLE BookMarkCategory (ID smallint NOT NULL PRIMARY KEY, Title nvarchar(100) NOT NULL);
CREATE TABLE BookMarkHistory (ID smallint NOT NULL PRIMARY KEY, Title nvarchar(100) NOT NULL, BookMark nvarchar(100) NOT NULL, CatID smallint NOT NULL, BMDTime datetime);
