-- School app: students, buses and transport, activities, exams, study material, app version,
-- SMS, device registration (mobileapp and Transport).
CREATE TABLE [mobileapp].[Schools] (
    SchoolId INT IDENTITY(1,1) PRIMARY KEY,
    SchoolName NVARCHAR(200),
    SchoolAddress NVARCHAR(500),
    SchoolPhone NVARCHAR(50),
    SchoolEmail NVARCHAR(100)
);
GO
CREATE TABLE [mobileapp].[Students] (
    StudentId INT IDENTITY(1,1) PRIMARY KEY,
    UserId NVARCHAR(50),
    StudentName NVARCHAR(100),
    SchoolId INT,
    Class NVARCHAR(20),
    Mobile NVARCHAR(20)
);
GO
CREATE TABLE [mobileapp].[SmsGateways] (
    SmsGateway NVARCHAR(50),
    ApiUserName NVARCHAR(100),
    ApiPassword NVARCHAR(100),
    SenderId NVARCHAR(20),
    ApiURL NVARCHAR(500)
);
GO
CREATE TABLE [mobileapp].[AppVersions] (
    AppType NVARCHAR(50),
    AppVersion NVARCHAR(20),
    updatesAvailable NVARCHAR(10)
);
GO
CREATE TABLE [mobileapp].[Buses] (
    BusId INT IDENTITY(1,1) PRIMARY KEY,
    SchoolId INT,
    BusNumber NVARCHAR(50),
    DriverUserId NVARCHAR(50)
);
GO
CREATE TABLE [mobileapp].[BusLocations] (
    BusLocationId INT IDENTITY(1,1) PRIMARY KEY,
    SchoolId INT,
    BusId INT,
    Latitude NVARCHAR(50),
    Longitude NVARCHAR(50),
    RecordInsertDate DATETIME DEFAULT GETDATE()
);
GO
CREATE TABLE [Transport].[BusRoutes] (
    RouteId INT IDENTITY(1,1) PRIMARY KEY,
    SchoolId INT,
    BusId INT,
    RouteName NVARCHAR(100)
);
GO
CREATE TABLE [Transport].[BusTerminals] (
    TerminalId INT IDENTITY(1,1) PRIMARY KEY,
    SchoolId INT,
    BusId INT,
    RouteId INT,
    TerminalName NVARCHAR(100)
);
GO
CREATE TABLE [Transport].[TransportStudents] (
    SchoolId INT,
    Schedule NVARCHAR(20),
    TerminalId INT,
    StudentId INT
);
GO
CREATE TABLE [mobileapp].[TransportAttendance] (
    TransportAttendanceId INT IDENTITY(1,1) PRIMARY KEY,
    School_id INT,
    BusId INT,
    StudentId INT,
    Schedule NVARCHAR(20),
    AttendanceStatus NVARCHAR(20),
    AttendDate DATETIME
);
GO
CREATE TABLE [mobileapp].[Activities] (
    ActivityId INT IDENTITY(1,1) PRIMARY KEY,
    SchoolId INT,
    Class NVARCHAR(20),
    ActivityType NVARCHAR(50),
    ActivityTitle NVARCHAR(200),
    ActivityDetails NVARCHAR(2000),
    ActivityDate DATETIME
);
GO
CREATE TABLE [mobileapp].[ExamQuestions] (
    QuestionId INT IDENTITY(1,1) PRIMARY KEY,
    ExamId INT,
    ExamModule NVARCHAR(100),
    Question NVARCHAR(2000),
    OptionA NVARCHAR(500),
    OptionB NVARCHAR(500),
    OptionC NVARCHAR(500),
    OptionD NVARCHAR(500),
    CorrectAnswer NVARCHAR(10)
);
GO
CREATE TABLE [mobileapp].[ExamAnswers] (
    AnswerId INT IDENTITY(1,1) PRIMARY KEY,
    UserName NVARCHAR(100),
    ExamId INT,
    ExamModule NVARCHAR(100),
    QuestionId INT,
    UserAnswer NVARCHAR(10),
    CorrectAnswer NVARCHAR(10),
    TestTakingId NVARCHAR(50),
    RecordInsertDate DATETIME DEFAULT GETDATE()
);
GO
-- One row per downloadable item; the reads narrow it by class and material type, subject, topic.
CREATE TABLE [mobileapp].[StudyMaterial] (
    MaterialId INT IDENTITY(1,1) PRIMARY KEY,
    DeviceType NVARCHAR(20),
    Class NVARCHAR(20),
    MaterialType NVARCHAR(50),
    Subject NVARCHAR(100),
    TopicChapter NVARCHAR(200),
    DownloadTitle NVARCHAR(200),
    DownloadURL NVARCHAR(500)
);
GO
CREATE TABLE [mobileapp].[MobileAppUsers] (
    UserId INT IDENTITY(1,1) PRIMARY KEY,
    Name NVARCHAR(100),
    Mobile NVARCHAR(20),
    City NVARCHAR(100),
    Address NVARCHAR(500),
    deviceregistrationid NVARCHAR(500),
    devicename NVARCHAR(100),
    RecordInsertDate DATETIME DEFAULT GETDATE()
);
GO
CREATE TABLE [mobileapp].[Information] (
    InfoID INT IDENTITY(1,1) PRIMARY KEY,
    Title NVARCHAR(200),
    Date DATETIME,
    Brief NVARCHAR(500),
    Details NVARCHAR(4000)
);
GO
CREATE TABLE [mobileapp].[StudentDevices] (
    DeviceRegistrationId INT IDENTITY(1,1) PRIMARY KEY,
    SchoolId INT,
    StudentId INT,
    Class NVARCHAR(20),
    DeviceId NVARCHAR(500),
    DeviceName NVARCHAR(100),
    NotificationStatus NVARCHAR(10) DEFAULT 'On'
);
GO
CREATE PROCEDURE mobileapp.proc_GetStudentsDetailForLogin @userid NVARCHAR(50)
AS
BEGIN
    SELECT S.StudentId, S.StudentName, S.Class, S.Mobile, S.SchoolId, C.SchoolName
    FROM [mobileapp].[Students] S LEFT JOIN [mobileapp].[Schools] C ON C.SchoolId = S.SchoolId
    WHERE S.UserId = @userid ORDER BY S.StudentName;
END
GO
CREATE PROCEDURE mobileapp.proc_GetSchoolInformations @studentid NVARCHAR(50)
AS
BEGIN
    SELECT C.* FROM [mobileapp].[Schools] C JOIN [mobileapp].[Students] S ON S.SchoolId = C.SchoolId
    WHERE S.StudentId = @studentid;
END
GO
CREATE PROCEDURE [mobileapp].[proc_GetApiCredentials] @smsgetway NVARCHAR(50)
AS
BEGIN
    SELECT * FROM [mobileapp].[SmsGateways] WHERE SmsGateway = @smsgetway;
END
GO
CREATE PROCEDURE mobileapp.proc_GetAppVersion @apptype NVARCHAR(50)
AS
BEGIN
    SELECT AppType, AppVersion, updatesAvailable FROM [mobileapp].[AppVersions] WHERE AppType = @apptype;
END
GO
CREATE PROCEDURE [mobileapp].[proc_GetLastLocationBus] @schoolid NVARCHAR(50), @BusId NVARCHAR(50)
AS
BEGIN
    SELECT TOP 1 * FROM [mobileapp].[BusLocations] WHERE SchoolId = @schoolid AND BusId = @BusId
    ORDER BY BusLocationId DESC;
END
GO
CREATE PROCEDURE [mobileapp].[proc_GetLocationHistoryBus] @schoolid NVARCHAR(50), @BusId NVARCHAR(50), @searchDate NVARCHAR(20)
AS
BEGIN
    SELECT * FROM [mobileapp].[BusLocations]
    WHERE SchoolId = @schoolid AND BusId = @BusId AND CAST(RecordInsertDate AS DATE) = @searchDate
    ORDER BY BusLocationId;
END
GO
CREATE PROCEDURE [Transport].[proc_GetTransportAppStudents] @schoolid NVARCHAR(50), @schedule NVARCHAR(20), @terminalid NVARCHAR(50)
AS
BEGIN
    SELECT S.StudentId, S.StudentName, S.Class, S.Mobile, T.Schedule, T.TerminalId
    FROM [Transport].[TransportStudents] T JOIN [mobileapp].[Students] S ON S.StudentId = T.StudentId
    WHERE T.SchoolId = @schoolid AND T.Schedule = @schedule AND T.TerminalId = @terminalid
    ORDER BY S.StudentName;
END
GO
CREATE PROCEDURE [mobileapp].[proc_GetTransportAppAttendance] @School_id NVARCHAR(50), @busid NVARCHAR(50), @attendDate NVARCHAR(20)
AS
BEGIN
    SELECT A.*, S.StudentName FROM [mobileapp].[TransportAttendance] A LEFT JOIN [mobileapp].[Students] S ON S.StudentId = A.StudentId
    WHERE A.School_id = @School_id AND A.BusId = @busid AND CAST(A.AttendDate AS DATE) = @attendDate
    ORDER BY A.AttendDate;
END
GO
CREATE PROCEDURE mobileapp.proc_GetActivitiesClassBased
    @studentid NVARCHAR(50), @ActivityType NVARCHAR(50), @ActivityStartDate NVARCHAR(20), @ActivityEndDate NVARCHAR(20)
AS
BEGIN
    SELECT A.* FROM [mobileapp].[Activities] A JOIN [mobileapp].[Students] S ON S.SchoolId = A.SchoolId AND S.Class = A.Class
    WHERE S.StudentId = @studentid AND A.ActivityType = @ActivityType
      AND CAST(A.ActivityDate AS DATE) BETWEEN @ActivityStartDate AND @ActivityEndDate
    ORDER BY A.ActivityDate DESC;
END
GO
CREATE PROCEDURE mobileapp.proc_GetTopFewActivitiesClassBased @studentid NVARCHAR(50)
AS
BEGIN
    SELECT TOP 5 A.* FROM [mobileapp].[Activities] A JOIN [mobileapp].[Students] S ON S.SchoolId = A.SchoolId AND S.Class = A.Class
    WHERE S.StudentId = @studentid
    ORDER BY A.ActivityDate DESC;
END
GO
CREATE PROCEDURE mobileapp.proc_GetActivitiesTitle @studentid NVARCHAR(50)
AS
BEGIN
    SELECT DISTINCT A.ActivityType FROM [mobileapp].[Activities] A JOIN [mobileapp].[Students] S ON S.SchoolId = A.SchoolId AND S.Class = A.Class
    WHERE S.StudentId = @studentid
    ORDER BY A.ActivityType;
END
GO
-- The buses of the schools where the user's students study.
CREATE PROCEDURE mobileapp.proc_GetAllBuses @userid NVARCHAR(50)
AS
BEGIN
    SELECT B.* FROM [mobileapp].[Buses] B
    WHERE B.SchoolId IN (SELECT SchoolId FROM [mobileapp].[Students] WHERE UserId = @userid)
    ORDER BY B.BusNumber;
END
GO
CREATE PROCEDURE [mobileapp].[proc_GetExamQuestion] @ExamId NVARCHAR(50)
AS
BEGIN
    SELECT * FROM [mobileapp].[ExamQuestions] WHERE ExamId = @ExamId ORDER BY QuestionId;
END
GO
CREATE PROCEDURE [mobileapp].[proc_GetDriverAssignedBus] @userid NVARCHAR(50)
AS
BEGIN
    SELECT * FROM [mobileapp].[Buses] WHERE DriverUserId = @userid;
END
GO
CREATE PROCEDURE [mobileapp].[proc_GetAllClass] @devicetype NVARCHAR(20)
AS
BEGIN
    SELECT DISTINCT Class FROM [mobileapp].[StudyMaterial] WHERE DeviceType = @devicetype ORDER BY Class;
END
GO
CREATE PROCEDURE [mobileapp].[proc_GetStudyMaterialMaster] @devicetype NVARCHAR(20)
AS
BEGIN
    SELECT DISTINCT MaterialType FROM [mobileapp].[StudyMaterial] WHERE DeviceType = @devicetype ORDER BY MaterialType;
END
GO
CREATE PROCEDURE [mobileapp].[proc_GetClassSubjects] @Class NVARCHAR(20), @MaterialType NVARCHAR(50)
AS
BEGIN
    SELECT DISTINCT Subject FROM [mobileapp].[StudyMaterial]
    WHERE Class = @Class AND MaterialType = @MaterialType ORDER BY Subject;
END
GO
CREATE PROCEDURE [mobileapp].[proc_GetClassSubjectsTopics] @Class NVARCHAR(20), @MaterialType NVARCHAR(50), @Subject NVARCHAR(100)
AS
BEGIN
    SELECT DISTINCT TopicChapter FROM [mobileapp].[StudyMaterial]
    WHERE Class = @Class AND MaterialType = @MaterialType AND Subject = @Subject ORDER BY TopicChapter;
END
GO
CREATE PROCEDURE [mobileapp].[proc_GetClassSubjectsTopicDownloads]
    @Class NVARCHAR(20), @MaterialType NVARCHAR(50), @Subject NVARCHAR(100), @TopicChapter NVARCHAR(200)
AS
BEGIN
    SELECT * FROM [mobileapp].[StudyMaterial]
    WHERE Class = @Class AND MaterialType = @MaterialType AND Subject = @Subject AND TopicChapter = @TopicChapter
    ORDER BY MaterialId;
END
GO
CREATE PROCEDURE Transport.proc_getRoutesByBusID_SchoolID @busid NVARCHAR(50), @schoolid NVARCHAR(50)
AS
BEGIN
    SELECT * FROM [Transport].[BusRoutes] WHERE BusId = @busid AND SchoolId = @schoolid ORDER BY RouteName;
END
GO
CREATE PROCEDURE Transport.proc_getTerminalListByRouteAndBus @busid NVARCHAR(50), @schoolid NVARCHAR(50), @routeid NVARCHAR(50)
AS
BEGIN
    SELECT * FROM [Transport].[BusTerminals] WHERE BusId = @busid AND SchoolId = @schoolid AND RouteId = @routeid
    ORDER BY TerminalId;
END
GO
-- 1 when that user is registered with that mobile, else 0.
CREATE PROCEDURE [mobileapp].[proc_CheckWhetherMobileUser] @userid NVARCHAR(50), @mobile NVARCHAR(20)
AS
BEGIN
    SELECT COUNT(*) AS IsMobileUser FROM [mobileapp].[MobileAppUsers] WHERE UserId = @userid AND Mobile = @mobile;
END
GO
-- The user row holds the device that notifications go to.
CREATE PROCEDURE [mobileapp].[proc_RegisterUserAndNotifications]
    @Name NVARCHAR(100), @Mobile NVARCHAR(20), @City NVARCHAR(100), @Address NVARCHAR(500),
    @deviceregistrationid NVARCHAR(500), @devicename NVARCHAR(100)
AS
BEGIN
    INSERT INTO [mobileapp].[MobileAppUsers] (Name, Mobile, City, Address, deviceregistrationid, devicename)
    VALUES (@Name, @Mobile, @City, @Address, @deviceregistrationid, @devicename);
END
GO
CREATE PROCEDURE [mobileapp].[proc_SaveExamsTakenAnswers]
    @UserName NVARCHAR(100), @ExamId NVARCHAR(50), @ExamModule NVARCHAR(100), @QuestionId NVARCHAR(50),
    @UserAnswer NVARCHAR(10), @CorrectAnswer NVARCHAR(10), @TestTakingId NVARCHAR(50)
AS
BEGIN
    INSERT INTO [mobileapp].[ExamAnswers] (UserName, ExamId, ExamModule, QuestionId, UserAnswer, CorrectAnswer, TestTakingId)
    VALUES (@UserName, @ExamId, @ExamModule, @QuestionId, @UserAnswer, @CorrectAnswer, @TestTakingId);
END
GO
CREATE PROCEDURE [mobileapp].[proc_GetInformationDetails] @infoid NVARCHAR(50)
AS
BEGIN
    SELECT InfoID, Title, Date, Brief, Details FROM [mobileapp].[Information] WHERE InfoID = @infoid;
END
GO
-- A device already registered for the student is updated, a new one added.
CREATE PROCEDURE [mobileapp].[proc_RegisterMobileDeviceForGCM]
    @schoolid NVARCHAR(50), @studentid NVARCHAR(50), @class NVARCHAR(20), @deviceid NVARCHAR(500), @devicename NVARCHAR(100)
AS
BEGIN
    UPDATE [mobileapp].[StudentDevices] SET SchoolId = @schoolid, Class = @class, DeviceName = @devicename
    WHERE StudentId = @studentid AND DeviceId = @deviceid;
    INSERT INTO [mobileapp].[StudentDevices] (SchoolId, StudentId, Class, DeviceId, DeviceName)
    SELECT @schoolid, @studentid, @class, @deviceid, @devicename
    WHERE NOT EXISTS (SELECT 1 FROM [mobileapp].[StudentDevices] WHERE StudentId = @studentid AND DeviceId = @deviceid);
END
GO
CREATE PROCEDURE mobileapp.proc_ManageNotificationSettings @studentid NVARCHAR(50), @deviceid NVARCHAR(500), @status NVARCHAR(10)
AS
BEGIN
    UPDATE [mobileapp].[StudentDevices] SET NotificationStatus = @status WHERE StudentId = @studentid AND DeviceId = @deviceid;
END
GO
