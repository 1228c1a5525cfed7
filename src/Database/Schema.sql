-- The database the providers read and write (one table per set of EntityDB.DCDBEntities).
-- INTEGER PRIMARY KEY columns are made by the database when the code leaves them unset.
CREATE TABLE LangParas (AutoID INTEGER PRIMARY KEY, LangID TEXT, UserKey TEXT, Value TEXT);
CREATE TABLE Users (UserName TEXT PRIMARY KEY, Password TEXT, LicenseKey TEXT, Active TEXT, Admin TEXT, Address TEXT,
    BOD DATETIME, Country TEXT, Description TEXT, Mail TEXT, Name TEXT, Sex TEXT, Tel TEXT);
CREATE TABLE Huyets (AutoID INTEGER PRIMARY KEY, Number TEXT, Position TEXT, Region TEXT, X INT, Y INT, XReal INT, YReal INT,
    IsMirron BIT, Description TEXT, ChuTri TEXT, CongDung TEXT);
CREATE TABLE GroupHuyets (AutoID INTEGER PRIMARY KEY, Name TEXT, Description TEXT);
CREATE TABLE HuyetBoHuyets (AutoID INTEGER PRIMARY KEY, BoHuyetID INT NOT NULL, PointID INT NOT NULL, PointIndex INT,
    Number TEXT, Action TEXT, CountAction INT);
CREATE TABLE GroupHuyetLinks (LinkID INTEGER PRIMARY KEY, GroupID INT NOT NULL, Link TEXT, Frame TEXT, Description TEXT);
CREATE TABLE SubBodies (PositionID INTEGER PRIMARY KEY, Description TEXT);
CREATE TABLE SubBodyItems (AutoID INTEGER PRIMARY KEY, SubBodyID INT NOT NULL, BoHuyetID INT NOT NULL, Description TEXT);
CREATE TABLE Bodies (PositionID INTEGER PRIMARY KEY, Gender TEXT, Type TEXT, X INT, Y INT, Description TEXT);
CREATE TABLE BodyItems (AutoID INTEGER PRIMARY KEY, BodyID INT NOT NULL, BoHuyetID INT NOT NULL, Description TEXT);
CREATE TABLE SysParas (AutoID INTEGER PRIMARY KEY, Field TEXT, Value TEXT);
