-- Field-employee records (mobileapp). Employees is the site's table (BelroVan/sql).
CREATE TABLE [mobileapp].[SmsTemplates] (
    TemplateId INT IDENTITY(1,1) PRIMARY KEY,
    CompanyId INT,
    TemplateTitle NVARCHAR(100),
    TemplateMessage NVARCHAR(1000)
);
GO
CREATE TABLE [mobileapp].[LeaveTypes] (
    LeaveTypeId INT IDENTITY(1,1) PRIMARY KEY,
    CompanyId INT,
    LeaveType NVARCHAR(100)
);
GO
CREATE TABLE [mobileapp].[EmployeeLunchRecords] (
    LunchId INT IDENTITY(1,1) PRIMARY KEY,
    CompanyId INT,
    EmployeeId INT,
    Lunch_StartEnd NVARCHAR(10),
    RecordInsertDate DATETIME DEFAULT GETDATE()
);
GO
CREATE TABLE [mobileapp].[EmployeeVisitRecords] (
    VisitId INT IDENTITY(1,1) PRIMARY KEY,
    CompanyId INT,
    EmployeeId INT,
    VisitDetails NVARCHAR(1000),
    LocationArea NVARCHAR(200),
    VisitDate DATETIME
);
GO
CREATE TABLE [mobileapp].[EmployeeLeaveRecords] (
    LeaveId INT IDENTITY(1,1) PRIMARY KEY,
    CompanyId INT,
    EmployeeId INT,
    LeaveType NVARCHAR(100),
    LeaveDetails NVARCHAR(1000),
    LeaveDate DATETIME,
    LeaveStatus NVARCHAR(20)
);
GO
CREATE TABLE [mobileapp].[EmployeeWorkSchedule] (
    ScheduleId INT IDENTITY(1,1) PRIMARY KEY,
    CompanyId INT,
    EmployeeId INT,
    WorkDate DATETIME,
    WorkDetails NVARCHAR(1000)
);
GO
CREATE TABLE [mobileapp].[EmployeeAttendance] (
    AttendanceId INT IDENTITY(1,1) PRIMARY KEY,
    CompanyId INT,
    EmployeeId INT,
    Attendance_Type_In_Out NVARCHAR(10),
    Att_Location_Office_Visit NVARCHAR(20),
    Latitude NVARCHAR(50),
    Longitude NVARCHAR(50),
    LocationArea NVARCHAR(200),
    RequestIP NVARCHAR(50),
    AttendanceDate DATETIME,
    RecordInsertDate DATETIME DEFAULT GETDATE()
);
GO
CREATE TABLE [mobileapp].[EmployeeExtraBreaks] (
    BreakId INT IDENTITY(1,1) PRIMARY KEY,
    CompanyId INT,
    EmployeeId INT,
    Break_StartEnd NVARCHAR(10),
    Remarks NVARCHAR(1000),
    RequestIP NVARCHAR(50),
    RecordInsertDate DATETIME DEFAULT GETDATE()
);
GO
CREATE TABLE [mobileapp].[EmployeeExtraWork] (
    WorkId INT IDENTITY(1,1) PRIMARY KEY,
    CompanyId INT,
    EmployeeId INT,
    Work_Date DATETIME,
    Work_Details NVARCHAR(1000),
    RequestIP NVARCHAR(50),
    RecordInsertDate DATETIME DEFAULT GETDATE()
);
GO
CREATE TABLE [mobileapp].[EmployeeExpenses] (
    ExpenseId INT IDENTITY(1,1) PRIMARY KEY,
    CompanyId INT,
    EmployeeId INT,
    ExpensePaidUnpaid NVARCHAR(20),
    ExpenseDetails NVARCHAR(1000),
    ExpenseDate DATETIME,
    RequestIP NVARCHAR(50),
    RecordInsertDate DATETIME DEFAULT GETDATE()
);
GO
CREATE TABLE [mobileapp].[EmployeeDocuments] (
    DocumentId INT IDENTITY(1,1) PRIMARY KEY,
    CompanyId INT,
    EmployeeId INT,
    DocumentType NVARCHAR(100),
    DocumentDetails NVARCHAR(1000),
    DocumentFile NVARCHAR(MAX),
    RequestIP NVARCHAR(50),
    RecordInsertDate DATETIME DEFAULT GETDATE()
);
GO
CREATE PROCEDURE [mobileapp].[proc_GetSmsTemplateForClient] @CompanyId NVARCHAR(50)
AS
BEGIN
    SELECT * FROM [mobileapp].[SmsTemplates] WHERE CompanyId = @CompanyId;
END
GO
CREATE PROCEDURE [mobileapp].[proc_GetEmployeeListforAdmin] @CompanyId NVARCHAR(50)
AS
BEGIN
    SELECT EmployeeId, EmployeeCode, EmployeeName, EmployeeRole, LocationID, Location, EmployeeImage
    FROM [dbo].[Employees] WHERE CompanyID = @CompanyId ORDER BY EmployeeName;
END
GO
-- An employee's locations are those of the attendance records the app saved.
CREATE PROCEDURE [mobileapp].[proc_GetEmployeeLocationHistory]
    @CompanyId NVARCHAR(50), @EmployeeId NVARCHAR(50), @StartDate NVARCHAR(20), @EndDate NVARCHAR(20)
AS
BEGIN
    SELECT EmployeeId, Latitude, Longitude, LocationArea, AttendanceDate FROM [mobileapp].[EmployeeAttendance]
    WHERE CompanyId = @CompanyId AND EmployeeId = @EmployeeId AND CAST(AttendanceDate AS DATE) BETWEEN @StartDate AND @EndDate
    ORDER BY AttendanceDate;
END
GO
CREATE PROCEDURE [mobileapp].[proc_GetEmployeeSavedLunchRecord]
    @CompanyId NVARCHAR(50), @EmployeeId NVARCHAR(50), @StartDate NVARCHAR(20), @EndDate NVARCHAR(20)
AS
BEGIN
    SELECT * FROM [mobileapp].[EmployeeLunchRecords]
    WHERE CompanyId = @CompanyId AND EmployeeId = @EmployeeId AND CAST(RecordInsertDate AS DATE) BETWEEN @StartDate AND @EndDate
    ORDER BY LunchId;
END
GO
CREATE PROCEDURE [mobileapp].[proc_GetEmployeeVisitRecordDetails]
    @CompanyId NVARCHAR(50), @EmployeeId NVARCHAR(50), @StartDate NVARCHAR(20), @EndDate NVARCHAR(20)
AS
BEGIN
    SELECT * FROM [mobileapp].[EmployeeVisitRecords]
    WHERE CompanyId = @CompanyId AND EmployeeId = @EmployeeId AND CAST(VisitDate AS DATE) BETWEEN @StartDate AND @EndDate
    ORDER BY VisitDate;
END
GO
CREATE PROCEDURE [mobileapp].[proc_GetEmployeeSavedAttendance]
    @CompanyId NVARCHAR(50), @EmployeeId NVARCHAR(50), @StartDate NVARCHAR(20), @EndDate NVARCHAR(20)
AS
BEGIN
    SELECT * FROM [mobileapp].[EmployeeAttendance]
    WHERE CompanyId = @CompanyId AND EmployeeId = @EmployeeId AND CAST(AttendanceDate AS DATE) BETWEEN @StartDate AND @EndDate
    ORDER BY AttendanceDate;
END
GO
CREATE PROCEDURE [mobileapp].[proc_GetEmployeeLeaveRecordDetails]
    @CompanyId NVARCHAR(50), @EmployeeId NVARCHAR(50), @StartDate NVARCHAR(20), @EndDate NVARCHAR(20)
AS
BEGIN
    SELECT * FROM [mobileapp].[EmployeeLeaveRecords]
    WHERE CompanyId = @CompanyId AND EmployeeId = @EmployeeId AND CAST(LeaveDate AS DATE) BETWEEN @StartDate AND @EndDate
    ORDER BY LeaveDate;
END
GO
CREATE PROCEDURE [mobileapp].[proc_GetEmployeeExtraWorkDetails]
    @CompanyId NVARCHAR(50), @EmployeeId NVARCHAR(50), @StartDate NVARCHAR(20), @EndDate NVARCHAR(20)
AS
BEGIN
    SELECT * FROM [mobileapp].[EmployeeExtraWork]
    WHERE CompanyId = @CompanyId AND EmployeeId = @EmployeeId AND CAST(Work_Date AS DATE) BETWEEN @StartDate AND @EndDate
    ORDER BY Work_Date;
END
GO
CREATE PROCEDURE [mobileapp].[proc_GetEmployeeExtraBreakDetails]
    @CompanyId NVARCHAR(50), @EmployeeId NVARCHAR(50), @StartDate NVARCHAR(20), @EndDate NVARCHAR(20)
AS
BEGIN
    SELECT * FROM [mobileapp].[EmployeeExtraBreaks]
    WHERE CompanyId = @CompanyId AND EmployeeId = @EmployeeId AND CAST(RecordInsertDate AS DATE) BETWEEN @StartDate AND @EndDate
    ORDER BY BreakId;
END
GO
CREATE PROCEDURE [mobileapp].[proc_GetEmployeeExpenseDetails]
    @CompanyId NVARCHAR(50), @EmployeeId NVARCHAR(50), @StartDate NVARCHAR(20), @EndDate NVARCHAR(20)
AS
BEGIN
    SELECT * FROM [mobileapp].[EmployeeExpenses]
    WHERE CompanyId = @CompanyId AND EmployeeId = @EmployeeId AND CAST(ExpenseDate AS DATE) BETWEEN @StartDate AND @EndDate
    ORDER BY ExpenseDate;
END
GO
CREATE PROCEDURE [mobileapp].[proc_GetLeaveType] @CompanyId NVARCHAR(50)
AS
BEGIN
    SELECT * FROM [mobileapp].[LeaveTypes] WHERE CompanyId = @CompanyId ORDER BY LeaveType;
END
GO
CREATE PROCEDURE [mobileapp].[proc_GetEmployeeWorkSchedule]
    @CompanyId NVARCHAR(50), @EmployeeId NVARCHAR(50), @StartDate NVARCHAR(20), @EndDate NVARCHAR(20)
AS
BEGIN
    SELECT * FROM [mobileapp].[EmployeeWorkSchedule]
    WHERE CompanyId = @CompanyId AND EmployeeId = @EmployeeId AND CAST(WorkDate AS DATE) BETWEEN @StartDate AND @EndDate
    ORDER BY WorkDate;
END
GO
CREATE PROCEDURE [mobileapp].[proc_GetEmployeeProfile] @CompanyId NVARCHAR(50), @EmployeeId NVARCHAR(50)
AS
BEGIN
    SELECT EmployeeId, EmployeeCode, EmployeeName, EmployeeRole, CompanyID, LocationID, Location, EmployeeImage
    FROM [dbo].[Employees] WHERE CompanyID = @CompanyId AND EmployeeId = @EmployeeId;
END
GO
-- Only admins and managers sign in here; no row otherwise.
CREATE PROCEDURE [mobileapp].[proc_AdminManagerAuthentication] @EmployeeId NVARCHAR(50), @UserPassword NVARCHAR(100)
AS
BEGIN
    SELECT 'Success' AS LoginStatus, EmployeeId, EmployeeCode, EmployeeName, EmployeeRole, CompanyID
    FROM [dbo].[Employees]
    WHERE EmployeeId = @EmployeeId AND UserPassword = @UserPassword AND EmployeeRole IN ('Admin', 'Manager');
END
GO
CREATE PROCEDURE [mobileapp].[proc_SaveExtraBreakRecord]
    @CompanyId NVARCHAR(50), @EmployeeId NVARCHAR(50), @Break_StartEnd NVARCHAR(10), @Remarks NVARCHAR(1000), @RequestIP NVARCHAR(50)
AS
BEGIN
    INSERT INTO [mobileapp].[EmployeeExtraBreaks] (CompanyId, EmployeeId, Break_StartEnd, Remarks, RequestIP)
    VALUES (@CompanyId, @EmployeeId, @Break_StartEnd, @Remarks, @RequestIP);
END
GO
CREATE PROCEDURE [mobileapp].[proc_SaveExtraWorkEmployees]
    @CompanyId NVARCHAR(50), @EmployeeId NVARCHAR(50), @Work_Date NVARCHAR(20), @Work_Details NVARCHAR(1000), @RequestIP NVARCHAR(50)
AS
BEGIN
    INSERT INTO [mobileapp].[EmployeeExtraWork] (CompanyId, EmployeeId, Work_Date, Work_Details, RequestIP)
    VALUES (@CompanyId, @EmployeeId, @Work_Date, @Work_Details, @RequestIP);
END
GO
CREATE PROCEDURE [mobileapp].[proc_SaveExpenseDetailsEmployees]
    @CompanyId NVARCHAR(50), @EmployeeId NVARCHAR(50), @ExpensePaidUnpaid NVARCHAR(20), @ExpenseDetails NVARCHAR(1000),
    @ExpenseDate NVARCHAR(20), @RequestIP NVARCHAR(50)
AS
BEGIN
    INSERT INTO [mobileapp].[EmployeeExpenses] (CompanyId, EmployeeId, ExpensePaidUnpaid, ExpenseDetails, ExpenseDate, RequestIP)
    VALUES (@CompanyId, @EmployeeId, @ExpensePaidUnpaid, @ExpenseDetails, @ExpenseDate, @RequestIP);
END
GO
CREATE PROCEDURE [mobileapp].[proc_SaveAttendanceRecord]
    @CompanyId NVARCHAR(50), @EmployeeId NVARCHAR(50), @Attendance_Type_In_Out NVARCHAR(10), @Att_Location_Office_Visit NVARCHAR(20),
    @Latitude NVARCHAR(50), @Longitude NVARCHAR(50), @LocationArea NVARCHAR(200), @RequestIP NVARCHAR(50), @AttendanceDate NVARCHAR(30)
AS
BEGIN
    INSERT INTO [mobileapp].[EmployeeAttendance] (CompanyId, EmployeeId, Attendance_Type_In_Out, Att_Location_Office_Visit, Latitude, Longitude, LocationArea, RequestIP, AttendanceDate)
    VALUES (@CompanyId, @EmployeeId, @Attendance_Type_In_Out, @Att_Location_Office_Visit, @Latitude, @Longitude, @LocationArea, @RequestIP, @AttendanceDate);
END
GO
CREATE PROCEDURE [mobileapp].[proc_SaveEmployeeDocuments]
    @CompanyId NVARCHAR(50), @EmployeeId NVARCHAR(50), @DocumentType NVARCHAR(100), @DocumentDetails NVARCHAR(1000),
    @DocumentFile NVARCHAR(MAX), @RequestIP NVARCHAR(50)
AS
BEGIN
    INSERT INTO [mobileapp].[EmployeeDocuments] (CompanyId, EmployeeId, DocumentType, DocumentDetails, DocumentFile, RequestIP)
    VALUES (@CompanyId, @EmployeeId, @DocumentType, @DocumentDetails, @DocumentFile, @RequestIP);
END
GO
