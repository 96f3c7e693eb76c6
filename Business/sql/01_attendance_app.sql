-- Attendance app (dbo). Employees is the site's table (BelroVan/sql/DeviceLogs.sql).
CREATE TABLE [dbo].[OfficeLocations] (
    LocationID INT IDENTITY(1,1) PRIMARY KEY,
    CompanyID INT,
    LocationName NVARCHAR(100),
    Latitude NVARCHAR(50),
    Longitude NVARCHAR(50),
    LocationMandatory NVARCHAR(10)
);
GO
CREATE TABLE [dbo].[AppAttendance] (
    AttendanceId INT IDENTITY(1,1) PRIMARY KEY,
    CompanyID INT,
    EmployeeID INT,
    AttendancePhoto NVARCHAR(MAX),
    Latitude NVARCHAR(50),
    Longitude NVARCHAR(50),
    LocationArea NVARCHAR(200),
    AttendanceIP NVARCHAR(50),
    Att_Direction_In_Out NVARCHAR(10),
    Att_Location_Office_Field NVARCHAR(20),
    AttendanceDate DATETIME DEFAULT GETDATE()
);
GO
CREATE PROCEDURE [dbo].[sp_SaveAppAttendance]
    @CompanyID NVARCHAR(50), @EmployeeId NVARCHAR(50), @AttendancePhoto NVARCHAR(MAX), @Latitude NVARCHAR(50),
    @Longitude NVARCHAR(50), @LocationArea NVARCHAR(200), @AttendanceIP NVARCHAR(50),
    @Att_Direction_In_Out NVARCHAR(10), @Att_Location_Office_Field NVARCHAR(20)
AS
BEGIN
    INSERT INTO [dbo].[AppAttendance] (CompanyID, EmployeeID, AttendancePhoto, Latitude, Longitude, LocationArea, AttendanceIP, Att_Direction_In_Out, Att_Location_Office_Field)
    VALUES (@CompanyID, @EmployeeId, @AttendancePhoto, @Latitude, @Longitude, @LocationArea, @AttendanceIP, @Att_Direction_In_Out, @Att_Location_Office_Field);
END
GO
CREATE PROCEDURE [dbo].[sp_UpdateOfficeLocation]
    @CompanyID NVARCHAR(50), @LocationID NVARCHAR(50), @Latitude NVARCHAR(50), @Longitude NVARCHAR(50)
AS
BEGIN
    UPDATE [dbo].[OfficeLocations] SET Latitude = @Latitude, Longitude = @Longitude
    WHERE CompanyID = @CompanyID AND LocationID = @LocationID;
END
GO
CREATE PROCEDURE [dbo].[sp_GetTopFewSavedAttendance] @CompanyID NVARCHAR(50), @EmployeeID NVARCHAR(50)
AS
BEGIN
    SELECT TOP 10 * FROM [dbo].[AppAttendance]
    WHERE CompanyID = @CompanyID AND EmployeeID = @EmployeeID
    ORDER BY AttendanceId DESC;
END
GO
CREATE PROCEDURE [dbo].[sp_GetSavedAttendanceBetweenDates]
    @CompanyID NVARCHAR(50), @EmployeeID NVARCHAR(50), @StartDate NVARCHAR(20), @EndDate NVARCHAR(20)
AS
BEGIN
    SELECT * FROM [dbo].[AppAttendance]
    WHERE CompanyID = @CompanyID AND EmployeeID = @EmployeeID
      AND CAST(AttendanceDate AS DATE) BETWEEN @StartDate AND @EndDate
    ORDER BY AttendanceId;
END
GO
CREATE PROCEDURE [dbo].[Get_EmployeeDetails] @CompanyID NVARCHAR(50)
AS
BEGIN
    SELECT EmployeeId AS EmployeeID, EmployeeCode, EmployeeName, EmployeeRole, CompanyID, LocationID, Location, EmployeeImage
    FROM [dbo].[Employees] WHERE CompanyID = @CompanyID ORDER BY EmployeeId;
END
GO
-- The login row has the columns of BelroVan's UserDetails; no row when the password is wrong.
CREATE PROCEDURE [dbo].[UserLogin] @Username NVARCHAR(50), @Password NVARCHAR(100)
AS
BEGIN
    SELECT 'Success' AS LoginStatus, E.CompanyID, E.EmployeeImage, E.EmployeeId AS EmployeeID, E.EmployeeCode,
        E.EmployeeName, E.EmployeeRole, L.LocationID, L.LocationName, L.Latitude, L.Longitude, L.LocationMandatory
    FROM [dbo].[Employees] E LEFT JOIN [dbo].[OfficeLocations] L ON L.LocationID = E.LocationID
    WHERE E.EmployeeCode = @Username AND E.UserPassword = @Password;
END
GO
