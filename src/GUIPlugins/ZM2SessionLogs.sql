CREATE TABLE tblSessionLogs (
    intSessionId COUNTER PRIMARY KEY,
    intNetworkType LONG,
    strHomeNetwork TEXT(255),
    strServiceProvider TEXT(255),
    blnIsRoaming YESNO,
    dtBeganOn DATETIME,
    dtEndOn DATETIME,
    lngTotalDuration LONG,
    lngVolumeSent LONG,
    lngVolumeRecd LONG,
    strVolUnit TEXT(10),
    blnLogged YESNO,
    intConnErrorNum LONG,
    strConnErrorStr TEXT(255),
    strConnection_speed TEXT(50),
    intNetwork_Auth LONG,
    intData_Encryption LONG,
    intAuth_type LONG,
    strLoggedinUser TEXT(255)
);
CREATE TABLE tblSMSdata (
    dtYearMonth DATETIME,
    [Action] LONG,
    [Count] LONG
);
CREATE TABLE tblGeneralInformation (
    intActivationID LONG
);
